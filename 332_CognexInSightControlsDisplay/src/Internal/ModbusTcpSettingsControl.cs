/*
 * Binds a Modbus TCP view model to two numeric editors and their labels, alongside the inherited
 * user-data bypass checkbox. Assigning Settings tears down any previous binder, then builds a new
 * one so the editors' values, ranges and enabled state follow the new view model.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls.UI;
using Cognex.Controls.DataBinding;
using Cognex.InSight.Controls.Display.Network;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal partial class ModbusTcpSettingsControl : UserDataCacheBypassControl
    {
        /// <summary>
        /// Exists only while Settings is non-null; it is cleared and dropped before each
        /// reassignment.
        /// </summary>
        private ObjectBinder<ModbusTcpSettingsViewModel> mSettingsBinder;
        private ModbusTcpSettingsViewModel mSettings;

        public ModbusTcpSettingsControl()
        {
            InitializeComponent();
        }

        protected override Cognex.InSight.Controls.UI.CheckBox EnableUserDataBypassCheckBox
        {
            get { return chkEnableUserDataBypass; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ModbusTcpSettingsViewModel Settings
        {
            get { return mSettings; }
            set
            {
                if (mSettingsBinder != null)
                {
                    // Clearing first stops the old view model from still driving the editors after
                    // a new one is assigned, including when the new value is null.
                    mSettingsBinder.ClearBindings();
                    mSettingsBinder = null;
                }

                mSettings = value;

                if (mSettings != null)
                {
                    mSettingsBinder = ObjectBinder.Create(mSettings);
                    // Value, allowed range and enabled state each come from view model properties;
                    // both labels grey out with the editors through the same Enabled flag.
                    mSettingsBinder.For(updModbusIdleTimeout)
                        .BindValue(v => v.IdleTimeout)
                        .BindRange(v => v.IdleTimeoutMin, v => v.IdleTimeoutMax)
                        .BindEnabled(v => v.Enabled, BoolBindingMode.Regular);
                    mSettingsBinder.For(updModbusMaxConnections)
                        .BindValue(v => v.MaxConnections)
                        .BindRange(v => v.MaxConnectionsMin, v => v.MaxConnectionsMax)
                        .BindEnabled(v => v.Enabled, BoolBindingMode.Regular);
                    mSettingsBinder.For(lblModbusIdleTimeout).BindEnabled(v => v.Enabled, BoolBindingMode.Regular);
                    mSettingsBinder.For(lblModbusMaxConnections).BindEnabled(v => v.Enabled, BoolBindingMode.Regular);
                }
            }
        }
    }
}
