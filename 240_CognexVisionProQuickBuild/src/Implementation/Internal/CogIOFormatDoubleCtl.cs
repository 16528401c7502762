/*
 * Builds a compact format string for doubles from a set of WinForms inputs (decimal places, fixed
 * length, pad character, justification) and parses such a string back into those inputs. Every
 * input's change event runs OnChanged, which raises FormatStringChanged and re-applies
 * UpdateControls' enabling rules. The FormatString setter suppresses those events while it loads
 * values, then raises a single FormatStringChanged at the end. GetFormattedString and
 * DisplayFormatString wrap the current string as "Double(...)" and hand it to
 * CogIOStreamFormatter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.IO;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// Different UI elements that are optionally enabled based on
    /// the choice here, all for defining how to translate values
    /// to strings
    /// </summary>
    public class CogIOFormatDoubleCtl : UserControl, IFormatStringCtrl
    {
        /// <summary>
        /// True only while the FormatString setter is writing into the child controls, so each
        /// control change it causes doesn't raise its own FormatStringChanged.
        /// </summary>
        private bool shouldDisableChangeEvent;

        #region Designer fields

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton radPadLeft;
        private System.Windows.Forms.ComboBox cboPad;
        private System.Windows.Forms.Label lblPad;
        private System.Windows.Forms.RadioButton radPadRight;
        private System.Windows.Forms.CheckBox chkFixedLength;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.NumericUpDown numFixedLength;
        private System.Windows.Forms.NumericUpDown numDecimalPlaces;
        private System.Windows.Forms.Label lblDecimalPlace;

        #endregion

        /// <summary>
        /// These localized strings serve as the combo box items and as the comparison keys in
        /// UpdateControls and FormatString, so the items must stay exactly these instances' text.
        /// </summary>
        private readonly string _zero = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys.RkCogIOFormatPadZero);
        private readonly string _space = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys.RkCogIOFormatPadSpace);


        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public CogIOFormatDoubleCtl()
            : base()
        {
            InitializeComponent();

            // Replaces the designer's three placeholder items with the two localized ones, so
            // index 0 is the space pad.
            cboPad.Items.Clear();
            cboPad.Items.AddRange(new string[] { _space, _zero });
            cboPad.SelectedIndex = 0;

            lblDecimalPlace.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys.RkCogIOFormatDecimalPlaces);
            chkFixedLength.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys.RkCogIOFormatFixedLength);
            lblPad.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys.RkCogIOFormatPadLabel);
            radPadLeft.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys.RkCogIOFormatPadLeft);
            radPadRight.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys.RkCogIOFormatPadRight);
            // Handlers are attached after the initial selection and texts are set, so construction
            // raises no FormatStringChanged; radPadRight needs no handler because it shares
            // radPadLeft's panel and flips with it.
            numDecimalPlaces.ValueChanged += new EventHandler(OnChanged);
            chkFixedLength.CheckedChanged += new EventHandler(OnChanged);
            cboPad.SelectedIndexChanged += new EventHandler(OnChanged);
            radPadLeft.CheckedChanged += new EventHandler(OnChanged);
            numFixedLength.ValueChanged += new EventHandler(OnChanged);
            UpdateControls();
        }


        /// <summary>
        /// Even handler for property changes
        /// </summary>
        /// <param name="sender">Triggering control</param>
        /// <param name="e">Eventargs</param>
        void OnChanged( object sender, EventArgs e )
        {
            // UpdateControls still runs while events are suppressed, so enabling rules hold during
            // a load.
            if (!shouldDisableChangeEvent && FormatStringChanged != null)
                FormatStringChanged(this, EventArgs.Empty);

            UpdateControls();
        }

        #endregion

        #region Override

        /// <summary>
        /// Uses the underlying control's text string
        /// </summary>
        /// <returns>Returns the text associated with this control</returns>
        public override string ToString()
        {
            return Text;
        }

        /// <summary>
        /// Sets and retrieves the text associated with this control
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        #endregion

        #region Private business logic

        /// <summary>
        /// Updates the state of the other controls depending on the state of the check box.
        /// </summary>
        void UpdateControls()
        {
            // Fixed length unchecked disables the pad inputs, which disables Right and forces Left
            // checked; Zero padding likewise disables Right, so zero padding always pairs with
            // left.
            numFixedLength.Enabled = chkFixedLength.Checked;
            cboPad.Enabled = chkFixedLength.Checked;
            radPadLeft.Enabled = cboPad.Enabled;
            radPadRight.Enabled = cboPad.Enabled && !cboPad.Text.Equals(_zero);
            // Changing Checked here raises radPadLeft.CheckedChanged and re-enters this method
            // through OnChanged; the second pass assigns identical values, so the recursion stops.
            radPadLeft.Checked = !radPadRight.Enabled || radPadLeft.Checked;
            radPadRight.Checked = !radPadLeft.Checked;
        }
        #endregion

        #region IFormatStringCtrl Members

        /// <summary>
        /// Returns the format string used to represent this object.
        /// Easier way of uniquely representing data.
        /// This is what is available to the developers for serialization
        /// </summary>
        public string FormatString
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                bool isLeft = false;
                // An unchecked box yields 0 regardless of the spinner, whose minimum is 1.
                int fixedLength = (chkFixedLength.Checked) ? (int)numFixedLength.Value : 0;
                string padding = cboPad.Text;

                
                //actually we always want to set FixedLength
                //check the box first otherwise use 0 as the fixed length
                if (fixedLength > 0)
                {
                    // A leading "-" marks right padding. Example: length 8, Space, Right, 2
                    // decimals gives "-8,#,0,2"; length 8 with Zero gives "8,0,0,2", since Zero
                    // forces Left.
                    sb.AppendFormat("{1}{0}", (chkFixedLength.Checked) ? fixedLength : 0,
                        (radPadLeft.Checked) ? "" : "-");
                }
                else
                {
                    // With no fixed length the first field is 0, e.g. "0,#,0,2" for the defaults.
                    sb.AppendFormat("0");
                }

                if (padding.Equals(_space) || padding.Equals(_zero))
                {
                    // Space is written as '#' and Zero as '0', the same characters the setter maps
                    // back to the combo items.
                    sb.AppendFormat(",{0}", (padding.Equals(_zero))?'0':'#');
                }
                else
                {
                    sb.AppendFormat(",{0}", cboPad.Text);
                }

                if (isLeft)
                {
                    sb.Append(",1");
                }
                else
                {
                    sb.Append(",0");
                }

                // The spinner is limited to 0 through 12 by InitializeComponent.
                sb.AppendFormat(",{0}", (int)numDecimalPlaces.Value);

                return sb.ToString();
            }
            set
            {
                //won't require the other controls to set the format state
                shouldDisableChangeEvent = true;
                // Equal strings skip parsing, but the event below still fires once.
                if (value != FormatString)
                {
                    CogIOStreamFormatter formatter = CogIOStreamFormatter.CreateFormatter(value);
                    if (formatter != null)
                    {
                        int fixedLength = 0;
                        bool isLeftJustified = false;
                        string paddingCharacter = "";

                        bool exponentialForm = false;
                        int decimalPlace = 0;

                        // ParsingFormatExpression fills these locals from the parsed expression;
                        // their initial values are what remain if it leaves any untouched.
                        formatter.ParsingFormatExpression(ref fixedLength, ref isLeftJustified,
                            ref paddingCharacter, ref exponentialForm, ref decimalPlace);

                        chkFixedLength.Checked = fixedLength > 0;
                        // Clamped to the spinner's minimum of 1 because NumericUpDown throws for
                        // values below Minimum; a length of 0 arrives here as 1 with the box
                        // unchecked.
                        numFixedLength.Value = (fixedLength > numFixedLength.Minimum) ? fixedLength : numFixedLength.Minimum;

                        // Any other padding character leaves the current combo selection
                        // unchanged.
                        if (paddingCharacter.Equals("#"))
                        {
                            cboPad.SelectedItem = _space;
                        }
                        else if (paddingCharacter.Equals("0"))
                        {
                            cboPad.SelectedItem = _zero;
                        }

                        radPadLeft.Checked = isLeftJustified;
                        // The value must lie within the spinner's 0 to 12 range, or NumericUpDown
                        // throws ArgumentOutOfRangeException.
                        numDecimalPlaces.Value = decimalPlace;
                    }
                }
                shouldDisableChangeEvent = false;
                // Runs after the flag is cleared, so radio changes it forces may raise
                // FormatStringChanged before the explicit call below.
                UpdateControls();

                // Raises FormatStringChanged once for the whole load and re-applies the enabling
                // rules.
                OnChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Informs anyone interested that the format string has changed
        /// </summary>
        public event EventHandler FormatStringChanged;

        #endregion

        #region IDataFormat Members

        /// <summary>
        /// Returns a string representation of the particular data value given based
        /// on the use mapping to complete the conversion
        /// </summary>
        /// <param name="value">Data to be converted</param>
        /// <returns>Double formatted to the specific length, padding, justification, and
        /// decimal place as specified in the FormatString</returns>
        public string GetFormattedString(object value)
        {
            string rval = "";

            // Wraps the current string, e.g. "Double(-8,#,0,2)"; if no formatter is created the
            // result stays empty.
            CogIOStreamFormatter formatter = CogIOStreamFormatter.CreateFormatter(string.Format("Double({0})", FormatString));
            if (formatter != null)
                rval = formatter.ToString(value);

            return rval;
        }

        #endregion

        #region IFormatStringCtrl Members


        /// <summary>
        /// Returns a strign representation of the format for a user friendly display
        /// </summary>
        public string DisplayFormatString
        {
            get
            {
                // Returned unchanged when CogIOStreamFormatter.CreateFormatter returns null for
                // the wrapped string.
                string rval = "Double";

                CogIOStreamFormatter formatter = CogIOStreamFormatter.CreateFormatter(string.Format("Double({0})", FormatString));
                if (formatter != null)
                    rval = formatter.DisplayString;

                return rval;
            }
            //nothing is currently different or more informative, but the interface is still there
            set { this.FormatString = value; }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when non-null; the designer code shown never assigns it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.radPadLeft = new System.Windows.Forms.RadioButton();
            this.cboPad = new System.Windows.Forms.ComboBox();
            this.lblPad = new System.Windows.Forms.Label();
            this.radPadRight = new System.Windows.Forms.RadioButton();
            this.chkFixedLength = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.numDecimalPlaces = new System.Windows.Forms.NumericUpDown();
            this.lblDecimalPlace = new System.Windows.Forms.Label();
            this.numFixedLength = new System.Windows.Forms.NumericUpDown();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDecimalPlaces)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFixedLength)).BeginInit();
            this.SuspendLayout();
            // 
            // radPadLeft
            // 
            this.radPadLeft.AutoSize = true;
            this.radPadLeft.Location = new System.Drawing.Point(236, 62);
            this.radPadLeft.Name = "radPadLeft";
            this.radPadLeft.Size = new System.Drawing.Size(43, 17);
            this.radPadLeft.TabIndex = 18;
            this.radPadLeft.Text = "Left";
            this.radPadLeft.UseVisualStyleBackColor = true;
            // 
            // cboPad
            // 
            this.cboPad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPad.FormattingEnabled = true;
            this.cboPad.Items.AddRange(new object[] {
            "(None)",
            "Space",
            "Zero"});
            this.cboPad.Location = new System.Drawing.Point(114, 59);
            this.cboPad.Name = "cboPad";
            this.cboPad.Size = new System.Drawing.Size(113, 21);
            this.cboPad.TabIndex = 12;
            // 
            // lblPad
            // 
            this.lblPad.AutoSize = true;
            this.lblPad.Location = new System.Drawing.Point(79, 64);
            this.lblPad.Name = "lblPad";
            this.lblPad.Size = new System.Drawing.Size(29, 13);
            this.lblPad.TabIndex = 11;
            this.lblPad.Text = "Pad:";
            // 
            // radPadRight
            // 
            this.radPadRight.AutoSize = true;
            this.radPadRight.Checked = true;
            this.radPadRight.Location = new System.Drawing.Point(300, 62);
            this.radPadRight.Name = "radPadRight";
            this.radPadRight.Size = new System.Drawing.Size(50, 17);
            this.radPadRight.TabIndex = 19;
            this.radPadRight.TabStop = true;
            this.radPadRight.Text = "Right";
            this.radPadRight.UseVisualStyleBackColor = true;
            // 
            // chkFixedLength
            // 
            this.chkFixedLength.AutoSize = true;
            this.chkFixedLength.Location = new System.Drawing.Point(18, 35);
            this.chkFixedLength.Name = "chkFixedLength";
            this.chkFixedLength.Size = new System.Drawing.Size(86, 17);
            this.chkFixedLength.TabIndex = 19;
            this.chkFixedLength.Text = "Fixed length:";
            this.chkFixedLength.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.numDecimalPlaces);
            this.panel2.Controls.Add(this.lblDecimalPlace);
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
            this.panel2.TabIndex = 12;
            // 
            // numDecimalPlaces
            // 
            this.numDecimalPlaces.Location = new System.Drawing.Point(114, 8);
            this.numDecimalPlaces.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numDecimalPlaces.Name = "numDecimalPlaces";
            this.numDecimalPlaces.Size = new System.Drawing.Size(53, 20);
            this.numDecimalPlaces.TabIndex = 22;
            this.numDecimalPlaces.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numDecimalPlaces.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // lblDecimalPlace
            // 
            this.lblDecimalPlace.Location = new System.Drawing.Point(3, 9);
            this.lblDecimalPlace.Name = "lblDecimalPlace";
            this.lblDecimalPlace.Size = new System.Drawing.Size(105, 19);
            this.lblDecimalPlace.TabIndex = 21;
            this.lblDecimalPlace.Text = "Decimal places:";
            this.lblDecimalPlace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numFixedLength
            // 
            this.numFixedLength.Location = new System.Drawing.Point(114, 34);
            this.numFixedLength.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numFixedLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFixedLength.Name = "numFixedLength";
            this.numFixedLength.Size = new System.Drawing.Size(68, 20);
            this.numFixedLength.TabIndex = 16;
            this.numFixedLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numFixedLength.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // CogIOFormatDoubleCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Name = "CogIOFormatDoubleCtl";
            this.Size = new System.Drawing.Size(368, 89);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDecimalPlaces)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFixedLength)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
