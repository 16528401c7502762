namespace Cognex.InSight.Controls.Display.Internal
{
    partial class AddEditUserControl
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditUserControl));
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblVerifyPassword = new System.Windows.Forms.Label();
            this.txtVerifyPassword = new System.Windows.Forms.TextBox();
            this.lblAccess = new System.Windows.Forms.Label();
            this.cboAccess = new Cognex.InSight.Controls.UI.DropDownList();
            this.chkCustomView = new Cognex.InSight.Controls.UI.CheckBox();
            this.grpFtpPrivileges = new Cognex.Controls.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.chkRead = new Cognex.InSight.Controls.UI.CheckBox();
            this.chkWrite = new Cognex.InSight.Controls.UI.CheckBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.chkOnlineOffline = new Cognex.InSight.Controls.UI.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkAllowOnlineJobSave = new Cognex.InSight.Controls.UI.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustomView)).BeginInit();
            this.grpFtpPrivileges.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkRead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWrite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOnlineOffline)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowOnlineJobSave)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            this.txtUserName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUserName_KeyDown);
            this.txtUserName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUserName_KeyPress);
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
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
            this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPassword_KeyPress);
            // 
            // lblVerifyPassword
            // 
            resources.ApplyResources(this.lblVerifyPassword, "lblVerifyPassword");
            this.lblVerifyPassword.Name = "lblVerifyPassword";
            // 
            // txtVerifyPassword
            // 
            resources.ApplyResources(this.txtVerifyPassword, "txtVerifyPassword");
            this.txtVerifyPassword.Name = "txtVerifyPassword";
            this.txtVerifyPassword.TextChanged += new System.EventHandler(this.txtVerifyPassword_TextChanged);
            this.txtVerifyPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVerifyPassword_KeyDown);
            this.txtVerifyPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVerifyPassword_KeyPress);
            // 
            // lblAccess
            // 
            resources.ApplyResources(this.lblAccess, "lblAccess");
            this.lblAccess.Name = "lblAccess";
            // 
            // cboAccess
            // 
            resources.ApplyResources(this.cboAccess, "cboAccess");
            this.cboAccess.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboAccess.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboAccess.Name = "cboAccess";
            this.cboAccess.RootElement.AccessibleDescription = resources.GetString("cboAccess.RootElement.AccessibleDescription");
            this.cboAccess.RootElement.AccessibleName = resources.GetString("cboAccess.RootElement.AccessibleName");
            this.cboAccess.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboAccess.RootElement.Alignment")));
            this.cboAccess.RootElement.AngleTransform = ((float)(resources.GetObject("cboAccess.RootElement.AngleTransform")));
            this.cboAccess.RootElement.FlipText = ((bool)(resources.GetObject("cboAccess.RootElement.FlipText")));
            this.cboAccess.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboAccess.RootElement.Margin")));
            this.cboAccess.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboAccess.RootElement.Text = resources.GetString("cboAccess.RootElement.Text");
            this.cboAccess.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboAccess.RootElement.TextOrientation")));
            this.cboAccess.SelectedTextValue = null;
            this.cboAccess.SuspendSelectionEvents = false;
            this.cboAccess.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboAccess_SelectedIndexChanged);
            // 
            // chkCustomView
            // 
            resources.ApplyResources(this.chkCustomView, "chkCustomView");
            this.tableLayoutPanel1.SetColumnSpan(this.chkCustomView, 3);
            this.chkCustomView.Name = "chkCustomView";
            this.chkCustomView.RootElement.AccessibleDescription = resources.GetString("chkCustomView.RootElement.AccessibleDescription");
            this.chkCustomView.RootElement.AccessibleName = resources.GetString("chkCustomView.RootElement.AccessibleName");
            this.chkCustomView.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCustomView.RootElement.Alignment")));
            this.chkCustomView.RootElement.AngleTransform = ((float)(resources.GetObject("chkCustomView.RootElement.AngleTransform")));
            this.chkCustomView.RootElement.FlipText = ((bool)(resources.GetObject("chkCustomView.RootElement.FlipText")));
            this.chkCustomView.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkCustomView.RootElement.Margin")));
            this.chkCustomView.RootElement.MaxSize = new System.Drawing.Size(260, 0);
            this.chkCustomView.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.chkCustomView.RootElement.Text = resources.GetString("chkCustomView.RootElement.Text");
            this.chkCustomView.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkCustomView.RootElement.TextOrientation")));
            this.chkCustomView.TextWrap = true;
            this.chkCustomView.CheckedChanged += new System.EventHandler(this.chkCustomView_CheckedChanged);
            // 
            // grpFtpPrivileges
            // 
            this.grpFtpPrivileges.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.grpFtpPrivileges, "grpFtpPrivileges");
            this.tableLayoutPanel1.SetColumnSpan(this.grpFtpPrivileges, 3);
            this.grpFtpPrivileges.Controls.Add(this.tableLayoutPanel2);
            this.grpFtpPrivileges.Name = "grpFtpPrivileges";
            this.grpFtpPrivileges.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.chkRead, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkWrite, 1, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // chkRead
            // 
            resources.ApplyResources(this.chkRead, "chkRead");
            this.chkRead.Name = "chkRead";
            this.chkRead.RootElement.AccessibleDescription = resources.GetString("chkRead.RootElement.AccessibleDescription");
            this.chkRead.RootElement.AccessibleName = resources.GetString("chkRead.RootElement.AccessibleName");
            this.chkRead.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRead.RootElement.Alignment")));
            this.chkRead.RootElement.AngleTransform = ((float)(resources.GetObject("chkRead.RootElement.AngleTransform")));
            this.chkRead.RootElement.FlipText = ((bool)(resources.GetObject("chkRead.RootElement.FlipText")));
            this.chkRead.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkRead.RootElement.Margin")));
            this.chkRead.RootElement.Text = resources.GetString("chkRead.RootElement.Text");
            this.chkRead.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkRead.RootElement.TextOrientation")));
            this.chkRead.CheckedChanged += new System.EventHandler(this.chkRead_CheckedChanged);
            // 
            // chkWrite
            // 
            resources.ApplyResources(this.chkWrite, "chkWrite");
            this.chkWrite.Name = "chkWrite";
            this.chkWrite.RootElement.AccessibleDescription = resources.GetString("chkWrite.RootElement.AccessibleDescription");
            this.chkWrite.RootElement.AccessibleName = resources.GetString("chkWrite.RootElement.AccessibleName");
            this.chkWrite.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkWrite.RootElement.Alignment")));
            this.chkWrite.RootElement.AngleTransform = ((float)(resources.GetObject("chkWrite.RootElement.AngleTransform")));
            this.chkWrite.RootElement.FlipText = ((bool)(resources.GetObject("chkWrite.RootElement.FlipText")));
            this.chkWrite.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkWrite.RootElement.Margin")));
            this.chkWrite.RootElement.Text = resources.GetString("chkWrite.RootElement.Text");
            this.chkWrite.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkWrite.RootElement.TextOrientation")));
            this.chkWrite.CheckedChanged += new System.EventHandler(this.chkWrite_CheckedChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // chkOnlineOffline
            // 
            resources.ApplyResources(this.chkOnlineOffline, "chkOnlineOffline");
            this.tableLayoutPanel1.SetColumnSpan(this.chkOnlineOffline, 3);
            this.chkOnlineOffline.Name = "chkOnlineOffline";
            this.chkOnlineOffline.RootElement.AccessibleDescription = resources.GetString("chkOnlineOffline.RootElement.AccessibleDescription");
            this.chkOnlineOffline.RootElement.AccessibleName = resources.GetString("chkOnlineOffline.RootElement.AccessibleName");
            this.chkOnlineOffline.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkOnlineOffline.RootElement.Alignment")));
            this.chkOnlineOffline.RootElement.AngleTransform = ((float)(resources.GetObject("chkOnlineOffline.RootElement.AngleTransform")));
            this.chkOnlineOffline.RootElement.FlipText = ((bool)(resources.GetObject("chkOnlineOffline.RootElement.FlipText")));
            this.chkOnlineOffline.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkOnlineOffline.RootElement.Margin")));
            this.chkOnlineOffline.RootElement.MaxSize = new System.Drawing.Size(260, 0);
            this.chkOnlineOffline.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.chkOnlineOffline.RootElement.Text = resources.GetString("chkOnlineOffline.RootElement.Text");
            this.chkOnlineOffline.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkOnlineOffline.RootElement.TextOrientation")));
            this.chkOnlineOffline.TextWrap = true;
            this.chkOnlineOffline.CheckedChanged += new System.EventHandler(this.chkOnlineOffline_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chkAllowOnlineJobSave, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblUserName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpFtpPrivileges, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.chkOnlineOffline, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblPassword, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblVerifyPassword, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkCustomView, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblAccess, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cboAccess, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtUserName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtVerifyPassword, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtPassword, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // chkAllowOnlineJobSave
            // 
            resources.ApplyResources(this.chkAllowOnlineJobSave, "chkAllowOnlineJobSave");
            this.tableLayoutPanel1.SetColumnSpan(this.chkAllowOnlineJobSave, 3);
            this.chkAllowOnlineJobSave.Name = "chkAllowOnlineJobSave";
            this.chkAllowOnlineJobSave.RootElement.AccessibleDescription = resources.GetString("chkAllowOnlineJobSave.RootElement.AccessibleDescription");
            this.chkAllowOnlineJobSave.RootElement.AccessibleName = resources.GetString("chkAllowOnlineJobSave.RootElement.AccessibleName");
            this.chkAllowOnlineJobSave.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAllowOnlineJobSave.RootElement.Alignment")));
            this.chkAllowOnlineJobSave.RootElement.AngleTransform = ((float)(resources.GetObject("chkAllowOnlineJobSave.RootElement.AngleTransform")));
            this.chkAllowOnlineJobSave.RootElement.FlipText = ((bool)(resources.GetObject("chkAllowOnlineJobSave.RootElement.FlipText")));
            this.chkAllowOnlineJobSave.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkAllowOnlineJobSave.RootElement.Margin")));
            this.chkAllowOnlineJobSave.RootElement.MaxSize = new System.Drawing.Size(260, 0);
            this.chkAllowOnlineJobSave.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.chkAllowOnlineJobSave.RootElement.Text = resources.GetString("chkAllowOnlineJobSave.RootElement.Text");
            this.chkAllowOnlineJobSave.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkAllowOnlineJobSave.RootElement.TextOrientation")));
            this.chkAllowOnlineJobSave.TextWrap = true;
            // 
            // AddEditUserControl
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "AddEditUserControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.cboAccess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustomView)).EndInit();
            this.grpFtpPrivileges.ResumeLayout(false);
            this.grpFtpPrivileges.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkRead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWrite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOnlineOffline)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowOnlineJobSave)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblVerifyPassword;
        private System.Windows.Forms.Label lblAccess;
        private Cognex.InSight.Controls.UI.DropDownList cboAccess;
        private Cognex.InSight.Controls.UI.CheckBox chkCustomView;
        private Cognex.Controls.GroupBox grpFtpPrivileges;
        private Cognex.InSight.Controls.UI.CheckBox chkRead;
        private Cognex.InSight.Controls.UI.CheckBox chkWrite;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtVerifyPassword;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private Cognex.InSight.Controls.UI.CheckBox chkOnlineOffline;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Cognex.InSight.Controls.UI.CheckBox chkAllowOnlineJobSave;
    }
}
