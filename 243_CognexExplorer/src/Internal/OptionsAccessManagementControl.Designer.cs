using Cognex.InSight.Controls.UI;
namespace Cognex.Explorer.Internal
{
	partial class OptionsAccessManagementControl : IOptionsAccessManagementView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cognex.Explorer.Internal.OptionsAccessManagementControl));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.chkStartAtWindowsLogon = new Cognex.InSight.Controls.UI.CheckBox();
			this.chkConfirmProgramExit = new Cognex.InSight.Controls.UI.CheckBox();
			this.grpClassicUserMode = new Cognex.InSight.Controls.UI.GroupBox();
			this.pnlClassicUserMode = new System.Windows.Forms.TableLayoutPanel();
			this.chkRequirePasswordToExit = new Cognex.InSight.Controls.UI.CheckBox();
			this.btnSetPassword = new Cognex.InSight.Controls.UI.Button();
			this.grpDirectoryMode = new Cognex.InSight.Controls.UI.GroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.pnlFenvavelSettings = new System.Windows.Forms.TableLayoutPanel();
			this.txtServerIP = new Cognex.InSight.Controls.UI.TextBox();
			this.lblServerIP = new Cognex.InSight.Controls.UI.Label();
			this.btnTestConnection = new Cognex.InSight.Controls.UI.Button();
			this._btnFENVAVELAdminUI = new Cognex.InSight.Controls.UI.Button();
			this.pnlStartupUser = new System.Windows.Forms.TableLayoutPanel();
			this.txtStartupPassword = new Cognex.InSight.Controls.UI.TextBox();
			this.txtStartupUserName = new Cognex.InSight.Controls.UI.TextBox();
			this.lblStatupPassword = new Cognex.InSight.Controls.UI.Label();
			this.lblStatupUserName = new Cognex.InSight.Controls.UI.Label();
			this.rbtEnableClassic = new Cognex.InSight.Controls.UI.RadioButton();
			this.rbtEnableCognexDirectory = new Cognex.InSight.Controls.UI.RadioButton();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkStartAtWindowsLogon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkConfirmProgramExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpClassicUserMode)).BeginInit();
			this.grpClassicUserMode.SuspendLayout();
			this.pnlClassicUserMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkRequirePasswordToExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDirectoryMode)).BeginInit();
			this.grpDirectoryMode.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.pnlFenvavelSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblServerIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTestConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnFENVAVELAdminUI)).BeginInit();
			this.pnlStartupUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartupPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartupUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatupPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatupUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbtEnableClassic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbtEnableCognexDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.chkStartAtWindowsLogon, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.chkConfirmProgramExit, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.grpClassicUserMode, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.grpDirectoryMode, 1, 6);
			this.tableLayoutPanel1.Controls.Add(this.pnlStartupUser, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.rbtEnableClassic, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.rbtEnableCognexDirectory, 1, 4);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// chkStartAtWindowsLogon
			// 
			resources.ApplyResources(this.chkStartAtWindowsLogon, "chkStartAtWindowsLogon");
			this.chkStartAtWindowsLogon.Name = "chkStartAtWindowsLogon";
			// 
			// 
			// 
			this.chkStartAtWindowsLogon.RootElement.AccessibleDescription = ((string)(resources.GetObject("chkStartAtWindowsLogon.RootElement.AccessibleDescription")));
			this.chkStartAtWindowsLogon.RootElement.AccessibleName = ((string)(resources.GetObject("chkStartAtWindowsLogon.RootElement.AccessibleName")));
            this.chkStartAtWindowsLogon.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkStartAtWindowsLogon.RootElement.Alignment")));
            this.chkStartAtWindowsLogon.RootElement.AngleTransform = ((float)(resources.GetObject("chkStartAtWindowsLogon.RootElement.AngleTransform")));
            this.chkStartAtWindowsLogon.RootElement.FlipText = ((bool)(resources.GetObject("chkStartAtWindowsLogon.RootElement.FlipText")));
            this.chkStartAtWindowsLogon.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkStartAtWindowsLogon.RootElement.Margin")));
			this.chkStartAtWindowsLogon.RootElement.Text = resources.GetString("chkStartAtWindowsLogon.RootElement.Text");
            this.chkStartAtWindowsLogon.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkStartAtWindowsLogon.RootElement.TextOrientation")));
			this.chkStartAtWindowsLogon.CheckedChanged += new System.EventHandler(this.chkStartAtWindowsLogon_CheckedChanged);
			// 
			// chkConfirmProgramExit
			// 
			resources.ApplyResources(this.chkConfirmProgramExit, "chkConfirmProgramExit");
			this.chkConfirmProgramExit.Name = "chkConfirmProgramExit";
			// 
			// 
			// 
			this.chkConfirmProgramExit.RootElement.AccessibleDescription = ((string)(resources.GetObject("chkConfirmProgramExit.RootElement.AccessibleDescription")));
			this.chkConfirmProgramExit.RootElement.AccessibleName = ((string)(resources.GetObject("chkConfirmProgramExit.RootElement.AccessibleName")));
            this.chkConfirmProgramExit.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkConfirmProgramExit.RootElement.Alignment")));
            this.chkConfirmProgramExit.RootElement.AngleTransform = ((float)(resources.GetObject("chkConfirmProgramExit.RootElement.AngleTransform")));
            this.chkConfirmProgramExit.RootElement.FlipText = ((bool)(resources.GetObject("chkConfirmProgramExit.RootElement.FlipText")));
            this.chkConfirmProgramExit.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkConfirmProgramExit.RootElement.Margin")));
			this.chkConfirmProgramExit.RootElement.Text = resources.GetString("chkConfirmProgramExit.RootElement.Text");
            this.chkConfirmProgramExit.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkConfirmProgramExit.RootElement.TextOrientation")));
			this.chkConfirmProgramExit.CheckedChanged += new System.EventHandler(this.chkConfirmProgramExit_CheckedChanged);
			// 
			// grpClassicUserMode
			// 
            this.grpClassicUserMode.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpClassicUserMode.Controls.Add(this.pnlClassicUserMode);
			resources.ApplyResources(this.grpClassicUserMode, "grpClassicUserMode");
			this.grpClassicUserMode.Name = "grpClassicUserMode";
			// 
			// 
			// 
			this.grpClassicUserMode.RootElement.AccessibleDescription = ((string)(resources.GetObject("grpClassicUserMode.RootElement.AccessibleDescription")));
			this.grpClassicUserMode.RootElement.AccessibleName = ((string)(resources.GetObject("grpClassicUserMode.RootElement.AccessibleName")));
            this.grpClassicUserMode.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpClassicUserMode.RootElement.Alignment")));
            this.grpClassicUserMode.RootElement.AngleTransform = ((float)(resources.GetObject("grpClassicUserMode.RootElement.AngleTransform")));
            this.grpClassicUserMode.RootElement.FlipText = ((bool)(resources.GetObject("grpClassicUserMode.RootElement.FlipText")));
            this.grpClassicUserMode.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpClassicUserMode.RootElement.Margin")));
			this.grpClassicUserMode.RootElement.Text = resources.GetString("grpClassicUserMode.RootElement.Text");
            this.grpClassicUserMode.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpClassicUserMode.RootElement.TextOrientation")));
			this.grpClassicUserMode.TabStop = false;
			// 
			// pnlClassicUserMode
			// 
			resources.ApplyResources(this.pnlClassicUserMode, "pnlClassicUserMode");
			this.pnlClassicUserMode.Controls.Add(this.chkRequirePasswordToExit, 1, 0);
			this.pnlClassicUserMode.Controls.Add(this.btnSetPassword, 2, 1);
			this.pnlClassicUserMode.Name = "pnlClassicUserMode";
			// 
			// chkRequirePasswordToExit
			// 
			resources.ApplyResources(this.chkRequirePasswordToExit, "chkRequirePasswordToExit");
			this.pnlClassicUserMode.SetColumnSpan(this.chkRequirePasswordToExit, 2);
			this.chkRequirePasswordToExit.Name = "chkRequirePasswordToExit";
			// 
			// 
			// 
			this.chkRequirePasswordToExit.RootElement.AccessibleDescription = ((string)(resources.GetObject("chkRequirePasswordToExit.RootElement.AccessibleDescription")));
			this.chkRequirePasswordToExit.RootElement.AccessibleName = ((string)(resources.GetObject("chkRequirePasswordToExit.RootElement.AccessibleName")));
            this.chkRequirePasswordToExit.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRequirePasswordToExit.RootElement.Alignment")));
            this.chkRequirePasswordToExit.RootElement.AngleTransform = ((float)(resources.GetObject("chkRequirePasswordToExit.RootElement.AngleTransform")));
            this.chkRequirePasswordToExit.RootElement.FlipText = ((bool)(resources.GetObject("chkRequirePasswordToExit.RootElement.FlipText")));
            this.chkRequirePasswordToExit.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkRequirePasswordToExit.RootElement.Margin")));
			this.chkRequirePasswordToExit.RootElement.Text = resources.GetString("chkRequirePasswordToExit.RootElement.Text");
            this.chkRequirePasswordToExit.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkRequirePasswordToExit.RootElement.TextOrientation")));
			this.chkRequirePasswordToExit.ToggleStateChanging += new Telerik.WinControls.UI.StateChangingEventHandler(this.chkRequirePasswordToExit_ToggleStateChanging);
			// 
			// btnSetPassword
			// 
			resources.ApplyResources(this.btnSetPassword, "btnSetPassword");
			this.btnSetPassword.Name = "btnSetPassword";
			// 
			// 
			// 
			this.btnSetPassword.RootElement.AccessibleDescription = ((string)(resources.GetObject("btnSetPassword.RootElement.AccessibleDescription")));
			this.btnSetPassword.RootElement.AccessibleName = ((string)(resources.GetObject("btnSetPassword.RootElement.AccessibleName")));
            this.btnSetPassword.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSetPassword.RootElement.Alignment")));
            this.btnSetPassword.RootElement.AngleTransform = ((float)(resources.GetObject("btnSetPassword.RootElement.AngleTransform")));
            this.btnSetPassword.RootElement.FlipText = ((bool)(resources.GetObject("btnSetPassword.RootElement.FlipText")));
            this.btnSetPassword.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnSetPassword.RootElement.Margin")));
			this.btnSetPassword.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnSetPassword.RootElement.Text = resources.GetString("btnSetPassword.RootElement.Text");
            this.btnSetPassword.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnSetPassword.RootElement.TextOrientation")));
			this.btnSetPassword.Click += new System.EventHandler(this.btnSetPassword_Click);
			// 
			// grpDirectoryMode
			// 
            this.grpDirectoryMode.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpDirectoryMode.Controls.Add(this.tableLayoutPanel3);
			resources.ApplyResources(this.grpDirectoryMode, "grpDirectoryMode");
			this.grpDirectoryMode.Name = "grpDirectoryMode";
			// 
			// 
			// 
			this.grpDirectoryMode.RootElement.AccessibleDescription = ((string)(resources.GetObject("grpDirectoryMode.RootElement.AccessibleDescription")));
			this.grpDirectoryMode.RootElement.AccessibleName = ((string)(resources.GetObject("grpDirectoryMode.RootElement.AccessibleName")));
            this.grpDirectoryMode.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpDirectoryMode.RootElement.Alignment")));
            this.grpDirectoryMode.RootElement.AngleTransform = ((float)(resources.GetObject("grpDirectoryMode.RootElement.AngleTransform")));
            this.grpDirectoryMode.RootElement.FlipText = ((bool)(resources.GetObject("grpDirectoryMode.RootElement.FlipText")));
            this.grpDirectoryMode.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpDirectoryMode.RootElement.Margin")));
			this.grpDirectoryMode.RootElement.Text = resources.GetString("grpDirectoryMode.RootElement.Text");
            this.grpDirectoryMode.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpDirectoryMode.RootElement.TextOrientation")));
			this.grpDirectoryMode.TabStop = false;
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.pnlFenvavelSettings, 0, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// pnlFenvavelSettings
			// 
			resources.ApplyResources(this.pnlFenvavelSettings, "pnlFenvavelSettings");
			this.pnlFenvavelSettings.Controls.Add(this.txtServerIP, 2, 0);
			this.pnlFenvavelSettings.Controls.Add(this.lblServerIP, 1, 0);
			this.pnlFenvavelSettings.Controls.Add(this.btnTestConnection, 2, 1);
			this.pnlFenvavelSettings.Controls.Add(this._btnFENVAVELAdminUI, 4, 0);
			this.pnlFenvavelSettings.Name = "pnlFenvavelSettings";
			// 
			// txtServerIP
			// 
			resources.ApplyResources(this.txtServerIP, "txtServerIP");
			this.txtServerIP.Name = "txtServerIP";
			// 
			// 
			// 
			this.txtServerIP.RootElement.AccessibleDescription = ((string)(resources.GetObject("txtServerIP.RootElement.AccessibleDescription")));
			this.txtServerIP.RootElement.AccessibleName = ((string)(resources.GetObject("txtServerIP.RootElement.AccessibleName")));
            this.txtServerIP.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("txtServerIP.RootElement.Alignment")));
            this.txtServerIP.RootElement.AngleTransform = ((float)(resources.GetObject("txtServerIP.RootElement.AngleTransform")));
            this.txtServerIP.RootElement.FlipText = ((bool)(resources.GetObject("txtServerIP.RootElement.FlipText")));
            this.txtServerIP.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("txtServerIP.RootElement.Margin")));
			this.txtServerIP.RootElement.Text = resources.GetString("txtServerIP.RootElement.Text");
            this.txtServerIP.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("txtServerIP.RootElement.TextOrientation")));
			this.txtServerIP.TextChanged += new System.EventHandler(this.txtServerIP_TextChanged);
			// 
			// lblServerIP
			// 
			resources.ApplyResources(this.lblServerIP, "lblServerIP");
			this.lblServerIP.BackColor = System.Drawing.Color.Transparent;
			this.lblServerIP.Name = "lblServerIP";
			// 
			// 
			// 
			this.lblServerIP.RootElement.AccessibleDescription = ((string)(resources.GetObject("lblServerIP.RootElement.AccessibleDescription")));
			this.lblServerIP.RootElement.AccessibleName = ((string)(resources.GetObject("lblServerIP.RootElement.AccessibleName")));
            this.lblServerIP.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblServerIP.RootElement.Alignment")));
            this.lblServerIP.RootElement.AngleTransform = ((float)(resources.GetObject("lblServerIP.RootElement.AngleTransform")));
            this.lblServerIP.RootElement.FlipText = ((bool)(resources.GetObject("lblServerIP.RootElement.FlipText")));
            this.lblServerIP.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblServerIP.RootElement.Margin")));
			this.lblServerIP.RootElement.Text = resources.GetString("lblServerIP.RootElement.Text");
            this.lblServerIP.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblServerIP.RootElement.TextOrientation")));
			// 
			// btnTestConnection
			// 
			resources.ApplyResources(this.btnTestConnection, "btnTestConnection");
			this.btnTestConnection.Name = "btnTestConnection";
			// 
			// 
			// 
			this.btnTestConnection.RootElement.AccessibleDescription = ((string)(resources.GetObject("btnTestConnection.RootElement.AccessibleDescription")));
			this.btnTestConnection.RootElement.AccessibleName = ((string)(resources.GetObject("btnTestConnection.RootElement.AccessibleName")));
            this.btnTestConnection.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnTestConnection.RootElement.Alignment")));
            this.btnTestConnection.RootElement.AngleTransform = ((float)(resources.GetObject("btnTestConnection.RootElement.AngleTransform")));
            this.btnTestConnection.RootElement.FlipText = ((bool)(resources.GetObject("btnTestConnection.RootElement.FlipText")));
            this.btnTestConnection.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnTestConnection.RootElement.Margin")));
			this.btnTestConnection.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnTestConnection.RootElement.Text = resources.GetString("btnTestConnection.RootElement.Text");
            this.btnTestConnection.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnTestConnection.RootElement.TextOrientation")));
			this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
			// 
			// _btnFENVAVELAdminUI
			// 
			resources.ApplyResources(this._btnFENVAVELAdminUI, "_btnFENVAVELAdminUI");
			this._btnFENVAVELAdminUI.Name = "_btnFENVAVELAdminUI";
			// 
			// 
			// 
			this._btnFENVAVELAdminUI.RootElement.AccessibleDescription = ((string)(resources.GetObject("_btnFENVAVELAdminUI.RootElement.AccessibleDescription")));
			this._btnFENVAVELAdminUI.RootElement.AccessibleName = ((string)(resources.GetObject("_btnFENVAVELAdminUI.RootElement.AccessibleName")));
            this._btnFENVAVELAdminUI.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("_btnFENVAVELAdminUI.RootElement.Alignment")));
            this._btnFENVAVELAdminUI.RootElement.AngleTransform = ((float)(resources.GetObject("_btnFENVAVELAdminUI.RootElement.AngleTransform")));
            this._btnFENVAVELAdminUI.RootElement.FlipText = ((bool)(resources.GetObject("_btnFENVAVELAdminUI.RootElement.FlipText")));
            this._btnFENVAVELAdminUI.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("_btnFENVAVELAdminUI.RootElement.Margin")));
			this._btnFENVAVELAdminUI.RootElement.MaxSize = new System.Drawing.Size(160, 500);
			this._btnFENVAVELAdminUI.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this._btnFENVAVELAdminUI.RootElement.Text = resources.GetString("_btnFENVAVELAdminUI.RootElement.Text");
            this._btnFENVAVELAdminUI.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_btnFENVAVELAdminUI.RootElement.TextOrientation")));
			this.pnlFenvavelSettings.SetRowSpan(this._btnFENVAVELAdminUI, 2);
			this._btnFENVAVELAdminUI.TextWrap = true;
			this._btnFENVAVELAdminUI.Click += new System.EventHandler(this.OnOpenFenvavelManagementUtil);
			// 
			// pnlStartupUser
			// 
			resources.ApplyResources(this.pnlStartupUser, "pnlStartupUser");
			this.pnlStartupUser.Controls.Add(this.txtStartupPassword, 2, 1);
			this.pnlStartupUser.Controls.Add(this.txtStartupUserName, 2, 0);
			this.pnlStartupUser.Controls.Add(this.lblStatupPassword, 0, 1);
			this.pnlStartupUser.Controls.Add(this.lblStatupUserName, 0, 0);
			this.pnlStartupUser.Name = "pnlStartupUser";
			// 
			// txtStartupPassword
			// 
			resources.ApplyResources(this.txtStartupPassword, "txtStartupPassword");
			this.txtStartupPassword.Name = "txtStartupPassword";
			this.txtStartupPassword.PasswordChar = '*';
			// 
			// 
			// 
			this.txtStartupPassword.RootElement.AccessibleDescription = ((string)(resources.GetObject("txtStartupPassword.RootElement.AccessibleDescription")));
			this.txtStartupPassword.RootElement.AccessibleName = ((string)(resources.GetObject("txtStartupPassword.RootElement.AccessibleName")));
            this.txtStartupPassword.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("txtStartupPassword.RootElement.Alignment")));
            this.txtStartupPassword.RootElement.AngleTransform = ((float)(resources.GetObject("txtStartupPassword.RootElement.AngleTransform")));
            this.txtStartupPassword.RootElement.FlipText = ((bool)(resources.GetObject("txtStartupPassword.RootElement.FlipText")));
            this.txtStartupPassword.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("txtStartupPassword.RootElement.Margin")));
			this.txtStartupPassword.RootElement.Text = resources.GetString("txtStartupPassword.RootElement.Text");
            this.txtStartupPassword.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("txtStartupPassword.RootElement.TextOrientation")));
			this.txtStartupPassword.TextChanged += new System.EventHandler(this.txtStartupPassword_TextChanged);
			this.txtStartupPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtStartupPassword_KeyDown);
			this.txtStartupPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStartupPassword_KeyPress);
			// 
			// txtStartupUserName
			// 
			resources.ApplyResources(this.txtStartupUserName, "txtStartupUserName");
			this.txtStartupUserName.Name = "txtStartupUserName";
			// 
			// 
			// 
			this.txtStartupUserName.RootElement.AccessibleDescription = ((string)(resources.GetObject("txtStartupUserName.RootElement.AccessibleDescription")));
			this.txtStartupUserName.RootElement.AccessibleName = ((string)(resources.GetObject("txtStartupUserName.RootElement.AccessibleName")));
            this.txtStartupUserName.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("txtStartupUserName.RootElement.Alignment")));
            this.txtStartupUserName.RootElement.AngleTransform = ((float)(resources.GetObject("txtStartupUserName.RootElement.AngleTransform")));
            this.txtStartupUserName.RootElement.FlipText = ((bool)(resources.GetObject("txtStartupUserName.RootElement.FlipText")));
            this.txtStartupUserName.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("txtStartupUserName.RootElement.Margin")));
			this.txtStartupUserName.RootElement.Text = resources.GetString("txtStartupUserName.RootElement.Text");
            this.txtStartupUserName.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("txtStartupUserName.RootElement.TextOrientation")));
			this.txtStartupUserName.TextChanged += new System.EventHandler(this.txtStartupUserName_TextChanged);
			this.txtStartupUserName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtStartupUserName_KeyDown);
			this.txtStartupUserName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStartupUserName_KeyPress);
			// 
			// lblStatupPassword
			// 
			resources.ApplyResources(this.lblStatupPassword, "lblStatupPassword");
			this.lblStatupPassword.BackColor = System.Drawing.Color.Transparent;
			this.lblStatupPassword.Name = "lblStatupPassword";
			// 
			// 
			// 
			this.lblStatupPassword.RootElement.AccessibleDescription = ((string)(resources.GetObject("lblStatupPassword.RootElement.AccessibleDescription")));
			this.lblStatupPassword.RootElement.AccessibleName = ((string)(resources.GetObject("lblStatupPassword.RootElement.AccessibleName")));
            this.lblStatupPassword.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStatupPassword.RootElement.Alignment")));
            this.lblStatupPassword.RootElement.AngleTransform = ((float)(resources.GetObject("lblStatupPassword.RootElement.AngleTransform")));
            this.lblStatupPassword.RootElement.FlipText = ((bool)(resources.GetObject("lblStatupPassword.RootElement.FlipText")));
            this.lblStatupPassword.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblStatupPassword.RootElement.Margin")));
			this.lblStatupPassword.RootElement.Text = resources.GetString("lblStatupPassword.RootElement.Text");
            this.lblStatupPassword.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblStatupPassword.RootElement.TextOrientation")));
			// 
			// lblStatupUserName
			// 
			resources.ApplyResources(this.lblStatupUserName, "lblStatupUserName");
			this.lblStatupUserName.BackColor = System.Drawing.Color.Transparent;
			this.lblStatupUserName.Name = "lblStatupUserName";
			// 
			// 
			// 
			this.lblStatupUserName.RootElement.AccessibleDescription = ((string)(resources.GetObject("lblStatupUserName.RootElement.AccessibleDescription")));
			this.lblStatupUserName.RootElement.AccessibleName = ((string)(resources.GetObject("lblStatupUserName.RootElement.AccessibleName")));
            this.lblStatupUserName.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStatupUserName.RootElement.Alignment")));
            this.lblStatupUserName.RootElement.AngleTransform = ((float)(resources.GetObject("lblStatupUserName.RootElement.AngleTransform")));
            this.lblStatupUserName.RootElement.FlipText = ((bool)(resources.GetObject("lblStatupUserName.RootElement.FlipText")));
            this.lblStatupUserName.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblStatupUserName.RootElement.Margin")));
			this.lblStatupUserName.RootElement.Text = resources.GetString("lblStatupUserName.RootElement.Text");
            this.lblStatupUserName.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblStatupUserName.RootElement.TextOrientation")));
			// 
			// rbtEnableClassic
			// 
			resources.ApplyResources(this.rbtEnableClassic, "rbtEnableClassic");
			this.rbtEnableClassic.Checked = true;
			this.rbtEnableClassic.CheckState = System.Windows.Forms.CheckState.Checked;
			this.rbtEnableClassic.Name = "rbtEnableClassic";
			// 
			// 
			// 
			this.rbtEnableClassic.RootElement.AccessibleDescription = ((string)(resources.GetObject("rbtEnableClassic.RootElement.AccessibleDescription")));
			this.rbtEnableClassic.RootElement.AccessibleName = ((string)(resources.GetObject("rbtEnableClassic.RootElement.AccessibleName")));
            this.rbtEnableClassic.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtEnableClassic.RootElement.Alignment")));
            this.rbtEnableClassic.RootElement.AngleTransform = ((float)(resources.GetObject("rbtEnableClassic.RootElement.AngleTransform")));
            this.rbtEnableClassic.RootElement.FlipText = ((bool)(resources.GetObject("rbtEnableClassic.RootElement.FlipText")));
            this.rbtEnableClassic.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rbtEnableClassic.RootElement.Margin")));
			this.rbtEnableClassic.RootElement.Text = resources.GetString("rbtEnableClassic.RootElement.Text");
            this.rbtEnableClassic.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rbtEnableClassic.RootElement.TextOrientation")));
			this.rbtEnableClassic.TabStop = true;
			this.rbtEnableClassic.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			this.rbtEnableClassic.CheckedChanged += new System.EventHandler(this.chkConnectToFenvavelAtStatup_CheckedChanged);
			// 
			// rbtEnableCognexDirectory
			// 
			resources.ApplyResources(this.rbtEnableCognexDirectory, "rbtEnableCognexDirectory");
			this.rbtEnableCognexDirectory.Checked = false;
			this.rbtEnableCognexDirectory.Name = "rbtEnableCognexDirectory";
			// 
			// 
			// 
			this.rbtEnableCognexDirectory.RootElement.AccessibleDescription = ((string)(resources.GetObject("rbtEnableCognexDirectory.RootElement.AccessibleDescription")));
			this.rbtEnableCognexDirectory.RootElement.AccessibleName = ((string)(resources.GetObject("rbtEnableCognexDirectory.RootElement.AccessibleName")));
            this.rbtEnableCognexDirectory.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtEnableCognexDirectory.RootElement.Alignment")));
            this.rbtEnableCognexDirectory.RootElement.AngleTransform = ((float)(resources.GetObject("rbtEnableCognexDirectory.RootElement.AngleTransform")));
            this.rbtEnableCognexDirectory.RootElement.FlipText = ((bool)(resources.GetObject("rbtEnableCognexDirectory.RootElement.FlipText")));
            this.rbtEnableCognexDirectory.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rbtEnableCognexDirectory.RootElement.Margin")));
			this.rbtEnableCognexDirectory.RootElement.Text = resources.GetString("rbtEnableCognexDirectory.RootElement.Text");
            this.rbtEnableCognexDirectory.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rbtEnableCognexDirectory.RootElement.TextOrientation")));
			this.rbtEnableCognexDirectory.TabStop = true;
			this.rbtEnableCognexDirectory.CheckedChanged += new System.EventHandler(this.chkConnectToFenvavelAtStatup_CheckedChanged);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// OptionsAccessManagementControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "OptionsAccessManagementControl";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkStartAtWindowsLogon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkConfirmProgramExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpClassicUserMode)).EndInit();
			this.grpClassicUserMode.ResumeLayout(false);
			this.pnlClassicUserMode.ResumeLayout(false);
			this.pnlClassicUserMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkRequirePasswordToExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDirectoryMode)).EndInit();
			this.grpDirectoryMode.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.pnlFenvavelSettings.ResumeLayout(false);
			this.pnlFenvavelSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblServerIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTestConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnFENVAVELAdminUI)).EndInit();
			this.pnlStartupUser.ResumeLayout(false);
			this.pnlStartupUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartupPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartupUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatupPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatupUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbtEnableClassic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbtEnableCognexDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Cognex.InSight.Controls.UI.CheckBox chkStartAtWindowsLogon;
		private Cognex.InSight.Controls.UI.CheckBox chkConfirmProgramExit;
		private Cognex.InSight.Controls.UI.GroupBox grpClassicUserMode;
		private Cognex.InSight.Controls.UI.GroupBox grpDirectoryMode;
		private System.Windows.Forms.TableLayoutPanel pnlClassicUserMode;
		private Cognex.InSight.Controls.UI.Label lblStatupUserName;
		private Cognex.InSight.Controls.UI.Label lblStatupPassword;
		private Cognex.InSight.Controls.UI.TextBox txtStartupUserName;
		private Cognex.InSight.Controls.UI.TextBox txtStartupPassword;
		private Cognex.InSight.Controls.UI.CheckBox chkRequirePasswordToExit;
		private Cognex.InSight.Controls.UI.Button btnSetPassword;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private Cognex.InSight.Controls.UI.Button btnTestConnection;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.TableLayoutPanel pnlFenvavelSettings;
		private Cognex.InSight.Controls.UI.TextBox txtServerIP;
		private Cognex.InSight.Controls.UI.Label lblServerIP;
		private System.Windows.Forms.TableLayoutPanel pnlStartupUser;
		private Cognex.InSight.Controls.UI.Button _btnFENVAVELAdminUI;
		private Cognex.InSight.Controls.UI.RadioButton rbtEnableClassic;
		private Cognex.InSight.Controls.UI.RadioButton rbtEnableCognexDirectory;

		/// <summary>
		/// Restart ISE application.
		/// </summary>
		void IOptionsAccessManagementView.RestartISE()
		{
			base.RestartISE();
		}

		System.Windows.Forms.Form IOptionsAccessManagementView.ParentForm
		{
			get { return base.ParentForm; }
		}
	}
}
