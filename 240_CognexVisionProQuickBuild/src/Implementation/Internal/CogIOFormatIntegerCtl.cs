/*
 * Edits the layout of an integer field as a format expression. It offers a fixed-length checkbox,
 * a length box, a pad choice of space or zero, and a left or right side. The FormatString getter
 * builds the expression from these controls, and its setter parses an expression back into them
 * through CogIOStreamFormatter while holding back FormatStringChanged. Every control change goes
 * through OnChanged, which raises FormatStringChanged and then runs UpdateControls to keep the
 * enabled and checked states consistent. GetFormattedString and DisplayFormatString wrap the
 * current expression as Integer(...) to format a value or describe the layout.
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
    /// Summary description for CogIOFormatIntegerCtl.
    /// </summary>
    public class CogIOFormatIntegerCtl : System.Windows.Forms.UserControl, IFormatStringCtrl
    {
        /// <summary>
        /// Set by the FormatString setter so that the control changes it makes don't each raise
        /// FormatStringChanged; it is cleared before the setter raises the event itself.
        /// </summary>
        private bool shouldDisableChangeEvent;
        /// <summary>
        /// The localized pad names fill cboPad and are also compared against its Text to pick the
        /// pad character, so the list items and these fields must be the same strings.
        /// </summary>
        private readonly string _zero = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatPadZero");
        private readonly string _space = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatPadSpace");

        public CogIOFormatIntegerCtl()
        {
            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();

            // Replaces the designer's three items, so the combo holds only the two localized names
            // that the getter and setter compare against.
            this.cboPad.Items.Clear();
            this.cboPad.Items.AddRange(new string[] {this._space, this._zero});

            this.chkFixedLength.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatFixedLength");
            this.lblPad.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatPadLabel");
            this.radPadLeft.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatPadLeft");
            this.radPadRight.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatPadRight");

            // Space padding is the default; it is selected before the handlers are attached, so no
            // change event fires during construction.
            this.cboPad.SelectedIndex = 0;

            this.chkFixedLength.CheckedChanged += OnChanged;
            this.cboPad.SelectedIndexChanged += OnChanged;
            this.radPadLeft.CheckedChanged += OnChanged;
            this.numFixedLength.ValueChanged += OnChanged;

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
            return Text;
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
            this.numFixedLength.Enabled = this.chkFixedLength.Checked;
            this.cboPad.Enabled = this.chkFixedLength.Checked;
            this.radPadLeft.Enabled = this.cboPad.Enabled;
            // Zero padding is only offered on the left: choosing zero disables Right, and the next
            // line then forces Left on.
            this.radPadRight.Enabled = this.cboPad.Enabled && !this.cboPad.Text.Equals(this._zero);
            this.radPadLeft.Checked = !this.radPadRight.Enabled || this.radPadLeft.Checked;
            this.radPadRight.Checked = !this.radPadLeft.Checked;
        }

        public string FormatString
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                int len = (int) this.numFixedLength.Value;
                string pad = this.cboPad.Text;
                // Produces sign, length, pad token and a trailing ",0". For example, fixed length
                // 5 with zero padding on the left gives "5,0,0", and an unchecked length with
                // space padding gives "0,#,0", whatever the length box shows.
                sb.AppendFormat("{0}{1}", (this.radPadLeft.Checked ? "" : "-"), (this.chkFixedLength.Checked ? len : 0));

                if (pad.Equals(this._space))
                    sb.Append(",#");
                else if (pad.Equals(this._zero))
                    sb.Append(",0");
                sb.Append(",0");
                return sb.ToString();
            }
            set
            {
                // Held for the whole setter, because assigning the controls fires their own
                // handlers, which still run UpdateControls but must not raise FormatStringChanged.
                this.shouldDisableChangeEvent = true;

                // An expression equal to the current one is not reparsed, but the event at the end
                // still fires.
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

                        // NumericUpDown's Minimum here is 1, so a parsed length of 0 (not fixed)
                        // is shown as 1; the unchecked box still makes the getter write 0.
                        this.numFixedLength.Value = len > this.numFixedLength.Minimum ? (decimal)len : this.numFixedLength.Minimum;

                        // Any other pad character leaves the current pad selection unchanged.
                        if (padChar.Equals("#"))
                            this.cboPad.SelectedItem = this._space;
                        else if (padChar.Equals("0"))
                            this.cboPad.SelectedItem = this._zero;

                        // Only Left is assigned; UpdateControls below derives Right from it and
                        // may force Left back on if zero padding is selected.
                        this.radPadLeft.Checked = padLeft;

                    }
                }

                this.shouldDisableChangeEvent = false;

                this.UpdateControls();
                // Raises FormatStringChanged once for the whole assignment, now that the flag is
                // cleared.
                this.OnChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler FormatStringChanged;

        public string GetFormattedString(object value)
        {
            string formattedString = "";
            // The formatter expects the expression wrapped as Integer(...); if none can be built,
            // an empty string is returned.
            CogIOStreamFormatter io = CogIOStreamFormatter.CreateFormatter(string.Format("Integer({0})", this.FormatString));
            if (io != null)
                formattedString = io.ToString(value);

            return formattedString;
        }

        public string DisplayFormatString
        {
            get
            {
                // Fallback text when the wrapped expression yields no formatter.
                string displayStr = "Integer";
                CogIOStreamFormatter io = CogIOStreamFormatter.CreateFormatter(string.Format("Integer({0})", this.FormatString));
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
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkFixedLength = new System.Windows.Forms.CheckBox();
            this.radPadRight = new System.Windows.Forms.RadioButton();
            this.radPadLeft = new System.Windows.Forms.RadioButton();
            this.numFixedLength = new System.Windows.Forms.NumericUpDown();
            this.cboPad = new System.Windows.Forms.ComboBox();
            this.lblPad = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFixedLength)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chkFixedLength);
            this.panel2.Controls.Add(this.radPadRight);
            this.panel2.Controls.Add(this.radPadLeft);
            this.panel2.Controls.Add(this.numFixedLength);
            this.panel2.Controls.Add(this.cboPad);
            this.panel2.Controls.Add(this.lblPad);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(368, 89);
            this.panel2.TabIndex = 11;
            // 
            // chkFixedLength
            // 
            this.chkFixedLength.Location = new System.Drawing.Point(10, 20);
            this.chkFixedLength.Name = "chkFixedLength";
            this.chkFixedLength.Size = new System.Drawing.Size(99, 19);
            this.chkFixedLength.TabIndex = 19;
            this.chkFixedLength.Text = "Fixed length:";
            this.chkFixedLength.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkFixedLength.UseVisualStyleBackColor = true;
            // 
            // radPadRight
            // 
            this.radPadRight.AutoSize = true;
            this.radPadRight.Location = new System.Drawing.Point(298, 46);
            this.radPadRight.Name = "radPadRight";
            this.radPadRight.Size = new System.Drawing.Size(50, 17);
            this.radPadRight.TabIndex = 19;
            this.radPadRight.Text = "Right";
            this.radPadRight.UseVisualStyleBackColor = true;
            // 
            // radPadLeft
            // 
            this.radPadLeft.AutoSize = true;
            this.radPadLeft.Checked = true;
            this.radPadLeft.Location = new System.Drawing.Point(239, 46);
            this.radPadLeft.Name = "radPadLeft";
            this.radPadLeft.Size = new System.Drawing.Size(43, 17);
            this.radPadLeft.TabIndex = 18;
            this.radPadLeft.TabStop = true;
            this.radPadLeft.Text = "Left";
            this.radPadLeft.UseVisualStyleBackColor = true;
            // 
            // numFixedLength
            // 
            this.numFixedLength.Location = new System.Drawing.Point(109, 19);
            this.numFixedLength.Maximum = new decimal(new int[] {32767,0,0,0});
            this.numFixedLength.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.numFixedLength.Name = "numFixedLength";
            this.numFixedLength.Size = new System.Drawing.Size(68, 20);
            this.numFixedLength.TabIndex = 16;
            this.numFixedLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numFixedLength.Value = new decimal(new int[] {5, 0, 0, 0});
            // 
            // cboPad
            // 
            this.cboPad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPad.FormattingEnabled = true;
            this.cboPad.Items.AddRange(new object[] {
            "(None)",
            "Space",
            "Zero"});
            this.cboPad.Location = new System.Drawing.Point(109, 43);
            this.cboPad.Name = "cboPad";
            this.cboPad.Size = new System.Drawing.Size(113, 21);
            this.cboPad.TabIndex = 12;
            // 
            // lblPad
            // 
            this.lblPad.AutoSize = true;
            this.lblPad.Location = new System.Drawing.Point(74, 46);
            this.lblPad.Name = "lblPad";
            this.lblPad.Size = new System.Drawing.Size(29, 13);
            this.lblPad.TabIndex = 11;
            this.lblPad.Text = "Pad:";
            // 
            // CogIOFormatIntegerCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Name = "CogIOFormatIntegerCtl";
            this.Size = new System.Drawing.Size(368, 89);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFixedLength)).EndInit();
            this.ResumeLayout(false);

        }

        private IContainer components = null;
        private Panel panel2;
        private ComboBox cboPad;
        private Label lblPad;
        private NumericUpDown numFixedLength;
        private RadioButton radPadRight;
        private CheckBox chkFixedLength;
        private RadioButton radPadLeft;

        #endregion
    }
}
