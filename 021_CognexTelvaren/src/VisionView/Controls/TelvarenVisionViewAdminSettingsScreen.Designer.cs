using Cognex.Telvaren.Controls;
using Cognex.Telvaren.VisionView.Controls.Properties;

namespace Cognex.Telvaren.VisionView.Controls
{
    partial class TelvarenVisionViewAdminSettingsScreen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenVisionViewAdminSettingsScreen));
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpSecurityInner = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.lblAdministratorPassword = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.txtAdministratorPassword = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnEditAdministratorPassword = new Cognex.Telvaren.Controls.TelvarenButton();
            this.txtTimeout = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnTimeoutDown = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnTimeoutUp = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblTimeout = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpVisionViewSecurity = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpHidden = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpSecurityInner.SuspendLayout();
            this.grpVisionViewSecurity.SuspendLayout();
            this.grpHidden.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOk.Image = Resources.CheckMark;
            this.btnOk.ImageAlign = (Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft);
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.btnOk.TextDecoration.DropShadow = true;
            resources.ApplyResources(this.grpSecurityInner, "grpSecurityInner");
            this.grpSecurityInner.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.grpSecurityInner.Border.IndentSize = 0;
            this.grpSecurityInner.Border.Inset = true;
            this.grpSecurityInner.Border.Margin = 0;
            this.grpSecurityInner.Border.Size = 4;
            this.grpSecurityInner.Controls.Add(this.lblAdministratorPassword);
            this.grpSecurityInner.Controls.Add(this.txtAdministratorPassword);
            this.grpSecurityInner.Controls.Add(this.btnEditAdministratorPassword);
            this.grpSecurityInner.Controls.Add(this.txtTimeout);
            this.grpSecurityInner.Controls.Add(this.btnTimeoutDown);
            this.grpSecurityInner.Controls.Add(this.btnTimeoutUp);
            this.grpSecurityInner.Controls.Add(this.lblTimeout);
            this.grpSecurityInner.ForeColor = System.Drawing.Color.Black;
            this.grpSecurityInner.ImageAlign = (Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft);
            this.grpSecurityInner.Name = "grpSecurityInner";
            this.grpSecurityInner.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.None;
            this.grpSecurityInner.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(238, 232, 170);
            resources.ApplyResources(this.lblAdministratorPassword, "lblAdministratorPassword");
            this.lblAdministratorPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblAdministratorPassword.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblAdministratorPassword.Border.IndentSize = 0;
            this.lblAdministratorPassword.Border.Margin = 0;
            this.lblAdministratorPassword.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblAdministratorPassword.Border.Size = 0;
            this.lblAdministratorPassword.TelvarenImage = null;
            this.lblAdministratorPassword.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblAdministratorPassword.Image = null;
            this.lblAdministratorPassword.ImageAlign = (Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft);
            this.lblAdministratorPassword.Name = "lblAdministratorPassword";
            this.lblAdministratorPassword.TabStop = false;
            this.lblAdministratorPassword.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            resources.ApplyResources(this.txtAdministratorPassword, "txtAdministratorPassword");
            this.txtAdministratorPassword.BackColor = System.Drawing.Color.LightGray;
            this.txtAdministratorPassword.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.txtAdministratorPassword.Border.IndentSize = 2;
            this.txtAdministratorPassword.TelvarenImage = null;
            this.txtAdministratorPassword.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtAdministratorPassword.Image = null;
            this.txtAdministratorPassword.ImageAlign = (Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft);
            this.txtAdministratorPassword.Name = "txtAdministratorPassword";
            this.txtAdministratorPassword.TabStop = false;
            this.txtAdministratorPassword.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.txtAdministratorPassword.Click += new System.EventHandler(this.btnEditAdministratorPassword_Click);
            resources.ApplyResources(this.btnEditAdministratorPassword, "btnEditAdministratorPassword");
            this.btnEditAdministratorPassword.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnEditAdministratorPassword.TelvarenDisabledImage = null;
            this.btnEditAdministratorPassword.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditAdministratorPassword.DisabledImage = null;
            this.btnEditAdministratorPassword.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditAdministratorPassword.Image = Resources.BlueCaret;
            this.btnEditAdministratorPassword.ImageAlign = (Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft);
            this.btnEditAdministratorPassword.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnEditAdministratorPassword.Latched = false;
            this.btnEditAdministratorPassword.Name = "btnEditAdministratorPassword";
            this.btnEditAdministratorPassword.Pushed = false;
            this.btnEditAdministratorPassword.PushedBackgroundImage = null;
            this.btnEditAdministratorPassword.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.btnEditAdministratorPassword.TextDecoration.DropShadow = true;
            this.btnEditAdministratorPassword.Click += new System.EventHandler(this.btnEditAdministratorPassword_Click);
            this.txtTimeout.BackColor = System.Drawing.Color.LightGray;
            this.txtTimeout.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.txtTimeout.Border.IndentSize = 0;
            this.txtTimeout.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.txtTimeout.Border.Size = 0;
            this.txtTimeout.TelvarenImage = null;
            resources.ApplyResources(this.txtTimeout, "txtTimeout");
            this.txtTimeout.ForeColor = System.Drawing.Color.Black;
            this.txtTimeout.Image = null;
            this.txtTimeout.ImageAlign = (Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft);
            this.txtTimeout.Name = "txtTimeout";
            this.txtTimeout.TextAlign = (Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter);
            this.btnTimeoutDown.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnTimeoutDown.TelvarenDisabledImage = null;
            this.btnTimeoutDown.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnTimeoutDown.DisabledImage = null;
            this.btnTimeoutDown.Image = Resources.arrowDown;
            this.btnTimeoutDown.ImageAlign = (Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter);
            this.btnTimeoutDown.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnTimeoutDown.Latched = false;
            resources.ApplyResources(this.btnTimeoutDown, "btnTimeoutDown");
            this.btnTimeoutDown.Name = "btnTimeoutDown";
            this.btnTimeoutDown.Pushed = false;
            this.btnTimeoutDown.PushedBackgroundImage = null;
            this.btnTimeoutDown.TextAlign = (Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter);
            this.btnTimeoutDown.TextDecoration.DropShadow = true;
            this.btnTimeoutDown.Click += new System.EventHandler(this.btnTimeoutDown_Click);
            this.btnTimeoutUp.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnTimeoutUp.TelvarenDisabledImage = null;
            this.btnTimeoutUp.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnTimeoutUp.DisabledImage = null;
            this.btnTimeoutUp.Image = Resources.arrowUp;
            this.btnTimeoutUp.ImageAlign = (Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter);
            this.btnTimeoutUp.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnTimeoutUp.Latched = false;
            resources.ApplyResources(this.btnTimeoutUp, "btnTimeoutUp");
            this.btnTimeoutUp.Name = "btnTimeoutUp";
            this.btnTimeoutUp.Pushed = false;
            this.btnTimeoutUp.PushedBackgroundImage = null;
            this.btnTimeoutUp.TextAlign = (Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter);
            this.btnTimeoutUp.TextDecoration.DropShadow = true;
            this.btnTimeoutUp.Click += new System.EventHandler(this.btnTimeoutUp_Click);
            resources.ApplyResources(this.lblTimeout, "lblTimeout");
            this.lblTimeout.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeout.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblTimeout.Border.IndentSize = 0;
            this.lblTimeout.Border.Margin = 0;
            this.lblTimeout.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblTimeout.Border.Size = 0;
            this.lblTimeout.TelvarenImage = null;
            this.lblTimeout.ForeColor = System.Drawing.Color.FromArgb(253, 253, 207);
            this.lblTimeout.Image = null;
            this.lblTimeout.ImageAlign = (Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft);
            this.lblTimeout.Name = "lblTimeout";
            this.lblTimeout.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            resources.ApplyResources(this.grpVisionViewSecurity, "grpVisionViewSecurity");
            this.grpVisionViewSecurity.BackColor = System.Drawing.Color.Gray;
            this.grpVisionViewSecurity.Border.Margin = 0;
            this.grpVisionViewSecurity.Controls.Add(this.grpSecurityInner);
            this.grpVisionViewSecurity.ForeColor = System.Drawing.Color.FromArgb(45, 49, 60);
            this.grpVisionViewSecurity.ImageAlign = (Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft);
            this.grpVisionViewSecurity.Name = "grpVisionViewSecurity";
            this.grpVisionViewSecurity.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.None;
            this.grpVisionViewSecurity.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(238, 232, 170);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCancel.Image = Resources.XMark;
            this.btnCancel.ImageAlign = (Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft);
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.btnCancel.TextDecoration.DropShadow = true;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.lblTitle.BackgroundImage = Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = (Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = (Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter);
            resources.ApplyResources(this.grpHidden, "grpHidden");
            this.grpHidden.BackColor = System.Drawing.Color.Transparent;
            this.grpHidden.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.grpHidden.Border.IndentSize = 0;
            this.grpHidden.Border.Margin = 0;
            this.grpHidden.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.grpHidden.Border.Size = 0;
            this.grpHidden.Controls.Add(this.grpVisionViewSecurity);
            this.grpHidden.DisabledForeColor = System.Drawing.Color.Transparent;
            this.grpHidden.ForeColor = System.Drawing.Color.Transparent;
            this.grpHidden.ImageAlign = (Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft);
            this.grpHidden.Name = "grpHidden";
            this.grpHidden.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.None;
            this.BackColor = System.Drawing.Color.Transparent;
            base.Controls.Add(this.lblTitle);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOk);
            base.Controls.Add(this.grpHidden);
            base.Name = "TelvarenVisionViewAdminSettingsScreen";
            resources.ApplyResources(this, "$this");
            this.grpSecurityInner.ResumeLayout(false);
            this.grpVisionViewSecurity.ResumeLayout(false);
            this.grpHidden.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        #endregion

        private Cognex.Telvaren.Controls.TelvarenButton btnOk;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpVisionViewSecurity;
        private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
        private Cognex.Telvaren.Controls.TelvarenLabel txtAdministratorPassword;
        private Cognex.Telvaren.Controls.TelvarenLabel lblAdministratorPassword;
        private Cognex.Telvaren.Controls.TelvarenButton btnEditAdministratorPassword;
        private Cognex.Telvaren.Controls.TelvarenLabel lblTimeout;
        private Cognex.Telvaren.Controls.TelvarenLabel txtTimeout;
        private Cognex.Telvaren.Controls.TelvarenButton btnTimeoutUp;
        private Cognex.Telvaren.Controls.TelvarenButton btnTimeoutDown;
        private Cognex.Telvaren.Controls.TelvarenLabel lblTitle;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpSecurityInner;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpHidden;
    }
}
