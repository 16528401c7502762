/*
 * Edits the layout of a string field as a format expression. It offers a fixed-length flag, a
 * length and a left or right side, and always pads with spaces. The FormatString getter builds the
 * expression from the controls, and its setter parses one back through CogIOStreamFormatter. The
 * setter holds back FormatStringChanged and then raises it once at the end. The checkbox, length
 * box and Left button are wired to OnChanged in InitializeComponent, and OnChanged raises the
 * event and re-enables controls through UpdateControls. GetFormattedString and DisplayFormatString
 * wrap the expression as String(...).
 */
#pragma warning disable 1591

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Display;
    using Cognex.VisionPro.QuickBuild.Controls.Resources;
    using Cognex.VisionPro.QuickBuild.IO;
    using Cognex.VisionPro.QuickBuild.Implementation;

    /// <summary>
    /// Summary description for CogIOFormatStringCtl.
    /// </summary>
    public class CogIOFormatStringCtl : System.Windows.Forms.UserControl, IFormatStringCtrl
    {
        /// <summary>
        /// Set during the FormatString setter so the handlers fired by its control assignments
        /// don't raise FormatStringChanged.
        /// </summary>
        private bool shouldDisableChangeEvent;

        public CogIOFormatStringCtl()
        {
            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();

            this.chkFixedLength.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatFixedLength");
            this.lblPad.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatPadSpaceLabel");
            this.radPadLeft.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatPadLeft");
            this.radPadRight.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatPadRight");

            // With the length not fixed, the following UpdateControls disables the length box and
            // both side buttons.
            this.chkFixedLength.Checked = false;

            this.UpdateControls();
        }

        void OnChanged(object sender, EventArgs e)
        {
            if (!this.shouldDisableChangeEvent && this.FormatStringChanged != null)
                this.FormatStringChanged(this, EventArgs.Empty);

            this.UpdateControls();
        }

        public override string ToString()
        {
            return base.Text;
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        private void UpdateControls()
        {
            // Length and side only matter for a fixed length; unlike the integer control, there is
            // no pad choice to gate.
            this.numFixedLength.Enabled = this.chkFixedLength.Checked;
            this.radPadLeft.Enabled = this.chkFixedLength.Checked;  
            this.radPadRight.Enabled = this.chkFixedLength.Checked;
        }

        public event EventHandler FormatStringChanged;

        public string FormatString
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                int len = (int) this.numFixedLength.Value;
                // The format items are swapped so the sign comes first. Fixed length 5 padded on
                // the right gives "-5,#"; an unchecked box with Left chosen gives "0,#". The pad
                // token is always "#".
                sb.AppendFormat("{1}{0}", (this.chkFixedLength.Checked ? len : 0), (this.radPadLeft.Checked ? "" : "-"));
                sb.Append(",#");
                return sb.ToString();
            }
            set
            {
                // Held for the whole setter because the control assignments below fire OnChanged
                // through their handlers.
                this.shouldDisableChangeEvent = true;

                if (value != this.FormatString)
                {
                    var formatter = CogIOStreamFormatter.CreateFormatter(value);
                    if (formatter != null)
                    {
                        int len = 0;
                        bool padLeft = false;
                        string padChar = "";
                        bool useExpFormatWhenPadding = false;
                        formatter.ParsingFormatExpression(ref len, ref padLeft, ref padChar, ref useExpFormatWhenPadding);

                        this.chkFixedLength.Checked = len > 0;

                        // A parsed length of 0 is shown as the Minimum of 1, since the length box
                        // has a Minimum of 1; the unchecked box still makes the getter write 0.
                        this.numFixedLength.Value = len > this.numFixedLength.Minimum ? (decimal)len : this.numFixedLength.Minimum;
                        this.radPadLeft.Checked = padLeft;
                        // Both buttons are set explicitly, because this control's UpdateControls
                        // only enables them and does not derive one from the other.
                        this.radPadRight.Checked = !padLeft;
                    }
                }

                this.shouldDisableChangeEvent = false;

                // Raises the event once now that the flag is cleared, and OnChanged also runs
                // UpdateControls, so no separate call is needed.
                this.OnChanged(this, EventArgs.Empty);
            }
        }

        public string GetFormattedString(object value)
        {
            string formattedString = "";
            // The formatter expects the expression wrapped as String(...); an empty string is
            // returned if none can be built.
            string formatStr = string.Format("String({0})", this.FormatString);
            CogIOStreamFormatter io = CogIOStreamFormatter.CreateFormatter(formatStr);
            if (io != null)
                formattedString = io.ToString(value);

            return formattedString;
        }

        public string DisplayFormatString
        {
            get
            {
                // Fallback text when the wrapped expression yields no formatter.
                string displayStr = "String";
                CogIOStreamFormatter io = CogIOStreamFormatter.CreateFormatter(string.Format("String({0})", this.FormatString));
                if (io != null)
                    displayStr = io.DisplayString;

                return displayStr;
            }
            set
            {
                // Forwards to FormatString, so it takes the same bare expression that setter
                // parses.
                this.FormatString = value;
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlHolder = new System.Windows.Forms.Panel();
            this.chkFixedLength = new System.Windows.Forms.CheckBox();
            this.radPadRight = new System.Windows.Forms.RadioButton();
            this.numFixedLength = new System.Windows.Forms.NumericUpDown();
            this.radPadLeft = new System.Windows.Forms.RadioButton();
            this.lblPad = new System.Windows.Forms.Label();
            this.pnlHolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFixedLength)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHolder
            // 
            this.pnlHolder.Controls.Add(this.chkFixedLength);
            this.pnlHolder.Controls.Add(this.radPadRight);
            this.pnlHolder.Controls.Add(this.numFixedLength);
            this.pnlHolder.Controls.Add(this.radPadLeft);
            this.pnlHolder.Controls.Add(this.lblPad);
            this.pnlHolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHolder.Location = new System.Drawing.Point(0, 0);
            this.pnlHolder.Name = "pnlHolder";
            this.pnlHolder.Size = new System.Drawing.Size(368, 89);
            this.pnlHolder.TabIndex = 11;
            // 
            // chkFixedLength
            // 
            this.chkFixedLength.Location = new System.Drawing.Point(11, 21);
            this.chkFixedLength.Name = "chkFixedLength";
            this.chkFixedLength.Size = new System.Drawing.Size(96, 19);
            this.chkFixedLength.TabIndex = 19;
            this.chkFixedLength.Text = "Fixed length:";
            this.chkFixedLength.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkFixedLength.UseVisualStyleBackColor = true;
            this.chkFixedLength.CheckedChanged += this.OnChanged;
            // 
            // radPadRight
            // 
            this.radPadRight.AutoSize = true;
            this.radPadRight.Checked = true;
            this.radPadRight.Location = new System.Drawing.Point(221, 49);
            this.radPadRight.Name = "radPadRight";
            this.radPadRight.Size = new System.Drawing.Size(50, 17);
            this.radPadRight.TabIndex = 19;
            this.radPadRight.TabStop = true;
            this.radPadRight.Text = "Right";
            this.radPadRight.UseVisualStyleBackColor = true;
            // 
            // numFixedLength
            // 
            this.numFixedLength.Location = new System.Drawing.Point(113, 20);
            this.numFixedLength.Maximum = new decimal(new int[] {32767, 0, 0, 0});
            this.numFixedLength.Minimum = new decimal(new int[] { 1, 0, 0, 0});
            this.numFixedLength.Name = "numFixedLength";
            this.numFixedLength.Size = new System.Drawing.Size(68, 20);
            this.numFixedLength.TabIndex = 16;
            this.numFixedLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numFixedLength.Value = new decimal(new int[] { 5, 0, 0, 0});
            this.numFixedLength.ValueChanged += this.OnChanged;
            // 
            // radPadLeft
            // 
            this.radPadLeft.AutoSize = true;
            this.radPadLeft.Location = new System.Drawing.Point(150, 49);
            this.radPadLeft.Name = "radPadLeft";
            this.radPadLeft.Size = new System.Drawing.Size(43, 17);
            this.radPadLeft.TabIndex = 18;
            this.radPadLeft.Text = "Left";
            this.radPadLeft.UseVisualStyleBackColor = true;
            this.radPadLeft.CheckedChanged += this.OnChanged;
            // 
            // lblPad
            // 
            this.lblPad.Location = new System.Drawing.Point(33, 51);
            this.lblPad.Name = "lblPad";
            this.lblPad.Size = new System.Drawing.Size(101, 15);
            this.lblPad.TabIndex = 11;
            this.lblPad.Text = "Pad Space:";
            this.lblPad.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CogIOFormatStringCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlHolder);
            this.Name = "CogIOFormatStringCtl";
            this.Size = new System.Drawing.Size(368, 89);
            this.pnlHolder.ResumeLayout(false);
            this.pnlHolder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFixedLength)).EndInit();
            this.ResumeLayout(false);

        }

        private IContainer components = null;
        private Panel pnlHolder;
        private Label lblPad;
        private NumericUpDown numFixedLength;
        private RadioButton radPadRight;
        private RadioButton radPadLeft;
        private CheckBox chkFixedLength;

        #endregion
    }
}
