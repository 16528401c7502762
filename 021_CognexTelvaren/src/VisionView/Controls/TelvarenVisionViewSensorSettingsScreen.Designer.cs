namespace Cognex.Telvaren.VisionView.Controls {
    partial class TelvarenVisionViewSensorSettingsScreen {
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
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenVisionViewSensorSettingsScreen));
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption1 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption2 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption3 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpSecurity = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpSensorLogin = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.selAuthentication = new Cognex.Telvaren.Controls.TelvarenSelector();
            this.lblAuthentication = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblSensorPassword = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblSensorUserName = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnEditConnectionUserName = new Cognex.Telvaren.Controls.TelvarenButton();
            this.txtSensorPassword = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.txtSensorUserName = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnEditConnectionPassword = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpSecurity.SuspendLayout();
            this.grpSensorLogin.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOk.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CheckMark;
            this.btnOk.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnOk.TextDecoration.DropShadow = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCancel.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.XMark;
            this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnCancel.TextDecoration.DropShadow = true;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblTitle.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FlatLeftTopRightBottom;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            // 
            // grpSecurity
            // 
            resources.ApplyResources(this.grpSecurity, "grpSecurity");
            this.grpSecurity.BackColor = System.Drawing.Color.Gray;
            this.grpSecurity.Border.Margin = 0;
            this.grpSecurity.Controls.Add(this.grpSensorLogin);
            this.grpSecurity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(60)))));
            this.grpSecurity.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.grpSecurity.Name = "grpSecurity";
            this.grpSecurity.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpSecurity.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // grpSensorLogin
            // 
            resources.ApplyResources(this.grpSensorLogin, "grpSensorLogin");
            this.grpSensorLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.grpSensorLogin.Border.IndentSize = 0;
            this.grpSensorLogin.Border.Inset = true;
            this.grpSensorLogin.Border.Margin = 0;
            this.grpSensorLogin.Border.Size = 4;
            this.grpSensorLogin.Controls.Add(this.selAuthentication);
            this.grpSensorLogin.Controls.Add(this.lblAuthentication);
            this.grpSensorLogin.Controls.Add(this.lblSensorPassword);
            this.grpSensorLogin.Controls.Add(this.lblSensorUserName);
            this.grpSensorLogin.Controls.Add(this.btnEditConnectionUserName);
            this.grpSensorLogin.Controls.Add(this.txtSensorPassword);
            this.grpSensorLogin.Controls.Add(this.txtSensorUserName);
            this.grpSensorLogin.Controls.Add(this.btnEditConnectionPassword);
            this.grpSensorLogin.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.grpSensorLogin.Name = "grpSensorLogin";
            this.grpSensorLogin.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpSensorLogin.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // selAuthentication
            // 
            resources.ApplyResources(this.selAuthentication, "selAuthentication");
            this.selAuthentication.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.selAuthentication.Border.Margin = 0;
            this.selAuthentication.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            telvarenSelectionOption1.Image = null;
            resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
            telvarenSelectionOption1.Value = 0;
            telvarenSelectionOption2.Image = null;
            resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
            telvarenSelectionOption2.Value = 1;
            telvarenSelectionOption3.Image = null;
            resources.ApplyResources(telvarenSelectionOption3, "telvarenSelectionOption3");
            telvarenSelectionOption3.Value = 2;
            this.selAuthentication.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
        telvarenSelectionOption1,
        telvarenSelectionOption2,
        telvarenSelectionOption3};
            this.selAuthentication.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selAuthentication.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.selAuthentication.MaxSelections = 3;
            this.selAuthentication.Name = "selAuthentication";
            this.selAuthentication.RenderVertical = false;
            this.selAuthentication.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.selAuthentication.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selAuthentication.SelectedIndex = 0;
            this.selAuthentication.SelectedValue = 0;
            this.selAuthentication.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.selAuthentication.TextDecoration.DropShadow = true;
            // 
            // lblAuthentication
            // 
            resources.ApplyResources(this.lblAuthentication, "lblAuthentication");
            this.lblAuthentication.BackColor = System.Drawing.Color.Transparent;
            this.lblAuthentication.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblAuthentication.Border.IndentSize = 0;
            this.lblAuthentication.Border.Margin = 0;
            this.lblAuthentication.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblAuthentication.Border.Size = 0;
            this.lblAuthentication.TelvarenImage = null;
            this.lblAuthentication.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblAuthentication.Image = null;
            this.lblAuthentication.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.lblAuthentication.Name = "lblAuthentication";
            this.lblAuthentication.TabStop = false;
            this.lblAuthentication.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lblSensorPassword
            // 
            resources.ApplyResources(this.lblSensorPassword, "lblSensorPassword");
            this.lblSensorPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblSensorPassword.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblSensorPassword.Border.IndentSize = 0;
            this.lblSensorPassword.Border.Margin = 0;
            this.lblSensorPassword.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblSensorPassword.Border.Size = 0;
            this.lblSensorPassword.TelvarenImage = null;
            this.lblSensorPassword.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblSensorPassword.Image = null;
            this.lblSensorPassword.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.lblSensorPassword.Name = "lblSensorPassword";
            this.lblSensorPassword.TabStop = false;
            this.lblSensorPassword.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lblSensorUserName
            // 
            resources.ApplyResources(this.lblSensorUserName, "lblSensorUserName");
            this.lblSensorUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblSensorUserName.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblSensorUserName.Border.IndentSize = 0;
            this.lblSensorUserName.Border.Margin = 0;
            this.lblSensorUserName.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblSensorUserName.Border.Size = 0;
            this.lblSensorUserName.TelvarenImage = null;
            this.lblSensorUserName.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblSensorUserName.Image = null;
            this.lblSensorUserName.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.lblSensorUserName.Name = "lblSensorUserName";
            this.lblSensorUserName.TabStop = false;
            this.lblSensorUserName.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // btnEditConnectionUserName
            // 
            resources.ApplyResources(this.btnEditConnectionUserName, "btnEditConnectionUserName");
            this.btnEditConnectionUserName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEditConnectionUserName.TelvarenDisabledImage = null;
            this.btnEditConnectionUserName.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditConnectionUserName.DisabledImage = null;
            this.btnEditConnectionUserName.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditConnectionUserName.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
            this.btnEditConnectionUserName.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnEditConnectionUserName.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnEditConnectionUserName.Latched = false;
            this.btnEditConnectionUserName.Name = "btnEditConnectionUserName";
            this.btnEditConnectionUserName.Pushed = false;
            this.btnEditConnectionUserName.PushedBackgroundImage = null;
            this.btnEditConnectionUserName.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnEditConnectionUserName.TextDecoration.DropShadow = true;
            this.btnEditConnectionUserName.Click += new System.EventHandler(this.btnEditConnectionUserName_Click);
            // 
            // txtSensorPassword
            // 
            resources.ApplyResources(this.txtSensorPassword, "txtSensorPassword");
            this.txtSensorPassword.BackColor = System.Drawing.Color.LightGray;
            this.txtSensorPassword.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.txtSensorPassword.Border.IndentSize = 2;
            this.txtSensorPassword.TelvarenImage = null;
            this.txtSensorPassword.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSensorPassword.Image = null;
            this.txtSensorPassword.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.txtSensorPassword.Name = "txtSensorPassword";
            this.txtSensorPassword.TabStop = false;
            this.txtSensorPassword.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.txtSensorPassword.Click += new System.EventHandler(this.btnEditSensorPassword_Click);
            // 
            // txtSensorUserName
            // 
            resources.ApplyResources(this.txtSensorUserName, "txtSensorUserName");
            this.txtSensorUserName.BackColor = System.Drawing.Color.LightGray;
            this.txtSensorUserName.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.txtSensorUserName.Border.IndentSize = 2;
            this.txtSensorUserName.TelvarenImage = null;
            this.txtSensorUserName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSensorUserName.Image = null;
            this.txtSensorUserName.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.txtSensorUserName.Name = "txtSensorUserName";
            this.txtSensorUserName.TabStop = false;
            this.txtSensorUserName.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.txtSensorUserName.Click += new System.EventHandler(this.btnEditConnectionUserName_Click);
            // 
            // btnEditConnectionPassword
            // 
            resources.ApplyResources(this.btnEditConnectionPassword, "btnEditConnectionPassword");
            this.btnEditConnectionPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEditConnectionPassword.TelvarenDisabledImage = null;
            this.btnEditConnectionPassword.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditConnectionPassword.DisabledImage = null;
            this.btnEditConnectionPassword.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditConnectionPassword.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
            this.btnEditConnectionPassword.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnEditConnectionPassword.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnEditConnectionPassword.Latched = false;
            this.btnEditConnectionPassword.Name = "btnEditConnectionPassword";
            this.btnEditConnectionPassword.Pushed = false;
            this.btnEditConnectionPassword.PushedBackgroundImage = null;
            this.btnEditConnectionPassword.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnEditConnectionPassword.TextDecoration.DropShadow = true;
            this.btnEditConnectionPassword.Click += new System.EventHandler(this.btnEditSensorPassword_Click);
            // 
            // TelvarenVisionViewSensorSettingsScreen
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.Controls.Add(this.grpSecurity);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Name = "TelvarenVisionViewSensorSettingsScreen";
            resources.ApplyResources(this, "$this");
            this.grpSecurity.ResumeLayout(false);
            this.grpSensorLogin.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Cognex.Telvaren.Controls.TelvarenButton btnOk;
        private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
        private Cognex.Telvaren.Controls.TelvarenLabel lblTitle;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpSecurity;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpSensorLogin;
        private Cognex.Telvaren.Controls.TelvarenLabel lblSensorPassword;
        private Cognex.Telvaren.Controls.TelvarenLabel lblSensorUserName;
        private Cognex.Telvaren.Controls.TelvarenButton btnEditConnectionUserName;
        private Cognex.Telvaren.Controls.TelvarenLabel txtSensorPassword;
        private Cognex.Telvaren.Controls.TelvarenLabel txtSensorUserName;
        private Cognex.Telvaren.Controls.TelvarenButton btnEditConnectionPassword;
        private Cognex.Telvaren.Controls.TelvarenLabel lblAuthentication;
        private Cognex.Telvaren.Controls.TelvarenSelector selAuthentication;

    }
}
