/*
 * Shows a framed message with a query line beneath it and closes with a TelvarenDialogResult
 * matching the clicked button. InitializeComponent builds five styled buttons inside grpMessage,
 * but only those listed in _buttons (just Cancel) are sized and placed by ArrangeButtons. That
 * layout runs once after construction and again whenever grpMessage is resized.
 */
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.Telvaren.InSight.Controls.OCRMax.AutoTune
{
    public class TelvarenProgressBox : TelvarenScreen
    {
        private IContainer components;

        private TelvarenLabel lblMessage;

        private TelvarenButton btnOk;

        private TelvarenButton btnCancel;

        private TelvarenButton btnNo;

        private TelvarenButton btnRetry;

        private TelvarenButton btnYes;

        private TelvarenGroupBox grpMessage;

        private TelvarenGroupBox grpMessageBorder;

        private TelvarenLabel lblQuery;

        /// <summary>
        /// Buttons laid out by ArrangeButtons; list order runs left to right, so the last entry
        /// ends up rightmost.
        /// </summary>
        private List<TelvarenButton> _buttons = new List<TelvarenButton>();

        public TelvarenProgressBox(string message, string query)
        {
            TelvarenTrace.TraceInformation(GetType().Name + " " + message + " : " + query);

            InitializeComponent();

            _buttons.Add(btnCancel);          
            // Must follow InitializeComponent, since it reads grpMessage size and the button
            // controls it creates.
            ArrangeButtons();
            
            lblMessage.Text = message;
            lblQuery.Text = query;
        }

        internal void SetOKText(string text)
        {
            btnOk.Text = text;
        }

        internal void SetCancelText(string text)
        {
            btnCancel.Text = text;
        }

        private void grpMessage_Resize(object sender, EventArgs e)
        {
            // Exceptions are logged here rather than allowed to escape the Resize event.
            try
            {
                ArrangeButtons();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("grpMessage_ClientSizeChanged", ex);
            }
        }

        private void ArrangeButtons()
        {
            // An empty list returns early, which also keeps the width formula from dividing by
            // zero.
            if (_buttons == null || _buttons.Count <= 0)
            {
                return;
            }
            try
            {
                this.BeginUpdate();
                // Width shares the space left after 10 px gaps, capped at 200; for example, 500
                // wide with one button gives (500 - 20) / 1 = 480, capped to 200, then x = 500 -
                // 210 = 290.
                int w = Math.Min(200, (grpMessage.Width - ((_buttons.Count + 1) * 10)) / _buttons.Count);
                int x = grpMessage.Width;

                for (int i = _buttons.Count - 1; i >= 0; i--)
                {
                    var button = _buttons[i];
                    button.Width = w;
                    x = x - (button.Width + 10);
                    button.Left = x;
                    // Each button sits 10 px above the group's bottom edge.
                    button.Top = grpMessage.Height - button.Height - 10;
                    button.Visible = true;
                }
            }
            finally
            {
                // Runs even if layout throws, so BeginUpdate is always paired.
                this.EndUpdate();
            }
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            this.Close(TelvarenDialogResult.Yes);
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            this.Close(TelvarenDialogResult.No);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close(TelvarenDialogResult.Ok);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close(TelvarenDialogResult.Cancel);
        }

        private void btnRetry_Click(object sender, EventArgs e)
        {
            this.Close(TelvarenDialogResult.Retry);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenMessageBox));
            btnYes = new Cognex.Telvaren.Controls.TelvarenButton();
            btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            btnNo = new Cognex.Telvaren.Controls.TelvarenButton();
            btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            btnRetry = new Cognex.Telvaren.Controls.TelvarenButton();
            lblMessage = new Cognex.Telvaren.Controls.TelvarenLabel();
            grpMessage = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            lblQuery = new Cognex.Telvaren.Controls.TelvarenLabel();
            grpMessageBorder = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            grpMessage.SuspendLayout();
            grpMessageBorder.SuspendLayout();
            SuspendLayout();

            // btnYes

            resources.ApplyResources(btnYes, "btnYes");
            btnYes.BackColor = Color.FromArgb(90,98,119);
            btnYes.TelvarenDisabledImage = null;
            btnYes.DisabledForeColor = System.Drawing.Color.Silver;
            btnYes.DisabledImage = null;
            btnYes.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnYes.Image = Cognex.Telvaren.Controls.Properties.Resources.CheckMark;
            btnYes.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            btnYes.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnYes.Latched = false;
            btnYes.Name = "btnYes";
            btnYes.Pushed = false;
            btnYes.PushedBackgroundImage = null;
            btnYes.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            btnYes.TextDecoration.DropShadow = true;
            btnYes.Click += new System.EventHandler(btnYes_Click);

            // btnOk

            resources.ApplyResources(btnOk, "btnOk");
            btnOk.BackColor = Color.FromArgb(90, 98, 119);
            btnOk.TelvarenDisabledImage = null;
            btnOk.DisabledForeColor = System.Drawing.Color.Silver;
            btnOk.DisabledImage = null;
            btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnOk.Image = Cognex.Telvaren.Controls.Properties.Resources.CheckMark;
            btnOk.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            btnOk.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnOk.Latched = false;
            btnOk.Name = "btnOk";
            btnOk.Pushed = false;
            btnOk.PushedBackgroundImage = null;
            btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            btnOk.TextDecoration.DropShadow = true;
            btnOk.Click += new System.EventHandler(btnOk_Click);

            // btnNo

            resources.ApplyResources(btnNo, "btnNo");
            btnNo.BackColor = Color.FromArgb(90, 98, 119);
            btnNo.TelvarenDisabledImage = null;
            btnNo.DisabledForeColor = System.Drawing.Color.Silver;
            btnNo.DisabledImage = null;
            btnNo.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnNo.Image = Cognex.Telvaren.Controls.Properties.Resources.XMark;
            btnNo.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            btnNo.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnNo.Latched = false;
            btnNo.Name = "btnNo";
            btnNo.Pushed = false;
            btnNo.PushedBackgroundImage = null;
            btnNo.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            btnNo.TextDecoration.DropShadow = true;
            btnNo.Click += new System.EventHandler(btnNo_Click);

            // btnCancel

            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.BackColor = Color.FromArgb(90, 98, 119);
            btnCancel.TelvarenDisabledImage = null;
            btnCancel.DisabledForeColor = System.Drawing.Color.Silver;
            btnCancel.DisabledImage = null;
            btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnCancel.Image = Cognex.Telvaren.Controls.Properties.Resources.XMark;
            btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            btnCancel.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnCancel.Latched = false;
            btnCancel.Name = "btnCancel";
            btnCancel.Pushed = false;
            btnCancel.PushedBackgroundImage = null;
            btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            btnCancel.TextDecoration.DropShadow = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);

            // btnRetry

            resources.ApplyResources(btnRetry, "btnRetry");
            btnRetry.BackColor = Color.FromArgb(90, 98, 119);
            btnRetry.TelvarenDisabledImage = null;
            btnRetry.DisabledForeColor = System.Drawing.Color.Silver;
            btnRetry.DisabledImage = null;
            btnRetry.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnRetry.Image = Cognex.Telvaren.Controls.Properties.Resources.Retry;
            btnRetry.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            btnRetry.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnRetry.Latched = false;
            btnRetry.Name = "btnRetry";
            btnRetry.Pushed = false;
            btnRetry.PushedBackgroundImage = null;
            btnRetry.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            btnRetry.TextDecoration.DropShadow = true;
            btnRetry.Click += new System.EventHandler(btnRetry_Click);

            // lblMessage

            resources.ApplyResources(lblMessage, "lblMessage");
            lblMessage.BackColor = Color.FromArgb(64, 64, 64);
            lblMessage.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            lblMessage.Border.IndentSize = 0;
            lblMessage.Border.Size = 8;
            lblMessage.TelvarenImage = null;
            lblMessage.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            lblMessage.Image = null;
            lblMessage.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            lblMessage.Name = "lblMessage";
            lblMessage.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            lblMessage.TextDecoration.DropShadow = true;

            // grpMessage

            resources.ApplyResources(grpMessage, "grpMessage");
            grpMessage.BackColor = Color.Gray;
            grpMessage.Controls.Add(lblQuery);
            grpMessage.Controls.Add(btnCancel);
            grpMessage.Controls.Add(btnOk);
            grpMessage.Controls.Add(grpMessageBorder);
            grpMessage.Controls.Add(btnNo);
            grpMessage.Controls.Add(btnRetry);
            grpMessage.Controls.Add(btnYes);
            grpMessage.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            grpMessage.Name = "grpMessage";
            grpMessage.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            grpMessage.Resize += new EventHandler(grpMessage_Resize);

            // lblQuery

            resources.ApplyResources(lblQuery, "lblQuery");
            lblQuery.BackColor = Color.Transparent;
            lblQuery.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            lblQuery.Border.IndentSize = 0;
            lblQuery.Border.Size = 8;
            lblQuery.TelvarenImage = null;
            lblQuery.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            lblQuery.Image = null;
            lblQuery.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            lblQuery.Name = "lblQuery";
            lblQuery.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight;
            lblQuery.TextDecoration.DropShadow = true;

            // grpMessageBorder

            resources.ApplyResources(grpMessageBorder, "grpMessageBorder");
            grpMessageBorder.BackColor = Color.FromArgb(218, 197, 56);
            grpMessageBorder.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            grpMessageBorder.Border.IndentSize = 0;
            grpMessageBorder.Border.Size = 12;
            grpMessageBorder.Controls.Add(lblMessage);
            grpMessageBorder.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            grpMessageBorder.Name = "grpMessageBorder";
            grpMessageBorder.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;

            // TelvarenMessageBox

            BackColor = Color.Transparent;
            Border.Size = 8;
            Controls.Add(grpMessage);
            Name = "TelvarenMessageBox";
            resources.ApplyResources(this, "$this");
            grpMessage.ResumeLayout(false);
            grpMessageBorder.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
