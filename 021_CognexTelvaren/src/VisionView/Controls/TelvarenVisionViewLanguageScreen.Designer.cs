namespace Cognex.Telvaren.VisionView.Controls
{
    public partial class TelvarenVisionViewLanguageScreen : Cognex.Telvaren.Controls.TelvarenScreen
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenVisionViewLanguageScreen));
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption1 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption2 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption3 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption4 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption5 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption6 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption7 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption8 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption9 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption10 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.gbPanel = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpLanguage = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.selectLanguage2 = new Cognex.Telvaren.Controls.TelvarenSelector();
            this.selectLanguage1 = new Cognex.Telvaren.Controls.TelvarenSelector();
            this.gbPanel.SuspendLayout();
            this.grpLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblTitle.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.Middle;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Center | Cognex.Telvaren.Drawing.TelvarenAlignment.Middle;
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
            this.btnOk.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.Middle;
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Left | Cognex.Telvaren.Drawing.TelvarenAlignment.Middle;
            this.btnOk.TextDecoration.DropShadow = true;
            // 
            // gbPanel
            // 
            resources.ApplyResources(this.gbPanel, "gbPanel");
            this.gbPanel.BackColor = System.Drawing.Color.Gray;
            this.gbPanel.Border.Size = 0x04;
            this.gbPanel.Controls.Add(this.grpLanguage);
            this.gbPanel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.Middle;
            this.gbPanel.Name = "gbPanel";
            this.gbPanel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Top | Cognex.Telvaren.Drawing.TelvarenAlignment.Left;
            // 
            // grpLanguage
            // 
            resources.ApplyResources(this.grpLanguage, "grpLanguage");
            this.grpLanguage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpLanguage.Border.IndentSize = 0x00;
            this.grpLanguage.Border.Inset = true;
            this.grpLanguage.Border.Size = 0x04;
            this.grpLanguage.Controls.Add(this.selectLanguage2);
            this.grpLanguage.Controls.Add(this.selectLanguage1);
            this.grpLanguage.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.grpLanguage.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.Middle;
            this.grpLanguage.Name = "grpLanguage";
            this.grpLanguage.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Top | Cognex.Telvaren.Drawing.TelvarenAlignment.Left;
            // 
            // selectLanguage2
            // 
            this.selectLanguage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.selectLanguage2.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            telvarenSelectionOption1.Image = null;
            resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
            telvarenSelectionOption1.Value = 0;
            telvarenSelectionOption2.Image = null;
            resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
            telvarenSelectionOption2.Value = 0;
            telvarenSelectionOption3.Image = null;
            resources.ApplyResources(telvarenSelectionOption3, "telvarenSelectionOption3");
            telvarenSelectionOption3.Value = 0;
            telvarenSelectionOption4.Image = null;
            resources.ApplyResources(telvarenSelectionOption4, "telvarenSelectionOption4");
            telvarenSelectionOption4.Value = 0;
            telvarenSelectionOption5.Image = null;
            telvarenSelectionOption5.Text = null;
            telvarenSelectionOption5.Value = 0;
            this.selectLanguage2.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
            telvarenSelectionOption1,
            telvarenSelectionOption2,
            telvarenSelectionOption3,
            telvarenSelectionOption4,
            telvarenSelectionOption5};
            resources.ApplyResources(this.selectLanguage2, "selectLanguage2");
            this.selectLanguage2.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selectLanguage2.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.Middle;
            this.selectLanguage2.MaxSelections = 5;
            this.selectLanguage2.Name = "selectLanguage2";
            this.selectLanguage2.RenderVertical = true;
            this.selectLanguage2.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.selectLanguage2.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selectLanguage2.SelectedIndex = -1;
            this.selectLanguage2.SelectedValue = -1;
            this.selectLanguage2.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Left | Cognex.Telvaren.Drawing.TelvarenAlignment.Middle;
            this.selectLanguage2.TextDecoration.DropShadow = true;
            this.selectLanguage2.SelectedIndexChanged += new System.EventHandler(this.selectLanguage2_SelectedIndexChanged);
            // 
            // selectLanguage1
            // 
            this.selectLanguage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.selectLanguage1.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            telvarenSelectionOption6.Image = null;
            resources.ApplyResources(telvarenSelectionOption6, "telvarenSelectionOption6");
            telvarenSelectionOption6.Value = 0;
            telvarenSelectionOption7.Image = null;
            resources.ApplyResources(telvarenSelectionOption7, "telvarenSelectionOption7");
            telvarenSelectionOption7.Value = 0;
            telvarenSelectionOption8.Image = null;
            resources.ApplyResources(telvarenSelectionOption8, "telvarenSelectionOption8");
            telvarenSelectionOption8.Value = 0;
            telvarenSelectionOption9.Image = null;
            resources.ApplyResources(telvarenSelectionOption9, "telvarenSelectionOption9");
            telvarenSelectionOption9.Value = 0;
            telvarenSelectionOption10.Image = null;
            telvarenSelectionOption10.Text = null;
            telvarenSelectionOption10.Value = 0;
            this.selectLanguage1.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
            telvarenSelectionOption6,
            telvarenSelectionOption7,
            telvarenSelectionOption8,
            telvarenSelectionOption9,
            telvarenSelectionOption10};
            resources.ApplyResources(this.selectLanguage1, "selectLanguage1");
            this.selectLanguage1.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selectLanguage1.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Right | Cognex.Telvaren.Drawing.TelvarenAlignment.Middle;
            this.selectLanguage1.MaxSelections = 5;
            this.selectLanguage1.Name = "selectLanguage1";
            this.selectLanguage1.RenderVertical = true;
            this.selectLanguage1.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.selectLanguage1.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selectLanguage1.SelectedIndex = -1;
            this.selectLanguage1.SelectedValue = -1;
            this.selectLanguage1.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Left | Cognex.Telvaren.Drawing.TelvarenAlignment.Middle;
            this.selectLanguage1.TextDecoration.DropShadow = true;
            this.selectLanguage1.SelectedIndexChanged += new System.EventHandler(this.selectLanguage1_SelectedIndexChanged);
            // 
            // TelvarenVisionViewLanguageScreen
            // 
            this.Controls.Add(this.gbPanel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblTitle);
            this.Name = "TelvarenVisionViewLanguageScreen";
            resources.ApplyResources(this, "$this");
            this.gbPanel.ResumeLayout(false);
            this.grpLanguage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Cognex.Telvaren.Controls.TelvarenLabel lblTitle;
        private Cognex.Telvaren.Controls.TelvarenButton btnOk;
        private Cognex.Telvaren.Controls.TelvarenGroupBox gbPanel;
        private Cognex.Telvaren.Controls.TelvarenSelector selectLanguage1;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpLanguage;
        private Cognex.Telvaren.Controls.TelvarenSelector selectLanguage2;
    }
}
