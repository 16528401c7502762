namespace Cognex.Telvaren.VisionView.Controls {
  partial class TelvarenAdjustImageOptions {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">True if managed resources should be disposed; otherwise false.</param>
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenAdjustImageOptions));
      this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.grpPanelInner = new Cognex.Telvaren.Controls.TelvarenGroupBox();
      this.mcpControls = new Cognex.Telvaren.Controls.TelvarenMultiplexingControlPanel();
      this.grpRotate = new Cognex.Telvaren.Controls.TelvarenGroupBox();
      this.chkRotate = new Cognex.Telvaren.Controls.TelvarenCheckBox();
      this.grpPanZoom = new Cognex.Telvaren.Controls.TelvarenGroupBox();
      this.chkPanZoom = new Cognex.Telvaren.Controls.TelvarenCheckBox();
      this.grpFocus = new Cognex.Telvaren.Controls.TelvarenGroupBox();
      this.chkFocus = new Cognex.Telvaren.Controls.TelvarenCheckBox();
      this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
      this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
      this.grpPanel = new Cognex.Telvaren.Controls.TelvarenGroupBox();
      this.btnPlugInOptionsTemplate = new Cognex.Telvaren.Controls.TelvarenButton();
      this.grpPlugInOptionsTemplate = new Cognex.Telvaren.Controls.TelvarenGroupBox();
      this.grpPanelInner.SuspendLayout();
      this.mcpControls.SuspendLayout();
      this.grpRotate.SuspendLayout();
      this.grpPanZoom.SuspendLayout();
      this.grpFocus.SuspendLayout();
      this.grpPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblTitle
      // 
      resources.ApplyResources(this.lblTitle, "lblTitle");
      this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
      this.lblTitle.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
      this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.RoundedRectangle;
      this.lblTitle.Border.Size = 0;
      this.lblTitle.TelvarenImage = null;
      this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.lblTitle.Image = null;
      this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
      // 
      // grpPanelInner
      // 
      resources.ApplyResources(this.grpPanelInner, "grpPanelInner");
      this.grpPanelInner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.grpPanelInner.Border.Margin = 0;
      this.grpPanelInner.Controls.Add(this.mcpControls);
      this.grpPanelInner.ForeColor = System.Drawing.Color.Black;
      this.grpPanelInner.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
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
      this.mcpControls.Controls.Add(this.grpFocus);
      this.mcpControls.Controls.Add(this.grpPanZoom);
      this.mcpControls.Controls.Add(this.grpRotate);
      this.mcpControls.HorizontalGap = 6;
      this.mcpControls.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.mcpControls.Name = "mcpControls";
      this.mcpControls.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
      this.mcpControls.VerticalGap = 0;
      // 
      // grpRotate
      // 
      this.grpRotate.BackColor = System.Drawing.Color.Transparent;
      this.grpRotate.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Outset;
      this.grpRotate.Border.IndentSize = 0;
      this.grpRotate.Border.Margin = 0;
      this.grpRotate.Border.Size = 0;
      this.grpRotate.Controls.Add(this.chkRotate);
      resources.ApplyResources(this.grpRotate, "grpRotate");
      this.grpRotate.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.grpRotate.Name = "grpRotate";
      this.grpRotate.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
      // 
      // chkRotate
      // 
      this.chkRotate.BackColor = System.Drawing.Color.Transparent;
      this.chkRotate.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Outset;
      this.chkRotate.Border.IndentSize = 0;
      this.chkRotate.Border.Margin = 2;
      this.chkRotate.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
      this.chkRotate.Border.Size = 0;
      this.chkRotate.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
      this.chkRotate.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
      this.chkRotate.BoxSize = 0;
      this.chkRotate.Checked = true;
      this.chkRotate.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
      resources.ApplyResources(this.chkRotate, "chkRotate");
      this.chkRotate.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.chkRotate.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
      this.chkRotate.Name = "chkRotate";
      this.chkRotate.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      this.chkRotate.TextDecoration.DropShadow = true;
      // 
      // grpPanZoom
      // 
      this.grpPanZoom.BackColor = System.Drawing.Color.Transparent;
      this.grpPanZoom.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Outset;
      this.grpPanZoom.Border.IndentSize = 0;
      this.grpPanZoom.Border.Margin = 0;
      this.grpPanZoom.Border.Size = 0;
      this.grpPanZoom.Controls.Add(this.chkPanZoom);
      resources.ApplyResources(this.grpPanZoom, "grpPanZoom");
      this.grpPanZoom.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.grpPanZoom.Name = "grpPanZoom";
      this.grpPanZoom.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
      // 
      // chkPanZoom
      // 
      this.chkPanZoom.BackColor = System.Drawing.Color.Transparent;
      this.chkPanZoom.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Outset;
      this.chkPanZoom.Border.IndentSize = 0;
      this.chkPanZoom.Border.Margin = 2;
      this.chkPanZoom.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
      this.chkPanZoom.Border.Size = 0;
      this.chkPanZoom.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
      this.chkPanZoom.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
      this.chkPanZoom.BoxSize = 0;
      this.chkPanZoom.Checked = true;
      this.chkPanZoom.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
      resources.ApplyResources(this.chkPanZoom, "chkPanZoom");
      this.chkPanZoom.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.chkPanZoom.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
      this.chkPanZoom.Name = "chkPanZoom";
      this.chkPanZoom.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      this.chkPanZoom.TextDecoration.DropShadow = true;
      // 
      // grpFocus
      // 
      this.grpFocus.BackColor = System.Drawing.Color.Transparent;
      this.grpFocus.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Outset;
      this.grpFocus.Border.IndentSize = 0;
      this.grpFocus.Border.Margin = 0;
      this.grpFocus.Border.Size = 0;
      this.grpFocus.Controls.Add(this.chkFocus);
      resources.ApplyResources(this.grpFocus, "grpFocus");
      this.grpFocus.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.grpFocus.Name = "grpFocus";
      this.grpFocus.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
      // 
      // chkFocus
      // 
      this.chkFocus.BackColor = System.Drawing.Color.Transparent;
      this.chkFocus.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Outset;
      this.chkFocus.Border.IndentSize = 0;
      this.chkFocus.Border.Margin = 2;
      this.chkFocus.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
      this.chkFocus.Border.Size = 0;
      this.chkFocus.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
      this.chkFocus.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
      this.chkFocus.BoxSize = 0;
      this.chkFocus.Checked = true;
      this.chkFocus.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
      resources.ApplyResources(this.chkFocus, "chkFocus");
      this.chkFocus.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.chkFocus.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
      this.chkFocus.Name = "chkFocus";
      this.chkFocus.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      this.chkFocus.TextDecoration.DropShadow = true;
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
      this.btnOk.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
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
      this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
      this.btnCancel.TelvarenDisabledImage = null;
      this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnCancel.DisabledImage = null;
      this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnCancel.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.XMark;
      this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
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
      this.grpPanel.Border.Margin = 2;
      this.grpPanel.Controls.Add(this.grpPanelInner);
      this.grpPanel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.grpPanel.Name = "grpPanel";
      this.grpPanel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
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
      this.btnPlugInOptionsTemplate.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.btnPlugInOptionsTemplate.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
      this.btnPlugInOptionsTemplate.Latched = false;
      this.btnPlugInOptionsTemplate.Name = "btnPlugInOptionsTemplate";
      this.btnPlugInOptionsTemplate.Pushed = false;
      this.btnPlugInOptionsTemplate.PushedBackgroundImage = null;
      this.btnPlugInOptionsTemplate.TabStop = false;
      this.btnPlugInOptionsTemplate.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
      this.btnPlugInOptionsTemplate.TextDecoration.DropShadow = true;
      // 
      // grpPlugInOptionsTemplate
      // 
      resources.ApplyResources(this.grpPlugInOptionsTemplate, "grpPlugInOptionsTemplate");
      this.grpPlugInOptionsTemplate.BackColor = System.Drawing.Color.Gray;
      this.grpPlugInOptionsTemplate.Border.IndentSize = 2;
      this.grpPlugInOptionsTemplate.Border.Margin = 0;
      this.grpPlugInOptionsTemplate.Border.Size = 4;
      this.grpPlugInOptionsTemplate.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
      this.grpPlugInOptionsTemplate.Name = "grpPlugInOptionsTemplate";
      this.grpPlugInOptionsTemplate.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
      // 
      // TelvarenAdjustImageOptions
      // 
      this.Controls.Add(this.grpPlugInOptionsTemplate);
      this.Controls.Add(this.btnPlugInOptionsTemplate);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.lblTitle);
      this.Controls.Add(this.grpPanel);
      this.Name = "TelvarenAdjustImageOptions";
      resources.ApplyResources(this, "$this");
      this.grpPanelInner.ResumeLayout(false);
      this.mcpControls.ResumeLayout(false);
      this.grpRotate.ResumeLayout(false);
      this.grpPanZoom.ResumeLayout(false);
      this.grpFocus.ResumeLayout(false);
      this.grpPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private Cognex.Telvaren.Controls.TelvarenLabel lblTitle;
    private Cognex.Telvaren.Controls.TelvarenGroupBox grpPanelInner;
    private Cognex.Telvaren.Controls.TelvarenButton btnOk;
    private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
    private Cognex.Telvaren.Controls.TelvarenGroupBox grpPanel;
    private Cognex.Telvaren.Controls.TelvarenMultiplexingControlPanel mcpControls;
    private Cognex.Telvaren.Controls.TelvarenCheckBox chkRotate;
    private Cognex.Telvaren.Controls.TelvarenCheckBox chkPanZoom;
    private Cognex.Telvaren.Controls.TelvarenButton btnPlugInOptionsTemplate;
    private Cognex.Telvaren.Controls.TelvarenGroupBox grpFocus;
    private Cognex.Telvaren.Controls.TelvarenGroupBox grpRotate;
    private Cognex.Telvaren.Controls.TelvarenGroupBox grpPanZoom;
    private Cognex.Telvaren.Controls.TelvarenCheckBox chkFocus;
    private Cognex.Telvaren.Controls.TelvarenGroupBox grpPlugInOptionsTemplate;
  }
}
