namespace Cognex.InSight.Controls.Authorization
{
    partial class SensorLogOnForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorLogOnForm));
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.chkRememberPassword = new Cognex.InSight.Controls.UI.CheckBox();
            this.btnLogOn = new Cognex.InSight.Controls.UI.Button();
            this.btnLogOff = new Cognex.InSight.Controls.UI.Button();
            this.btnCancel = new Cognex.InSight.Controls.UI.Button();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tblUserCredentials = new System.Windows.Forms.TableLayoutPanel();
            this.lblFenvavelStatus = new System.Windows.Forms.Label();
            this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.chkRememberPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tblUserCredentials.SuspendLayout();
            this.pnlLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // chkRememberPassword
            // 
            this.tblUserCredentials.SetColumnSpan(this.chkRememberPassword, 2);
            resources.ApplyResources(this.chkRememberPassword, "chkRememberPassword");
            this.chkRememberPassword.Name = "chkRememberPassword";
            this.chkRememberPassword.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("chkRememberPassword.RootElement.Padding")));
            this.chkRememberPassword.CheckedChanged += new System.EventHandler(this.chkRememberPassword_CheckedChanged);
            // 
            // btnLogOn
            // 
            resources.ApplyResources(this.btnLogOn, "btnLogOn");
            this.btnLogOn.Name = "btnLogOn";
            this.btnLogOn.RootElement.AccessibleDescription = resources.GetString("btnLogOn.RootElement.AccessibleDescription");
            this.btnLogOn.RootElement.AccessibleName = resources.GetString("btnLogOn.RootElement.AccessibleName");
            this.btnLogOn.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnLogOn.RootElement.Alignment")));
            this.btnLogOn.RootElement.AngleTransform = ((float)(resources.GetObject("btnLogOn.RootElement.AngleTransform")));
            this.btnLogOn.RootElement.FlipText = ((bool)(resources.GetObject("btnLogOn.RootElement.FlipText")));
            this.btnLogOn.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnLogOn.RootElement.Margin")));
            this.btnLogOn.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnLogOn.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnLogOn.RootElement.Padding")));
            this.btnLogOn.RootElement.Text = resources.GetString("btnLogOn.RootElement.Text");
            this.btnLogOn.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnLogOn.RootElement.TextOrientation")));
            this.btnLogOn.Click += new System.EventHandler(this.btnLogOn_Click);
            // 
            // btnLogOff
            // 
            resources.ApplyResources(this.btnLogOff, "btnLogOff");
            this.btnLogOff.Name = "btnLogOff";
            this.btnLogOff.RootElement.AccessibleDescription = resources.GetString("btnLogOff.RootElement.AccessibleDescription");
            this.btnLogOff.RootElement.AccessibleName = resources.GetString("btnLogOff.RootElement.AccessibleName");
            this.btnLogOff.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnLogOff.RootElement.Alignment")));
            this.btnLogOff.RootElement.AngleTransform = ((float)(resources.GetObject("btnLogOff.RootElement.AngleTransform")));
            this.btnLogOff.RootElement.FlipText = ((bool)(resources.GetObject("btnLogOff.RootElement.FlipText")));
            this.btnLogOff.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnLogOff.RootElement.Margin")));
            this.btnLogOff.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnLogOff.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnLogOff.RootElement.Padding")));
            this.btnLogOff.RootElement.Text = resources.GetString("btnLogOff.RootElement.Text");
            this.btnLogOff.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnLogOff.RootElement.TextOrientation")));
            this.btnLogOff.Click += new System.EventHandler(this.btnLogOff_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RootElement.AccessibleDescription = resources.GetString("btnCancel.RootElement.AccessibleDescription");
            this.btnCancel.RootElement.AccessibleName = resources.GetString("btnCancel.RootElement.AccessibleName");
            this.btnCancel.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.RootElement.Alignment")));
            this.btnCancel.RootElement.AngleTransform = ((float)(resources.GetObject("btnCancel.RootElement.AngleTransform")));
            this.btnCancel.RootElement.FlipText = ((bool)(resources.GetObject("btnCancel.RootElement.FlipText")));
            this.btnCancel.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnCancel.RootElement.Margin")));
            this.btnCancel.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnCancel.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnCancel.RootElement.Padding")));
            this.btnCancel.RootElement.Text = resources.GetString("btnCancel.RootElement.Text");
            this.btnCancel.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnCancel.RootElement.TextOrientation")));
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            this.txtUserName.Leave += new System.EventHandler(this.txtUserName_Leave);
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.TextChanged += new System.EventHandler(this.OnPasswordChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // tblUserCredentials
            // 
            resources.ApplyResources(this.tblUserCredentials, "tblUserCredentials");
            this.pnlLayout.SetColumnSpan(this.tblUserCredentials, 4);
            this.tblUserCredentials.Controls.Add(this.lblUserName, 0, 0);
            this.tblUserCredentials.Controls.Add(this.txtPassword, 1, 1);
            this.tblUserCredentials.Controls.Add(this.txtUserName, 1, 0);
            this.tblUserCredentials.Controls.Add(this.chkRememberPassword, 0, 3);
            this.tblUserCredentials.Controls.Add(this.lblFenvavelStatus, 0, 2);
            this.tblUserCredentials.Controls.Add(this.lblPassword, 0, 1);
            this.tblUserCredentials.Name = "tblUserCredentials";
            // 
            // lblFenvavelStatus
            // 
            resources.ApplyResources(this.lblFenvavelStatus, "lblFenvavelStatus");
            this.tblUserCredentials.SetColumnSpan(this.lblFenvavelStatus, 3);
            this.lblFenvavelStatus.Name = "lblFenvavelStatus";
            // 
            // pnlLayout
            // 
            resources.ApplyResources(this.pnlLayout, "pnlLayout");
            this.pnlLayout.Controls.Add(this.tblUserCredentials, 0, 0);
            this.pnlLayout.Controls.Add(this.btnCancel, 3, 2);
            this.pnlLayout.Controls.Add(this.btnLogOn, 1, 2);
            this.pnlLayout.Controls.Add(this.btnLogOff, 2, 2);
            this.pnlLayout.Name = "pnlLayout";
            // 
            // SensorLogOnForm
            // 
            this.AcceptButton = this.btnLogOn;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SensorLogOnForm";
            this.RootElement.AccessibleDescription = resources.GetString("SensorLogOnForm.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("SensorLogOnForm.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("SensorLogOnForm.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("SensorLogOnForm.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("SensorLogOnForm.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("SensorLogOnForm.RootElement.Margin")));
            this.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("SensorLogOnForm.RootElement.Padding")));
            this.RootElement.Text = resources.GetString("SensorLogOnForm.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("SensorLogOnForm.RootElement.TextOrientation")));
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.chkRememberPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tblUserCredentials.ResumeLayout(false);
            this.tblUserCredentials.PerformLayout();
            this.pnlLayout.ResumeLayout(false);
            this.pnlLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblPassword;
        private Cognex.InSight.Controls.UI.CheckBox chkRememberPassword;
        private Cognex.InSight.Controls.UI.Button btnLogOn;
        private Cognex.InSight.Controls.UI.Button btnLogOff;
        private Cognex.InSight.Controls.UI.Button btnCancel;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.TableLayoutPanel tblUserCredentials;
        private System.Windows.Forms.TableLayoutPanel pnlLayout;
        private System.Windows.Forms.Label lblFenvavelStatus;
    }
}
