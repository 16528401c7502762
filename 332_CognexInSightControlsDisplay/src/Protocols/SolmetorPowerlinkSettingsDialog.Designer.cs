namespace Cognex.InSight.Controls.Display.Protocols
{

    partial class SolmetorPowerlinkSettingsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private SolmetorPowerlinkSettingsControl ctrlPowerlinkSettings;
        private Cognex.InSight.Controls.UI.Button btnHelp;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolmetorPowerlinkSettingsDialog));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ctrlPowerlinkSettings = new Cognex.InSight.Controls.Display.Protocols.SolmetorPowerlinkSettingsControl();
            this.btnHelp = new Cognex.InSight.Controls.UI.Button();
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.ctrlPowerlinkSettings, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnHelp, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkayCancel, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.SetColumnSpan(this.ctrlPowerlinkSettings, 2);
            // 
            // ctrlPowerlinkSettings
            // 
            resources.ApplyResources(this.ctrlPowerlinkSettings, "ctrlPowerlinkSettings");
            this.ctrlPowerlinkSettings.Name = "ctrlPowerlinkSettings";
            this.ctrlPowerlinkSettings.Settings = null;
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // pnlOkayCancel
            // 
            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkayWarningProviderMessage = "";
            this.pnlOkayCancel.OkEnabled = true;
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            this.pnlOkayCancel.OkVisible = true;
            this.pnlOkayCancel.ShowCancelAsClose = false;
            // 
            // SolmetorPowerlinkSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolmetorPowerlinkSettingsDialog";
            this.RootElement.AccessibleDescription = resources.GetString("SolmetorPowerlinkSettingsDialog.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("SolmetorPowerlinkSettingsDialog.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("SolmetorPowerlinkSettingsDialog.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("SolmetorPowerlinkSettingsDialog.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("SolmetorPowerlinkSettingsDialog.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("SolmetorPowerlinkSettingsDialog.RootElement.Margin")));
            this.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("SolmetorPowerlinkSettingsDialog.RootElement.Padding")));
            this.RootElement.Text = resources.GetString("SolmetorPowerlinkSettingsDialog.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("SolmetorPowerlinkSettingsDialog.RootElement.TextOrientation")));
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SolmetorPowerlinkSettingsDialog_HelpRequested);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
