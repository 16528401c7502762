using System.Drawing;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.VisionView.Controls.Properties;

namespace Cognex.Telvaren.VisionView.Controls
{
	public partial class TelvarenVisionViewPCDisplaySettingsScreen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cognex.Telvaren.VisionView.Controls.TelvarenVisionViewPCDisplaySettingsScreen));
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption4 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption1 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption2 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpSettings = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpBacklightInner = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.selScreenMode = new Cognex.Telvaren.Controls.TelvarenSelector();
            this.lblDemoNote = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpSettings.SuspendLayout();
            this.grpBacklightInner.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Active = true;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblTitle.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Bottom;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(207)))));
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // grpSettings
            // 
            this.grpSettings.Active = true;
            resources.ApplyResources(this.grpSettings, "grpSettings");
            this.grpSettings.BackColor = System.Drawing.Color.Gray;
            this.grpSettings.Controls.Add(this.grpBacklightInner);
            this.grpSettings.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpSettings.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // grpBacklightInner
            // 
            this.grpBacklightInner.Active = true;
            resources.ApplyResources(this.grpBacklightInner, "grpBacklightInner");
            this.grpBacklightInner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpBacklightInner.Border.Inset = true;
            this.grpBacklightInner.Border.Size = 4;
            this.grpBacklightInner.Controls.Add(this.selScreenMode);
            this.grpBacklightInner.Controls.Add(this.lblDemoNote);
            this.grpBacklightInner.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grpBacklightInner.Name = "grpBacklightInner";
            this.grpBacklightInner.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // selScreenMode
            // 
            this.selScreenMode.Active = true;
            resources.ApplyResources(this.selScreenMode, "selScreenMode");
            this.selScreenMode.BackColor = System.Drawing.Color.Transparent;
            this.selScreenMode.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            telvarenSelectionOption4.Image = null;
            resources.ApplyResources(telvarenSelectionOption4, "telvarenSelectionOption1");
            telvarenSelectionOption4.Value = 0;
            telvarenSelectionOption1.Image = null;
            resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption2");
            telvarenSelectionOption1.Value = 1;
            telvarenSelectionOption2.Image = null;
            resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption3");
            telvarenSelectionOption2.Value = 2;
            this.selScreenMode.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
        telvarenSelectionOption4,
        telvarenSelectionOption1,
        telvarenSelectionOption2};
            this.selScreenMode.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selScreenMode.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.selScreenMode.MaxSelections = 3;
            this.selScreenMode.Name = "selScreenMode";
            this.selScreenMode.RenderVertical = true;
            this.selScreenMode.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.selScreenMode.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selScreenMode.SelectedIndex = 0;
            this.selScreenMode.SelectedValue = 0;
            this.selScreenMode.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.selScreenMode.TextDecoration.DropShadow = true;
            // 
            // lblDemoNote
            // 
            this.lblDemoNote.Active = true;
            resources.ApplyResources(this.lblDemoNote, "lblDemoNote");
            this.lblDemoNote.BackColor = System.Drawing.Color.Transparent;
            this.lblDemoNote.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblDemoNote.Border.IndentSize = 0;
            this.lblDemoNote.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblDemoNote.Border.Size = 0;
            this.lblDemoNote.TelvarenImage = null;
            this.lblDemoNote.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(219)))), ((int)(((byte)(66)))));
            this.lblDemoNote.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(219)))), ((int)(((byte)(66)))));
            this.lblDemoNote.Image = null;
            this.lblDemoNote.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.lblDemoNote.Name = "lblDemoNote";
            this.lblDemoNote.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // btnOk
            // 
            this.btnOk.Active = true;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(207)))));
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
            this.btnCancel.Active = true;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(207)))));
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
            // TelvarenVisionViewPCDisplaySettingsScreen
            // 
            this.Controls.Add(this.grpSettings);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblTitle);
            this.Name = "TelvarenVisionViewPCDisplaySettingsScreen";
            resources.ApplyResources(this, "$this");
            this.grpSettings.ResumeLayout(false);
            this.grpBacklightInner.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

        private TelvarenLabel lblTitle;
        private TelvarenGroupBox grpSettings;
        private TelvarenGroupBox grpBacklightInner;
        private TelvarenButton btnOk;
        private TelvarenButton btnCancel;
        private TelvarenSelector selScreenMode;
        private TelvarenSelectorPresenter _selectorPresenter;
        private TelvarenControlPresenter _demoLabelPresenter;
        private TelvarenOKCancelPresenter _closePresenter;
        private TelvarenLabel lblDemoNote;
        private TelvarenGroupAlignmentPresenter _alignmentPresenter;
	}
}
