namespace Cognex.Telvaren.VisionView.Controls
{
  partial class TelvarenVisionViewSetupScreen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenVisionViewSetupScreen));
            this.btnScreenLayout = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnLanguage = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnRun = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnConfiguration = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnAutoDetect = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.pnlSystemsBackground = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.lstSelectedSystems = new Cognex.Telvaren.Controls.TelvarenListBox();
            this.btnSysSelection = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblRun = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnExit = new Cognex.Telvaren.Controls.TelvarenButton();
            this.pnlSystemsBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnScreenLayout
            // 
            resources.ApplyResources(this.btnScreenLayout, "btnScreenLayout");
            this.btnScreenLayout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnScreenLayout.TelvarenDisabledImage = null;
            this.btnScreenLayout.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnScreenLayout.DisabledImage = null;
            this.btnScreenLayout.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnScreenLayout.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
            this.btnScreenLayout.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterLeft)));
            this.btnScreenLayout.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnScreenLayout.Latched = false;
            this.btnScreenLayout.Name = "btnScreenLayout";
            this.btnScreenLayout.Pushed = false;
            this.btnScreenLayout.PushedBackgroundImage = null;
            this.btnScreenLayout.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnScreenLayout.TextDecoration.DropShadow = true;
            this.btnScreenLayout.Click += new System.EventHandler(this.btnScreenLayout_Click);
            // 
            // btnLanguage
            // 
            resources.ApplyResources(this.btnLanguage, "btnLanguage");
            this.btnLanguage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnLanguage.TelvarenDisabledImage = null;
            this.btnLanguage.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnLanguage.DisabledImage = null;
            this.btnLanguage.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnLanguage.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.WorldMap;
            this.btnLanguage.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterLeft)));
            this.btnLanguage.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnLanguage.Latched = false;
            this.btnLanguage.Name = "btnLanguage";
            this.btnLanguage.Pushed = false;
            this.btnLanguage.PushedBackgroundImage = null;
            this.btnLanguage.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnLanguage.TextDecoration.DropShadow = true;
            this.btnLanguage.Click += new System.EventHandler(this.btnLanguage_Click);
            // 
            // btnRun
            // 
            resources.ApplyResources(this.btnRun, "btnRun");
            this.btnRun.BackColor = System.Drawing.Color.Transparent;
            this.btnRun.Border.IndentSize = 8;
            this.btnRun.Border.Margin = 0;
            this.btnRun.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Round;
            this.btnRun.Border.Size = 0;
            this.btnRun.DisabledForeColor = System.Drawing.Color.DimGray;
            this.btnRun.DisabledImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.RunButtonDisabled;
            this.btnRun.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnRun.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.RunButton;
            this.btnRun.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter)));
            this.btnRun.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnRun.Latched = false;
            this.btnRun.Name = "btnRun";
            this.btnRun.Pushed = false;
            this.btnRun.PushedBackgroundImage = null;
            this.btnRun.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter)));
            this.btnRun.TextDecoration.DropShadow = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // btnConfiguration
            // 
            resources.ApplyResources(this.btnConfiguration, "btnConfiguration");
            this.btnConfiguration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnConfiguration.TelvarenDisabledImage = null;
            this.btnConfiguration.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnConfiguration.DisabledImage = null;
            this.btnConfiguration.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnConfiguration.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
            this.btnConfiguration.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterLeft)));
            this.btnConfiguration.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnConfiguration.Latched = false;
            this.btnConfiguration.Name = "btnConfiguration";
            this.btnConfiguration.Pushed = false;
            this.btnConfiguration.PushedBackgroundImage = null;
            this.btnConfiguration.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnConfiguration.TextDecoration.DropShadow = true;
            this.btnConfiguration.Click += new System.EventHandler(this.btnConfiguration_Click);
            // 
            // btnAutoDetect
            // 
            resources.ApplyResources(this.btnAutoDetect, "btnAutoDetect");
            this.btnAutoDetect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnAutoDetect.TelvarenButtonImage = null;
            this.btnAutoDetect.TelvarenDisabledImage = null;
            this.btnAutoDetect.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnAutoDetect.DisabledImage = null;
            this.btnAutoDetect.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnAutoDetect.Image = null;
            this.btnAutoDetect.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterLeft)));
            this.btnAutoDetect.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnAutoDetect.Latched = false;
            this.btnAutoDetect.Name = "btnAutoDetect";
            this.btnAutoDetect.Pushed = false;
            this.btnAutoDetect.PushedBackgroundImage = null;
            this.btnAutoDetect.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterLeft)));
            this.btnAutoDetect.TextDecoration.DropShadow = true;
            this.btnAutoDetect.Click += new System.EventHandler(this.btnAutoDetect_Click);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblTitle.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Square;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterLeft)));
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterLeft)));
            // 
            // pnlSystemsBackground
            // 
            resources.ApplyResources(this.pnlSystemsBackground, "pnlSystemsBackground");
            this.pnlSystemsBackground.BackColor = System.Drawing.Color.Gray;
            this.pnlSystemsBackground.Border.Margin = 0;
            this.pnlSystemsBackground.Border.Size = 4;
            this.pnlSystemsBackground.Controls.Add(this.lstSelectedSystems);
            this.pnlSystemsBackground.Controls.Add(this.btnAutoDetect);
            this.pnlSystemsBackground.Controls.Add(this.btnSysSelection);
            this.pnlSystemsBackground.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(60)))));
            this.pnlSystemsBackground.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterLeft)));
            this.pnlSystemsBackground.Name = "pnlSystemsBackground";
            this.pnlSystemsBackground.TextAlign = default(Cognex.Telvaren.Drawing.TelvarenAlignment);
            this.pnlSystemsBackground.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // lstSelectedSystems
            // 
            this.lstSelectedSystems.AllowSelection = false;
            resources.ApplyResources(this.lstSelectedSystems, "lstSelectedSystems");
            this.lstSelectedSystems.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lstSelectedSystems.Border.IndentSize = 6;
            this.lstSelectedSystems.Border.Inset = true;
            this.lstSelectedSystems.Border.Size = 2;
            this.lstSelectedSystems.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(219)))), ((int)(((byte)(66)))));
            this.lstSelectedSystems.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterLeft)));
            this.lstSelectedSystems.MultipleSelection = false;
            this.lstSelectedSystems.Name = "lstSelectedSystems";
            this.lstSelectedSystems.RowHeight = 26F;
            this.lstSelectedSystems.ScrollBarWidth = 50;
            this.lstSelectedSystems.ShowGrid = false;
            this.lstSelectedSystems.SingleSelection = false;
            this.lstSelectedSystems.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            // 
            // btnSysSelection
            // 
            resources.ApplyResources(this.btnSysSelection, "btnSysSelection");
            this.btnSysSelection.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnSysSelection.TelvarenDisabledImage = null;
            this.btnSysSelection.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnSysSelection.DisabledImage = null;
            this.btnSysSelection.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnSysSelection.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
            this.btnSysSelection.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterLeft)));
            this.btnSysSelection.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnSysSelection.Latched = false;
            this.btnSysSelection.Name = "btnSysSelection";
            this.btnSysSelection.Pushed = false;
            this.btnSysSelection.PushedBackgroundImage = null;
            this.btnSysSelection.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterLeft)));
            this.btnSysSelection.TextDecoration.DropShadow = true;
            this.btnSysSelection.Click += new System.EventHandler(this.btnSysSelection_Click);
            // 
            // lblRun
            // 
            resources.ApplyResources(this.lblRun, "lblRun");
            this.lblRun.BackColor = System.Drawing.Color.Transparent;
            this.lblRun.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblRun.Border.IndentSize = 0;
            this.lblRun.TelvarenImage = null;
            this.lblRun.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblRun.Image = null;
            this.lblRun.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.CenterLeft)));
            this.lblRun.Name = "lblRun";
            this.lblRun.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(68)))), ((int)(((byte)(83)))));
            this.btnExit.TelvarenButtonImage = null;
            this.btnExit.TelvarenDisabledImage = null;
            this.btnExit.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnExit.DisabledImage = null;
            this.btnExit.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnExit.Image = null;
            this.btnExit.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter)));
            this.btnExit.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnExit.Latched = false;
            this.btnExit.Name = "btnExit";
            this.btnExit.Pushed = false;
            this.btnExit.PushedBackgroundImage = null;
            this.btnExit.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnExit.TextDecoration.DropShadow = true;
            // 
            // TelvarenVisionViewSetupScreen
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.lblRun);
            this.Controls.Add(this.pnlSystemsBackground);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnConfiguration);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.btnLanguage);
            this.Controls.Add(this.btnScreenLayout);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "TelvarenVisionViewSetupScreen";
            resources.ApplyResources(this, "$this");
            this.pnlSystemsBackground.ResumeLayout(false);
            this.ResumeLayout(false);

    }

    #endregion

    private Cognex.Telvaren.Controls.TelvarenButton btnScreenLayout;
    private Cognex.Telvaren.Controls.TelvarenButton btnLanguage;
    private Cognex.Telvaren.Controls.TelvarenButton btnRun;
    private Cognex.Telvaren.Controls.TelvarenButton btnConfiguration;
    private Cognex.Telvaren.Controls.TelvarenButton btnAutoDetect;
    private Cognex.Telvaren.Controls.TelvarenLabel lblTitle;
    private Cognex.Telvaren.Controls.TelvarenGroupBox pnlSystemsBackground;
    private Cognex.Telvaren.Controls.TelvarenButton btnSysSelection;
    private Cognex.Telvaren.Controls.TelvarenListBox lstSelectedSystems;
    private Cognex.Telvaren.Controls.TelvarenLabel lblRun;
        private Cognex.Telvaren.Controls.TelvarenButton btnExit;
        private Cognex.VisionView.Platform.Services.ILicensedApplicationService _licensedAppSvc;
        private Cognex.Telvaren.ComponentModel.ITelvarenSystemManager _systemManager;
        private TelvarenDemoOverlayTextControl _telvarenDemoTextControlOverlay;
        private Cognex.VisionView.Common.TelvarenVisionViewSettings _settings = new Cognex.VisionView.Common.TelvarenVisionViewSettings();
        private int _maxAllowedSystems;
    }
}
