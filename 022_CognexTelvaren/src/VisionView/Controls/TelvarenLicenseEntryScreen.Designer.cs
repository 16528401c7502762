namespace Cognex.Telvaren.VisionView.Controls
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Controls;
    using Cognex.Telvaren.Diagnostics;

    partial class TelvarenLicenseEntryScreen
    {
        /// <summary> 
        /// Disposes of any resources being used by this instance.
        /// </summary>
        /// <param name="disposing">True to release both managed (internal objects) and unmanaged (outside of .Net) resources; 
        ///    otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Dispose of internal objects
            if (disposing && null != this.components)
            {
                this.components.Dispose();
            }

            // Let our base class dispose of any unused unmanaged resources
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenLicenseEntryScreen));
            this.txtEntry = new TelvarenTextEntryScreen.SelectionChangedTextBox();
            this.lblPrompt = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblStatus = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpKeyboard = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.telvarenKeyStrip1 = new Cognex.Telvaren.Controls.TelvarenKeyStrip();
            this.telvarenKeyStrip2 = new Cognex.Telvaren.Controls.TelvarenKeyStrip();
            this.telvarenKeyStrip3 = new Cognex.Telvaren.Controls.TelvarenKeyStrip();
            this.telvarenKeyStrip4 = new Cognex.Telvaren.Controls.TelvarenKeyStrip();
            this.btnRight = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnLeft = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnBackspace = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpEditControl = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.btnDemo = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpKeyboard.SuspendLayout();
            this.grpEditControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtEntry
            // 
            resources.ApplyResources(this.txtEntry, "txtEntry");
            this.txtEntry.BackColor = System.Drawing.Color.LightGray;
            this.txtEntry.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEntry.Name = "txtEntry";
            this.txtEntry.TextChanged += new System.EventHandler(this.txtEntry_TextChanged);
            this.txtEntry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEntry_KeyPress);
            this.txtEntry.LostFocus += new System.EventHandler(this.txtEntry_LostFocus);
            // 
            // lblPrompt
            // 
            resources.ApplyResources(this.lblPrompt, "lblPrompt");
            this.lblPrompt.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.lblPrompt.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
            this.lblPrompt.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblPrompt.Border.Size = 0;
            this.lblPrompt.TelvarenImage = null;
            this.lblPrompt.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblPrompt.Image = null;
            this.lblPrompt.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.BackColor = System.Drawing.Color.LightGray;
            this.lblStatus.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Indented;
            this.lblStatus.Border.IndentSize = 2;
            this.lblStatus.TelvarenImage = null;
            this.lblStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.lblStatus.Image = null;
            this.lblStatus.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.TopEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.TopEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.LeftEdge)));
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
            this.btnCancel.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.TopEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.TopEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.LeftEdge)));
            this.btnCancel.TextDecoration.DropShadow = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
            this.btnOk.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.TopEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.TopEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.LeftEdge)));
            this.btnOk.TextDecoration.DropShadow = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // grpKeyboard
            // 
            resources.ApplyResources(this.grpKeyboard, "grpKeyboard");
            this.grpKeyboard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpKeyboard.Controls.Add(this.telvarenKeyStrip1);
            this.grpKeyboard.Controls.Add(this.telvarenKeyStrip2);
            this.grpKeyboard.Controls.Add(this.telvarenKeyStrip3);
            this.grpKeyboard.Controls.Add(this.telvarenKeyStrip4);
            this.grpKeyboard.Controls.Add(this.btnRight);
            this.grpKeyboard.Controls.Add(this.btnLeft);
            this.grpKeyboard.Controls.Add(this.btnBackspace);
            this.grpKeyboard.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.TopEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.grpKeyboard.Name = "grpKeyboard";
            this.grpKeyboard.TextAlign = default(Cognex.Telvaren.Drawing.TelvarenAlignment);
            // 
            // telvarenKeyStrip1
            // 
            this.telvarenKeyStrip1.Alt = false;
            resources.ApplyResources(this.telvarenKeyStrip1, "telvarenKeyStrip1");
            this.telvarenKeyStrip1.BackColor = System.Drawing.Color.Transparent;
            this.telvarenKeyStrip1.Border.IndentSize = 0;
            this.telvarenKeyStrip1.Border.Margin = 3;
            this.telvarenKeyStrip1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.telvarenKeyStrip1.CapsLock = false;
            this.telvarenKeyStrip1.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenKeyStrip1.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.TopEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.telvarenKeyStrip1.Name = "telvarenKeyStrip1";
            this.telvarenKeyStrip1.Shift = false;
            this.telvarenKeyStrip1.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.telvarenKeyStrip1.TextDecoration.DropShadow = true;
            this.telvarenKeyStrip1.TextEx = null;
            this.telvarenKeyStrip1.KeyPressed += new System.EventHandler(this.SendMyKey);
            // 
            // telvarenKeyStrip2
            // 
            this.telvarenKeyStrip2.Alt = false;
            resources.ApplyResources(this.telvarenKeyStrip2, "telvarenKeyStrip2");
            this.telvarenKeyStrip2.BackColor = System.Drawing.Color.Transparent;
            this.telvarenKeyStrip2.Border.IndentSize = 0;
            this.telvarenKeyStrip2.Border.Margin = 3;
            this.telvarenKeyStrip2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.telvarenKeyStrip2.CapsLock = false;
            this.telvarenKeyStrip2.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenKeyStrip2.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.TopEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.telvarenKeyStrip2.Name = "telvarenKeyStrip2";
            this.telvarenKeyStrip2.Shift = false;
            this.telvarenKeyStrip2.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.telvarenKeyStrip2.TextDecoration.DropShadow = true;
            this.telvarenKeyStrip2.TextEx = null;
            this.telvarenKeyStrip2.KeyPressed += new System.EventHandler(this.SendMyKey);
            // 
            // telvarenKeyStrip3
            // 
            this.telvarenKeyStrip3.Alt = false;
            resources.ApplyResources(this.telvarenKeyStrip3, "telvarenKeyStrip3");
            this.telvarenKeyStrip3.BackColor = System.Drawing.Color.Transparent;
            this.telvarenKeyStrip3.Border.IndentSize = 0;
            this.telvarenKeyStrip3.Border.Margin = 3;
            this.telvarenKeyStrip3.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.telvarenKeyStrip3.CapsLock = false;
            this.telvarenKeyStrip3.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenKeyStrip3.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.TopEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.telvarenKeyStrip3.Name = "telvarenKeyStrip3";
            this.telvarenKeyStrip3.Shift = false;
            this.telvarenKeyStrip3.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.telvarenKeyStrip3.TextDecoration.DropShadow = true;
            this.telvarenKeyStrip3.TextEx = null;
            this.telvarenKeyStrip3.KeyPressed += new System.EventHandler(this.SendMyKey);
            // 
            // telvarenKeyStrip4
            // 
            this.telvarenKeyStrip4.Alt = false;
            resources.ApplyResources(this.telvarenKeyStrip4, "telvarenKeyStrip4");
            this.telvarenKeyStrip4.BackColor = System.Drawing.Color.Transparent;
            this.telvarenKeyStrip4.Border.IndentSize = 0;
            this.telvarenKeyStrip4.Border.Margin = 3;
            this.telvarenKeyStrip4.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.telvarenKeyStrip4.CapsLock = false;
            this.telvarenKeyStrip4.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenKeyStrip4.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.TopEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.telvarenKeyStrip4.Name = "telvarenKeyStrip4";
            this.telvarenKeyStrip4.Shift = false;
            this.telvarenKeyStrip4.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.telvarenKeyStrip4.TextDecoration.DropShadow = true;
            this.telvarenKeyStrip4.TextEx = null;
            this.telvarenKeyStrip4.KeyPressed += new System.EventHandler(this.SendMyKey);
            // 
            // btnRight
            // 
            resources.ApplyResources(this.btnRight, "btnRight");
            this.btnRight.BackColor = System.Drawing.Color.Gray;
            this.btnRight.Border.IndentSize = 0;
            this.btnRight.Border.Margin = 0;
            this.btnRight.TelvarenDisabledImage = null;
            this.btnRight.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRight.DisabledImage = null;
            this.btnRight.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnRight.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.arrowRight;
            this.btnRight.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.btnRight.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnRight.Latched = false;
            this.btnRight.Name = "btnRight";
            this.btnRight.Pushed = false;
            this.btnRight.PushedBackgroundImage = null;
            this.btnRight.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.btnRight.TextDecoration.DropShadow = true;
            this.btnRight.Click += new System.EventHandler(this.SendMyKey);
            // 
            // btnLeft
            // 
            resources.ApplyResources(this.btnLeft, "btnLeft");
            this.btnLeft.BackColor = System.Drawing.Color.Gray;
            this.btnLeft.Border.IndentSize = 0;
            this.btnLeft.Border.Margin = 0;
            this.btnLeft.TelvarenDisabledImage = null;
            this.btnLeft.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnLeft.DisabledImage = null;
            this.btnLeft.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnLeft.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.arrowLeft;
            this.btnLeft.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.btnLeft.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnLeft.Latched = false;
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Pushed = false;
            this.btnLeft.PushedBackgroundImage = null;
            this.btnLeft.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.btnLeft.TextDecoration.DropShadow = true;
            this.btnLeft.Click += new System.EventHandler(this.SendMyKey);
            // 
            // btnBackspace
            // 
            resources.ApplyResources(this.btnBackspace, "btnBackspace");
            this.btnBackspace.BackColor = System.Drawing.Color.Gray;
            this.btnBackspace.Border.IndentSize = 0;
            this.btnBackspace.Border.Margin = 0;
            this.btnBackspace.TelvarenButtonImage = null;
            this.btnBackspace.TelvarenDisabledImage = null;
            this.btnBackspace.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnBackspace.DisabledImage = null;
            this.btnBackspace.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnBackspace.Image = null;
            this.btnBackspace.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.btnBackspace.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnBackspace.Latched = false;
            this.btnBackspace.Name = "btnBackspace";
            this.btnBackspace.Pushed = false;
            this.btnBackspace.PushedBackgroundImage = null;
            this.btnBackspace.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.BottomEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.btnBackspace.TextDecoration.DropShadow = true;
            this.btnBackspace.Click += new System.EventHandler(this.SendMyKey);
            // 
            // grpEditControl
            // 
            resources.ApplyResources(this.grpEditControl, "grpEditControl");
            this.grpEditControl.BackColor = System.Drawing.Color.LightGray;
            this.grpEditControl.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Indented;
            this.grpEditControl.Border.IndentSize = 2;
            this.grpEditControl.Border.Margin = 0;
            this.grpEditControl.Controls.Add(this.txtEntry);
            this.grpEditControl.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.TopEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.grpEditControl.Name = "grpEditControl";
            this.grpEditControl.TextAlign = default(Cognex.Telvaren.Drawing.TelvarenAlignment);
            // 
            // btnDemo
            // 
            resources.ApplyResources(this.btnDemo, "btnDemo");
            this.btnDemo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnDemo.TelvarenDisabledImage = null;
            this.btnDemo.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnDemo.DisabledImage = null;
            this.btnDemo.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnDemo.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.arrowNext;
            this.btnDemo.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.TopEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.RightEdge)));
            this.btnDemo.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnDemo.Latched = false;
            this.btnDemo.Name = "btnDemo";
            this.btnDemo.Pushed = false;
            this.btnDemo.PushedBackgroundImage = null;
            this.btnDemo.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.BoxCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.TopEdge) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.LeftEdge)));
            this.btnDemo.TextDecoration.DropShadow = true;
            this.btnDemo.Click += new System.EventHandler(this.btnDemo_Click);
            // 
            // TelvarenLicenseEntryScreen
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnDemo);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.grpEditControl);
            this.Controls.Add(this.grpKeyboard);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblPrompt);
            this.Name = "TelvarenLicenseEntryScreen";
            resources.ApplyResources(this, "$this");
            this.grpKeyboard.ResumeLayout(false);
            this.grpEditControl.ResumeLayout(false);
            this.grpEditControl.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private TelvarenLabel lblPrompt;             // Label describing the text to be edited
        private TelvarenLabel lblStatus;
        private TelvarenButton btnCancel;            // Cancel button
        private TelvarenButton btnOk;                // OK button
        private TelvarenGroupBox grpKeyboard;
        private TelvarenButton btnBackspace;
        private TelvarenButton btnRight;
        private TelvarenButton btnLeft;
        private TelvarenGroupBox grpEditControl;
        private TelvarenKeyStrip telvarenKeyStrip1;
        private TelvarenKeyStrip telvarenKeyStrip2;
        private TelvarenKeyStrip telvarenKeyStrip3;
        private TelvarenKeyStrip telvarenKeyStrip4;
        private TelvarenTextEntryScreen.SelectionChangedTextBox txtEntry;
        private TelvarenButton btnDemo;
    }
}
