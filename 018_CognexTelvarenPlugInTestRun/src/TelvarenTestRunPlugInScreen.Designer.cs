namespace Cognex.Telvaren.PlugIn.TestRun
{
    partial class TelvarenTestRunPlugInScreen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenTestRunPlugInScreen));
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption1 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption2 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption3 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption4 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            this.vwImage = new Cognex.Telvaren.Controls.TelvarenViewControl();
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnValidate = new Cognex.Telvaren.Controls.TelvarenButton();
            this.ledStatus = new Cognex.Telvaren.Controls.TelvarenLEDIndicator();
            this.lstDetails = new Cognex.Telvaren.Controls.TelvarenListBox();
            this.btnDone = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpImage = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.pbr_Validate = new Cognex.Telvaren.Controls.TelvarenProgressBar();
            this.grpAlign = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.btnRepair = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblDemoWarning = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.selDetails = new Cognex.Telvaren.Controls.TelvarenSelector();
            this.grpImage.SuspendLayout();
            this.grpAlign.SuspendLayout();
            this.SuspendLayout();
            // 
            // vwImage
            // 
            resources.ApplyResources(this.vwImage, "vwImage");
            this.vwImage.BackColor = System.Drawing.Color.DimGray;
            this.vwImage.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangular;
            this.vwImage.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.vwImage.Name = "vwImage";
            this.vwImage.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblTitle.BackgroundImage = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.RoundedTop;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // btnValidate
            // 
            resources.ApplyResources(this.btnValidate, "btnValidate");
            this.btnValidate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnValidate.TelvarenDisabledImage = null;
            this.btnValidate.DisabledImage = null;
            this.btnValidate.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnValidate.Image = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.TestRunStart;
            this.btnValidate.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnValidate.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnValidate.Latched = false;
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Pushed = false;
            this.btnValidate.PushedBackgroundImage = null;
            this.btnValidate.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.btnValidate.TextDecoration.DropShadow = true;
            this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
            // 
            // ledStatus
            // 
            resources.ApplyResources(this.ledStatus, "ledStatus");
            this.ledStatus.BackColor = System.Drawing.Color.Transparent;
            this.ledStatus.BevelSize = 4;
            this.ledStatus.Border.IndentSize = 0;
            this.ledStatus.Border.Margin = 0;
            this.ledStatus.Border.Size = 0;
            this.ledStatus.ForeColor = System.Drawing.Color.Black;
            this.ledStatus.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.ledStatus.LEDColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(96)))), ((int)(((byte)(255)))));
            this.ledStatus.Name = "ledStatus";
            this.ledStatus.State = true;
            this.ledStatus.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // lstDetails
            // 
            this.lstDetails.AllowSelection = true;
            resources.ApplyResources(this.lstDetails, "lstDetails");
            this.lstDetails.BackColor = System.Drawing.Color.DimGray;
            this.lstDetails.Border.IndentSize = 6;
            this.lstDetails.Border.Inset = true;
            this.lstDetails.Border.Size = 2;
            this.lstDetails.ForeColor = System.Drawing.Color.White;
            this.lstDetails.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.lstDetails.MultipleSelection = false;
            this.lstDetails.Name = "lstDetails";
            this.lstDetails.RowHeight = 24F;
            this.lstDetails.ScrollBarWidth = 50;
            this.lstDetails.ShowGrid = false;
            this.lstDetails.SingleSelection = true;
            this.lstDetails.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            // 
            // btnDone
            // 
            resources.ApplyResources(this.btnDone, "btnDone");
            this.btnDone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnDone.TelvarenDisabledImage = null;
            this.btnDone.DisabledImage = null;
            this.btnDone.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnDone.Image = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.CheckMark;
            this.btnDone.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnDone.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnDone.Latched = false;
            this.btnDone.Name = "btnDone";
            this.btnDone.Pushed = false;
            this.btnDone.PushedBackgroundImage = null;
            this.btnDone.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.btnDone.TextDecoration.DropShadow = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // grpImage
            // 
            this.grpImage.BackColor = System.Drawing.Color.Transparent;
            this.grpImage.Border.Margin = 0;
            this.grpImage.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangular;
            this.grpImage.Border.Size = 0;
            this.grpImage.Controls.Add(this.vwImage);
            resources.ApplyResources(this.grpImage, "grpImage");
            this.grpImage.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.grpImage.Name = "grpImage";
            this.grpImage.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.None;
            // 
            // pbr_Validate
            // 
            this.pbr_Validate.BackColor = System.Drawing.Color.Black;
            this.pbr_Validate.Border.Inset = true;
            this.pbr_Validate.Border.Margin = 2;
            this.pbr_Validate.Border.Size = 1;
            resources.ApplyResources(this.pbr_Validate, "pbr_Validate");
            this.pbr_Validate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(24)))), ((int)(((byte)(128)))));
            this.pbr_Validate.GradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(96)))), ((int)(((byte)(255)))));
            this.pbr_Validate.GradientMode = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.pbr_Validate.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.pbr_Validate.Maximum = 100;
            this.pbr_Validate.Minimum = 0;
            this.pbr_Validate.Name = "pbr_Validate";
            this.pbr_Validate.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.pbr_Validate.Value = 33;
            // 
            // grpAlign
            // 
            resources.ApplyResources(this.grpAlign, "grpAlign");
            this.grpAlign.BackColor = System.Drawing.Color.Transparent;
            this.grpAlign.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Raised;
            this.grpAlign.Border.IndentSize = 0;
            this.grpAlign.Border.Margin = 0;
            this.grpAlign.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangular;
            this.grpAlign.Border.Size = 0;
            this.grpAlign.Controls.Add(this.pbr_Validate);
            this.grpAlign.Controls.Add(this.grpImage);
            this.grpAlign.Controls.Add(this.lstDetails);
            this.grpAlign.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.grpAlign.Name = "grpAlign";
            this.grpAlign.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.None;
            this.grpAlign.Resize += new System.EventHandler(this.grpAlign_Resize);
            // 
            // btnRepair
            // 
            resources.ApplyResources(this.btnRepair, "btnRepair");
            this.btnRepair.BackColor = System.Drawing.Color.Maroon;
            this.btnRepair.TelvarenDisabledImage = null;
            this.btnRepair.DisabledImage = null;
            this.btnRepair.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnRepair.Image = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.RepairIcon;
            this.btnRepair.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnRepair.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnRepair.Latched = false;
            this.btnRepair.Name = "btnRepair";
            this.btnRepair.Pushed = false;
            this.btnRepair.PushedBackgroundImage = null;
            this.btnRepair.Secured = true;
            this.btnRepair.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.btnRepair.TextDecoration.DropShadow = true;
            this.btnRepair.Click += new System.EventHandler(this.btnRepair_Click);
            // 
            // lblDemoWarning
            // 
            resources.ApplyResources(this.lblDemoWarning, "lblDemoWarning");
            this.lblDemoWarning.BackColor = System.Drawing.Color.Transparent;
            this.lblDemoWarning.BackgroundImage = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.DiamondPlateDark;
            this.lblDemoWarning.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.RoundedTop;
            this.lblDemoWarning.Border.Size = 0;
            this.lblDemoWarning.TelvarenImage = null;
            this.lblDemoWarning.ForeColor = System.Drawing.Color.Red;
            this.lblDemoWarning.Image = null;
            this.lblDemoWarning.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.lblDemoWarning.Name = "lblDemoWarning";
            this.lblDemoWarning.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            // 
            // selDetails
            // 
            resources.ApplyResources(this.selDetails, "selDetails");
            this.selDetails.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.selDetails.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            telvarenSelectionOption1.Image = null;
            resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
            telvarenSelectionOption1.Value = 0;
            telvarenSelectionOption2.Image = null;
            resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
            telvarenSelectionOption2.Value = 1;
            telvarenSelectionOption3.Image = null;
            resources.ApplyResources(telvarenSelectionOption3, "telvarenSelectionOption3");
            telvarenSelectionOption3.Value = 2;
            telvarenSelectionOption4.Image = null;
            resources.ApplyResources(telvarenSelectionOption4, "telvarenSelectionOption4");
            telvarenSelectionOption4.Value = 3;
            this.selDetails.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
        telvarenSelectionOption1,
        telvarenSelectionOption2,
        telvarenSelectionOption3,
        telvarenSelectionOption4};
            this.selDetails.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selDetails.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.selDetails.MaxSelections = 4;
            this.selDetails.Name = "selDetails";
            this.selDetails.RenderVertical = true;
            this.selDetails.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.selDetails.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selDetails.SelectedIndex = 0;
            this.selDetails.SelectedValue = 0;
            this.selDetails.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.selDetails.SelectedIndexChanged += new System.EventHandler(this.selDetails_SelectedIndexChanged);
            // 
            // TelvarenTestRunPlugInScreen
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Raised;
            this.Border.IndentSize = 0;
            this.Border.Margin = 1;
            this.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangular;
            this.Border.Size = 0;
            this.Controls.Add(this.selDetails);
            this.Controls.Add(this.lblDemoWarning);
            this.Controls.Add(this.ledStatus);
            this.Controls.Add(this.btnRepair);
            this.Controls.Add(this.grpAlign);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnValidate);
            this.Controls.Add(this.lblTitle);
            this.DisabledForeColor = System.Drawing.Color.Gray;
            this.ForeColor = System.Drawing.Color.DarkGreen;
            this.Name = "TelvarenTestRunPlugInScreen";
            resources.ApplyResources(this, "$this");
            this.TextDecoration.DropShadow = true;
            this.TextDecoration.GlowColor = System.Drawing.Color.Black;
            this.TextDecoration.GlowSize = 12;
            this.grpImage.ResumeLayout(false);
            this.grpAlign.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Cognex.Telvaren.Controls.TelvarenViewControl vwImage;
        private Cognex.Telvaren.Controls.TelvarenLabel lblTitle;
        private Cognex.Telvaren.Controls.TelvarenButton btnValidate;
        private Cognex.Telvaren.Controls.TelvarenLEDIndicator ledStatus;
        private Cognex.Telvaren.Controls.TelvarenListBox lstDetails;
        private Cognex.Telvaren.Controls.TelvarenButton btnDone;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpImage;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpAlign;
        private Cognex.Telvaren.Controls.TelvarenProgressBar pbr_Validate;
        private Cognex.Telvaren.Controls.TelvarenButton btnRepair;
        private Cognex.Telvaren.Controls.TelvarenLabel lblDemoWarning;
        private Cognex.Telvaren.Controls.TelvarenSelector selDetails;
    }
}
