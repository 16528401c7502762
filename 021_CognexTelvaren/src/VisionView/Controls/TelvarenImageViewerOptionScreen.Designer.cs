namespace Cognex.Telvaren.VisionView.Controls
{
    partial class TelvarenImageViewerOptionScreen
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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenImageViewerOptionScreen));
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnOK = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpPanel = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpSettings = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.telvarenMultiplexingControlPanel1 = new Cognex.Telvaren.Controls.TelvarenMultiplexingControlPanel();
            this.telvarenGroupBox2 = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.btnSettings = new Cognex.Telvaren.Controls.TelvarenButton();
            this.telvarenGroupBox3 = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpOperatorControls = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.mcpControls = new Cognex.Telvaren.Controls.TelvarenMultiplexingControlPanel();
            this.grpEnableSend = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chkSendToSensor = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.grpEnableSettings = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chkSettingConfig = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.grpPanel.SuspendLayout();
            this.grpSettings.SuspendLayout();
            this.telvarenMultiplexingControlPanel1.SuspendLayout();
            this.telvarenGroupBox2.SuspendLayout();
            this.grpOperatorControls.SuspendLayout();
            this.mcpControls.SuspendLayout();
            this.grpEnableSend.SuspendLayout();
            this.grpEnableSettings.SuspendLayout();
            this.SuspendLayout();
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
            this.btnCancel.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(258));
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(256));
            this.btnCancel.TextDecoration.DropShadow = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnOK.TelvarenDisabledImage = null;
            this.btnOK.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOK.DisabledImage = null;
            this.btnOK.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOK.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CheckMark;
            this.btnOK.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(258));
            this.btnOK.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOK.Latched = false;
            this.btnOK.Name = "btnOK";
            this.btnOK.Pushed = false;
            this.btnOK.PushedBackgroundImage = null;
            this.btnOK.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(256));
            this.btnOK.TextDecoration.DropShadow = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblTitle.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Round;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(258));
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(257));
            // 
            // grpPanel
            // 
            resources.ApplyResources(this.grpPanel, "grpPanel");
            this.grpPanel.BackColor = System.Drawing.Color.Gray;
            this.grpPanel.Border.Margin = 2;
            this.grpPanel.Controls.Add(this.grpSettings);
            this.grpPanel.Controls.Add(this.grpOperatorControls);
            this.grpPanel.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(258));
            this.grpPanel.Name = "grpPanel";
            this.grpPanel.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(0));
            // 
            // grpSettings
            // 
            resources.ApplyResources(this.grpSettings, "grpSettings");
            this.grpSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpSettings.Border.Margin = 0;
            this.grpSettings.Controls.Add(this.telvarenMultiplexingControlPanel1);
            this.grpSettings.ForeColor = System.Drawing.Color.Black;
            this.grpSettings.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(258));
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(0));
            this.grpSettings.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // telvarenMultiplexingControlPanel1
            // 
            resources.ApplyResources(this.telvarenMultiplexingControlPanel1, "telvarenMultiplexingControlPanel1");
            this.telvarenMultiplexingControlPanel1.BackColor = System.Drawing.Color.Transparent;
            this.telvarenMultiplexingControlPanel1.Border.IndentSize = 0;
            this.telvarenMultiplexingControlPanel1.Border.Margin = 0;
            this.telvarenMultiplexingControlPanel1.Border.Size = 0;
            this.telvarenMultiplexingControlPanel1.Controls.Add(this.telvarenGroupBox2);
            this.telvarenMultiplexingControlPanel1.Controls.Add(this.telvarenGroupBox3);
            this.telvarenMultiplexingControlPanel1.HorizontalGap = 6;
            this.telvarenMultiplexingControlPanel1.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(258));
            this.telvarenMultiplexingControlPanel1.Name = "telvarenMultiplexingControlPanel1";
            this.telvarenMultiplexingControlPanel1.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(0));
            this.telvarenMultiplexingControlPanel1.VerticalGap = 0;
            // 
            // telvarenGroupBox2
            // 
            resources.ApplyResources(this.telvarenGroupBox2, "telvarenGroupBox2");
            this.telvarenGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.telvarenGroupBox2.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Shadow;
            this.telvarenGroupBox2.Border.IndentSize = 0;
            this.telvarenGroupBox2.Border.Margin = 0;
            this.telvarenGroupBox2.Border.Size = 0;
            this.telvarenGroupBox2.Controls.Add(this.btnSettings);
            this.telvarenGroupBox2.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(258));
            this.telvarenGroupBox2.Name = "telvarenGroupBox2";
            this.telvarenGroupBox2.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(0));
            // 
            // btnSettings
            // 
            this.btnSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnSettings.TelvarenDisabledImage = null;
            this.btnSettings.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnSettings.DisabledImage = null;
            resources.ApplyResources(this.btnSettings, "btnSettings");
            this.btnSettings.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnSettings.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.Setting;
            this.btnSettings.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(258));
            this.btnSettings.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnSettings.Latched = false;
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Pushed = false;
            this.btnSettings.PushedBackgroundImage = null;
            this.btnSettings.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(256));
            this.btnSettings.TextDecoration.DropShadow = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // telvarenGroupBox3
            // 
            this.telvarenGroupBox3.BackColor = System.Drawing.Color.Transparent;
            this.telvarenGroupBox3.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Shadow;
            this.telvarenGroupBox3.Border.IndentSize = 0;
            this.telvarenGroupBox3.Border.Margin = 0;
            this.telvarenGroupBox3.Border.Size = 0;
            resources.ApplyResources(this.telvarenGroupBox3, "telvarenGroupBox3");
            this.telvarenGroupBox3.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(258));
            this.telvarenGroupBox3.Name = "telvarenGroupBox3";
            this.telvarenGroupBox3.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(0));
            // 
            // grpOperatorControls
            // 
            resources.ApplyResources(this.grpOperatorControls, "grpOperatorControls");
            this.grpOperatorControls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpOperatorControls.Border.Margin = 0;
            this.grpOperatorControls.Controls.Add(this.mcpControls);
            this.grpOperatorControls.ForeColor = System.Drawing.Color.Black;
            this.grpOperatorControls.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(258));
            this.grpOperatorControls.Name = "grpOperatorControls";
            this.grpOperatorControls.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(0));
            this.grpOperatorControls.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // mcpControls
            // 
            resources.ApplyResources(this.mcpControls, "mcpControls");
            this.mcpControls.BackColor = System.Drawing.Color.Transparent;
            this.mcpControls.Border.IndentSize = 0;
            this.mcpControls.Border.Margin = 0;
            this.mcpControls.Border.Size = 0;
            this.mcpControls.Controls.Add(this.grpEnableSend);
            this.mcpControls.Controls.Add(this.grpEnableSettings);
            this.mcpControls.HorizontalGap = 6;
            this.mcpControls.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(258));
            this.mcpControls.Name = "mcpControls";
            this.mcpControls.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(0));
            this.mcpControls.VerticalGap = 0;
            // 
            // grpEnableSend
            // 
            this.grpEnableSend.BackColor = System.Drawing.Color.Transparent;
            this.grpEnableSend.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Shadow;
            this.grpEnableSend.Border.IndentSize = 0;
            this.grpEnableSend.Border.Margin = 0;
            this.grpEnableSend.Border.Size = 0;
            this.grpEnableSend.Controls.Add(this.chkSendToSensor);
            resources.ApplyResources(this.grpEnableSend, "grpEnableSend");
            this.grpEnableSend.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(258));
            this.grpEnableSend.Name = "grpEnableSend";
            this.grpEnableSend.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(0));
            // 
            // chkSendToSensor
            // 
            this.chkSendToSensor.BackColor = System.Drawing.Color.Transparent;
            this.chkSendToSensor.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Shadow;
            this.chkSendToSensor.Border.IndentSize = 0;
            this.chkSendToSensor.Border.Margin = 2;
            this.chkSendToSensor.Border.Shape = ((Cognex.Telvaren.Drawing.TelvarenBorderShape)(0));
            this.chkSendToSensor.Border.Size = 0;
            this.chkSendToSensor.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkSendToSensor.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkSendToSensor.BoxSize = 0;
            this.chkSendToSensor.Checked = true;
            this.chkSendToSensor.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            resources.ApplyResources(this.chkSendToSensor, "chkSendToSensor");
            this.chkSendToSensor.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkSendToSensor.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(257));
            this.chkSendToSensor.Name = "chkSendToSensor";
            this.chkSendToSensor.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(256));
            this.chkSendToSensor.TextDecoration.DropShadow = true;
            // 
            // grpEnableSettings
            // 
            this.grpEnableSettings.BackColor = System.Drawing.Color.Transparent;
            this.grpEnableSettings.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Shadow;
            this.grpEnableSettings.Border.IndentSize = 0;
            this.grpEnableSettings.Border.Margin = 0;
            this.grpEnableSettings.Border.Size = 0;
            this.grpEnableSettings.Controls.Add(this.chkSettingConfig);
            resources.ApplyResources(this.grpEnableSettings, "grpEnableSettings");
            this.grpEnableSettings.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(258));
            this.grpEnableSettings.Name = "grpEnableSettings";
            this.grpEnableSettings.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(0));
            // 
            // chkSettingConfig
            // 
            this.chkSettingConfig.BackColor = System.Drawing.Color.Transparent;
            this.chkSettingConfig.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Shadow;
            this.chkSettingConfig.Border.IndentSize = 0;
            this.chkSettingConfig.Border.Margin = 2;
            this.chkSettingConfig.Border.Shape = ((Cognex.Telvaren.Drawing.TelvarenBorderShape)(0));
            this.chkSettingConfig.Border.Size = 0;
            this.chkSettingConfig.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkSettingConfig.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkSettingConfig.BoxSize = 0;
            this.chkSettingConfig.Checked = true;
            this.chkSettingConfig.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            resources.ApplyResources(this.chkSettingConfig, "chkSettingConfig");
            this.chkSettingConfig.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkSettingConfig.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(257));
            this.chkSettingConfig.Name = "chkSettingConfig";
            this.chkSettingConfig.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(256));
            this.chkSettingConfig.TextDecoration.DropShadow = true;
            // 
            // TelvarenImageViewerOptionScreen
            // 
            this.Controls.Add(this.grpPanel);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            resources.ApplyResources(this, "$this");
            this.Name = "TelvarenImageViewerOptionScreen";
            this.grpPanel.ResumeLayout(false);
            this.grpSettings.ResumeLayout(false);
            this.telvarenMultiplexingControlPanel1.ResumeLayout(false);
            this.telvarenGroupBox2.ResumeLayout(false);
            this.grpOperatorControls.ResumeLayout(false);
            this.mcpControls.ResumeLayout(false);
            this.grpEnableSend.ResumeLayout(false);
            this.grpEnableSettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Telvaren.Controls.TelvarenButton btnCancel;
        private Telvaren.Controls.TelvarenButton btnOK;
        private Telvaren.Controls.TelvarenLabel lblTitle;
        private Telvaren.Controls.TelvarenGroupBox grpPanel;
        private Telvaren.Controls.TelvarenGroupBox grpOperatorControls;
        private Telvaren.Controls.TelvarenMultiplexingControlPanel mcpControls;
        private Telvaren.Controls.TelvarenGroupBox grpEnableSend;
        private Telvaren.Controls.TelvarenCheckBox chkSendToSensor;
        private Telvaren.Controls.TelvarenGroupBox grpEnableSettings;
        private Telvaren.Controls.TelvarenCheckBox chkSettingConfig;
        private Telvaren.Controls.TelvarenButton btnSettings;
        private Telvaren.Controls.TelvarenGroupBox grpSettings;
        private Telvaren.Controls.TelvarenMultiplexingControlPanel telvarenMultiplexingControlPanel1;
        private Telvaren.Controls.TelvarenGroupBox telvarenGroupBox2;
        private Telvaren.Controls.TelvarenGroupBox telvarenGroupBox3;
    }
}
