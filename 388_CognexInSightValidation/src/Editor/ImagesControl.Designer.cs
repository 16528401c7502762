namespace Cognex.InSight.Validation.Editor
{
    partial class ImagesControl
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
            mController.ValidationInfo = null;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImagesControl));
            this.cboImageDirectory = new Cognex.InSight.Controls.UI.DropDownList();
            this.btnBrowse = new Cognex.InSight.Controls.UI.Button();
            this.imgTreeIcons = new System.Windows.Forms.ImageList(this.components);
            this.grpUser = new Cognex.InSight.Controls.UI.GroupBox();
            this.lblDomain = new System.Windows.Forms.Label();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.lblHelp = new System.Windows.Forms.Label();
            this.txtReEnterPassword = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblReEnterPassword = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblNumberOfImages = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.button1 = new Cognex.InSight.Controls.UI.Button();
            this.treeImageDirectories = new Cognex.InSight.Controls.UI.TreeView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.cboImageDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpUser)).BeginInit();
            this.grpUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.button1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeImageDirectories)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboImageDirectory
            // 
            resources.ApplyResources(this.cboImageDirectory, "cboImageDirectory");
            this.tableLayoutPanel1.SetColumnSpan(this.cboImageDirectory, 2);
            this.cboImageDirectory.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboImageDirectory.Name = "cboImageDirectory";
            // 
            // 
            // 
            this.cboImageDirectory.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboImageDirectory.SelectedTextValue = null;
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            // 
            // btnBrowse.RootElement
            // 
            this.btnBrowse.RootElement.MinSize = new System.Drawing.Size(24, 24);
            this.btnBrowse.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnBrowse.RootElement.Padding")));
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // imgTreeIcons
            // 
            this.imgTreeIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imgTreeIcons, "imgTreeIcons");
            this.imgTreeIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // grpUser
            // 
            this.grpUser.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpUser.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.grpUser, "grpUser");
            this.grpUser.Name = "grpUser";
            // 
            // grpUser.RootElement
            // 
            this.grpUser.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpUser.RootElement.Padding")));
            this.grpUser.TabStop = false;
            // 
            // lblDomain
            // 
            resources.ApplyResources(this.lblDomain, "lblDomain");
            this.lblDomain.Name = "lblDomain";
            // 
            // txtDomain
            // 
            resources.ApplyResources(this.txtDomain, "txtDomain");
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.TextChanged += new System.EventHandler(this.txtDomain_TextChanged);
            // 
            // lblHelp
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.lblHelp, 3);
            resources.ApplyResources(this.lblHelp, "lblHelp");
            this.lblHelp.Name = "lblHelp";
            // 
            // txtReEnterPassword
            // 
            resources.ApplyResources(this.txtReEnterPassword, "txtReEnterPassword");
            this.txtReEnterPassword.Name = "txtReEnterPassword";
            this.txtReEnterPassword.TextChanged += new System.EventHandler(this.txtReEnterPassword_TextChanged);
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            // 
            // lblReEnterPassword
            // 
            resources.ApplyResources(this.lblReEnterPassword, "lblReEnterPassword");
            this.lblReEnterPassword.Name = "lblReEnterPassword";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            // 
            // lblNumberOfImages
            // 
            resources.ApplyResources(this.lblNumberOfImages, "lblNumberOfImages");
            this.tableLayoutPanel1.SetColumnSpan(this.lblNumberOfImages, 2);
            this.lblNumberOfImages.Name = "lblNumberOfImages";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            // 
            // button1.RootElement
            // 
            this.button1.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.button1.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("button1.RootElement.Padding")));
            this.button1.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // treeImageDirectories
            // 
            resources.ApplyResources(this.treeImageDirectories, "treeImageDirectories");
            this.tableLayoutPanel1.SetColumnSpan(this.treeImageDirectories, 3);
            this.treeImageDirectories.HideSelection = false;
            this.treeImageDirectories.Name = "treeImageDirectories";
            this.treeImageDirectories.SpacingBetweenNodes = -1;
            this.treeImageDirectories.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeImageDirectories_SelectedNodeChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.grpUser, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblNumberOfImages, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.treeImageDirectories, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cboImageDirectory, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.button1, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnBrowse, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblUserName, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblHelp, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.txtDomain, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.lblDomain, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtUserName, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblPassword, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtPassword, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtReEnterPassword, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblReEnterPassword, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // ImagesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ImagesControl";
            ((System.ComponentModel.ISupportInitialize)(this.cboImageDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpUser)).EndInit();
            this.grpUser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.button1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeImageDirectories)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Cognex.InSight.Controls.UI.DropDownList cboImageDirectory;
        private Cognex.InSight.Controls.UI.Button btnBrowse;
        private System.Windows.Forms.ImageList imgTreeIcons;
        private Cognex.InSight.Controls.UI.GroupBox grpUser;
        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.TextBox txtDomain;
        private System.Windows.Forms.Label lblHelp;
        private System.Windows.Forms.TextBox txtReEnterPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblReEnterPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblNumberOfImages;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private Cognex.InSight.Controls.UI.Button button1;
        private Cognex.InSight.Controls.UI.TreeView treeImageDirectories;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;



    }
}
