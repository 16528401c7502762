using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Protocols;


namespace Cognex.InSight.Controls.Display.Internal
{
    class SolmetorProfinetSettingsDialog : Dialog
    {
        private System.ComponentModel.IContainer components = null;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkCancel;
        private SolmetorProfinetSettingsControl ctrlProfinetSettings;
        private TableLayoutPanel tableLayoutPanel1;        

        public SolmetorProfinetSettingsDialog(UserDataCacheBypassViewModel userBypass)
        {
            InitializeComponent();
            ctrlProfinetSettings.CanAcceptChanged += new Cognex.InSight.Controls.Edit.ControlDataValidEventHandler(ctrlProfinetSettings_CanAcceptChanged);
            ctrlProfinetSettings.UserBypass = userBypass;
        }

        /// <summary>
        /// insight pointer
        /// </summary>
        public SolmetorInSight InSight
        {
            get
            {
                return ctrlProfinetSettings.InSight;
            }
            set
            {
                ctrlProfinetSettings.InSight = value;            
            }
        }

        /// <summary>
        /// SolmetorProfinetSettings
        /// </summary>
        public SolmetorProfinetSettings Settings
        {
            set
            {
                ctrlProfinetSettings.Settings = value;
            }
            get
            {
                return ctrlProfinetSettings.Settings;
            }
        }

        protected override void HandleOkayPressed(System.ComponentModel.CancelEventArgs e)
        {
            ctrlProfinetSettings.OnOK();
                            
        }        

        private void ctrlProfinetSettings_CanAcceptChanged(object sender, ControlDataValidEventArgs e)
        {
            pnlOkCancel.OkayEnabled = e.ControlDataIsValid;
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) 
			{
				components.Dispose();
			}
				
            base.Dispose(disposing);
		}	

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolmetorProfinetSettingsDialog));
            this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.ctrlProfinetSettings = new SolmetorProfinetSettingsControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkayErrorProviderMessage = "";
            this.pnlOkCancel.OkayWarningProviderMessage = "";
            this.pnlOkCancel.OkErrorProviderMessage = "";
            resources.ApplyResources(this.ctrlProfinetSettings, "ctrlProfinetSettings");
            this.ctrlProfinetSettings.Name = "ctrlProfinetSettings";
            this.ctrlProfinetSettings.StationName = "";
            this.ctrlProfinetSettings.StationNameEnabled = false;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ctrlProfinetSettings, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolmetorProfinetSettingsDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
