using System.Linq;
using Cognex.Controls.ViewModel;

namespace Cognex.InSight.Controls.Display.Network
{
    /// <summary>
    /// ViewModel for modbusts settings. 
    /// </summary>
    internal class ModbusTcpSettingsViewModel : BaseViewModel
    {

        /// <summary>
        /// Initialize the ModbustcpSettingsViewModel class.
        /// </summary>
        /// <param name="broadcaster">Viewmodel Broadcaster</param>
        public ModbusTcpSettingsViewModel(IViewModelBroadcaster broadcaster = null)
            : base(broadcaster)
        {
            // Defaults are disabled, 4 connections within 1..6, and a 120 idle timeout within
            // 0..3600. The setters store whatever they are given; the Min/Max pairs are exposed
            // next to each value, not applied to it.
            this.Enabled = false;
            this.MaxConnections = 4;
            this.MaxConnectionsMin = 1;
            this.MaxConnectionsMax = 6;
            this.IdleTimeout = 120;
            this.IdleTimeoutMin = 0;
            this.IdleTimeoutMax = 3600;
        }

        #region Public Properties


        /// <summary>
        /// Gets or sets the Enabled property value.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return this.GetField<bool>();
            }
            set
            {
                this.SetField(value, true);
            }
        }

        /// <summary>
        /// Gets or sets the MaxConnections property value.
        /// </summary>
        public int MaxConnections
        {
            get
            {
                return this.GetField<int>();
            }
            set
            {
                this.SetField(value, true);
            }
        }

        /// <summary>
        /// Gets or sets the MaxConnectionsMin property value.
        /// </summary>
        public int MaxConnectionsMin
        {
            get
            {
                return this.GetField<int>();
            }
            set
            {
                this.SetField(value, true);
            }
        }
        /// <summary>
        /// Gets or sets the MaxConnectionsMax property value.
        /// </summary>
        public int MaxConnectionsMax
        {
            get
            {
                return this.GetField<int>();
            }
            set
            {
                this.SetField(value, true);
            }
        }

        /// <summary>
        /// Gets or sets the IdleTimeout property value.
        /// </summary>
        public int IdleTimeout
        {
            get
            {
                return this.GetField<int>();
            }
            set
            {
                this.SetField(value, true);
            }
        }

        /// <summary>
        /// Gets or sets the IdleTimeoutMin property value.
        /// </summary>
        public int IdleTimeoutMin
        {
            get
            {
                return this.GetField<int>();
            }
            set
            {
                this.SetField(value, true);
            }
        }

        /// <summary>
        /// Gets or sets the IdleTimeoutMax property value.
        /// </summary>
        public int IdleTimeoutMax
        {
            get
            {
                return this.GetField<int>();
            }
            set
            {
                this.SetField(value, true);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Copies the values of all settings from a source ModbusTcpSettings object
        /// </summary>
        /// <param name="source">source ModbusTcpsettings object</param>
        public void CopyFrom(ModbusTcpSettingsViewModel source)
        {
            // Each value is copied before its own bounds, so for a moment it may sit outside the
            // old bounds. A null source throws NullReferenceException.
            this.Enabled = source.Enabled;
            this.MaxConnections = source.MaxConnections;
            this.MaxConnectionsMin = source.MaxConnectionsMin;
            this.MaxConnectionsMax = source.MaxConnectionsMax;
            this.IdleTimeout = source.IdleTimeout;
            this.IdleTimeoutMin = source.IdleTimeoutMin;
            this.IdleTimeoutMax = source.IdleTimeoutMax;
        }

        /// <summary>
        /// Clone the Modbust Tcp settings
        /// </summary>
        /// <param name="broadcaster">Viewmodel Broadcaster</param>
        /// <returns>The clone ModbusTcpSettingViewModel viewmodel.</returns>
        public ModbusTcpSettingsViewModel Clone(IViewModelBroadcaster broadcaster = null)
        {
            // The clone starts from the constructor defaults, and CopyFrom then overwrites all
            // seven values. It uses the given broadcaster, not this one's.
            ModbusTcpSettingsViewModel model = new ModbusTcpSettingsViewModel(broadcaster);
            model.CopyFrom(this);
            return model;
        }
        #endregion
    }

}
