using Cognex.Telvaren.Drawing;

namespace Cognex.Telvaren.VisionView.Controls
{
    internal partial class TelvarenImageViewerScreen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenImageViewerScreen));
            this.telvarenDisplay = new Cognex.Telvaren.Controls.TelvarenViewControl();
            this.btnSetting = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnNext = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnPrev = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnZoomPanFilmstrip = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblPanelTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnBrowser = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnSendToSensor = new Cognex.Telvaren.Controls.TelvarenButton();
            this.mcp_Controls = new Cognex.Telvaren.Controls.TelvarenMultiplexingControlPanel();
            this.grpPrevNext = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.prbLoading = new Cognex.Telvaren.Controls.TelvarenProgressBar();
            this.mcp_Controls.SuspendLayout();
            this.grpPrevNext.SuspendLayout();
            this.SuspendLayout();
            // 
            // telvarenDisplay
            // 
            resources.ApplyResources(this.telvarenDisplay, "telvarenDisplay");
            this.telvarenDisplay.BackColor = System.Drawing.Color.Transparent;
            this.telvarenDisplay.ForeColor = System.Drawing.Color.Black;
            this.telvarenDisplay.ImageAlign = TelvarenAlignment.BottomCenter;
            this.telvarenDisplay.Name = "telvarenDisplay";
            this.telvarenDisplay.TextAlign = TelvarenAlignment.TopCenter;
            // 
            // btnSetting
            // 
            resources.ApplyResources(this.btnSetting, "btnSetting");
            this.btnSetting.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnSetting.TelvarenDisabledImage = null;
            this.btnSetting.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnSetting.DisabledImage = null;
            this.btnSetting.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnSetting.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.Setting;
            this.btnSetting.ImageAlign = TelvarenAlignment.BottomCenter;
            this.btnSetting.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnSetting.Latched = false;
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Pushed = false;
            this.btnSetting.PushedBackgroundImage = null;
            this.btnSetting.TextAlign = TelvarenAlignment.TopCenter;
            this.btnSetting.TextDecoration.DropShadow = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnNext.Border.IndentSize = 2;
            this.btnNext.Border.Margin = 0;
            this.btnNext.TelvarenDisabledImage = null;
            this.btnNext.DisabledImage = null;
            this.btnNext.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.arrowNext;
            this.btnNext.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnNext.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnNext.Latched = false;
            this.btnNext.Name = "btnNext";
            this.btnNext.Pushed = false;
            this.btnNext.PushedBackgroundImage = null;
            this.btnNext.TextAlign = TelvarenAlignment.TopCenter;
            this.btnNext.TextDecoration.DropShadow = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            resources.ApplyResources(this.btnPrev, "btnPrev");
            this.btnPrev.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnPrev.Border.IndentSize = 2;
            this.btnPrev.Border.Margin = 0;
            this.btnPrev.TelvarenDisabledImage = null;
            this.btnPrev.DisabledImage = null;
            this.btnPrev.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.arrowPrevious;
            this.btnPrev.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnPrev.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnPrev.Latched = false;
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Pushed = false;
            this.btnPrev.PushedBackgroundImage = null;
            this.btnPrev.TextAlign = TelvarenAlignment.TopCenter;
            this.btnPrev.TextDecoration.DropShadow = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnZoomPanFilmstrip
            // 
            resources.ApplyResources(this.btnZoomPanFilmstrip, "btnZoomPanFilmstrip");
            this.btnZoomPanFilmstrip.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnZoomPanFilmstrip.TelvarenDisabledImage = null;
            this.btnZoomPanFilmstrip.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnZoomPanFilmstrip.DisabledImage = null;
            this.btnZoomPanFilmstrip.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnZoomPanFilmstrip.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.Zoom;
            this.btnZoomPanFilmstrip.ImageAlign = TelvarenAlignment.BottomCenter;
            this.btnZoomPanFilmstrip.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnZoomPanFilmstrip.Latched = false;
            this.btnZoomPanFilmstrip.Name = "btnZoomPanFilmstrip";
            this.btnZoomPanFilmstrip.Pushed = false;
            this.btnZoomPanFilmstrip.PushedBackgroundImage = null;
            this.btnZoomPanFilmstrip.Secured = true;
            this.btnZoomPanFilmstrip.TextAlign = TelvarenAlignment.TopCenter;
            this.btnZoomPanFilmstrip.TextDecoration.DropShadow = true;
            this.btnZoomPanFilmstrip.Click += new System.EventHandler(this.btnZoomPan_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOk.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CheckMark;
            this.btnOk.ImageAlign = TelvarenAlignment.BottomCenter;
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = TelvarenAlignment.TopCenter;
            this.btnOk.TextDecoration.DropShadow = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblPanelTitle
            // 
            resources.ApplyResources(this.lblPanelTitle, "lblPanelTitle");
            this.lblPanelTitle.BackColor = System.Drawing.Color.FromArgb(73, 80, 89);
            this.lblPanelTitle.Border.Effect = TelvarenBorderEffect.None;
            this.lblPanelTitle.Border.Inset = true;
            this.lblPanelTitle.Border.Margin = 0;
            this.lblPanelTitle.Border.Shape = TelvarenBorderShape.RoundedRectangle;
            this.lblPanelTitle.Border.Size = 0;
            this.lblPanelTitle.TelvarenImage = null;
            this.lblPanelTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblPanelTitle.Image = null;
            this.lblPanelTitle.ImageAlign = TelvarenAlignment.BottomCenter;
            this.lblPanelTitle.Name = "lblPanelTitle";
            this.lblPanelTitle.TabStop = false;
            this.lblPanelTitle.TextAlign = TelvarenAlignment.MiddleCenter;
            this.lblPanelTitle.TextDecoration.DropShadow = true;
            // 
            // btnBrowser
            // 
            resources.ApplyResources(this.btnBrowser, "btnBrowser");
            this.btnBrowser.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnBrowser.TelvarenDisabledImage = null;
            this.btnBrowser.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnBrowser.DisabledImage = null;
            this.btnBrowser.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnBrowser.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BrowserDir;
            this.btnBrowser.ImageAlign = TelvarenAlignment.BottomCenter;
            this.btnBrowser.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnBrowser.Latched = false;
            this.btnBrowser.Name = "btnBrowser";
            this.btnBrowser.Pushed = false;
            this.btnBrowser.PushedBackgroundImage = null;
            this.btnBrowser.TextAlign = TelvarenAlignment.TopCenter;
            this.btnBrowser.TextDecoration.DropShadow = true;
            this.btnBrowser.Click += new System.EventHandler(this.btnBrowser_Click);
            // 
            // btnSendToSensor
            // 
            resources.ApplyResources(this.btnSendToSensor, "btnSendToSensor");
            this.btnSendToSensor.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnSendToSensor.TelvarenDisabledImage = null;
            this.btnSendToSensor.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnSendToSensor.DisabledImage = null;
            this.btnSendToSensor.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnSendToSensor.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.SendToSensor;
            this.btnSendToSensor.ImageAlign = TelvarenAlignment.BottomCenter;
            this.btnSendToSensor.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnSendToSensor.Latched = false;
            this.btnSendToSensor.Name = "btnSendToSensor";
            this.btnSendToSensor.Pushed = false;
            this.btnSendToSensor.PushedBackgroundImage = null;
            this.btnSendToSensor.TextAlign = TelvarenAlignment.TopCenter;
            this.btnSendToSensor.TextDecoration.DropShadow = true;
            this.btnSendToSensor.Click += new System.EventHandler(this.btnSendToSensor_Click);
            // 
            // mcp_Controls
            // 
            resources.ApplyResources(this.mcp_Controls, "mcp_Controls");
            this.mcp_Controls.BackColor = System.Drawing.Color.Transparent;
            this.mcp_Controls.Border.Effect = TelvarenBorderEffect.None;
            this.mcp_Controls.Border.IndentSize = 0;
            this.mcp_Controls.Border.Margin = 0;
            this.mcp_Controls.Border.Shape = TelvarenBorderShape.Rectangle;
            this.mcp_Controls.Border.Size = 0;
            this.mcp_Controls.Controls.Add(this.btnZoomPanFilmstrip);
            this.mcp_Controls.Controls.Add(this.grpPrevNext);
            this.mcp_Controls.Controls.Add(this.btnBrowser);
            this.mcp_Controls.Controls.Add(this.btnSendToSensor);
            this.mcp_Controls.Controls.Add(this.btnSetting);
            this.mcp_Controls.HorizontalGap = 2;
            this.mcp_Controls.ImageAlign = TelvarenAlignment.BottomCenter;
            this.mcp_Controls.Name = "mcp_Controls";
            this.mcp_Controls.TextAlign = TelvarenAlignment.TopLeft;
            this.mcp_Controls.VerticalGap = 2;
            // 
            // grpPrevNext
            // 
            this.grpPrevNext.BackColor = System.Drawing.Color.Transparent;
            this.grpPrevNext.Border.Effect = TelvarenBorderEffect.None;
            this.grpPrevNext.Border.IndentSize = 0;
            this.grpPrevNext.Border.Margin = 0;
            this.grpPrevNext.Border.Size = 0;
            this.grpPrevNext.Controls.Add(this.btnPrev);
            this.grpPrevNext.Controls.Add(this.btnNext);
            resources.ApplyResources(this.grpPrevNext, "grpPrevNext");
            this.grpPrevNext.ImageAlign = TelvarenAlignment.BottomCenter;
            this.grpPrevNext.Name = "grpPrevNext";
            this.grpPrevNext.TextAlign = TelvarenAlignment.TopLeft;
            // 
            // prbLoading
            // 
            resources.ApplyResources(this.prbLoading, "prbLoading");
            this.prbLoading.BackColor = System.Drawing.Color.Gray;
            this.prbLoading.Border.Effect = TelvarenBorderEffect.None;
            this.prbLoading.Border.IndentSize = 0;
            this.prbLoading.Border.Margin = 0;
            this.prbLoading.Border.Size = 0;
            this.prbLoading.ForeColor = System.Drawing.Color.Lime;
            this.prbLoading.GradientColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.prbLoading.GradientMode = TelvarenAlignment.None;
            this.prbLoading.ImageAlign = TelvarenAlignment.BottomCenter;
            this.prbLoading.Maximum = 100;
            this.prbLoading.Minimum = 0;
            this.prbLoading.Name = "prbLoading";
            this.prbLoading.TextAlign = TelvarenAlignment.TopCenter;
            this.prbLoading.Value = 0;
            // 
            // TelvarenImageViewerScreen
            // 
            this.Controls.Add(this.mcp_Controls);
            this.Controls.Add(this.prbLoading);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblPanelTitle);
            this.Controls.Add(this.telvarenDisplay);
            resources.ApplyResources(this, "$this");
            this.Name = "TelvarenImageViewerScreen";
            this.mcp_Controls.ResumeLayout(false);
            this.grpPrevNext.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Cognex.Telvaren.Controls.TelvarenViewControl telvarenDisplay;
        private Cognex.Telvaren.Controls.TelvarenLabel lblPanelTitle;
        private Cognex.Telvaren.Controls.TelvarenButton btnOk;
        private Cognex.Telvaren.Controls.TelvarenButton btnZoomPanFilmstrip;
        protected Cognex.Telvaren.Controls.TelvarenButton btnSetting;
        protected Cognex.Telvaren.Controls.TelvarenButton btnNext;
        protected Cognex.Telvaren.Controls.TelvarenButton btnPrev;
        private Cognex.Telvaren.Controls.TelvarenButton btnBrowser;
        private Cognex.Telvaren.Controls.TelvarenButton btnSendToSensor;
        private Cognex.Telvaren.Controls.TelvarenMultiplexingControlPanel mcp_Controls;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpPrevNext;
        private Cognex.Telvaren.Controls.TelvarenProgressBar prbLoading;
    }
}
