using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Authorization {
    partial class CertificateApprovalForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cognex.InSight.Controls.Authorization.CertificateApprovalForm));
            this.lblPrompt = new System.Windows.Forms.Label();
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.ctrlPreviousCertificateDisplay = new Cognex.InSight.Controls.Authorization.CertificateDisplayControl();
            this.ctrlCertificateDisplay = new Cognex.InSight.Controls.Authorization.CertificateDisplayControl();
            this.pnlButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new Cognex.InSight.Controls.UI.Button();
            this.btnInstall = new Cognex.InSight.Controls.UI.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInstall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            resources.ApplyResources(this.lblPrompt, "lblPrompt");
            this.lblPrompt.Name = "lblPrompt";
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Controls.Add(this.ctrlPreviousCertificateDisplay, 0, 2);
            this.pnlMain.Controls.Add(this.lblPrompt, 0, 0);
            this.pnlMain.Controls.Add(this.ctrlCertificateDisplay, 0, 4);
            this.pnlMain.Controls.Add(this.pnlButtons, 0, 5);
            this.pnlMain.Controls.Add(this.label1, 0, 1);
            this.pnlMain.Controls.Add(this.label2, 0, 3);
            this.pnlMain.Name = "pnlMain";
            // 
            // ctrlPreviousCertificateDisplay
            // 
            this.ctrlPreviousCertificateDisplay.Certificate = null;
            resources.ApplyResources(this.ctrlPreviousCertificateDisplay, "ctrlPreviousCertificateDisplay");
            this.ctrlPreviousCertificateDisplay.IssuedBy = "<Issued by company>";
            this.ctrlPreviousCertificateDisplay.IssuedTo = "<Issued to company>";
            this.ctrlPreviousCertificateDisplay.Name = "ctrlPreviousCertificateDisplay";
            this.ctrlPreviousCertificateDisplay.NotAfter = "<valid to date>";
            this.ctrlPreviousCertificateDisplay.NotBefore = "<valid from date>";
            // 
            // ctrlCertificateDisplay
            // 
            this.ctrlCertificateDisplay.Certificate = null;
            resources.ApplyResources(this.ctrlCertificateDisplay, "ctrlCertificateDisplay");
            this.ctrlCertificateDisplay.IssuedBy = "<Issued by company>";
            this.ctrlCertificateDisplay.IssuedTo = "<Issued to company>";
            this.ctrlCertificateDisplay.Name = "ctrlCertificateDisplay";
            this.ctrlCertificateDisplay.NotAfter = "<valid to date>";
            this.ctrlCertificateDisplay.NotBefore = "<valid from date>";
            // 
            // pnlButtons
            // 
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Controls.Add(this.btnCancel, 2, 0);
            this.pnlButtons.Controls.Add(this.btnInstall, 1, 0);
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnInstall
            // 
            resources.ApplyResources(this.btnInstall, "btnInstall");
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _errorProvider
            // 
            this._errorProvider.ContainerControl = this;
            // 
            // CertificateApprovalForm
            // 
            this.AcceptButton = this.btnInstall;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.pnlMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CertificateApprovalForm";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInstall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.TableLayoutPanel pnlMain;
        private CertificateDisplayControl ctrlCertificateDisplay;
        private System.Windows.Forms.TableLayoutPanel pnlButtons;
        private Button btnInstall;
        private Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private CertificateDisplayControl ctrlPreviousCertificateDisplay;
        private System.Windows.Forms.ErrorProvider _errorProvider;
    }
}
