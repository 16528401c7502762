namespace Cognex.InSight.Controls.Edit
{
    partial class AddEditHostControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditHostControl));
            this.lblHostName = new Cognex.Controls.Label();
            this.txtHostName = new Cognex.InSight.Controls.UI.TextBox();
            this.lblIpAddress = new Cognex.Controls.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.ipIPAddress = new Cognex.InSight.Controls.UI.IPAddressEditBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblIconType = new Cognex.Controls.Label();
            this.cboIconType = new Cognex.InSight.Controls.UI.DropDownList();
            this.chkAutoResolve = new Cognex.Controls.CheckBox();
            this.pictIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtHostName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboIconType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHostName
            // 
            resources.ApplyResources(this.lblHostName, "lblHostName");
            this.lblHostName.BackColor = System.Drawing.Color.Transparent;
            this.lblHostName.Name = "lblHostName";
            // 
            // txtHostName
            // 
            resources.ApplyResources(this.txtHostName, "txtHostName");
            this.txtHostName.MaxLength = 63;
            this.txtHostName.Name = "txtHostName";
            this.txtHostName.TextChanged += new System.EventHandler(this.txtHostName_TextChanged);
            this.txtHostName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHostName_KeyDown);
            this.txtHostName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHostName_KeyPress);
            // 
            // lblIpAddress
            // 
            resources.ApplyResources(this.lblIpAddress, "lblIpAddress");
            this.lblIpAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblIpAddress.Name = "lblIpAddress";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // ipIPAddress
            // 
            resources.ApplyResources(this.ipIPAddress, "ipIPAddress");
            this.ipIPAddress.BackColor = System.Drawing.Color.White;
            this.ipIPAddress.EnableHostIPRanges = false;
            this.ipIPAddress.Name = "ipIPAddress";
            this.ipIPAddress.TextChanged += new System.EventHandler(this.ipIPAddress_TextChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblHostName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ipIPAddress, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblIpAddress, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtHostName, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblIconType, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cboIconType, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkAutoResolve, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.pictIcon, 3, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblIconType
            // 
            resources.ApplyResources(this.lblIconType, "lblIconType");
            this.lblIconType.BackColor = System.Drawing.Color.Transparent;
            this.lblIconType.Name = "lblIconType";
            // 
            // cboIconType
            // 
            resources.ApplyResources(this.cboIconType, "cboIconType");
            this.cboIconType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboIconType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboIconType.Name = "cboIconType";
            this.cboIconType.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboIconType.SelectedTextValue = null;
            this.cboIconType.SuspendSelectionEvents = false;
            // 
            // chkAutoResolve
            // 
            resources.ApplyResources(this.chkAutoResolve, "chkAutoResolve");
            this.tableLayoutPanel1.SetColumnSpan(this.chkAutoResolve, 4);
            this.chkAutoResolve.Name = "chkAutoResolve";
            this.chkAutoResolve.UseVisualStyleBackColor = true;
            // 
            // pictIcon
            // 
            resources.ApplyResources(this.pictIcon, "pictIcon");
            this.pictIcon.Name = "pictIcon";
            this.pictIcon.TabStop = false;
            // 
            // AddEditHostControl
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "AddEditHostControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.txtHostName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboIconType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictIcon)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.Controls.Label lblHostName;
        private Cognex.InSight.Controls.UI.TextBox txtHostName;
        private Cognex.Controls.Label lblIpAddress;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private InSight.Controls.UI.IPAddressEditBox ipIPAddress;
		private Cognex.Controls.Label lblIconType;
		private UI.DropDownList cboIconType;
		private Cognex.Controls.CheckBox chkAutoResolve;
		private System.Windows.Forms.PictureBox pictIcon;
    }
}
