namespace Cognex.Telvaren.InSight.Controls
{
    partial class TelvarenInSightConfigScreen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Auto-generated WinForms Designer code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenInSightConfigScreen));
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnDone = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpConfigure = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpCustomViewInner = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.btnJobLocationSettings = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnCustomViewSettings = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpConfigure.SuspendLayout();
            this.grpCustomViewInner.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.BackgroundImage = Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.RoundedRectangle;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // btnDone
            // 
            resources.ApplyResources(this.btnDone, "btnDone");
            this.btnDone.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnDone.TelvarenDisabledImage = null;
            this.btnDone.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnDone.DisabledImage = null;
            this.btnDone.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnDone.Image = Resources.CheckMark;
            this.btnDone.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnDone.LatchColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (128)))), ((int) (((byte) (0)))));
            this.btnDone.Latched = false;
            this.btnDone.Name = "btnDone";
            this.btnDone.Pushed = false;
            this.btnDone.PushedBackgroundImage = null;
            this.btnDone.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnDone.TextDecoration.DropShadow = true;
            // 
            // grpConfigure
            // 
            resources.ApplyResources(this.grpConfigure, "grpConfigure");
            this.grpConfigure.BackColor = System.Drawing.Color.Gray;
            this.grpConfigure.Border.Margin = 0;
            this.grpConfigure.Controls.Add(this.grpCustomViewInner);
            this.grpConfigure.ForeColor = System.Drawing.Color.FromArgb(45, 49, 60);
            this.grpConfigure.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grpConfigure.Name = "grpConfigure";
            this.grpConfigure.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpConfigure.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(238, 232, 170);
            // 
            // grpCustomViewInner
            // 
            resources.ApplyResources(this.grpCustomViewInner, "grpCustomViewInner");
            this.grpCustomViewInner.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.grpCustomViewInner.Border.IndentSize = 0;
            this.grpCustomViewInner.Border.Margin = 0;
            this.grpCustomViewInner.Controls.Add(this.btnJobLocationSettings);
            this.grpCustomViewInner.Controls.Add(this.btnCustomViewSettings);
            this.grpCustomViewInner.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.grpCustomViewInner.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grpCustomViewInner.Name = "grpCustomViewInner";
            this.grpCustomViewInner.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // btnJobLocationSettings
            // 
            resources.ApplyResources(this.btnJobLocationSettings, "btnJobLocationSettings");
            this.btnJobLocationSettings.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnJobLocationSettings.TelvarenDisabledImage = null;
            this.btnJobLocationSettings.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnJobLocationSettings.DisabledImage = null;
            this.btnJobLocationSettings.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnJobLocationSettings.Image = Resources.BlueCaret;
            this.btnJobLocationSettings.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnJobLocationSettings.LatchColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (128)))), ((int) (((byte) (0)))));
            this.btnJobLocationSettings.Latched = false;
            this.btnJobLocationSettings.Name = "btnJobLocationSettings";
            this.btnJobLocationSettings.Pushed = false;
            this.btnJobLocationSettings.PushedBackgroundImage = null;
            this.btnJobLocationSettings.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnJobLocationSettings.TextDecoration.DropShadow = true;
            this.btnJobLocationSettings.Click += new System.EventHandler(this.btnJobLocationSettings_Click);
            // 
            // btnCustomViewSettings
            // 
            resources.ApplyResources(this.btnCustomViewSettings, "btnCustomViewSettings");
            this.btnCustomViewSettings.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnCustomViewSettings.TelvarenDisabledImage = null;
            this.btnCustomViewSettings.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCustomViewSettings.DisabledImage = null;
            this.btnCustomViewSettings.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCustomViewSettings.Image = Resources.BlueCaret;
            this.btnCustomViewSettings.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnCustomViewSettings.LatchColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (128)))), ((int) (((byte) (0)))));
            this.btnCustomViewSettings.Latched = false;
            this.btnCustomViewSettings.Name = "btnCustomViewSettings";
            this.btnCustomViewSettings.Pushed = false;
            this.btnCustomViewSettings.PushedBackgroundImage = null;
            this.btnCustomViewSettings.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnCustomViewSettings.TextDecoration.DropShadow = true;
            this.btnCustomViewSettings.Click += new System.EventHandler(this.btnCustomViewSettings_Click);
            // 
            // TelvarenInSightConfigScreen
            // 
            this.Controls.Add(this.grpConfigure);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.lblTitle);
            this.Name = "TelvarenInSightConfigScreen";
            resources.ApplyResources(this, "$this");
            this.grpConfigure.ResumeLayout(false);
            this.grpCustomViewInner.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Title Bar
        /// </summary>
        private Cognex.Telvaren.Controls.TelvarenLabel lblTitle;

        /// <summary>
        /// Done Button
        /// </summary>
        private Cognex.Telvaren.Controls.TelvarenButton btnDone;

        /// <summary>
        /// Group Box for the configuration options
        /// </summary>
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpConfigure;

        /// <summary>
        /// Group box that contains the configuration setting buttons for an InSight system
        /// </summary>
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpCustomViewInner;

        /// <summary>
        /// Button the displays the settings for determining where to load new jobs from
        /// </summary>
        private Cognex.Telvaren.Controls.TelvarenButton btnJobLocationSettings;

        /// <summary>
        /// Button that displays the custom view settings for an InSight
        /// </summary>
        private Cognex.Telvaren.Controls.TelvarenButton btnCustomViewSettings;
    }
}
