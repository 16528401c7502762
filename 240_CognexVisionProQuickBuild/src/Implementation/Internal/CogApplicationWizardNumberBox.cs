#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Globalization;
#endregion

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    public class CogApplicationWizardNumberBox : TextBox
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CogApplicationWizardNumberBox"/> class.
        /// </summary>
        public CogApplicationWizardNumberBox()
        {
            InitializeComponent();
        }

        // Clean up any resources being used.
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2002:DoNotLockOnObjectsWithWeakIdentity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets or sets the decimal places to display when the control is not focused.
        /// </summary>
        [DefaultValue(3)]
        public int DecimalPlaces
        {
            get { return _decimalPlaces; }
            set
            {
                if (value != _decimalPlaces)
                {
                    if (value < 0)
                        throw new ArgumentOutOfRangeException("value", value, "Must be greater than or equal to zero");

                    _decimalPlaces = value;
                    // Redraws at once so the new precision shows without waiting for a focus
                    // change.
                    SetBaseText(FormatForDisplay(_value, Focused));
                }
            }
        }
        /// <summary>
        /// Gets the text associated with this control
        /// </summary>
        public override string Text
        {
            get
            {
                // While SetBaseText runs, callers and the base class see the displayed text;
                // otherwise Text returns the unrounded number.
                if (_settingBaseText)
                    return base.Text;

                return _value.ToString();
            }
            set
            {
                // base.Text is the text as it appears in the textbox
                //   it should be formatted for display
                // this.Text is the un-displayed text - just the number...

                double dbl;
                // Text that does not parse leaves _value unchanged, and the display is then
                // rebuilt from the old value.
                if (double.TryParse(value, NumberStyles.Float, NumberFormatInfo.CurrentInfo, out dbl))
                    _value = dbl;

                // The display is rebuilt only while the value differs from the last value reported
                // through OnTextChanged, or before any value has been reported.
                if(_previousValue == null || !object.Equals(_value, _previousValue))
                {
                    string newTextToDisplay = FormatForDisplay(_value, Focused);
                    if(base.Text != newTextToDisplay)
                    {
                        SetBaseText(newTextToDisplay);
                    }
                    else
                        OnTextChanged(EventArgs.Empty); // just in case - do we need this?
                }
            }
        }


        #region Overrides

        /// <summary>
        /// GotFocus Raises the control.
        /// </summary>
        /// <param name="e">GotFocus The control.</param>
        protected override void OnGotFocus(EventArgs e)
        {
            string newTextToDisplay = FormatForDisplay(_value, true);
            if (base.Text != newTextToDisplay)
                SetBaseText(newTextToDisplay);

            base.OnGotFocus(e);
        }
        /// <summary>
        /// LostFocus Raises the control.
        /// </summary>
        /// <param name="e">LostFocus The control.</param>
        protected override void OnLostFocus(EventArgs e)
        {
            string newTextToDisplay = FormatForDisplay(_value, false);
            if (base.Text != newTextToDisplay)
                SetBaseText(newTextToDisplay);

            base.OnLostFocus(e);
        }
        /// <summary>
        /// OnTextChanged This will be raised whenever the text is set through this (numeric text box) class
        /// or through base.Text - our setter will be called when we're focused.
        /// </summary>
        /// <param name="e">TextChanged This will be raised whenever the text is set through this (numeric text box) class
        /// or through base.Text - our setter will be called when we're focused.The control.</param>
        protected override void OnTextChanged(EventArgs e)
        {
            // check for value, if it changed, raise even...
            double dbl;
            // The typed text is parsed into _value only while focused; unfocused text is rounded
            // for display and must not overwrite the stored value.
            if (Focused && double.TryParse(base.Text, NumberStyles.Float, NumberFormatInfo.CurrentInfo, out dbl))
            {
                _value = dbl;
            }

            // TextChanged is raised only when the numeric value changes, not on every formatting
            // change, so focus changes that only redraw the text do not raise it.
            if (_previousValue == null || !object.Equals(_value, _previousValue))
            {
                _previousValue = _value;
                base.OnTextChanged(e);
            }
        }


        #endregion

        // Private Methods
        void SetBaseText(string value)
        {
            // base.Text is the text as it appears in the textbox
            //   it should be formatted for display
            // this.Text is the un-displayed text - just the number...
            try
            {
                // The flag makes the Text getter return base.Text while the base class assigns it,
                // and the finally block clears it even when the assignment throws.
                _settingBaseText = true;
                base.Text = value;
            }
            finally
            {
                _settingBaseText = false;
            }
        }

        /// <summary>
        /// Focused shows the full value for editing. Unfocused rounds to _decimalPlaces and drops
        /// trailing zeros, then a trailing point; for example 2.5000 with 3 places shows as "2.5"
        /// and 4.0 shows as "4".
        /// </summary>
        string FormatForDisplay(double value, bool focused)
        {
            if (focused)
                return value.ToString();

            // The trim is done on '0' and '.' only, so under a culture whose decimal separator is
            // not '.' the separator is left in place (for example "4,").
            string s = value.ToString(string.Format("f{0}", _decimalPlaces));
            if (_decimalPlaces > 0)
                s = s.TrimEnd(new char[] { '0' });
            return s.TrimEnd(new char[] { '.' });
        }

        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #region Private Data

        // Private Data
        System.ComponentModel.Container components;
        /// <summary>
        /// Shown before any value is set; _previousValue stays null until the first TextChanged is
        /// raised.
        /// </summary>
        double _value = -1.0;
        object _previousValue;
        bool _settingBaseText = false;
        int _decimalPlaces = 3; // for display when window unfocused

        #endregion
    }
}
