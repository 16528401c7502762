/*
 * A fixed-size, non-resizable dialog that stacks a CC-Link IE Field Basic settings control above
 * an OK/Cancel panel. The constructor builds the layout first and then hands the user-data cache
 * bypass view model to the embedded control.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// CC-Link IE Field Basic options that affect device behavior
    /// </summary>
    internal class CCLinkIEFBSettingsDialog : Dialog
    {
        /// <summary>
        /// Construct a new CCLinkIEFBSettingsDialog object.
        /// </summary>
        ///
        public CCLinkIEFBSettingsDialog(UserDataCacheBypassViewModel bypass) 
        {
            InitializeComponent();
            // This has to come after InitializeComponent, because the control field is only
            // created there and is null before that call.
            ccLinkIEFBSettingsControl.UserBypass = bypass;
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this check skips the call unless
            // something else sets it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // container for components on this form
        private System.ComponentModel.IContainer components;

        // main layout panel
        private TableLayoutPanel tableLayoutPanel1;

        // OK and Cancel buttons
        private UI.OkayCancelPanel okayCancelPanel;

        // the actual CCLink settings control
        private CCLinkIEFBSettingsControl ccLinkIEFBSettingsControl;

        // designer-generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CCLinkIEFBSettingsDialog));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.okayCancelPanel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.ccLinkIEFBSettingsControl = new Cognex.InSight.Controls.Display.Internal.CCLinkIEFBSettingsControl();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.okayCancelPanel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ccLinkIEFBSettingsControl, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // okayCancelPanel
            // 
            resources.ApplyResources(this.okayCancelPanel, "okayCancelPanel");
            this.okayCancelPanel.Name = "okayCancelPanel";
            this.okayCancelPanel.OkayErrorProviderMessage = "";
            this.okayCancelPanel.OkayWarningProviderMessage = "";
            this.okayCancelPanel.OkErrorProviderMessage = "";
            // 
            // ccLinkIEFBSettingsControl
            // 
            resources.ApplyResources(this.ccLinkIEFBSettingsControl, "ccLinkIEFBSettingsControl");
            this.ccLinkIEFBSettingsControl.Name = "ccLinkIEFBSettingsControl";
            // 
            // CCLinkIEFBSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CCLinkIEFBSettingsDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
