namespace Cognex.Telvaren.VisionView.Controls
{
    partial class TelvarenFilmstripOptionsScreen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenFilmstripOptionsScreen));
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption1 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption2 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption3 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpPanel = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpAutoSave = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.lblUsbLocation = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.txtAutoSave = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.chkAutoSave = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.btnAutoOptionDown = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnAutoOptionUp = new Cognex.Telvaren.Controls.TelvarenButton();
            this.telvarenGroupBox1 = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chkChangeRejectAction = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.chkSaveImages = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.chkDisableAutoSaveFailureWarnings = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.grpImageArchive = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.lblLocation = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.txtLocation = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnChangeLocation = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpReject = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.numPauseDelay = new Cognex.Telvaren.Controls.TelvarenEditNumberControl();
            this.lblPauseDelay = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.selectRejectAction = new Cognex.Telvaren.Controls.TelvarenSelector();
            this.grpPanel.SuspendLayout();
            this.grpAutoSave.SuspendLayout();
            this.telvarenGroupBox1.SuspendLayout();
            this.grpImageArchive.SuspendLayout();
            this.grpReject.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.lblTitle.BackgroundImage = Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOk.Image = Properties.Resources.CheckMark;
            this.btnOk.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnOk.TextDecoration.DropShadow = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCancel.Image = Properties.Resources.XMark;
            this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnCancel.TextDecoration.DropShadow = true;
            // 
            // grpPanel
            // 
            resources.ApplyResources(this.grpPanel, "grpPanel");
            this.grpPanel.BackColor = System.Drawing.Color.Gray;
            this.grpPanel.Border.Margin = 0;
            this.grpPanel.Controls.Add(this.grpAutoSave);
            this.grpPanel.Controls.Add(this.telvarenGroupBox1);
            this.grpPanel.Controls.Add(this.grpImageArchive);
            this.grpPanel.Controls.Add(this.grpReject);
            this.grpPanel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grpPanel.Name = "grpPanel";
            this.grpPanel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // grpAutoSave
            // 
            resources.ApplyResources(this.grpAutoSave, "grpAutoSave");
            this.grpAutoSave.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.grpAutoSave.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.grpAutoSave.Border.Margin = 0;
            this.grpAutoSave.Controls.Add(this.lblUsbLocation);
            this.grpAutoSave.Controls.Add(this.txtAutoSave);
            this.grpAutoSave.Controls.Add(this.chkAutoSave);
            this.grpAutoSave.Controls.Add(this.btnAutoOptionDown);
            this.grpAutoSave.Controls.Add(this.btnAutoOptionUp);
            this.grpAutoSave.ForeColor = System.Drawing.Color.Black;
            this.grpAutoSave.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grpAutoSave.Name = "grpAutoSave";
            this.grpAutoSave.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpAutoSave.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(238, 232, 170);
            // 
            // lblUsbLocation
            // 
            this.lblUsbLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblUsbLocation.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblUsbLocation.Border.IndentSize = 0;
            this.lblUsbLocation.Border.Margin = 0;
            this.lblUsbLocation.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblUsbLocation.Border.Size = 0;
            this.lblUsbLocation.TelvarenImage = null;
            resources.ApplyResources(this.lblUsbLocation, "lblUsbLocation");
            this.lblUsbLocation.ForeColor = System.Drawing.Color.Black;
            this.lblUsbLocation.Image = null;
            this.lblUsbLocation.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblUsbLocation.Name = "lblUsbLocation";
            this.lblUsbLocation.TabStop = false;
            this.lblUsbLocation.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.lblUsbLocation.TextDecoration.GlowColor = System.Drawing.Color.PaleGoldenrod;
            // 
            // txtAutoSave
            // 
            resources.ApplyResources(this.txtAutoSave, "txtAutoSave");
            this.txtAutoSave.BackColor = System.Drawing.Color.LightGray;
            this.txtAutoSave.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.txtAutoSave.Border.IndentSize = 0;
            this.txtAutoSave.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.txtAutoSave.Border.Size = 0;
            this.txtAutoSave.TelvarenImage = null;
            this.txtAutoSave.ForeColor = System.Drawing.Color.Black;
            this.txtAutoSave.Image = null;
            this.txtAutoSave.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.txtAutoSave.Name = "txtAutoSave";
            this.txtAutoSave.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // chkAutoSave
            // 
            resources.ApplyResources(this.chkAutoSave, "chkAutoSave");
            this.chkAutoSave.BackColor = System.Drawing.Color.Transparent;
            this.chkAutoSave.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.chkAutoSave.Border.IndentSize = 0;
            this.chkAutoSave.Border.Margin = 2;
            this.chkAutoSave.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.chkAutoSave.Border.Size = 0;
            this.chkAutoSave.BoxFill.Color1 = System.Drawing.Color.FromArgb(219, 219, 184);
            this.chkAutoSave.BoxFill.Color2 = System.Drawing.Color.FromArgb(98, 105, 123);
            this.chkAutoSave.BoxSize = 50;
            this.chkAutoSave.Checked = true;
            this.chkAutoSave.CheckImage = Properties.Resources.BoxCheck;
            this.chkAutoSave.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkAutoSave.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.chkAutoSave.Name = "chkAutoSave";
            this.chkAutoSave.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.chkAutoSave.CheckStateChanged += new System.EventHandler(this.UpdateSaveControls);
            this.chkAutoSave.Click += new System.EventHandler(this.UpdateAutoSaveEnabled);
            // 
            // btnAutoOptionDown
            // 
            this.btnAutoOptionDown.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnAutoOptionDown.TelvarenDisabledImage = null;
            this.btnAutoOptionDown.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnAutoOptionDown.DisabledImage = null;
            resources.ApplyResources(this.btnAutoOptionDown, "btnAutoOptionDown");
            this.btnAutoOptionDown.Image = Properties.Resources.arrowDown;
            this.btnAutoOptionDown.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnAutoOptionDown.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnAutoOptionDown.Latched = false;
            this.btnAutoOptionDown.Name = "btnAutoOptionDown";
            this.btnAutoOptionDown.Pushed = false;
            this.btnAutoOptionDown.PushedBackgroundImage = null;
            this.btnAutoOptionDown.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnAutoOptionDown.TextDecoration.DropShadow = true;
            this.btnAutoOptionDown.Click += new System.EventHandler(this.btnAutoSaveOptionDown_Click);
            // 
            // btnAutoOptionUp
            // 
            resources.ApplyResources(this.btnAutoOptionUp, "btnAutoOptionUp");
            this.btnAutoOptionUp.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnAutoOptionUp.TelvarenDisabledImage = null;
            this.btnAutoOptionUp.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnAutoOptionUp.DisabledImage = null;
            this.btnAutoOptionUp.Image = Properties.Resources.arrowUp;
            this.btnAutoOptionUp.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnAutoOptionUp.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnAutoOptionUp.Latched = false;
            this.btnAutoOptionUp.Name = "btnAutoOptionUp";
            this.btnAutoOptionUp.Pushed = false;
            this.btnAutoOptionUp.PushedBackgroundImage = null;
            this.btnAutoOptionUp.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnAutoOptionUp.TextDecoration.DropShadow = true;
            this.btnAutoOptionUp.Click += new System.EventHandler(this.btnAutoSaveOptionUp_Click);
            // 
            // telvarenGroupBox1
            // 
            resources.ApplyResources(this.telvarenGroupBox1, "telvarenGroupBox1");
            this.telvarenGroupBox1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.telvarenGroupBox1.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.telvarenGroupBox1.Border.Margin = 0;
            this.telvarenGroupBox1.Controls.Add(this.chkChangeRejectAction);
            this.telvarenGroupBox1.Controls.Add(this.chkSaveImages);
            this.telvarenGroupBox1.Controls.Add(this.chkDisableAutoSaveFailureWarnings);
            this.telvarenGroupBox1.ForeColor = System.Drawing.Color.Black;
            this.telvarenGroupBox1.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.telvarenGroupBox1.Name = "telvarenGroupBox1";
            this.telvarenGroupBox1.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.telvarenGroupBox1.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(238, 232, 170);
            // 
            // chkChangeRejectAction
            // 
            resources.ApplyResources(this.chkChangeRejectAction, "chkChangeRejectAction");
            this.chkChangeRejectAction.BackColor = System.Drawing.Color.Transparent;
            this.chkChangeRejectAction.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.chkChangeRejectAction.Border.IndentSize = 0;
            this.chkChangeRejectAction.Border.Margin = 2;
            this.chkChangeRejectAction.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.chkChangeRejectAction.Border.Size = 0;
            this.chkChangeRejectAction.BoxFill.Color1 = System.Drawing.Color.FromArgb(219, 219, 184);
            this.chkChangeRejectAction.BoxFill.Color2 = System.Drawing.Color.FromArgb(98, 105, 123);
            this.chkChangeRejectAction.BoxSize = 50;
            this.chkChangeRejectAction.Checked = true;
            this.chkChangeRejectAction.CheckImage = Properties.Resources.BoxCheck;
            this.chkChangeRejectAction.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkChangeRejectAction.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.chkChangeRejectAction.Name = "chkChangeRejectAction";
            this.chkChangeRejectAction.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // chkSaveImages
            // 
            resources.ApplyResources(this.chkSaveImages, "chkSaveImages");
            this.chkSaveImages.BackColor = System.Drawing.Color.Transparent;
            this.chkSaveImages.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.chkSaveImages.Border.IndentSize = 0;
            this.chkSaveImages.Border.Margin = 2;
            this.chkSaveImages.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.chkSaveImages.Border.Size = 0;
            this.chkSaveImages.BoxFill.Color1 = System.Drawing.Color.FromArgb(219, 219, 184);
            this.chkSaveImages.BoxFill.Color2 = System.Drawing.Color.FromArgb(98, 105, 123);
            this.chkSaveImages.BoxSize = 50;
            this.chkSaveImages.Checked = true;
            this.chkSaveImages.CheckImage = Properties.Resources.BoxCheck;
            this.chkSaveImages.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkSaveImages.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.chkSaveImages.Name = "chkSaveImages";
            this.chkSaveImages.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.chkSaveImages.CheckStateChanged += new System.EventHandler(this.UpdateSaveControls);
            // 
            // chkDisableAutoSaveFailureWarnings
            // 
            resources.ApplyResources(this.chkDisableAutoSaveFailureWarnings, "chkDisableAutoSaveFailureWarnings");
            this.chkDisableAutoSaveFailureWarnings.BackColor = System.Drawing.Color.Transparent;
            this.chkDisableAutoSaveFailureWarnings.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.chkDisableAutoSaveFailureWarnings.Border.IndentSize = 0;
            this.chkDisableAutoSaveFailureWarnings.Border.Margin = 2;
            this.chkDisableAutoSaveFailureWarnings.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.chkDisableAutoSaveFailureWarnings.Border.Size = 0;
            this.chkDisableAutoSaveFailureWarnings.BoxFill.Color1 = System.Drawing.Color.FromArgb(219, 219, 184);
            this.chkDisableAutoSaveFailureWarnings.BoxFill.Color2 = System.Drawing.Color.FromArgb(98, 105, 123);
            this.chkDisableAutoSaveFailureWarnings.BoxSize = 50;
            this.chkDisableAutoSaveFailureWarnings.Checked = true;
            this.chkDisableAutoSaveFailureWarnings.CheckImage = Properties.Resources.BoxCheck;
            this.chkDisableAutoSaveFailureWarnings.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkDisableAutoSaveFailureWarnings.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.chkDisableAutoSaveFailureWarnings.Name = "chkDisableAutoSaveFailureWarnings";
            this.chkDisableAutoSaveFailureWarnings.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // grpImageArchive
            // 
            resources.ApplyResources(this.grpImageArchive, "grpImageArchive");
            this.grpImageArchive.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.grpImageArchive.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Raised;
            this.grpImageArchive.Border.Margin = 0;
            this.grpImageArchive.Controls.Add(this.lblLocation);
            this.grpImageArchive.Controls.Add(this.txtLocation);
            this.grpImageArchive.Controls.Add(this.btnChangeLocation);
            this.grpImageArchive.ForeColor = System.Drawing.Color.Black;
            this.grpImageArchive.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grpImageArchive.Name = "grpImageArchive";
            this.grpImageArchive.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpImageArchive.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(238, 232, 170);
            // 
            // lblLocation
            // 
            resources.ApplyResources(this.lblLocation, "lblLocation");
            this.lblLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblLocation.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblLocation.Border.IndentSize = 0;
            this.lblLocation.Border.Margin = 0;
            this.lblLocation.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblLocation.Border.Size = 0;
            this.lblLocation.TelvarenImage = null;
            this.lblLocation.ForeColor = System.Drawing.Color.Black;
            this.lblLocation.Image = null;
            this.lblLocation.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.TabStop = false;
            this.lblLocation.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.lblLocation.TextDecoration.GlowColor = System.Drawing.Color.PaleGoldenrod;
            // 
            // txtLocation
            // 
            resources.ApplyResources(this.txtLocation, "txtLocation");
            this.txtLocation.BackColor = System.Drawing.Color.LightGray;
            this.txtLocation.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.txtLocation.Border.IndentSize = 2;
            this.txtLocation.TelvarenImage = null;
            this.txtLocation.DoubleClickEnabled = true;
            this.txtLocation.ForeColor = System.Drawing.Color.Black;
            this.txtLocation.Image = null;
            this.txtLocation.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.txtLocation.Click += new System.EventHandler(this.btnChangeLocation_Click);
            // 
            // btnChangeLocation
            // 
            resources.ApplyResources(this.btnChangeLocation, "btnChangeLocation");
            this.btnChangeLocation.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnChangeLocation.TelvarenDisabledImage = null;
            this.btnChangeLocation.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnChangeLocation.DisabledImage = null;
            this.btnChangeLocation.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnChangeLocation.Image = Properties.Resources.BlueCaret;
            this.btnChangeLocation.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnChangeLocation.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnChangeLocation.Latched = false;
            this.btnChangeLocation.Name = "btnChangeLocation";
            this.btnChangeLocation.Pushed = false;
            this.btnChangeLocation.PushedBackgroundImage = null;
            this.btnChangeLocation.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnChangeLocation.TextDecoration.DropShadow = true;
            this.btnChangeLocation.Click += new System.EventHandler(this.btnChangeLocation_Click);
            // 
            // grpReject
            // 
            resources.ApplyResources(this.grpReject, "grpReject");
            this.grpReject.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.grpReject.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.grpReject.Border.Margin = 0;
            this.grpReject.Controls.Add(this.numPauseDelay);
            this.grpReject.Controls.Add(this.lblPauseDelay);
            this.grpReject.Controls.Add(this.selectRejectAction);
            this.grpReject.ForeColor = System.Drawing.Color.Black;
            this.grpReject.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grpReject.Name = "grpReject";
            this.grpReject.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpReject.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(238, 232, 170);
            // 
            // numPauseDelay
            // 
            this.numPauseDelay.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.numPauseDelay.DecimalPlaces = 0;
            resources.ApplyResources(this.numPauseDelay, "numPauseDelay");
            this.numPauseDelay.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.numPauseDelay.Icon = null;
            this.numPauseDelay.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.numPauseDelay.MaximumValue = 120d;
            this.numPauseDelay.MinimumValue = 0d;
            this.numPauseDelay.Name = "numPauseDelay";
            this.numPauseDelay.StepSize = 1d;
            this.numPauseDelay.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.numPauseDelay.TextDecoration.DropShadow = true;
            this.numPauseDelay.Value = 5d;
            // 
            // lblPauseDelay
            // 
            this.lblPauseDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblPauseDelay.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblPauseDelay.Border.IndentSize = 0;
            this.lblPauseDelay.Border.Margin = 0;
            this.lblPauseDelay.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblPauseDelay.Border.Size = 0;
            this.lblPauseDelay.TelvarenImage = null;
            resources.ApplyResources(this.lblPauseDelay, "lblPauseDelay");
            this.lblPauseDelay.ForeColor = System.Drawing.Color.Black;
            this.lblPauseDelay.Image = null;
            this.lblPauseDelay.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblPauseDelay.Name = "lblPauseDelay";
            this.lblPauseDelay.TabStop = false;
            this.lblPauseDelay.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.lblPauseDelay.TextDecoration.GlowColor = System.Drawing.Color.PaleGoldenrod;
            // 
            // selectRejectAction
            // 
            resources.ApplyResources(this.selectRejectAction, "selectRejectAction");
            this.selectRejectAction.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.selectRejectAction.ButtonBackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            telvarenSelectionOption1.Image = Properties.Resources.Continue;
            resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
            telvarenSelectionOption1.Value = 0;
            telvarenSelectionOption2.Image = Properties.Resources.Pause;
            resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
            telvarenSelectionOption2.Value = 1;
            telvarenSelectionOption3.Image = Properties.Resources.Freeze;
            resources.ApplyResources(telvarenSelectionOption3, "telvarenSelectionOption3");
            telvarenSelectionOption3.Value = 2;
            this.selectRejectAction.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
                telvarenSelectionOption1,
                telvarenSelectionOption2,
                telvarenSelectionOption3};
            this.selectRejectAction.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selectRejectAction.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.selectRejectAction.MaxSelections = 3;
            this.selectRejectAction.Name = "selectRejectAction";
            this.selectRejectAction.RenderVertical = true;
            this.selectRejectAction.SelectedButtonBackColor = System.Drawing.Color.FromArgb(83, 119, 86);
            this.selectRejectAction.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selectRejectAction.SelectedIndex = 0;
            this.selectRejectAction.SelectedValue = 0;
            this.selectRejectAction.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.selectRejectAction.TextDecoration.DropShadow = true;
            // 
            // TelvarenFilmstripOptionsScreen
            // 
            this.Controls.Add(this.grpPanel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblTitle);
            this.Name = "TelvarenFilmstripOptionsScreen";
            resources.ApplyResources(this, "$this");
            this.grpPanel.ResumeLayout(false);
            this.grpAutoSave.ResumeLayout(false);
            this.telvarenGroupBox1.ResumeLayout(false);
            this.grpImageArchive.ResumeLayout(false);
            this.grpReject.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Cognex.Telvaren.Controls.TelvarenLabel lblTitle;
        private Cognex.Telvaren.Controls.TelvarenButton btnOk;
        private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpPanel;
        private Cognex.Telvaren.Controls.TelvarenCheckBox chkSaveImages;
        private Cognex.Telvaren.Controls.TelvarenCheckBox chkChangeRejectAction;
        private Cognex.Telvaren.Controls.TelvarenSelector selectRejectAction;
        private Cognex.Telvaren.Controls.TelvarenLabel txtLocation;
        private Cognex.Telvaren.Controls.TelvarenButton btnChangeLocation;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpReject;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpImageArchive;
        private Cognex.Telvaren.Controls.TelvarenCheckBox chkDisableAutoSaveFailureWarnings;
        private Cognex.Telvaren.Controls.TelvarenGroupBox telvarenGroupBox1;
        private Cognex.Telvaren.Controls.TelvarenLabel txtAutoSave;
        private Cognex.Telvaren.Controls.TelvarenButton btnAutoOptionDown;
        private Cognex.Telvaren.Controls.TelvarenButton btnAutoOptionUp;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpAutoSave;
        private Cognex.Telvaren.Controls.TelvarenLabel lblLocation;
        private Cognex.Telvaren.Controls.TelvarenCheckBox chkAutoSave;
        private Cognex.Telvaren.Controls.TelvarenLabel lblUsbLocation;
        private Cognex.Telvaren.Controls.TelvarenLabel lblPauseDelay;
        private Cognex.Telvaren.Controls.TelvarenEditNumberControl numPauseDelay;
    }
}
