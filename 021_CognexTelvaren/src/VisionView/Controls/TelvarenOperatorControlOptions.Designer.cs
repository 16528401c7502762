using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Resources = Cognex.Telvaren.VisionView.Controls.Properties.Resources;

namespace Cognex.Telvaren.VisionView.Controls
{
    partial class TelvarenOperatorControlOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TelvarenLabel lblTitle;
        private TelvarenButton btnOk;
        private TelvarenButton btnCancel;
        private TelvarenGroupBox grpPanel;
        private TelvarenGroupBox grpPanelInner;
        private TelvarenCheckBox chkLanguage;
        private TelvarenCheckBox chkSwitchView;
        private TelvarenCheckBox chkSoftOnline;
        private TelvarenCheckBox chkTrigger;
        private TelvarenCheckBox chkConfig;
        private TelvarenMultiplexingControlPanel mcpControls;
        private TelvarenButton btnPlugInOptionsTemplate;
        private TelvarenGroupBox grpPlugInOptionsTemplate;
        private TelvarenGroupBox grpSensorConfiguration;
        private TelvarenGroupBox grpSwitchView;
        private TelvarenGroupBox grpSoftOnline;
        private TelvarenGroupBox grpLanguage;
        private TelvarenGroupBox grpTrigger;
        private TelvarenGroupBox grpUseLastSelectedViewInTiledMode;
        private TelvarenCheckBox chkUseLastSelectedViewInTiledMode;
        private TelvarenGroupBox grpUseFilmstripInTiledMode;
        private TelvarenCheckBox chkUseFilmstripInTiledMode;
        private TelvarenGroupBox grpForceConnection;
        private TelvarenCheckBox chkForceConnection;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenOperatorControlOptions));
            this.grpPanel = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpPanelInner = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.mcpControls = new Cognex.Telvaren.Controls.TelvarenMultiplexingControlPanel();
            this.grpSwitchView = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chkSwitchView = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.grpLanguage = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chkLanguage = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.grpSensorConfiguration = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chkConfig = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.grpTrigger = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chkTrigger = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.grpSoftOnline = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chkSoftOnline = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.grpUseLastSelectedViewInTiledMode = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chkUseLastSelectedViewInTiledMode = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnPlugInOptionsTemplate = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpPlugInOptionsTemplate = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpUseFilmstripInTiledMode = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chkUseFilmstripInTiledMode = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.grpForceConnection = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chkForceConnection = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.grpPanel.SuspendLayout();
            this.grpPanelInner.SuspendLayout();
            this.mcpControls.SuspendLayout();
            this.grpSwitchView.SuspendLayout();
            this.grpLanguage.SuspendLayout();
            this.grpSensorConfiguration.SuspendLayout();
            this.grpTrigger.SuspendLayout();
            this.grpSoftOnline.SuspendLayout();
            this.grpUseLastSelectedViewInTiledMode.SuspendLayout();
            this.grpUseFilmstripInTiledMode.SuspendLayout();
            this.grpForceConnection.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPanel
            // 
            resources.ApplyResources(this.grpPanel, "grpPanel");
            this.grpPanel.BackColor = System.Drawing.Color.Gray;
            this.grpPanel.Border.Margin = 2;
            this.grpPanel.Controls.Add(this.grpPanelInner);
            this.grpPanel.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.grpPanel.Name = "grpPanel";
            this.grpPanel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // grpPanelInner
            // 
            resources.ApplyResources(this.grpPanelInner, "grpPanelInner");
            this.grpPanelInner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpPanelInner.Border.Margin = 0;
            this.grpPanelInner.Controls.Add(this.mcpControls);
            this.grpPanelInner.ForeColor = System.Drawing.Color.Black;
            this.grpPanelInner.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.grpPanelInner.Name = "grpPanelInner";
            this.grpPanelInner.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpPanelInner.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // mcpControls
            // 
            resources.ApplyResources(this.mcpControls, "mcpControls");
            this.mcpControls.BackColor = System.Drawing.Color.Transparent;
            this.mcpControls.Border.IndentSize = 0;
            this.mcpControls.Border.Margin = 0;
            this.mcpControls.Border.Size = 0;
            this.mcpControls.Controls.Add(this.grpSwitchView);
            this.mcpControls.Controls.Add(this.grpLanguage);
            this.mcpControls.Controls.Add(this.grpSensorConfiguration);
            this.mcpControls.Controls.Add(this.grpTrigger);
            this.mcpControls.Controls.Add(this.grpSoftOnline);
            this.mcpControls.Controls.Add(this.grpForceConnection);
            this.mcpControls.Controls.Add(this.grpUseLastSelectedViewInTiledMode);
            this.mcpControls.Controls.Add(this.grpUseFilmstripInTiledMode);
            this.mcpControls.HorizontalGap = 6;
            this.mcpControls.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.mcpControls.Name = "mcpControls";
            this.mcpControls.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.mcpControls.VerticalGap = 0;
            // 
            // grpSwitchView
            // 
            this.grpSwitchView.BackColor = System.Drawing.Color.Transparent;
            this.grpSwitchView.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.grpSwitchView.Border.IndentSize = 0;
            this.grpSwitchView.Border.Margin = 0;
            this.grpSwitchView.Border.Size = 0;
            this.grpSwitchView.Controls.Add(this.chkSwitchView);
            resources.ApplyResources(this.grpSwitchView, "grpSwitchView");
            this.grpSwitchView.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.grpSwitchView.Name = "grpSwitchView";
            this.grpSwitchView.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // chkSwitchView
            // 
            this.chkSwitchView.BackColor = System.Drawing.Color.Transparent;
            this.chkSwitchView.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.chkSwitchView.Border.IndentSize = 0;
            this.chkSwitchView.Border.Margin = 2;
            this.chkSwitchView.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.chkSwitchView.Border.Size = 0;
            this.chkSwitchView.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkSwitchView.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkSwitchView.BoxSize = 0;
            this.chkSwitchView.Checked = true;
            this.chkSwitchView.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            resources.ApplyResources(this.chkSwitchView, "chkSwitchView");
            this.chkSwitchView.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkSwitchView.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.CenterX | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.chkSwitchView.Name = "chkSwitchView";
            this.chkSwitchView.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Left | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.chkSwitchView.TextDecoration.DropShadow = true;
            // 
            // grpLanguage
            // 
            this.grpLanguage.BackColor = System.Drawing.Color.Transparent;
            this.grpLanguage.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.grpLanguage.Border.IndentSize = 0;
            this.grpLanguage.Border.Margin = 0;
            this.grpLanguage.Border.Size = 0;
            this.grpLanguage.Controls.Add(this.chkLanguage);
            resources.ApplyResources(this.grpLanguage, "grpLanguage");
            this.grpLanguage.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.grpLanguage.Name = "grpLanguage";
            this.grpLanguage.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // chkLanguage
            // 
            this.chkLanguage.BackColor = System.Drawing.Color.Transparent;
            this.chkLanguage.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.chkLanguage.Border.IndentSize = 0;
            this.chkLanguage.Border.Margin = 2;
            this.chkLanguage.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.chkLanguage.Border.Size = 0;
            this.chkLanguage.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkLanguage.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkLanguage.BoxSize = 0;
            this.chkLanguage.Checked = true;
            this.chkLanguage.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            resources.ApplyResources(this.chkLanguage, "chkLanguage");
            this.chkLanguage.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkLanguage.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.CenterX | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.chkLanguage.Name = "chkLanguage";
            this.chkLanguage.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Left | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.chkLanguage.TextDecoration.DropShadow = true;
            // 
            // grpSensorConfiguration
            // 
            this.grpSensorConfiguration.BackColor = System.Drawing.Color.Transparent;
            this.grpSensorConfiguration.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.grpSensorConfiguration.Border.IndentSize = 0;
            this.grpSensorConfiguration.Border.Margin = 0;
            this.grpSensorConfiguration.Border.Size = 0;
            this.grpSensorConfiguration.Controls.Add(this.chkConfig);
            resources.ApplyResources(this.grpSensorConfiguration, "grpSensorConfiguration");
            this.grpSensorConfiguration.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.grpSensorConfiguration.Name = "grpSensorConfiguration";
            this.grpSensorConfiguration.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // chkConfig
            // 
            this.chkConfig.BackColor = System.Drawing.Color.Transparent;
            this.chkConfig.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.chkConfig.Border.IndentSize = 0;
            this.chkConfig.Border.Margin = 2;
            this.chkConfig.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.chkConfig.Border.Size = 0;
            this.chkConfig.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkConfig.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkConfig.BoxSize = 0;
            this.chkConfig.Checked = true;
            this.chkConfig.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            resources.ApplyResources(this.chkConfig, "chkConfig");
            this.chkConfig.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkConfig.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.CenterX | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.chkConfig.Name = "chkConfig";
            this.chkConfig.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Left | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.chkConfig.TextDecoration.DropShadow = true;
            // 
            // grpTrigger
            // 
            this.grpTrigger.BackColor = System.Drawing.Color.Transparent;
            this.grpTrigger.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.grpTrigger.Border.IndentSize = 0;
            this.grpTrigger.Border.Margin = 0;
            this.grpTrigger.Border.Size = 0;
            this.grpTrigger.Controls.Add(this.chkTrigger);
            resources.ApplyResources(this.grpTrigger, "grpTrigger");
            this.grpTrigger.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.grpTrigger.Name = "grpTrigger";
            this.grpTrigger.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // chkTrigger
            // 
            this.chkTrigger.BackColor = System.Drawing.Color.Transparent;
            this.chkTrigger.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.chkTrigger.Border.IndentSize = 0;
            this.chkTrigger.Border.Margin = 2;
            this.chkTrigger.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.chkTrigger.Border.Size = 0;
            this.chkTrigger.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkTrigger.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkTrigger.BoxSize = 0;
            this.chkTrigger.Checked = true;
            this.chkTrigger.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            resources.ApplyResources(this.chkTrigger, "chkTrigger");
            this.chkTrigger.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkTrigger.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.CenterX | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.chkTrigger.Name = "chkTrigger";
            this.chkTrigger.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Left | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.chkTrigger.TextDecoration.DropShadow = true;
            // 
            // grpSoftOnline
            // 
            this.grpSoftOnline.BackColor = System.Drawing.Color.Transparent;
            this.grpSoftOnline.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.grpSoftOnline.Border.IndentSize = 0;
            this.grpSoftOnline.Border.Margin = 0;
            this.grpSoftOnline.Border.Size = 0;
            this.grpSoftOnline.Controls.Add(this.chkSoftOnline);
            resources.ApplyResources(this.grpSoftOnline, "grpSoftOnline");
            this.grpSoftOnline.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.grpSoftOnline.Name = "grpSoftOnline";
            this.grpSoftOnline.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // chkSoftOnline
            // 
            this.chkSoftOnline.BackColor = System.Drawing.Color.Transparent;
            this.chkSoftOnline.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.chkSoftOnline.Border.IndentSize = 0;
            this.chkSoftOnline.Border.Margin = 2;
            this.chkSoftOnline.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.chkSoftOnline.Border.Size = 0;
            this.chkSoftOnline.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkSoftOnline.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkSoftOnline.BoxSize = 0;
            this.chkSoftOnline.Checked = true;
            this.chkSoftOnline.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            resources.ApplyResources(this.chkSoftOnline, "chkSoftOnline");
            this.chkSoftOnline.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkSoftOnline.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.CenterX | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.chkSoftOnline.Name = "chkSoftOnline";
            this.chkSoftOnline.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Left | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.chkSoftOnline.TextDecoration.DropShadow = true;
            // 
            // grpUseLastSelectedViewInTiledMode
            // 
            this.grpUseLastSelectedViewInTiledMode.BackColor = System.Drawing.Color.Transparent;
            this.grpUseLastSelectedViewInTiledMode.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.grpUseLastSelectedViewInTiledMode.Border.IndentSize = 0;
            this.grpUseLastSelectedViewInTiledMode.Border.Margin = 0;
            this.grpUseLastSelectedViewInTiledMode.Border.Size = 0;
            this.grpUseLastSelectedViewInTiledMode.Controls.Add(this.chkUseLastSelectedViewInTiledMode);
            resources.ApplyResources(this.grpUseLastSelectedViewInTiledMode, "grpUseLastSelectedViewInTiledMode");
            this.grpUseLastSelectedViewInTiledMode.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.grpUseLastSelectedViewInTiledMode.Name = "grpUseLastSelectedViewInTiledMode";
            this.grpUseLastSelectedViewInTiledMode.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // chkUseLastSelectedViewInTiledMode
            // 
            this.chkUseLastSelectedViewInTiledMode.BackColor = System.Drawing.Color.Transparent;
            this.chkUseLastSelectedViewInTiledMode.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.chkUseLastSelectedViewInTiledMode.Border.IndentSize = 0;
            this.chkUseLastSelectedViewInTiledMode.Border.Margin = 2;
            this.chkUseLastSelectedViewInTiledMode.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.chkUseLastSelectedViewInTiledMode.Border.Size = 0;
            this.chkUseLastSelectedViewInTiledMode.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkUseLastSelectedViewInTiledMode.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkUseLastSelectedViewInTiledMode.BoxSize = 0;
            this.chkUseLastSelectedViewInTiledMode.Checked = true;
            this.chkUseLastSelectedViewInTiledMode.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            resources.ApplyResources(this.chkUseLastSelectedViewInTiledMode, "chkUseLastSelectedViewInTiledMode");
            this.chkUseLastSelectedViewInTiledMode.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkUseLastSelectedViewInTiledMode.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.CenterX | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.chkUseLastSelectedViewInTiledMode.Name = "chkUseLastSelectedViewInTiledMode";
            this.chkUseLastSelectedViewInTiledMode.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Left | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.chkUseLastSelectedViewInTiledMode.TextDecoration.DropShadow = true;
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
            this.btnOk.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Left | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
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
            this.btnCancel.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Left | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.btnCancel.TextDecoration.DropShadow = true;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblTitle.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.LeftTopBias;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.CenterX | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            // 
            // btnPlugInOptionsTemplate
            // 
            resources.ApplyResources(this.btnPlugInOptionsTemplate, "btnPlugInOptionsTemplate");
            this.btnPlugInOptionsTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnPlugInOptionsTemplate.TelvarenDisabledImage = null;
            this.btnPlugInOptionsTemplate.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnPlugInOptionsTemplate.DisabledImage = null;
            this.btnPlugInOptionsTemplate.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnPlugInOptionsTemplate.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
            this.btnPlugInOptionsTemplate.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.btnPlugInOptionsTemplate.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnPlugInOptionsTemplate.Latched = false;
            this.btnPlugInOptionsTemplate.Name = "btnPlugInOptionsTemplate";
            this.btnPlugInOptionsTemplate.Pushed = false;
            this.btnPlugInOptionsTemplate.PushedBackgroundImage = null;
            this.btnPlugInOptionsTemplate.TabStop = false;
            this.btnPlugInOptionsTemplate.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Left | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.btnPlugInOptionsTemplate.TextDecoration.DropShadow = true;
            // 
            // grpPlugInOptionsTemplate
            // 
            resources.ApplyResources(this.grpPlugInOptionsTemplate, "grpPlugInOptionsTemplate");
            this.grpPlugInOptionsTemplate.BackColor = System.Drawing.Color.Gray;
            this.grpPlugInOptionsTemplate.Border.IndentSize = 2;
            this.grpPlugInOptionsTemplate.Border.Margin = 0;
            this.grpPlugInOptionsTemplate.Border.Size = 4;
            this.grpPlugInOptionsTemplate.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.grpPlugInOptionsTemplate.Name = "grpPlugInOptionsTemplate";
            this.grpPlugInOptionsTemplate.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // grpUseFilmstripInTiledMode
            // 
            this.grpUseFilmstripInTiledMode.BackColor = System.Drawing.Color.Transparent;
            this.grpUseFilmstripInTiledMode.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.grpUseFilmstripInTiledMode.Border.IndentSize = 0;
            this.grpUseFilmstripInTiledMode.Border.Margin = 0;
            this.grpUseFilmstripInTiledMode.Border.Size = 0;
            this.grpUseFilmstripInTiledMode.Controls.Add(this.chkUseFilmstripInTiledMode);
            resources.ApplyResources(this.grpUseFilmstripInTiledMode, "grpUseFilmstripInTiledMode");
            this.grpUseFilmstripInTiledMode.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.grpUseFilmstripInTiledMode.Name = "grpUseFilmstripInTiledMode";
            this.grpUseFilmstripInTiledMode.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // chkUseFilmstripInTiledMode
            // 
            this.chkUseFilmstripInTiledMode.BackColor = System.Drawing.Color.Transparent;
            this.chkUseFilmstripInTiledMode.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.chkUseFilmstripInTiledMode.Border.IndentSize = 0;
            this.chkUseFilmstripInTiledMode.Border.Margin = 2;
            this.chkUseFilmstripInTiledMode.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.chkUseFilmstripInTiledMode.Border.Size = 0;
            this.chkUseFilmstripInTiledMode.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkUseFilmstripInTiledMode.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkUseFilmstripInTiledMode.BoxSize = 0;
            this.chkUseFilmstripInTiledMode.Checked = true;
            this.chkUseFilmstripInTiledMode.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            resources.ApplyResources(this.chkUseFilmstripInTiledMode, "chkUseFilmstripInTiledMode");
            this.chkUseFilmstripInTiledMode.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkUseFilmstripInTiledMode.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.CenterX | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.chkUseFilmstripInTiledMode.Name = "chkUseFilmstripInTiledMode";
            this.chkUseFilmstripInTiledMode.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Left | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.chkUseFilmstripInTiledMode.TextDecoration.DropShadow = true;
            // 
            // grpForceConnection
            // 
            this.grpForceConnection.BackColor = System.Drawing.Color.Transparent;
            this.grpForceConnection.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.grpForceConnection.Border.IndentSize = 0;
            this.grpForceConnection.Border.Margin = 0;
            this.grpForceConnection.Border.Size = 0;
            this.grpForceConnection.Controls.Add(this.chkForceConnection);
            resources.ApplyResources(this.grpForceConnection, "grpForceConnection");
            this.grpForceConnection.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.grpForceConnection.Name = "grpForceConnection";
            this.grpForceConnection.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // chkForceConnection
            // 
            this.chkForceConnection.BackColor = System.Drawing.Color.Transparent;
            this.chkForceConnection.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.chkForceConnection.Border.IndentSize = 0;
            this.chkForceConnection.Border.Margin = 2;
            this.chkForceConnection.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.chkForceConnection.Border.Size = 0;
            this.chkForceConnection.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkForceConnection.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkForceConnection.BoxSize = 0;
            this.chkForceConnection.Checked = true;
            this.chkForceConnection.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            resources.ApplyResources(this.chkForceConnection, "chkForceConnection");
            this.chkForceConnection.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkForceConnection.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.CenterX | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.chkForceConnection.Name = "chkForceConnection";
            this.chkForceConnection.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Left | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterY)));
            this.chkForceConnection.TextDecoration.DropShadow = true;
            // 
            // this
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.Border.IndentSize = 0;
            this.Border.Margin = 0;
            this.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.Border.Size = 0;
            this.Controls.Add(this.btnPlugInOptionsTemplate);
            this.Controls.Add(this.grpPanel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.grpPlugInOptionsTemplate);
            resources.ApplyResources(this, "$this");
            this.Name = "TelvarenOperatorControlOptions";
            this.grpPanel.ResumeLayout(false);
            this.grpPanelInner.ResumeLayout(false);
            this.mcpControls.ResumeLayout(false);
            this.grpSwitchView.ResumeLayout(false);
            this.grpLanguage.ResumeLayout(false);
            this.grpSensorConfiguration.ResumeLayout(false);
            this.grpTrigger.ResumeLayout(false);
            this.grpSoftOnline.ResumeLayout(false);
            this.grpUseLastSelectedViewInTiledMode.ResumeLayout(false);
            this.grpUseFilmstripInTiledMode.ResumeLayout(false);
            this.grpForceConnection.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
