namespace Cognex.InSight.Controls.Display.Internal
{
	partial class LicensingDialog
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicensingDialog));
			this.txtNewLicense = new System.Windows.Forms.TextBox();
			this.btnAdd = new Cognex.InSight.Controls.UI.Button();
			this.lblNewLicense = new System.Windows.Forms.Label();
			this.lstLicenses = new System.Windows.Forms.ListBox();
			this.btnDelete = new Cognex.InSight.Controls.UI.Button();
			this.grpTemporaryPassword = new Cognex.InSight.Controls.UI.GroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.lblTemporaryPassword = new System.Windows.Forms.Label();
			this.txtTemporaryPassword = new System.Windows.Forms.TextBox();
			this.btnEnter = new Cognex.InSight.Controls.UI.Button();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.lblMacAddress = new System.Windows.Forms.Label();
			this.txtMacAddress = new System.Windows.Forms.TextBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
			((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpTemporaryPassword)).BeginInit();
			this.grpTemporaryPassword.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnEnter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// txtNewLicense
			// 
			resources.ApplyResources(this.txtNewLicense, "txtNewLicense");
			this.txtNewLicense.Name = "txtNewLicense";
			this.txtNewLicense.TextChanged += new System.EventHandler(this.txtNewLicense_TextChanged);
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lblNewLicense
			// 
			resources.ApplyResources(this.lblNewLicense, "lblNewLicense");
			this.lblNewLicense.Name = "lblNewLicense";
			// 
			// lstLicenses
			// 
			resources.ApplyResources(this.lstLicenses, "lstLicenses");
			this.lstLicenses.FormattingEnabled = true;
			this.lstLicenses.Name = "lstLicenses";
			this.lstLicenses.SelectedIndexChanged += new System.EventHandler(this.lstLicenses_SelectedIndexChanged);
			// 
			// btnDelete
			// 
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// grpTemporaryPassword
			// 
			this.grpTemporaryPassword.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpTemporaryPassword.Controls.Add(this.tableLayoutPanel2);
			resources.ApplyResources(this.grpTemporaryPassword, "grpTemporaryPassword");
			this.grpTemporaryPassword.Name = "grpTemporaryPassword";
			this.grpTemporaryPassword.TabStop = false;
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.lblTemporaryPassword, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.txtTemporaryPassword, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.btnEnter, 1, 1);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// lblTemporaryPassword
			// 
			resources.ApplyResources(this.lblTemporaryPassword, "lblTemporaryPassword");
			this.lblTemporaryPassword.Name = "lblTemporaryPassword";
			// 
			// txtTemporaryPassword
			// 
			resources.ApplyResources(this.txtTemporaryPassword, "txtTemporaryPassword");
			this.txtTemporaryPassword.Name = "txtTemporaryPassword";
			this.txtTemporaryPassword.UseSystemPasswordChar = true;
			this.txtTemporaryPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
			// 
			// btnEnter
			// 
			resources.ApplyResources(this.btnEnter, "btnEnter");
			this.btnEnter.Name = "btnEnter";
			this.btnEnter.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// lblMacAddress
			// 
			resources.ApplyResources(this.lblMacAddress, "lblMacAddress");
			this.lblMacAddress.Name = "lblMacAddress";
			// 
			// txtMacAddress
			// 
			resources.ApplyResources(this.txtMacAddress, "txtMacAddress");
			this.txtMacAddress.Name = "txtMacAddress";
			this.txtMacAddress.ReadOnly = true;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lblNewLicense, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.grpTemporaryPassword, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.txtMacAddress, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.lblMacAddress, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.txtNewLicense, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.lstLicenses, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.btnAdd, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.btnDelete, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 2, 5);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// pnlOkCancel
			// 
			resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
			this.pnlOkCancel.Mode = Cognex.InSight.Controls.UI.OkayCancelPanel.PanelMode.Normal;
			this.pnlOkCancel.Name = "pnlOkCancel";
			this.pnlOkCancel.OkayErrorProviderMessage = "";
			this.pnlOkCancel.OkayVisible = false;
			this.pnlOkCancel.OkayWarningProviderMessage = "";
			this.pnlOkCancel.OkErrorProviderMessage = "";
			this.pnlOkCancel.OkVisible = false;
			this.pnlOkCancel.ShowCancelAsClose = true;
			// 
			// LicensingDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LicensingDialog";
			this.RootElement.ApplyShapeToControl = true;
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.LicensingDialog_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpTemporaryPassword)).EndInit();
			this.grpTemporaryPassword.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnEnter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.TextBox txtNewLicense;
		private Cognex.InSight.Controls.UI.Button btnAdd;
		private System.Windows.Forms.Label lblNewLicense;
		private System.Windows.Forms.ListBox lstLicenses;
		private Cognex.InSight.Controls.UI.Button btnDelete;
		private Cognex.InSight.Controls.UI.GroupBox grpTemporaryPassword;
		private System.Windows.Forms.TextBox txtTemporaryPassword;
		private System.Windows.Forms.Label lblTemporaryPassword;
		private Cognex.InSight.Controls.UI.Button btnEnter;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.Label lblMacAddress;
		private System.Windows.Forms.TextBox txtMacAddress;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkCancel;
	}
}
