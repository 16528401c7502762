namespace Cognex.Telvaren.VisionView.Controls
{
    partial class TelvarenVisionViewDisplaySettingsScreen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Cognex.Telvaren.Controls.TelvarenLabel lblTitle;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpBacklightInner;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpBacklight;
        private Cognex.Telvaren.Controls.TelvarenButton btnOk;
        private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
        private Cognex.Telvaren.Controls.TelvarenButton btnIntensityDown;
        private Cognex.Telvaren.Controls.TelvarenLabel lblBrightness;
        private Cognex.Telvaren.Controls.TelvarenLabel txtIntensity;
        private Cognex.Telvaren.Controls.TelvarenButton btnIntensityUp;
        private Cognex.Telvaren.Controls.TelvarenLabel txtTimeout;
        private Cognex.Telvaren.Controls.TelvarenButton btnTimeoutUp;
        private Cognex.Telvaren.Controls.TelvarenButton btnTimeoutDown;
        private Cognex.Telvaren.Controls.TelvarenLabel lblTimeout;
        private Cognex.Telvaren.Controls.TelvarenLabel txtDimIntensity;
        private Cognex.Telvaren.Controls.TelvarenButton btnDimIntensityUp;
        private Cognex.Telvaren.Controls.TelvarenButton btnDimIntensityDown;
        private Cognex.Telvaren.Controls.TelvarenLabel lblDimIntensity;
        private Cognex.Telvaren.Controls.TelvarenButton btnCalibrate;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpBrightness;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpDim;
        private Cognex.Telvaren.Controls.TelvarenGroupBox telvarenDimValues;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpActivity;
        private Cognex.Telvaren.Controls.TelvarenCheckBox chkNoOperator;
        private Cognex.Telvaren.Controls.TelvarenCheckBox chkNoImages;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenVisionViewDisplaySettingsScreen));
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpBacklightInner = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpDim = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.telvarenDimValues = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.txtTimeout = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.txtDimIntensity = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnDimIntensityDown = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnDimIntensityUp = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblDimIntensity = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnTimeoutDown = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblTimeout = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnTimeoutUp = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpActivity = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chkNoImages = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.chkNoOperator = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.grpBrightness = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.txtIntensity = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnIntensityDown = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnIntensityUp = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblBrightness = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpBacklight = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnCalibrate = new Cognex.Telvaren.Controls.TelvarenButton();

            this.grpBacklightInner.SuspendLayout();
            this.grpDim.SuspendLayout();
            this.telvarenDimValues.SuspendLayout();
            this.grpActivity.SuspendLayout();
            this.grpBrightness.SuspendLayout();
            this.grpBacklight.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.lblTitle.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.RoundedRectangle;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(253, 253, 207);
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            // 
            // grpBacklightInner
            // 
            resources.ApplyResources(this.grpBacklightInner, "grpBacklightInner");
            this.grpBacklightInner.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.grpBacklightInner.Border.IndentSize = 0;
            this.grpBacklightInner.Border.Inset = true;
            this.grpBacklightInner.Border.Size = 4;
            this.grpBacklightInner.Controls.Add(this.grpDim);
            this.grpBacklightInner.Controls.Add(this.grpBrightness);
            this.grpBacklightInner.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterCenter;
            this.grpBacklightInner.Name = "grpBacklightInner";
            this.grpBacklightInner.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // grpDim
            // 
            resources.ApplyResources(this.grpDim, "grpDim");
            this.grpDim.BackColor = System.Drawing.Color.FromArgb(93, 93, 94);
            this.grpDim.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.grpDim.Border.IndentSize = 0;
            this.grpDim.Border.Margin = 0;
            this.grpDim.Controls.Add(this.telvarenDimValues);
            this.grpDim.Controls.Add(this.grpActivity);
            this.grpDim.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterCenter;
            this.grpDim.Name = "grpDim";
            this.grpDim.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpDim.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(238, 232, 170);
            // 
            // telvarenDimValues
            // 
            resources.ApplyResources(this.telvarenDimValues, "telvarenDimValues");
            this.telvarenDimValues.BackColor = System.Drawing.Color.FromArgb(114, 114, 115);
            this.telvarenDimValues.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.telvarenDimValues.Border.IndentSize = 0;
            this.telvarenDimValues.Border.Margin = 0;
            this.telvarenDimValues.Controls.Add(this.txtTimeout);
            this.telvarenDimValues.Controls.Add(this.txtDimIntensity);
            this.telvarenDimValues.Controls.Add(this.btnDimIntensityDown);
            this.telvarenDimValues.Controls.Add(this.btnDimIntensityUp);
            this.telvarenDimValues.Controls.Add(this.lblDimIntensity);
            this.telvarenDimValues.Controls.Add(this.btnTimeoutDown);
            this.telvarenDimValues.Controls.Add(this.lblTimeout);
            this.telvarenDimValues.Controls.Add(this.btnTimeoutUp);
            this.telvarenDimValues.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterCenter;
            this.telvarenDimValues.Name = "telvarenDimValues";
            this.telvarenDimValues.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.telvarenDimValues.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(238, 232, 170);
            // 
            // txtTimeout
            // 
            this.txtTimeout.BackColor = System.Drawing.Color.LightGray;
            this.txtTimeout.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.txtTimeout.Border.IndentSize = 0;
            this.txtTimeout.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.txtTimeout.Border.Size = 0;
            this.txtTimeout.TelvarenImage = null;
            resources.ApplyResources(this.txtTimeout, "txtTimeout");
            this.txtTimeout.ForeColor = System.Drawing.Color.Black;
            this.txtTimeout.Image = null;
            this.txtTimeout.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterCenter;
            this.txtTimeout.Name = "txtTimeout";
            this.txtTimeout.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            // 
            // txtDimIntensity
            // 
            this.txtDimIntensity.BackColor = System.Drawing.Color.LightGray;
            this.txtDimIntensity.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.txtDimIntensity.Border.IndentSize = 0;
            this.txtDimIntensity.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.txtDimIntensity.Border.Size = 0;
            this.txtDimIntensity.TelvarenImage = null;
            resources.ApplyResources(this.txtDimIntensity, "txtDimIntensity");
            this.txtDimIntensity.ForeColor = System.Drawing.Color.Black;
            this.txtDimIntensity.Image = null;
            this.txtDimIntensity.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterCenter;
            this.txtDimIntensity.Name = "txtDimIntensity";
            this.txtDimIntensity.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            // 
            // btnDimIntensityDown
            // 
            this.btnDimIntensityDown.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnDimIntensityDown.TelvarenDisabledImage = null;
            this.btnDimIntensityDown.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnDimIntensityDown.DisabledImage = null;
            this.btnDimIntensityDown.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.arrowDown;
            this.btnDimIntensityDown.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            this.btnDimIntensityDown.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnDimIntensityDown.Latched = false;
            resources.ApplyResources(this.btnDimIntensityDown, "btnDimIntensityDown");
            this.btnDimIntensityDown.Name = "btnDimIntensityDown";
            this.btnDimIntensityDown.Pushed = false;
            this.btnDimIntensityDown.PushedBackgroundImage = null;
            this.btnDimIntensityDown.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            this.btnDimIntensityDown.TextDecoration.DropShadow = true;
            this.btnDimIntensityDown.Click += new System.EventHandler(this.btnDimIntensityDown_Click);
            // 
            // btnDimIntensityUp
            // 
            this.btnDimIntensityUp.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnDimIntensityUp.TelvarenDisabledImage = null;
            this.btnDimIntensityUp.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnDimIntensityUp.DisabledImage = null;
            this.btnDimIntensityUp.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.arrowUp;
            this.btnDimIntensityUp.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            this.btnDimIntensityUp.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnDimIntensityUp.Latched = false;
            resources.ApplyResources(this.btnDimIntensityUp, "btnDimIntensityUp");
            this.btnDimIntensityUp.Name = "btnDimIntensityUp";
            this.btnDimIntensityUp.Pushed = false;
            this.btnDimIntensityUp.PushedBackgroundImage = null;
            this.btnDimIntensityUp.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            this.btnDimIntensityUp.TextDecoration.DropShadow = true;
            this.btnDimIntensityUp.Click += new System.EventHandler(this.btnDimIntensityUp_Click);
            // 
            // lblDimIntensity
            // 
            this.lblDimIntensity.BackColor = System.Drawing.Color.Transparent;
            this.lblDimIntensity.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblDimIntensity.Border.IndentSize = 0;
            this.lblDimIntensity.Border.Margin = 0;
            this.lblDimIntensity.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblDimIntensity.Border.Size = 0;
            this.lblDimIntensity.TelvarenImage = null;
            resources.ApplyResources(this.lblDimIntensity, "lblDimIntensity");
            this.lblDimIntensity.ForeColor = System.Drawing.Color.FromArgb(253, 253, 207);
            this.lblDimIntensity.Image = null;
            this.lblDimIntensity.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterCenter;
            this.lblDimIntensity.Name = "lblDimIntensity";
            this.lblDimIntensity.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomRight;
            // 
            // btnTimeoutDown
            // 
            this.btnTimeoutDown.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnTimeoutDown.TelvarenDisabledImage = null;
            this.btnTimeoutDown.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnTimeoutDown.DisabledImage = null;
            this.btnTimeoutDown.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.arrowDown;
            this.btnTimeoutDown.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            this.btnTimeoutDown.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnTimeoutDown.Latched = false;
            resources.ApplyResources(this.btnTimeoutDown, "btnTimeoutDown");
            this.btnTimeoutDown.Name = "btnTimeoutDown";
            this.btnTimeoutDown.Pushed = false;
            this.btnTimeoutDown.PushedBackgroundImage = null;
            this.btnTimeoutDown.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            this.btnTimeoutDown.TextDecoration.DropShadow = true;
            this.btnTimeoutDown.Click += new System.EventHandler(this.btnTimeoutDown_Click);
            // 
            // lblTimeout
            // 
            this.lblTimeout.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeout.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblTimeout.Border.IndentSize = 0;
            this.lblTimeout.Border.Margin = 0;
            this.lblTimeout.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblTimeout.Border.Size = 0;
            this.lblTimeout.TelvarenImage = null;
            resources.ApplyResources(this.lblTimeout, "lblTimeout");
            this.lblTimeout.ForeColor = System.Drawing.Color.FromArgb(253, 253, 207);
            this.lblTimeout.Image = null;
            this.lblTimeout.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterCenter;
            this.lblTimeout.Name = "lblTimeout";
            this.lblTimeout.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomRight;
            // 
            // btnTimeoutUp
            // 
            this.btnTimeoutUp.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnTimeoutUp.TelvarenDisabledImage = null;
            this.btnTimeoutUp.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnTimeoutUp.DisabledImage = null;
            this.btnTimeoutUp.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.arrowUp;
            this.btnTimeoutUp.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            this.btnTimeoutUp.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnTimeoutUp.Latched = false;
            resources.ApplyResources(this.btnTimeoutUp, "btnTimeoutUp");
            this.btnTimeoutUp.Name = "btnTimeoutUp";
            this.btnTimeoutUp.Pushed = false;
            this.btnTimeoutUp.PushedBackgroundImage = null;
            this.btnTimeoutUp.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            this.btnTimeoutUp.TextDecoration.DropShadow = true;
            this.btnTimeoutUp.Click += new System.EventHandler(this.btnTimeoutUp_Click);
            // 
            // grpActivity
            // 
            resources.ApplyResources(this.grpActivity, "grpActivity");
            this.grpActivity.BackColor = System.Drawing.Color.FromArgb(114, 114, 115);
            this.grpActivity.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.grpActivity.Border.IndentSize = 0;
            this.grpActivity.Border.Margin = 0;
            this.grpActivity.Controls.Add(this.chkNoImages);
            this.grpActivity.Controls.Add(this.chkNoOperator);
            this.grpActivity.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterCenter;
            this.grpActivity.Name = "grpActivity";
            this.grpActivity.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpActivity.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(238, 232, 170);
            // 
            // chkNoImages
            // 
            resources.ApplyResources(this.chkNoImages, "chkNoImages");
            this.chkNoImages.BackColor = System.Drawing.Color.Transparent;
            this.chkNoImages.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.chkNoImages.Border.IndentSize = 0;
            this.chkNoImages.Border.Margin = 2;
            this.chkNoImages.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.chkNoImages.Border.Size = 0;
            this.chkNoImages.BoxFill.Color1 = System.Drawing.Color.FromArgb(219, 219, 184);
            this.chkNoImages.BoxFill.Color2 = System.Drawing.Color.FromArgb(98, 105, 123);
            this.chkNoImages.BoxSize = 0;
            this.chkNoImages.Checked = false;
            this.chkNoImages.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            this.chkNoImages.ForeColor = System.Drawing.Color.FromArgb(253, 253, 207);
            this.chkNoImages.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            this.chkNoImages.Name = "chkNoImages";
            this.chkNoImages.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterLeft;
            // 
            // chkNoOperator
            // 
            resources.ApplyResources(this.chkNoOperator, "chkNoOperator");
            this.chkNoOperator.BackColor = System.Drawing.Color.Transparent;
            this.chkNoOperator.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.chkNoOperator.Border.IndentSize = 0;
            this.chkNoOperator.Border.Margin = 2;
            this.chkNoOperator.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.chkNoOperator.Border.Size = 0;
            this.chkNoOperator.BoxFill.Color1 = System.Drawing.Color.FromArgb(219, 219, 184);
            this.chkNoOperator.BoxFill.Color2 = System.Drawing.Color.FromArgb(98, 105, 123);
            this.chkNoOperator.BoxSize = 0;
            this.chkNoOperator.Checked = true;
            this.chkNoOperator.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            this.chkNoOperator.ForeColor = System.Drawing.Color.FromArgb(253, 253, 207);
            this.chkNoOperator.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            this.chkNoOperator.Name = "chkNoOperator";
            this.chkNoOperator.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterLeft;
            // 
            // grpBrightness
            // 
            resources.ApplyResources(this.grpBrightness, "grpBrightness");
            this.grpBrightness.BackColor = System.Drawing.Color.FromArgb(93, 93, 94);
            this.grpBrightness.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.grpBrightness.Border.IndentSize = 0;
            this.grpBrightness.Border.Margin = 0;
            this.grpBrightness.Controls.Add(this.txtIntensity);
            this.grpBrightness.Controls.Add(this.btnIntensityDown);
            this.grpBrightness.Controls.Add(this.btnIntensityUp);
            this.grpBrightness.Controls.Add(this.lblBrightness);
            this.grpBrightness.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterCenter;
            this.grpBrightness.Name = "grpBrightness";
            this.grpBrightness.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // txtIntensity
            // 
            resources.ApplyResources(this.txtIntensity, "txtIntensity");
            this.txtIntensity.BackColor = System.Drawing.Color.LightGray;
            this.txtIntensity.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.txtIntensity.Border.IndentSize = 0;
            this.txtIntensity.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.txtIntensity.Border.Size = 0;
            this.txtIntensity.TelvarenImage = null;
            this.txtIntensity.ForeColor = System.Drawing.Color.Black;
            this.txtIntensity.Image = null;
            this.txtIntensity.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterCenter;
            this.txtIntensity.Name = "txtIntensity";
            this.txtIntensity.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            // 
            // btnIntensityDown
            // 
            resources.ApplyResources(this.btnIntensityDown, "btnIntensityDown");
            this.btnIntensityDown.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnIntensityDown.TelvarenDisabledImage = null;
            this.btnIntensityDown.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnIntensityDown.DisabledImage = null;
            this.btnIntensityDown.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.arrowDown;
            this.btnIntensityDown.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            this.btnIntensityDown.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnIntensityDown.Latched = false;
            this.btnIntensityDown.Name = "btnIntensityDown";
            this.btnIntensityDown.Pushed = false;
            this.btnIntensityDown.PushedBackgroundImage = null;
            this.btnIntensityDown.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            this.btnIntensityDown.TextDecoration.DropShadow = true;
            this.btnIntensityDown.Click += new System.EventHandler(this.btnIntensityDown_Click);
            // 
            // btnIntensityUp
            // 
            resources.ApplyResources(this.btnIntensityUp, "btnIntensityUp");
            this.btnIntensityUp.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnIntensityUp.TelvarenDisabledImage = null;
            this.btnIntensityUp.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnIntensityUp.DisabledImage = null;
            this.btnIntensityUp.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.arrowUp;
            this.btnIntensityUp.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            this.btnIntensityUp.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnIntensityUp.Latched = false;
            this.btnIntensityUp.Name = "btnIntensityUp";
            this.btnIntensityUp.Pushed = false;
            this.btnIntensityUp.PushedBackgroundImage = null;
            this.btnIntensityUp.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            this.btnIntensityUp.TextDecoration.DropShadow = true;
            this.btnIntensityUp.Click += new System.EventHandler(this.btnIntensityUp_Click);
            // 
            // lblBrightness
            // 
            this.lblBrightness.BackColor = System.Drawing.Color.Transparent;
            this.lblBrightness.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblBrightness.Border.IndentSize = 0;
            this.lblBrightness.Border.Margin = 0;
            this.lblBrightness.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblBrightness.Border.Size = 0;
            this.lblBrightness.TelvarenImage = null;
            resources.ApplyResources(this.lblBrightness, "lblBrightness");
            this.lblBrightness.ForeColor = System.Drawing.Color.FromArgb(253, 253, 207);
            this.lblBrightness.Image = null;
            this.lblBrightness.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterCenter;
            this.lblBrightness.Name = "lblBrightness";
            this.lblBrightness.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterLeft;
            // 
            // grpBacklight
            // 
            resources.ApplyResources(this.grpBacklight, "grpBacklight");
            this.grpBacklight.BackColor = System.Drawing.Color.Gray;
            this.grpBacklight.Border.IndentSize = 0;
            this.grpBacklight.Border.Margin = 0;
            this.grpBacklight.Controls.Add(this.grpBacklightInner);
            this.grpBacklight.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterCenter;
            this.grpBacklight.Name = "grpBacklight";
            this.grpBacklight.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpBacklight.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(238, 232, 170);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(253, 253, 207);
            this.btnOk.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CheckMark;
            this.btnOk.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterCenter;
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterLeft;
            this.btnOk.TextDecoration.DropShadow = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(253, 253, 207);
            this.btnCancel.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.XMark;
            this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterCenter;
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterLeft;
            this.btnCancel.TextDecoration.DropShadow = true;
            // 
            // btnCalibrate
            // 
            resources.ApplyResources(this.btnCalibrate, "btnCalibrate");
            this.btnCalibrate.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnCalibrate.TelvarenDisabledImage = null;
            this.btnCalibrate.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCalibrate.DisabledImage = null;
            this.btnCalibrate.ForeColor = System.Drawing.Color.FromArgb(253, 253, 207);
            this.btnCalibrate.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CalibrateTouch;
            this.btnCalibrate.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterCenter;
            this.btnCalibrate.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnCalibrate.Latched = false;
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Pushed = false;
            this.btnCalibrate.PushedBackgroundImage = null;
            this.btnCalibrate.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterLeft;
            this.btnCalibrate.TextDecoration.DropShadow = true;
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnCalibrate);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.grpBacklight);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "TelvarenVisionViewDisplaySettingsScreen";
            resources.ApplyResources(this, "$this");
            this.grpBacklightInner.ResumeLayout(false);
            this.grpDim.ResumeLayout(false);
            this.telvarenDimValues.ResumeLayout(false);
            this.grpActivity.ResumeLayout(false);
            this.grpBrightness.ResumeLayout(false);
            this.grpBacklight.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
