namespace Cognex.InSight.Controls.UI
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.UI;

    using Cognex.InSight.Controls.UI.Theme;

    /// <summary>
    /// Provides a numeric edit control.
    /// </summary>
    public class NumericEdit : RadSpinEditor, ICognexControl
    {
        // Cached to avoid unnecessary lookups.
        static private readonly string CachedThemeClassName;

        private bool mTextChanging;
        private bool mInTextChangedEvent;
        private bool mIgnoreCursorCheck;
        private bool mValueChanging;

        private readonly DeferredAction mStretchTextBoxItem;

        static NumericEdit()
        {
            CachedThemeClassName = typeof(RadSpinEditor).FullName;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public NumericEdit()
        {
            this.mStretchTextBoxItem = new DeferredAction(this.StretchTextBoxItem);
            // The stretch is deferred until the spin element can be used; it makes the text box
            // fill the editor's height.
            this.mStretchTextBoxItem.Invoke();

            this.MinimumSize = new System.Drawing.Size(20, 20);
        }

        private void StretchTextBoxItem()
        {
            this.SpinElement.TextBoxItem.StretchVertically = true;
        }

        /// <summary>
        /// Gets or sets the fully qualified name of the class that provides the themeing for this control.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            get
            {
                return CachedThemeClassName;
            }

            set
            {
                // No-op
            }
        }

        /// <summary>
        /// Indicates if the control should auto commit changes made in the underlying text box.
        /// </summary>
        [DefaultValue(false)]
        public bool AutoCommitOnTextChanged { get; set; }

        /// <summary>
        /// Indicates if the control should auto commit changes made in the underlying text box when ENTER is hit
        /// </summary>
        [DefaultValue(false)]
        public bool AllowEnterKey { get; set; }

        /// <summary>
        /// gets or sets if the contents of the control are displayed in Hexadecimal or Decimal
        /// </summary>
        public new bool Hexadecimal
        { 
            get
            {
                return base.Hexadecimal;
            }
            set
            {
                this.SuspendDrawing();
                // The value is saved and restored around the format switch, so changing between
                // decimal and hex display keeps the number.
                decimal oldValue = base.Value; 
                base.Hexadecimal = value;
                base.Value = oldValue;
                this.ResumeDrawing();
            }
        }
        
        /// <summary>
        /// Overriden to select all text when the control receives the focus.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            this.SelectAllText();
        }
        
        protected override void WndProc(ref Message m)
        {
            // This runs on every window message and is guarded against re-entry by
            // mIgnoreCursorCheck.
            this.RemoveHighlightRectangle();
            base.WndProc(ref m);
        }

        /// <summary>
        /// Overriden to validate the text on enter (DevTOP 795969)
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Return && AllowEnterKey)
            {
                // Enter commits the typed text. Returning true keeps the key from reaching the
                // form's default button.
                this.SpinElement?.Validate();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// DevTop 745064
        /// When the user enters focus on the NumericUpDown the input box is filled with an highlighted border.
        /// This border remains when the user changes the tabs and there is no way to remove it.
        /// The problem does not exists when the property HotKeyEnabled is set to false.
        /// </summary>
        private void RemoveHighlightRectangle()
        {
            if (this.mIgnoreCursorCheck)
            {
                return;
            }

            this.mIgnoreCursorCheck = true;
            // The mouse position is turned into client coordinates and tested against the
            // client rectangle.
            if (!this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition)))
            {
                this.SpinElement.ContainsMouse = false;
            }
            this.mIgnoreCursorCheck = false;
        }

        /// <summary>
        /// Raises the MouseWheel event.
        /// </summary>
        /// <param name="e">The arguments for the event.</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!this.SpinElement.ReadOnly && this.SpinElement.EnableMouseWheel)
            {
                ((HandledMouseEventArgs)e).Handled = true;
            }
        }

        /// <summary>
        /// Raises the TextChanged event and processes the new content.
        /// </summary>
        /// <param name="e">The arguments for the event.</param>
        protected override void OnTextChanged(EventArgs e)
        {
            // While this flag is set, the Value getter reads the text box instead of the stored
            // value, so TextChanged handlers see what was typed.
            this.mInTextChangedEvent = true;
            base.OnTextChanged(e);
            this.ProcessTextChanged();
            this.mInTextChangedEvent = false;
        }

        /// <summary>
        /// Raises the Leave event and commits any changes made to text content.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            this.CommitValue();
        }

        private decimal Clamp(decimal value)
        {
            // Limit input to user-set boundaries
            return Math.Max(this.Minimum, Math.Min(value, this.Maximum));
        }

        private void ProcessTextChanged()
        {
            // Circumvention for issues with web-safe decimal values when AutoCommit = true (i.e. 1.10 will change selection every keystroke)
            // Also won't consider "-" a multiple fire if changing from positive to negative and won't commit if setting the .Value.
            if (this.mTextChanging || !this.AutoCommitOnTextChanged || this.mValueChanging)
            {
                return;
            }
            
            this.CommitValue();
        }

        private string NumericText
        {
            get
            {
                return this.SpinElement.TextBoxItem.TextBoxControl.Text;
            }
            set
            {
                this.SpinElement.TextBoxItem.TextBoxControl.Text = value;  
            }
        }
        
        private bool TryParse(string text, out decimal value)
        {
            value = 0; // default value used for defaulting cases not supported by TryParse
            if (Hexadecimal)
            {
                ulong temp;
                // In hex mode, negative and fractional text never parses, so it is left
                // uncommitted and the text box keeps it as typed.
                if (UInt64.TryParse(text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out temp))
                {
                    value = temp;
                    return true;
                }
            }
            else
            {
                return Decimal.TryParse(text, out value);
            }
            return false;
        }

        private void CommitValue()
        {
            decimal newValue;
            if (this.TryParse(NumericText, out newValue))
            {
                // Clamp to min/max.
                newValue = this.Clamp(newValue);

                // Set value component (RadControl uses NumericUpDown's Update function to handle this normally...)
                if (base.Value != newValue)
                {
                    this.mValueChanging = true;
                    this.Value = newValue;
                    this.mValueChanging = false;
                }

                // Set to front-end text box.
                this.mTextChanging = true;

                if (Hexadecimal)
                {
                    // Hex display casts to UInt64, which assumes a whole, non-negative value.
                    NumericText = String.Format("{0:X}", (UInt64)newValue);
                }
                else
                {
                    NumericText = newValue.ToString();
                }

                this.mTextChanging = false;
            }
        }

        /// <summary>
        /// Overriden to change the text box background color when enabled/disabled
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            this.SpinElement.TextBoxItem.BackColor = Enabled ? ThemeManager.ControlBackgroundColor : ThemeManager.ControlDisabledColor;
        }

        /// <summary>
        /// Selects all text in the control's input text box
        /// </summary>
        public void SelectAllText()
        {
            this.SpinElement.TextBoxItem.SelectAll();
        }

        /// <summary>
        /// Selects specific text in the control's input text box
        /// </summary>
        /// <param name="start">Starting character</param>
        /// <param name="length">Number of characters</param>
        public void Select(int start, int length)
        {
            this.SpinElement.TextBoxItem.Select(start, length);
        }

        /// <summary>
        /// Gets or sets the horizontal alignment of the text in the control's input text box.
        /// </summary>
        public new HorizontalAlignment TextAlign
        {
            get { return this.TextAlignment; }
            set { this.TextAlignment = value; }
        }

        /// <summary>
        /// Indicates the value of the control changed, equal to 'ValueChanged' in this instance of the control
        /// </summary>
        public new event EventHandler TextChanged
        {
            // Subscribers to TextChanged actually receive ValueChanged, so they are not called for
            // each keystroke that does not change the value.
            add { base.ValueChanged += value; }
            remove { base.ValueChanged -= value; }
        }

        /// <summary>
        /// Gets or sets the value based on what is displayed in the input text box. Value is automatically capped
        /// at the boundaries if the displayed text that does not fit within range of the control.
        /// <para>
        /// When enabled, will set the Text and then update the value, thus raising TextChanged then ValueChanged.
        /// </para>
        /// </summary>
        [Bindable(true)]
        [DefaultValue(typeof(decimal), "0")]
        [Category("Data")]
        public new decimal Value
        {
            get
            {
                // Workaround; Stretching the control to remove white space causes spinner to reset invalid values,
                // clearing the mTextChanging but not resetting the textbox value, leaving it invalid. ValidateText
                // via Enter key and ProcessDialogEvent didn't seem to work, so this must suffice.
                int selectionStart = this.SpinElement.TextBoxItem.SelectionStart;
                int selectionLength = this.SpinElement.TextBoxItem.SelectionLength;
                decimal value = mInTextChangedEvent ? TextToValue() : base.Value;
                this.SpinElement.TextBoxItem.SelectionStart = selectionStart;
                this.SpinElement.TextBoxItem.SelectionLength = selectionLength;
                return value;
            }
            set
            {
                // Normal behavior, will set Text and then commit, raising TextChanged then ValueChanged.
                base.Value = value;
            }
        }

        /// <summary>
        /// Takes text from the input text box and clamps it to the boundaries. Returns the current value if it cannot be parsed.
        /// <para>
        /// Will return the minimum if there is no text.
        /// </para>
        /// </summary>
        private decimal TextToValue()
        {
            // This checks the control's Text, not the text box, so empty input gives Minimum. For
            // example, with Minimum 5, clearing the box gives 5.
            if (this.Text == string.Empty)
            {
                return this.Minimum;
            }

            decimal text;
            if (!this.TryParse(NumericText, out text))
            {
                // Text that cannot be parsed, such as a lone "-", keeps the last committed value.
                return base.Value;
            }

            return this.Clamp(text);
        }
    }
}
