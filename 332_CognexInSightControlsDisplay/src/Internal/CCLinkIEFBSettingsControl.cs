using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// CC-Link IE Field Basic settings control.
    /// </summary>
    internal class CCLinkIEFBSettingsControl : UserDataCacheBypassControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CCLinkIEFBSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reference to the checkbox control to enable/disable user data cache.
        /// </summary>
        protected override Cognex.InSight.Controls.UI.CheckBox EnableUserDataBypassCheckBox
        {
            // This hands the base class the designer-created checkbox it uses for the user data
            // cache bypass.
            get { return chkEnableUserDataBypass; }
        }

        ///<inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and the check skips
            // disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer generated control initialization.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CCLinkIEFBSettingsControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkEnableUserDataBypass = new Cognex.InSight.Controls.UI.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableUserDataBypass)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chkEnableUserDataBypass, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // chkEnableUserDataBypass
            // 
            resources.ApplyResources(this.chkEnableUserDataBypass, "chkEnableUserDataBypass");
            this.chkEnableUserDataBypass.Name = "chkEnableUserDataBypass";
            // 
            // CCLinkIEFBSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CCLinkIEFBSettingsControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableUserDataBypass)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Container for the components that make up the control.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Main layout panel.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// The checkbox to bypass user data reading.
        /// </summary>
        private UI.CheckBox chkEnableUserDataBypass;
    }
}
