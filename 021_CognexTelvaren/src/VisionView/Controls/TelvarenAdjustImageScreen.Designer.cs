namespace Cognex.Telvaren.VisionView.Controls
{
    partial class TelvarenAdjustImageScreen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenAdjustImageScreen));
            this.btnOK = new Cognex.Telvaren.Controls.TelvarenButton();
            this.telvarenDisplay = new Cognex.Telvaren.Controls.TelvarenViewControl();
            this.btnZoomPan = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblPanelTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnFocus = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnRotateCW = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnRotateCCW = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.mcpControls = new Cognex.Telvaren.Controls.TelvarenMultiplexingControlPanel();
            this.grpRotate = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.mcpControls.SuspendLayout();
            this.grpRotate.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.TelvarenDisabledImage = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOK.DisabledImage = null;
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnOK.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOK.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CheckMark;
            this.btnOK.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnOK.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOK.Latched = false;
            this.btnOK.Name = "btnOK";
            this.btnOK.Pushed = false;
            this.btnOK.PushedBackgroundImage = null;
            this.btnOK.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnOK.TextDecoration.DropShadow = true;
            // 
            // telvarenDisplay
            // 
            resources.ApplyResources(this.telvarenDisplay, "telvarenDisplay");
            this.telvarenDisplay.BackColor = System.Drawing.Color.Transparent;
            this.telvarenDisplay.ForeColor = System.Drawing.Color.Black;
            this.telvarenDisplay.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.telvarenDisplay.Name = "telvarenDisplay";
            this.telvarenDisplay.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            // 
            // btnZoomPan
            // 
            this.btnZoomPan.TelvarenDisabledImage = null;
            this.btnZoomPan.DisabledImage = null;
            resources.ApplyResources(this.btnZoomPan, "btnZoomPan");
            this.btnZoomPan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnZoomPan.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnZoomPan.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.Zoom;
            this.btnZoomPan.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnZoomPan.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnZoomPan.Latched = false;
            this.btnZoomPan.Name = "btnZoomPan";
            this.btnZoomPan.Pushed = false;
            this.btnZoomPan.PushedBackgroundImage = null;
            this.btnZoomPan.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnZoomPan.TextDecoration.DropShadow = true;
            this.btnZoomPan.Click += new System.EventHandler(this.btnZoomPan_Click);
            // 
            // lblPanelTitle
            // 
            resources.ApplyResources(this.lblPanelTitle, "lblPanelTitle");
            this.lblPanelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(80)))), ((int)(((byte)(89)))));
            this.lblPanelTitle.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
            this.lblPanelTitle.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblPanelTitle.Border.Inset = true;
            this.lblPanelTitle.Border.Margin = 0;
            this.lblPanelTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Square;
            this.lblPanelTitle.Border.Size = 0;
            this.lblPanelTitle.TelvarenImage = null;
            this.lblPanelTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblPanelTitle.Image = null;
            this.lblPanelTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lblPanelTitle.TabStop = false;
            this.lblPanelTitle.Name = "lblPanelTitle";
            this.lblPanelTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.lblPanelTitle.TextDecoration.DropShadow = true;
            // 
            // btnFocus
            // 
            this.btnFocus.TelvarenDisabledImage = null;
            this.btnFocus.DisabledImage = null;
            resources.ApplyResources(this.btnFocus, "btnFocus");
            this.btnFocus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnFocus.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnFocus.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.LiveAcquisition_32x32;
            this.btnFocus.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnFocus.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.btnFocus.Latched = false;
            this.btnFocus.Name = "btnFocus";
            this.btnFocus.Pushed = false;
            this.btnFocus.PushedBackgroundImage = null;
            this.btnFocus.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnFocus.TextDecoration.DropShadow = true;
            this.btnFocus.Click += new System.EventHandler(this.btnFocus_Click);
            // 
            // btnRotateCW
            // 
            resources.ApplyResources(this.btnRotateCW, "btnRotateCW");
            this.btnRotateCW.TelvarenDisabledImage = null;
            this.btnRotateCW.DisabledImage = null;
            this.btnRotateCW.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnRotateCW.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnRotateCW.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.Rotate_CW;
            this.btnRotateCW.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.btnRotateCW.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnRotateCW.Latched = false;
            this.btnRotateCW.Name = "btnRotateCW";
            this.btnRotateCW.Pushed = false;
            this.btnRotateCW.PushedBackgroundImage = null;
            this.btnRotateCW.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnRotateCW.TextDecoration.DropShadow = true;
            this.btnRotateCW.Click += new System.EventHandler(this.btnRotateCW_Click);
            // 
            // btnRotateCCW
            // 
            resources.ApplyResources(this.btnRotateCCW, "btnRotateCCW");
            this.btnRotateCCW.TelvarenDisabledImage = null ;
            this.btnRotateCCW.DisabledImage = null;
            this.btnRotateCCW.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnRotateCCW.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnRotateCCW.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.Rotate_CCW;
            this.btnRotateCCW.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.btnRotateCCW.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnRotateCCW.Latched = false;
            this.btnRotateCCW.Name = "btnRotateCCW";
            this.btnRotateCCW.Pushed = false;
            this.btnRotateCCW.PushedBackgroundImage = null;
            this.btnRotateCCW.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnRotateCCW.TextDecoration.DropShadow = true;
            this.btnRotateCCW.Click += new System.EventHandler(this.btnRotateCCW_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.TelvarenDisabledImage = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCancel.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.XMark;
            this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnCancel.TextDecoration.DropShadow = true;
            // 
            // mcpControls
            // 
            resources.ApplyResources(this.mcpControls, "mcpControls");
            this.mcpControls.BackColor = System.Drawing.Color.Transparent;
            this.mcpControls.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.mcpControls.Border.IndentSize = 0;
            this.mcpControls.Border.Margin = 0;
            this.mcpControls.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.mcpControls.Border.Size = 0;
            this.mcpControls.Controls.Add(this.btnFocus);
            this.mcpControls.Controls.Add(this.btnZoomPan);
            this.mcpControls.Controls.Add(this.grpRotate);
            this.mcpControls.HorizontalGap = 0;
            this.mcpControls.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.mcpControls.Name = "mcpControls";
            this.mcpControls.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.mcpControls.VerticalGap = 2;
            // 
            // grpRotate
            // 
            resources.ApplyResources(this.grpRotate, "grpRotate");
            this.grpRotate.BackColor = System.Drawing.Color.Transparent;
            this.grpRotate.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.grpRotate.Border.IndentSize = 0;
            this.grpRotate.Border.Margin = 0;
            this.grpRotate.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.grpRotate.Border.Size = 0;
            this.grpRotate.Controls.Add(this.btnRotateCCW);
            this.grpRotate.Controls.Add(this.btnRotateCW);
            this.grpRotate.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.grpRotate.Name = "grpRotate";
            this.grpRotate.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // TelvarenAdjustImageScreen
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mcpControls);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblPanelTitle);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.telvarenDisplay);
            this.Name = "TelvarenAdjustImageScreen";
            resources.ApplyResources(this, "$this");
            this.mcpControls.ResumeLayout(false);
            this.grpRotate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Cognex.Telvaren.Controls.TelvarenButton btnOK;
        private Cognex.Telvaren.Controls.TelvarenViewControl telvarenDisplay;
        private Cognex.Telvaren.Controls.TelvarenButton btnZoomPan;
        private Cognex.Telvaren.Controls.TelvarenLabel lblPanelTitle;
        private Cognex.Telvaren.Controls.TelvarenButton btnFocus;

        private Cognex.Telvaren.Controls.TelvarenButton btnRotateCW;
        private Cognex.Telvaren.Controls.TelvarenButton btnRotateCCW;
        private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
        private Cognex.Telvaren.Controls.TelvarenMultiplexingControlPanel mcpControls;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpRotate;
    }
}
