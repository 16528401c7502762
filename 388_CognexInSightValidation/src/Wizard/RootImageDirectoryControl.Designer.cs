namespace Cognex.InSight.Validation.Wizard
{
    partial class RootImageDirectoryControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RootImageDirectoryControl));
            this.errorProvider = new Cognex.InSight.Controls.UI.ErrorProvider(this.components);
            this.lblNumberOfImages = new System.Windows.Forms.Label();
            this.lblUnknownImg = new System.Windows.Forms.Label();
            this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.cboImageDirectory = new Cognex.InSight.Controls.UI.DropDownList();
            this.btnBrowse = new Cognex.InSight.Controls.UI.Button();
            this.cboUnknownImg = new Cognex.InSight.Controls.UI.DropDownList();
            this.grpUser = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnApply = new Cognex.InSight.Controls.UI.Button();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.lblDomain = new System.Windows.Forms.Label();
            this.updFtpPortNumber = new Cognex.InSight.Controls.UI.NumericEdit();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblFtpPortNumber = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblReEnterPassword = new System.Windows.Forms.Label();
            this.txtReEnterPassword = new System.Windows.Forms.TextBox();
            this.warningProvider = new Cognex.InSight.Controls.UI.WarningProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.pnlLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboImageDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUnknownImg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpUser)).BeginInit();
            this.grpUser.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnApply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updFtpPortNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // lblNumberOfImages
            // 
            resources.ApplyResources(this.lblNumberOfImages, "lblNumberOfImages");
            this.pnlLayout.SetColumnSpan(this.lblNumberOfImages, 3);
            this.lblNumberOfImages.Name = "lblNumberOfImages";
            // 
            // lblUnknownImg
            // 
            resources.ApplyResources(this.lblUnknownImg, "lblUnknownImg");
            this.lblUnknownImg.Name = "lblUnknownImg";
            // 
            // pnlLayout
            // 
            resources.ApplyResources(this.pnlLayout, "pnlLayout");
            this.pnlLayout.Controls.Add(this.cboImageDirectory, 0, 0);
            this.pnlLayout.Controls.Add(this.btnBrowse, 4, 0);
            this.pnlLayout.Controls.Add(this.cboUnknownImg, 1, 3);
            this.pnlLayout.Controls.Add(this.lblNumberOfImages, 0, 1);
            this.pnlLayout.Controls.Add(this.lblUnknownImg, 0, 3);
            this.pnlLayout.Controls.Add(this.grpUser, 0, 2);
            this.pnlLayout.Name = "pnlLayout";
            // 
            // cboImageDirectory
            // 
            resources.ApplyResources(this.cboImageDirectory, "cboImageDirectory");
            this.pnlLayout.SetColumnSpan(this.cboImageDirectory, 3);
            this.cboImageDirectory.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboImageDirectory.Name = "cboImageDirectory";
            this.cboImageDirectory.SelectedTextValue = null;
            this.cboImageDirectory.SuspendSelectionEvents = false;
            this.cboImageDirectory.TabStop = false;
            this.cboImageDirectory.TextChanged += new System.EventHandler(this.cboImageDirectory_TextChanged);
            this.cboImageDirectory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboImageDirectory_KeyDown);
            this.cboImageDirectory.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboImageDirectory_SelectedIndexChanged);
            this.cboImageDirectory.Leave += new System.EventHandler(this.cboImageDirectory_Leave);
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // cboUnknownImg
            // 
            this.cboUnknownImg.AllowDrop = true;
            this.cboUnknownImg.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboUnknownImg.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.cboUnknownImg, "cboUnknownImg");
            this.cboUnknownImg.Name = "cboUnknownImg";
            this.cboUnknownImg.SelectedTextValue = null;
            this.cboUnknownImg.SuspendSelectionEvents = false;
            // 
            // grpUser
            // 
            this.grpUser.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.grpUser, "grpUser");
            this.pnlLayout.SetColumnSpan(this.grpUser, 4);
            this.grpUser.Controls.Add(this.tableLayoutPanel1);
            this.grpUser.Name = "grpUser";
            this.grpUser.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnApply, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblUserName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtDomain, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblDomain, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.updFtpPortNumber, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtUserName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblFtpPortNumber, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblPassword, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtPassword, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblReEnterPassword, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtReEnterPassword, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            // 
            // txtDomain
            // 
            resources.ApplyResources(this.txtDomain, "txtDomain");
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.TextChanged += new System.EventHandler(this.UserCredentials_TextChanged);
            // 
            // lblDomain
            // 
            resources.ApplyResources(this.lblDomain, "lblDomain");
            this.lblDomain.Name = "lblDomain";
            // 
            // updFtpPortNumber
            // 
            resources.ApplyResources(this.updFtpPortNumber, "updFtpPortNumber");
            this.updFtpPortNumber.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.updFtpPortNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updFtpPortNumber.Name = "updFtpPortNumber";
            this.updFtpPortNumber.TabStop = false;
            this.updFtpPortNumber.Value = new decimal(new int[] {
            21,
            0,
            0,
            0});
            this.updFtpPortNumber.ValueChanged += new System.EventHandler(this.updFtpPortNumber_ValueChanged);
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.TextChanged += new System.EventHandler(this.UserCredentials_TextChanged);
            // 
            // lblFtpPortNumber
            // 
            resources.ApplyResources(this.lblFtpPortNumber, "lblFtpPortNumber");
            this.lblFtpPortNumber.Name = "lblFtpPortNumber";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.TextChanged += new System.EventHandler(this.UserCredentials_TextChanged);
            // 
            // lblReEnterPassword
            // 
            resources.ApplyResources(this.lblReEnterPassword, "lblReEnterPassword");
            this.lblReEnterPassword.Name = "lblReEnterPassword";
            // 
            // txtReEnterPassword
            // 
            resources.ApplyResources(this.txtReEnterPassword, "txtReEnterPassword");
            this.txtReEnterPassword.Name = "txtReEnterPassword";
            this.txtReEnterPassword.TextChanged += new System.EventHandler(this.UserCredentials_TextChanged);
            // 
            // warningProvider
            // 
            this.warningProvider.ContainerControl = this;
            // 
            // RootImageDirectoryControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlLayout);
            this.Name = "RootImageDirectoryControl";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.pnlLayout.ResumeLayout(false);
            this.pnlLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboImageDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUnknownImg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpUser)).EndInit();
            this.grpUser.ResumeLayout(false);
            this.grpUser.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnApply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updFtpPortNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Cognex.InSight.Controls.UI.DropDownList cboImageDirectory;
        private Cognex.InSight.Controls.UI.Button btnBrowse;
        private Cognex.InSight.Controls.UI.ErrorProvider errorProvider;
        private Cognex.InSight.Controls.UI.GroupBox grpUser;
        private System.Windows.Forms.TextBox txtReEnterPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblReEnterPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblNumberOfImages;
        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.TextBox txtDomain;
        private Cognex.InSight.Controls.UI.NumericEdit updFtpPortNumber;
        private System.Windows.Forms.Label lblFtpPortNumber;
        private Cognex.InSight.Controls.UI.Button btnApply;
        private System.Windows.Forms.Label lblUnknownImg;
        private Cognex.InSight.Controls.UI.DropDownList cboUnknownImg;
        private System.Windows.Forms.TableLayoutPanel pnlLayout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.WarningProvider warningProvider;
    }
}
