using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The I/O module panel of the IO and communication settings dialogs: shows the module the
    /// sensor's settings name and, for a networked module, its address and update rate. The
    /// dialogs fill it from a SolmetorIoModuleStatusController and take new settings from its
    /// ConfigureModuleClicked event.
    /// </summary>
    public class SolmetorIoModuleDisplayControl : UserControl, ISolmetorIoModuleDisplayView
    {
        private readonly TableLayoutPanel mLayout = new TableLayoutPanel();
        private readonly Label mLblText = new Label();
        private readonly Label mLblModule = new Label();
        private readonly Label mLblAddress = new Label();
        private readonly Label mLblUpdateRate = new Label();
        private SolmetorInSight mInSight;
        private SolmetorSettings mSettings;
        private int mUpdateRate;

        public SolmetorIoModuleDisplayControl()
        {
            mLayout.Dock = DockStyle.Fill;
            mLayout.AutoSize = true;
            mLayout.ColumnCount = 1;
            foreach (Label label in new[] { mLblText, mLblModule, mLblAddress, mLblUpdateRate })
            {
                label.AutoSize = true;
                mLayout.Controls.Add(label);
            }
            mLblText.Visible = false;
            Controls.Add(mLayout);
            AutoSize = true;
            AddressVisible = false;
        }

        /// <summary>Raised with the sensor settings as a module configuration left them.</summary>
        public event SolmetorIoConfigureModuleEventHandler ConfigureModuleClicked;

        protected virtual void OnConfigureModuleClicked(SolmetorIoConfigureModuleEventArgs e)
        {
            if (ConfigureModuleClicked != null)
                ConfigureModuleClicked(this, e);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set { mInSight = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorSettings Settings
        {
            get { return mSettings; }
            set { mSettings = value; }
        }

        public string DisplayedText
        {
            set
            {
                mLblText.Text = value;
                mLblText.Visible = !string.IsNullOrEmpty(value);
            }
        }

        public bool IOModuleEnabled
        {
            set { Enabled = value; }
        }

        public string AttachedModule
        {
            get { return mLblModule.Text; }
            set { mLblModule.Text = value; }
        }

        public bool AddressVisible
        {
            get { return mLblAddress.Visible; }
            set
            {
                mLblAddress.Visible = value;
                mLblUpdateRate.Visible = value;
            }
        }

        public string Address
        {
            get { return mLblAddress.Text; }
            set { mLblAddress.Text = value; }
        }

        public int UpdateRate
        {
            get { return mUpdateRate; }
            set
            {
                mUpdateRate = value;
                mLblUpdateRate.Text = string.Format(CultureInfo.CurrentCulture, Resources.InSightDisplay.UpdateRateFormat, value);
            }
        }
    }
}
