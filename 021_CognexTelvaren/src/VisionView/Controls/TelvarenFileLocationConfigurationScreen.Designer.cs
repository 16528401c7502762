namespace Cognex.Telvaren.VisionView.Controls {
  internal partial class TelvarenFileLocationConfigurationScreen {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private Cognex.Telvaren.Controls.TelvarenLabel lblTitle;
    private Cognex.Telvaren.Controls.TelvarenButton btnOK;
    private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
    private Cognex.Telvaren.Controls.TelvarenGroupBox grpNetworkInner;
    private Cognex.Telvaren.Controls.TelvarenLabel txtDomain;
    private Cognex.Telvaren.Controls.TelvarenLabel txtPassword;
    private Cognex.Telvaren.Controls.TelvarenLabel txtUsername;
    private Cognex.Telvaren.Controls.TelvarenLabel txtLocation;
    private Cognex.Telvaren.Controls.TelvarenButton btnEditDomain;
    private Cognex.Telvaren.Controls.TelvarenLabel lblDomain;
    private Cognex.Telvaren.Controls.TelvarenButton btnEditUsername;
    private Cognex.Telvaren.Controls.TelvarenButton btnEditPassword;
    private Cognex.Telvaren.Controls.TelvarenButton btnEditLocation;
    private Cognex.Telvaren.Controls.TelvarenLabel lblPassword;
    private Cognex.Telvaren.Controls.TelvarenLabel lblUsername;
    private Cognex.Telvaren.Controls.TelvarenLabel lblLocation;
    private Cognex.Telvaren.Controls.TelvarenGroupBox grpNetworkOuter;
    private Cognex.Telvaren.Controls.TelvarenLabel lblLegend;
    private Cognex.Telvaren.Controls.TelvarenSelector selectSaveLocation;
    private Cognex.Telvaren.Controls.TelvarenLabel txtUsbLocation;
    private Cognex.Telvaren.Controls.TelvarenButton btnEditUsbLocation;
    private Cognex.Telvaren.Controls.TelvarenLabel lblUsbLocation;
    private Cognex.Telvaren.Controls.TelvarenButton btnApplyToAll;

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

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenFileLocationConfigurationScreen));
      Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption1 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
      Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption2 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
      this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.btnOK = new Cognex.Telvaren.Controls.TelvarenButton();
      this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
      this.grpNetworkInner = new Cognex.Telvaren.Controls.TelvarenGroupBox();
      this.txtUsbLocation = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.btnEditUsbLocation = new Cognex.Telvaren.Controls.TelvarenButton();
      this.lblUsbLocation = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.txtDomain = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.txtPassword = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.txtUsername = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.txtLocation = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.btnEditDomain = new Cognex.Telvaren.Controls.TelvarenButton();
      this.lblDomain = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.btnEditUsername = new Cognex.Telvaren.Controls.TelvarenButton();
      this.btnEditPassword = new Cognex.Telvaren.Controls.TelvarenButton();
      this.btnEditLocation = new Cognex.Telvaren.Controls.TelvarenButton();
      this.lblPassword = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.lblUsername = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.lblLocation = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.selectSaveLocation = new Cognex.Telvaren.Controls.TelvarenSelector();
      this.grpNetworkOuter = new Cognex.Telvaren.Controls.TelvarenGroupBox();
      this.btnApplyToAll = new Cognex.Telvaren.Controls.TelvarenButton();
      this.lblLegend = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.grpNetworkInner.SuspendLayout();
      this.grpNetworkOuter.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblTitle
      // 
      resources.ApplyResources(this.lblTitle, "lblTitle");
      this.lblTitle.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
      this.lblTitle.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
      this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.RoundedTop;
      this.lblTitle.Border.Size = 0;
      this.lblTitle.TelvarenImage = null;
      this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.lblTitle.Image = null;
      this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnOK.TelvarenDisabledImage = null;
      this.btnOK.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnOK.DisabledImage = null;
      this.btnOK.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnOK.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CheckMark;
      this.btnOK.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.btnOK.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnOK.Latched = false;
      this.btnOK.Name = "btnOK";
      this.btnOK.Pushed = false;
      this.btnOK.PushedBackgroundImage = null;
      this.btnOK.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      this.btnOK.TextDecoration.DropShadow = true;
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnCancel.TelvarenDisabledImage = null;
      this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnCancel.DisabledImage = null;
      this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnCancel.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.XMark;
      this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnCancel.Latched = false;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Pushed = false;
      this.btnCancel.PushedBackgroundImage = null;
      this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      this.btnCancel.TextDecoration.DropShadow = true;
      // 
      // grpNetworkInner
      // 
      resources.ApplyResources(this.grpNetworkInner, "grpNetworkInner");
      this.grpNetworkInner.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
      this.grpNetworkInner.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.grpNetworkInner.Controls.Add(this.txtUsbLocation);
      this.grpNetworkInner.Controls.Add(this.btnEditUsbLocation);
      this.grpNetworkInner.Controls.Add(this.lblUsbLocation);
      this.grpNetworkInner.Controls.Add(this.txtDomain);
      this.grpNetworkInner.Controls.Add(this.txtPassword);
      this.grpNetworkInner.Controls.Add(this.txtUsername);
      this.grpNetworkInner.Controls.Add(this.txtLocation);
      this.grpNetworkInner.Controls.Add(this.btnEditDomain);
      this.grpNetworkInner.Controls.Add(this.lblDomain);
      this.grpNetworkInner.Controls.Add(this.btnEditUsername);
      this.grpNetworkInner.Controls.Add(this.btnEditPassword);
      this.grpNetworkInner.Controls.Add(this.btnEditLocation);
      this.grpNetworkInner.Controls.Add(this.lblPassword);
      this.grpNetworkInner.Controls.Add(this.lblUsername);
      this.grpNetworkInner.Controls.Add(this.lblLocation);
      this.grpNetworkInner.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.grpNetworkInner.Name = "grpNetworkInner";
      this.grpNetworkInner.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
      // 
      // txtUsbLocation
      // 
      resources.ApplyResources(this.txtUsbLocation, "txtUsbLocation");
      this.txtUsbLocation.BackColor = System.Drawing.Color.LightGray;
      this.txtUsbLocation.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.txtUsbLocation.Border.IndentSize = 2;
      this.txtUsbLocation.TelvarenImage = null;
      this.txtUsbLocation.ForeColor = System.Drawing.SystemColors.WindowText;
      this.txtUsbLocation.Image = null;
      this.txtUsbLocation.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.txtUsbLocation.Name = "txtUsbLocation";
      this.txtUsbLocation.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      this.txtUsbLocation.Click += new System.EventHandler(this.btnEditUsbLocation_Click);
      // 
      // btnEditUsbLocation
      // 
      resources.ApplyResources(this.btnEditUsbLocation, "btnEditUsbLocation");
      this.btnEditUsbLocation.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnEditUsbLocation.TelvarenDisabledImage = null;
      this.btnEditUsbLocation.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnEditUsbLocation.DisabledImage = null;
      this.btnEditUsbLocation.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnEditUsbLocation.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
      this.btnEditUsbLocation.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.btnEditUsbLocation.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnEditUsbLocation.Latched = false;
      this.btnEditUsbLocation.Name = "btnEditUsbLocation";
      this.btnEditUsbLocation.Pushed = false;
      this.btnEditUsbLocation.PushedBackgroundImage = null;
      this.btnEditUsbLocation.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      this.btnEditUsbLocation.TextDecoration.DropShadow = true;
      this.btnEditUsbLocation.Click += new System.EventHandler(this.btnEditUsbLocation_Click);
      // 
      // lblUsbLocation
      // 
      this.lblUsbLocation.BackColor = System.Drawing.Color.Transparent;
      this.lblUsbLocation.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.lblUsbLocation.Border.IndentSize = 0;
      this.lblUsbLocation.Border.Margin = 0;
      this.lblUsbLocation.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
      this.lblUsbLocation.Border.Size = 0;
      this.lblUsbLocation.TelvarenImage = null;
      resources.ApplyResources(this.lblUsbLocation, "lblUsbLocation");
      this.lblUsbLocation.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.lblUsbLocation.Image = null;
      this.lblUsbLocation.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.lblUsbLocation.Name = "lblUsbLocation";
      this.lblUsbLocation.TabStop = false;
      this.lblUsbLocation.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      // 
      // txtDomain
      // 
      resources.ApplyResources(this.txtDomain, "txtDomain");
      this.txtDomain.BackColor = System.Drawing.Color.LightGray;
      this.txtDomain.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.txtDomain.Border.IndentSize = 2;
      this.txtDomain.TelvarenImage = null;
      this.txtDomain.ForeColor = System.Drawing.SystemColors.WindowText;
      this.txtDomain.Image = null;
      this.txtDomain.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.txtDomain.Name = "txtDomain";
      this.txtDomain.TabStop = false;
      this.txtDomain.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      this.txtDomain.Click += new System.EventHandler(this.btnEditDomain_Click);
      // 
      // txtPassword
      // 
      resources.ApplyResources(this.txtPassword, "txtPassword");
      this.txtPassword.BackColor = System.Drawing.Color.LightGray;
      this.txtPassword.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.txtPassword.Border.IndentSize = 2;
      this.txtPassword.TelvarenImage = null;
      this.txtPassword.ForeColor = System.Drawing.SystemColors.WindowText;
      this.txtPassword.Image = null;
      this.txtPassword.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.txtPassword.Name = "txtPassword";
      this.txtPassword.TabStop = false;
      this.txtPassword.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      this.txtPassword.Click += new System.EventHandler(this.btnEditPassword_Click);
      // 
      // txtUsername
      // 
      resources.ApplyResources(this.txtUsername, "txtUsername");
      this.txtUsername.BackColor = System.Drawing.Color.LightGray;
      this.txtUsername.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.txtUsername.Border.IndentSize = 2;
      this.txtUsername.TelvarenImage = null;
      this.txtUsername.ForeColor = System.Drawing.SystemColors.WindowText;
      this.txtUsername.Image = null;
      this.txtUsername.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.txtUsername.Name = "txtUsername";
      this.txtUsername.TabStop = false;
      this.txtUsername.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      this.txtUsername.Click += new System.EventHandler(this.btnEditUsername_Click);
      // 
      // txtLocation
      // 
      resources.ApplyResources(this.txtLocation, "txtLocation");
      this.txtLocation.BackColor = System.Drawing.Color.LightGray;
      this.txtLocation.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.txtLocation.Border.IndentSize = 2;
      this.txtLocation.TelvarenImage = null;
      this.txtLocation.ForeColor = System.Drawing.SystemColors.WindowText;
      this.txtLocation.Image = null;
      this.txtLocation.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.txtLocation.Name = "txtLocation";
      this.txtLocation.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      this.txtLocation.Click += new System.EventHandler(this.btnEditLocation_Click);
      // 
      // btnEditDomain
      // 
      resources.ApplyResources(this.btnEditDomain, "btnEditDomain");
      this.btnEditDomain.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnEditDomain.TelvarenDisabledImage = null;
      this.btnEditDomain.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnEditDomain.DisabledImage = null;
      this.btnEditDomain.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnEditDomain.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
      this.btnEditDomain.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.btnEditDomain.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnEditDomain.Latched = false;
      this.btnEditDomain.Name = "btnEditDomain";
      this.btnEditDomain.Pushed = false;
      this.btnEditDomain.PushedBackgroundImage = null;
      this.btnEditDomain.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      this.btnEditDomain.TextDecoration.DropShadow = true;
      this.btnEditDomain.Click += new System.EventHandler(this.btnEditDomain_Click);
      // 
      // lblDomain
      // 
      this.lblDomain.BackColor = System.Drawing.Color.Transparent;
      this.lblDomain.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.lblDomain.Border.IndentSize = 0;
      this.lblDomain.Border.Margin = 0;
      this.lblDomain.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
      this.lblDomain.Border.Size = 0;
      this.lblDomain.TelvarenImage = null;
      resources.ApplyResources(this.lblDomain, "lblDomain");
      this.lblDomain.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.lblDomain.Image = null;
      this.lblDomain.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.lblDomain.Name = "lblDomain";
      this.lblDomain.TabStop = false;
      this.lblDomain.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      // 
      // btnEditUsername
      // 
      resources.ApplyResources(this.btnEditUsername, "btnEditUsername");
      this.btnEditUsername.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnEditUsername.TelvarenDisabledImage = null;
      this.btnEditUsername.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnEditUsername.DisabledImage = null;
      this.btnEditUsername.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnEditUsername.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
      this.btnEditUsername.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.btnEditUsername.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnEditUsername.Latched = false;
      this.btnEditUsername.Name = "btnEditUsername";
      this.btnEditUsername.Pushed = false;
      this.btnEditUsername.PushedBackgroundImage = null;
      this.btnEditUsername.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      this.btnEditUsername.TextDecoration.DropShadow = true;
      this.btnEditUsername.Click += new System.EventHandler(this.btnEditUsername_Click);
      // 
      // btnEditPassword
      // 
      resources.ApplyResources(this.btnEditPassword, "btnEditPassword");
      this.btnEditPassword.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnEditPassword.TelvarenDisabledImage = null;
      this.btnEditPassword.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnEditPassword.DisabledImage = null;
      this.btnEditPassword.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnEditPassword.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
      this.btnEditPassword.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.btnEditPassword.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnEditPassword.Latched = false;
      this.btnEditPassword.Name = "btnEditPassword";
      this.btnEditPassword.Pushed = false;
      this.btnEditPassword.PushedBackgroundImage = null;
      this.btnEditPassword.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      this.btnEditPassword.TextDecoration.DropShadow = true;
      this.btnEditPassword.Click += new System.EventHandler(this.btnEditPassword_Click);
      // 
      // btnEditLocation
      // 
      resources.ApplyResources(this.btnEditLocation, "btnEditLocation");
      this.btnEditLocation.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnEditLocation.TelvarenDisabledImage = null;
      this.btnEditLocation.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnEditLocation.DisabledImage = null;
      this.btnEditLocation.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnEditLocation.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
      this.btnEditLocation.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.btnEditLocation.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnEditLocation.Latched = false;
      this.btnEditLocation.Name = "btnEditLocation";
      this.btnEditLocation.Pushed = false;
      this.btnEditLocation.PushedBackgroundImage = null;
      this.btnEditLocation.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      this.btnEditLocation.TextDecoration.DropShadow = true;
      this.btnEditLocation.Click += new System.EventHandler(this.btnEditLocation_Click);
      // 
      // lblPassword
      // 
      this.lblPassword.BackColor = System.Drawing.Color.Transparent;
      this.lblPassword.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.lblPassword.Border.IndentSize = 0;
      this.lblPassword.Border.Margin = 0;
      this.lblPassword.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
      this.lblPassword.Border.Size = 0;
      this.lblPassword.TelvarenImage = null;
      resources.ApplyResources(this.lblPassword, "lblPassword");
      this.lblPassword.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.lblPassword.Image = null;
      this.lblPassword.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.lblPassword.Name = "lblPassword";
      this.lblPassword.TabStop = false;
      this.lblPassword.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      // 
      // lblUsername
      // 
      this.lblUsername.BackColor = System.Drawing.Color.Transparent;
      this.lblUsername.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.lblUsername.Border.IndentSize = 0;
      this.lblUsername.Border.Margin = 0;
      this.lblUsername.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
      this.lblUsername.Border.Size = 0;
      this.lblUsername.TelvarenImage = null;
      resources.ApplyResources(this.lblUsername, "lblUsername");
      this.lblUsername.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.lblUsername.Image = null;
      this.lblUsername.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.lblUsername.Name = "lblUsername";
      this.lblUsername.TabStop = false;
      this.lblUsername.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      // 
      // lblLocation
      // 
      this.lblLocation.BackColor = System.Drawing.Color.Transparent;
      this.lblLocation.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.lblLocation.Border.IndentSize = 0;
      this.lblLocation.Border.Margin = 0;
      this.lblLocation.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
      this.lblLocation.Border.Size = 0;
      resources.ApplyResources(this.lblLocation, "lblLocation");
      this.lblLocation.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.lblLocation.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.GoldDiamond;
      this.lblLocation.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.lblLocation.Name = "lblLocation";
      this.lblLocation.TabStop = false;
      this.lblLocation.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      // 
      // selectSaveLocation
      // 
      this.selectSaveLocation.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
      this.selectSaveLocation.Border.Margin = 0;
      this.selectSaveLocation.ButtonBackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      telvarenSelectionOption1.Image = null;
      resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
      telvarenSelectionOption1.Value = 0;
      telvarenSelectionOption2.Image = null;
      resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
      telvarenSelectionOption2.Value = 1;
      this.selectSaveLocation.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
        telvarenSelectionOption1,
        telvarenSelectionOption2};
      resources.ApplyResources(this.selectSaveLocation, "selectSaveLocation");
      this.selectSaveLocation.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.selectSaveLocation.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.selectSaveLocation.MaxSelections = 2;
      this.selectSaveLocation.Name = "selectSaveLocation";
      this.selectSaveLocation.RenderVertical = false;
      this.selectSaveLocation.SelectedButtonBackColor = System.Drawing.Color.FromArgb(83, 119, 86);
      this.selectSaveLocation.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.selectSaveLocation.SelectedIndex = 0;
      this.selectSaveLocation.SelectedValue = 0;
      this.selectSaveLocation.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
      this.selectSaveLocation.TextDecoration.DropShadow = true;
      this.selectSaveLocation.SelectedIndexChanged += new System.EventHandler(this.OnSelectSaveLocation_Changed);
      // 
      // grpNetworkOuter
      // 
      resources.ApplyResources(this.grpNetworkOuter, "grpNetworkOuter");
      this.grpNetworkOuter.BackColor = System.Drawing.Color.Gray;
      this.grpNetworkOuter.Controls.Add(this.btnApplyToAll);
      this.grpNetworkOuter.Controls.Add(this.grpNetworkInner);
      this.grpNetworkOuter.Controls.Add(this.selectSaveLocation);
      this.grpNetworkOuter.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.grpNetworkOuter.Name = "grpNetworkOuter";
      this.grpNetworkOuter.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
      // 
      // btnApplyToAll
      // 
      resources.ApplyResources(this.btnApplyToAll, "btnApplyToAll");
      this.btnApplyToAll.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnApplyToAll.TelvarenButtonImage = null;
      this.btnApplyToAll.TelvarenDisabledImage = null;
      this.btnApplyToAll.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnApplyToAll.DisabledImage = null;
      this.btnApplyToAll.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnApplyToAll.Image = null;
      this.btnApplyToAll.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.btnApplyToAll.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnApplyToAll.Latched = false;
      this.btnApplyToAll.Name = "btnApplyToAll";
      this.btnApplyToAll.Pushed = false;
      this.btnApplyToAll.PushedBackgroundImage = null;
      this.btnApplyToAll.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      this.btnApplyToAll.TextDecoration.DropShadow = true;
      this.btnApplyToAll.Click += new System.EventHandler(this.btnApplyToAll_Click);
      // 
      // lblLegend
      // 
      resources.ApplyResources(this.lblLegend, "lblLegend");
      this.lblLegend.BackColor = System.Drawing.Color.Transparent;
      this.lblLegend.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.lblLegend.Border.IndentSize = 0;
      this.lblLegend.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
      this.lblLegend.Border.Size = 0;
      this.lblLegend.ForeColor = System.Drawing.Color.FromArgb(255, 219, 66);
      this.lblLegend.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.GoldDiamond;
      this.lblLegend.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      this.lblLegend.Name = "lblLegend";
      this.lblLegend.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      // 
      // TelvarenFileLocationConfigurationScreen
      // 
      this.Controls.Add(this.lblLegend);
      this.Controls.Add(this.grpNetworkOuter);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.lblTitle);
      this.Name = "TelvarenFileLocationConfigurationScreen";
      resources.ApplyResources(this, "$this");
      this.grpNetworkInner.ResumeLayout(false);
      this.grpNetworkOuter.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
