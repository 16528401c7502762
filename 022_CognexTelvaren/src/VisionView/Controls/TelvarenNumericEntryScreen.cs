/*
 * A numeric keypad screen for editing a double within a range, kept as one shared static instance.
 * Show rebuilds that instance when the application culture no longer matches the one it captured,
 * calls Initialize, and hands it to a screen container with a close callback that reports Number.
 * Key strip presses are posted as WM_CHAR messages to the entry label. HandleKeyPress builds a
 * text buffer from them, and UpdateControls redraws the text, background and button states from
 * _buffer, _number, _min, _max and _step. OK closes only after ValidateNumber succeeds, while the
 * up/down buttons commit a stepped value at once and report it with the Apply result.
 */
using System;
using System.Globalization;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.VisionView.Controls.Properties;

namespace Cognex.Telvaren.VisionView.Controls
{
    /// <summary>
    /// Used to display a screen which lets the user enter a numeric value.
    /// </summary>
    public class TelvarenNumericEntryScreen : TelvarenScreen
    {
        /// <summary>
        /// Shared instance created when the type loads; Show disposes and replaces it when
        /// TelvarenApplication.Culture differs from the instance's captured _culture.
        /// </summary>
        private static TelvarenNumericEntryScreen __numericEntryScreen = new TelvarenNumericEntryScreen();

        /// <summary>
        /// Callback used to validate the input value.
        /// </summary>
        /// <param name="text">String representation of value to validate.</param>
        /// <returns>Returns an error/invalid message if validation fails. If validation succeeds returns null or
        /// an empty string.</returns>
        public delegate string Validator(string text);

        /// <summary>
        /// Callback used to return the results when the screen is closed.
        /// </summary>
        /// <param name="result">If the user OK'ed the data, will be set to TelvarenDialogResult.OK. Otherwise
        /// set to TelvarenDialogResult.Cancel</param>
        /// <param name="newValue">New value entered by user.</param>
        public delegate void EditCompletedHandler(TelvarenDialogResult result, double newValue);

        /// <summary>
        /// Checked only by ValidateNumber, which passes it the displayed text.
        /// </summary>
        private Validator _numberValidator;
        /// <summary>
        /// Null means nothing has been typed and the label shows _number formatted; non-null holds
        /// the typed characters, at most 12 of them, shown as they stand.
        /// </summary>
        private string _buffer;
        private int _decimalPlaces;
        private double _number;
        /// <summary>
        /// Last committed value: inc/dec step from it, and clearing, failed validation or
        /// backspacing to empty restore it.
        /// </summary>
        private double _activeNumber;
        private double _min;
        private double _max;
        private double _step;
        /// <summary>
        /// Set by Show and cleared in its close callback, so Apply reports from inc/dec reach the
        /// caller only while the screen is open.
        /// </summary>
        EditCompletedHandler _applyChanges;

        /// <summary>
        /// Initializes the TelvarenNumericEntryScreen object.
        /// </summary>
        public TelvarenNumericEntryScreen() : base(false)
        {
            this.InitializeComponent();
            // Right docking holds for a standalone screen; OnScreenContainerChanged switches None
            // to Fill.
            this.Dock = System.Windows.Forms.DockStyle.Right;
        }

        /// <summary>
        /// Take focus when getting the focus.
        /// </summary>
        /// <param name="e">Not used.</param>
        protected override void OnGotFocus(EventArgs e)
        {
            try
            {
                // Focus is moved to the label so typed keys and posted WM_CHAR messages reach its
                // KeyPress and KeyDown handlers; exceptions here are ignored.
                this.txtEntry.Focus();
            }
            catch
            {
                // do nothing
            }
        }

        /// <summary>
        /// Initialize the numeric entry screen
        /// </summary>
        /// <param name="number">Initial number to be displayed.</param>
        /// <param name="min">Minimum allowed value.</param>
        /// <param name="max">Maximum allowed value.</param>
        /// <param name="step">The increment/decrement value to be used when the ++/-- buttons are pressed..</param>
        /// <param name="decimalPlaces">Number of decimal places to be displayed.</param>
        /// <param name="validator">Method used to validate that the input is OK. Will be called whenever the user
        /// closes the screen with the OK key.</param>
        public void Initialize(double number, double min, double max, double step, int decimalPlaces, Validator validator)
        {
            // Negative decimalPlaces counts as 0, which also keeps the decimal key disabled.
            _decimalPlaces = Math.Max(0, decimalPlaces);

            // Reversed bounds are swapped before rounding, so min 5 and max 1 with 0 places give
            // _min 1 and _max 5.
            _min = Math.Round(Math.Min(min, max), _decimalPlaces);
            _max = Math.Round(Math.Max(min, max), _decimalPlaces);
            // The step's sign is dropped and it is rounded to the display precision; a step of
            // -0.25 with 1 place becomes 0.2 under Math.Round's default to-even rounding, and a
            // step that rounds to 0 hides the inc/dec buttons.
            _step = Math.Round(Math.Abs(step), _decimalPlaces);
            _buffer = null;

            // The start value is taken as given, even outside [_min, _max]; only typed values
            // are range-checked.
            _number = number;
            _activeNumber = number;

            _numberValidator = validator;

            try
            {
                // The first character of the culture's separator is used for typing and is also
                // written as the third key of the fourth key strip; if reading it throws, '.' is
                // used.
                _decimalChar = _culture.NumberFormat.NumberDecimalSeparator[0];
            }
            catch
            {
                _decimalChar = '.';
            }
            // Set the negative and decimal keys as available or disabled based different values of min and decimalPlaces
            this.telvarenKeyStrip4.Text = (Double.IsNaN(min) || min < 0 ? "-" : "\t") + this.telvarenKeyStrip4.Text[1] +
                (decimalPlaces > 0 ? _decimalChar : '\t');

            // Runs after all range, step and buffer fields are set, since the button states and
            // text derive from them.
            UpdateControls();
        }

        /// <summary>
        /// Used to show the TelvarenNumericEntryScreen.
        /// </summary>
        /// <param name="parent">Parent container which will display the TelvarenNumericEntryScreen.</param>
        /// <param name="number">Initial number to be displayed.</param>
        /// <param name="min">Minimum allowed value.</param>
        /// <param name="max">Maximum allowed value.</param>
        /// <param name="step">The increment/decrement value to be used when the ++/-- buttons are pressed..</param>
        /// <param name="decimalPlaces">Number of decimal places to be displayed.</param>
        /// <param name="validator">Method used to validate that the input is OK. Will be called whenever the user
        /// closes the screen with the OK key.</param>
        /// <param name="onClosed">Method which will be invoked when the screen is closed.</param>
        public static void Show(ITelvarenScreenContainer parent, double number, double min, double max, double step, int decimalPlaces,
            Validator validator, EditCompletedHandler onClosed)
        {
            // A culture change needs a new instance because _culture is read only once, in the
            // field initializer.
            if (__numericEntryScreen == null || __numericEntryScreen._culture != TelvarenApplication.Culture)
            {
                if (__numericEntryScreen != null)
                {
                    __numericEntryScreen.Dispose();
                    __numericEntryScreen = null;
                }
                __numericEntryScreen = new TelvarenNumericEntryScreen();
            }

            // With no instance the caller still gets one callback, with Abort and the unchanged
            // number.
            if (__numericEntryScreen == null)
            {
                if (onClosed != null)
                {
                    onClosed(TelvarenDialogResult.Abort, number);
                }
                return;
            }

            __numericEntryScreen.Initialize(number, min, max, step, decimalPlaces, validator);
            // Stored before ShowScreen so inc/dec presses can report Apply from the first moment
            // the screen is visible.
            __numericEntryScreen._applyChanges = onClosed;
            parent.ShowScreen(__numericEntryScreen,
                delegate(TelvarenDialogResult result)
                {
                    try
                    {
                        // Cleared before the caller runs, so nothing done in onClosed can trigger
                        // further Apply reports from this screen.
                        __numericEntryScreen._applyChanges = null;
                        if (onClosed != null)
                        {
                            // Number is passed for every result, Cancel included, so callers must
                            // check result before using it; exceptions from the caller are logged,
                            // not rethrown.
                            onClosed(result, __numericEntryScreen.Number);
                        }
                    }
                    catch (Exception e)
                    {
                        TelvarenApplication.LogCriticalException("onClosed", e);
                    }
                });
        }

        /// <summary>
        /// Closes the shared screen with the given result; any exception, such as when it is not
        /// being shown, is swallowed.
        /// </summary>
        public static void Cancel(TelvarenDialogResult result)
        {
            try
            {
                __numericEntryScreen.Close(result);
            }
            catch
            {
                // nothing to do
            }
        }

        /// <summary>
        /// Gets the current numeric value displayed on screen.
        /// </summary>
        public double Number
        {
            get
            {
                return _number;
            }
            private set
            {
                // Out-of-range values are ignored but the display still redraws; with range 0 to
                // 10, typing "12" leaves _number at its old value while the buffer shows "12".
                if (value >= _min && value <= _max)
                {
                    this._number = value;
                }
                UpdateControls();
            }
        }


        private void txtEntry_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // While the screen accepts input, focus is pulled back to the label so keystrokes
                // keep going to it.
                if (AcceptUserInput)
                {
                    this.txtEntry.Focus();
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("txtEntry_LostFocus", ex);
            }
        }

        /// <summary>
        /// Attempts to validate the number displayed.
        /// </summary>
        /// <returns>True if input is valid, otherwise false and error message is displayed.</returns>
        private bool ValidateNumber()
        {
            bool succeeded = true;

            try
            {
                if (_buffer != null)
                {
                    // The buffer is reparsed here because the Number setter may have rejected it;
                    // a buffer of only "-" or only the separator fails to parse and lands in the
                    // catch block.
                    _number = double.Parse(_buffer, _culture);
                }

                // _number was assigned directly above, bypassing the setter, so this check is
                // where out-of-range typed values are caught.
                if (_number > _max || _number < _min)
                {
                    string message = string.Format(Strings.ValueOutOfRange, _number);
                    string heading = string.Format(Strings.EnterANumberBetween, _min, _max);
                    TelvarenMessageBox.Show(this, message, heading, System.Windows.Forms.MessageBoxButtons.OK, null);
                    succeeded = false;
                }

                if (_numberValidator != null)
                {
                    // The validator receives the displayed text, not the parsed double. Any
                    // non-empty return counts as failure.
                    string msg = _numberValidator(this.txtEntry.Text);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        TelvarenMessageBox.Show(this, Strings.InvalidEntry, msg, System.Windows.Forms.MessageBoxButtons.OK, null);
                        succeeded = false;
                    }
                }
            }
            catch
            {
                string heading = string.Format(Strings.EnterANumberBetween, _min, _max);
                TelvarenMessageBox.Show(this, Strings.InvalidEntry, heading, System.Windows.Forms.MessageBoxButtons.OK, null);
                succeeded = false;
            }

            // Any failure discards the typed text and goes back to the last committed value
            // through the setter, which also redraws.
            if (!succeeded)
            {
                // Buffer has problems. Restore original value.
                _buffer = null;
                Number = _activeNumber;
            }

            return succeeded;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // OK with nothing typed closes as Cancel; values reached with inc/dec were already
                // reported through Apply.
                if (_buffer == null || _buffer.Length == 0)
                {
                    Close(TelvarenDialogResult.Cancel);
                    return;
                }

                if (this.ValidateNumber())
                {
                    Close(TelvarenDialogResult.OK);
                }
                else
                {
                    // Focus returns to the label after the message box so the user can keep
                    // typing.
                    this.txtEntry.Focus();
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnOk_Click", ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close(TelvarenDialogResult.Cancel);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnCancel_Click", ex);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Drops typed text and shows the last committed value again.
                _buffer = null;
                Number = _activeNumber;
                UpdateControls();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnClear_Click", ex);
            }
        }

        private void btnInc_Click(object sender, EventArgs e)
        {
            try
            {
                _buffer = null;
                // The step starts from _activeNumber and is clamped to _max; with _activeNumber
                // 9.5, step 1 and max 10 the result is 10.
                if (Number < _max)
                {
                    Number = Math.Min(_max, _activeNumber + _step);
                }
                // Runs even when already at _max, so the Up arrow at the limit still sends an
                // Apply with the unchanged value.
                _activeNumber = Number;
                if (_applyChanges != null) _applyChanges(TelvarenDialogResult.Apply, _activeNumber);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnInc_Click", ex);
            }
        }

        private void btnDec_Click(object sender, EventArgs e)
        {
            try
            {
                _buffer = null;
                if (Number > _min)
                {
                    // Mirrors increment: with _activeNumber 0.5, step 1 and min 0 the result is 0.
                    Number = Math.Max(_min, _activeNumber - _step);
                }
                _activeNumber = Number;
                if (_applyChanges != null) _applyChanges(TelvarenDialogResult.Apply, _activeNumber);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnDec_Click", ex);
            }
        }

        private void SendMyKey(object sender, EventArgs e)
        {
            try
            {
                // Only KeyPressEventArgs carry a character; other event args leave the key at None
                // and nothing is posted.
                System.Windows.Forms.Keys key = 0;
                if (e is System.Windows.Forms.KeyPressEventArgs)
                {
                    key = (System.Windows.Forms.Keys)(e as System.Windows.Forms.KeyPressEventArgs).KeyChar;
                }

                if (key != System.Windows.Forms.Keys.None)
                {
                    // Posting WM_CHAR sends on-screen keys through the same txtEntry_KeyPressed
                    // path as physical keys.
                    TelvarenNativeMethods.PostMessage(this.txtEntry.Handle, TelvarenNativeMethods.WM_CHAR, (int)key, 0);
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("SendMyKey", ex);
            }
        }

        private void grpKeyboard_Resize(object sender, EventArgs e)
        {
            try
            {
                // The keyboard group is capped at 240 pixels wide.
                int groupBoxWidth = Math.Min(this.Width, 240);
                if (groupBoxWidth != this.Width)
                {
                    this.grpKeyboard.Width = groupBoxWidth;
                }

                // Below 480 pixels high, OK and Cancel become icon-only 50x50 squares at the
                // group's bottom-right; emptying their text makes the check false, so this runs
                // once.
                if (this.Height < 480 && this.btnOk.Text.Length > 0)
                {
                    this.btnOk.Text = "";
                    this.btnCancel.Text = "";
                    this.btnOk.ImageAlign = TelvarenAlignment.MiddleCenter;
                    this.btnCancel.ImageAlign = TelvarenAlignment.MiddleCenter;
                    this.btnCancel.Bounds = new System.Drawing.Rectangle(grpKeyboard.Width - 50, grpKeyboard.Height - 50,
                        50, 50);
                    this.btnOk.Bounds = new System.Drawing.Rectangle(grpKeyboard.Width - 100, grpKeyboard.Height - 50, 50, 50);
                    this.btnOk.BringToFront();
                    this.btnCancel.BringToFront();
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("grpKeyboard_Resize", ex);
            }
        }

        /// <summary>
        /// Called when <see cref="TelvarenScreen.ScreenContainer"/> is changed.
        /// </summary>
        protected override void OnScreenContainerChanged()
        {
            // Fill replaces only an unset dock; a dock set elsewhere is kept.
            if (this.Dock == System.Windows.Forms.DockStyle.None)
            {
                this.Dock = System.Windows.Forms.DockStyle.Fill;
            }

            base.OnScreenContainerChanged();
        }

        /// <summary>
        /// Updates displayed numeric value.
        /// </summary>
        private void UpdateControls()
        {
            // Setters and key handlers may call this on the disposed instance that Show replaced.
            if (IsDisposed) return;

            this.btnInc.Visible = this.btnDec.Visible = _step > 0;
            // Inc/dec are disabled while text is being typed, and Clear is enabled only then.
            this.btnInc.Enabled = (_number < _max && _buffer == null);
            this.btnDec.Enabled = (_number > _min && _buffer == null);
            this.btnClear.Enabled = (_buffer != null);

            int decimalPlaces;
            string text;

            if (_buffer == null)
            {
                decimalPlaces = _decimalPlaces;
                // Formats with the configured places, then drops trailing zeros by formatting
                // again with one fewer place, so 1.50 shows "1.5" and 2.00 shows "2", separator
                // included.
                text = _number.ToString("f" + decimalPlaces.ToString(), _culture);

                // Trim trailing zeros.
                while (decimalPlaces > 0 && text[text.Length - 1] == '0')
                {
                    decimalPlaces -= 1;
                    text = _number.ToString("f" + decimalPlaces.ToString(), _culture);
                }

                this.txtEntry.Text = text;
                this.txtEntry.BackColor = TelvarenColors.White;
            }
            else
            {
                this.txtEntry.Text = _buffer;
                // One color is kept when the buffer fails to parse or is out of range; the other
                // is set only when it parses within range; finally applies whichever was chosen.
                TelvarenColor backColor = new TelvarenColor(0xFF, 0xC8, 0xC8);
                try
                {
                    double numberToBeValidated = double.Parse(_buffer, _culture);
                    if (numberToBeValidated >= _min && numberToBeValidated <= _max)
                    {
                        backColor = new TelvarenColor(0xDA, 0xE4, 0xF4);
                    }
                }
                catch
                {
                    //empty block, just don't set color
                }
                finally
                {
                    this.txtEntry.BackColor = backColor;
                }
            }

        }
        private void txtEntry_KeyPressed(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // KeyChar is cast to Keys, so character codes share values with Keys members;
                // Handled is set whatever the result so the label does no input handling of its
                // own.
                HandleKeyPress((System.Windows.Forms.Keys)e.KeyChar);
                e.Handled = true;
                UpdateControls();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("txtEntry_KeyPressed", ex);
            }
        }

        private void txtEntry_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Arrow keys produce no KeyPress character, so they are taken here; all other keys
                // are left for KeyPress.
                if ((e.KeyData == System.Windows.Forms.Keys.Up) || (e.KeyData == System.Windows.Forms.Keys.Down))
                {
                    e.Handled = HandleKeyPress(e.KeyData);
                    UpdateControls();
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("txtEntry_KeyDown", ex);
            }
        }


        /// <summary>
        /// Overwritten by Initialize from the culture.
        /// </summary>
        private char _decimalChar = '.';
        /// <summary>
        /// Captured once per instance; Show compares it with the current application culture.
        /// </summary>
        private CultureInfo _culture = TelvarenApplication.Culture;

        private bool HandleKeyPress(System.Windows.Forms.Keys key)
        {
            bool succeeded = true;

            try
            {
                if (char.IsDigit((char)key))
                {
                    if (_buffer == null)
                    {
                        _buffer = "";
                    }
                    // The 12-character cap counts sign and separator too.
                    if (_buffer.Length < 12)
                    {
                        int decimalIndex = _buffer.IndexOf(_decimalChar);
                        // Digits after the separator are limited to _decimalPlaces; with 2 places,
                        // "3.1" has the separator at 1 and 1 >= 3-2 admits a digit, while "3.14"
                        // gives 1 >= 2 and rejects it.
                        if (decimalIndex < 0 || decimalIndex >= _buffer.Length - _decimalPlaces)
                        {
                            _buffer += ((char)key).ToString();
                            // Goes through the setter, so an out-of-range value leaves _number
                            // unchanged while the buffer keeps the digit.
                            Number = double.Parse(_buffer, _culture);
                        }
                    }
                }
                else
                {
                    switch (key)
                    {
                        // Enter and Escape act exactly like OK and Cancel, including validation.
                        case System.Windows.Forms.Keys.Enter:
                            btnOk_Click(this, EventArgs.Empty);
                            break;
                        case System.Windows.Forms.Keys.Escape:
                            btnCancel_Click(this, EventArgs.Empty);
                            break;
                        case System.Windows.Forms.Keys.Back:
                            if (_buffer != null)
                            {
                                int bufferCount = _buffer.Length;
                                // Removing the only character drops the buffer and restores the
                                // committed value; longer buffers are trimmed without reparsing
                                // _number.
                                if (bufferCount <= 1)
                                {
                                    _buffer = null;
                                    Number = _activeNumber;
                                }
                                else if (bufferCount > 1)
                                {
                                    _buffer = _buffer.Remove(bufferCount - 1, 1);
                                }
                            }
                            break;
                        case System.Windows.Forms.Keys.Insert: // same value as '-'
                            // The minus key toggles a leading sign; on an empty buffer it leaves a
                            // lone "-" that fails to parse until a digit follows.
                            if (string.IsNullOrEmpty(_buffer))
                            {
                                _buffer = "-";
                            }
                            else if (_buffer[0] == '-')
                            {
                                _buffer = _buffer.Remove(0, 1);
                            }
                            else if (_buffer.Length < 12)
                            {
                                _buffer = _buffer.Insert(0, "-");
                            }
                            break;
                        case System.Windows.Forms.Keys.Snapshot: // same value as ','
                        case System.Windows.Forms.Keys.Delete: // same value as '.'
                            // The '.' key always acts as the decimal key, while ',' does so only
                            // when it is the culture's separator; either way the culture's
                            // separator is inserted, and only when decimal places are allowed.
                            if (_decimalPlaces > 0 && ((int)key == _decimalChar || key == System.Windows.Forms.Keys.Delete))
                            {
                                if (string.IsNullOrEmpty(_buffer))
                                {
                                    // A lone separator is not parsed, since it is not yet a
                                    // number.
                                    _buffer = _decimalChar.ToString();
                                }
                                else if (_buffer.IndexOf(_decimalChar) < 0 && _decimalPlaces > 0)
                                {
                                    // A second separator is ignored; "5" becomes "5." which parses
                                    // as 5.
                                    _buffer = _buffer + _decimalChar.ToString();
                                    Number = double.Parse(_buffer, _culture);
                                }
                            }
                            break;
                        case System.Windows.Forms.Keys.Up:
                            btnInc_Click(this, EventArgs.Empty);
                            break;
                        case System.Windows.Forms.Keys.Down:
                            btnDec_Click(this, EventArgs.Empty);
                            break;
                        default:
                            // Unmapped keys return false, which KeyDown reports as unhandled.
                            succeeded = false;
                            break;
                    }
                }
            }
            catch
            {
                // A parse or handler exception counts as failure and skips the redraw here.
                succeeded = false;
            }

            if (succeeded)
            {
                UpdateControls();
            }

            return succeeded;
        }

        /// <summary>
        /// Checks if the buffer contains a digit
        /// </summary>
        /// <returns>false if there is no digit in the buffer.</returns>
        private bool BufferContainsDigit()
        {
            // Returns true at the first digit; null, empty, "-" or a lone separator give false.
            if (!(string.IsNullOrEmpty(_buffer)))
            {
                for (int index = 0; index < _buffer.Length; ++index)
                {
                    if (char.IsDigit(_buffer[index]))
                        return true;
                }
            }
            return false;
        }
        private System.ComponentModel.IContainer components = null;
        private TelvarenButton btnInc;
        private TelvarenButton btnDec;
        private TelvarenLabel txtEntry;
        private TelvarenKeyStrip telvarenKeyStrip1;
        private TelvarenKeyStrip telvarenKeyStrip2;
        private TelvarenKeyStrip telvarenKeyStrip3;
        private TelvarenKeyStrip telvarenKeyStrip4;
        private TelvarenButton btnClear;
        private TelvarenButton btnCancel;
        private TelvarenButton btnOk;
        private TelvarenGroupBox grpKeyboard;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the child controls are left to
            // base.Dispose.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenNumericEntryScreen));
            this.btnInc = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnDec = new Cognex.Telvaren.Controls.TelvarenButton();
            this.txtEntry = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.telvarenKeyStrip1 = new Cognex.Telvaren.Controls.TelvarenKeyStrip();
            this.telvarenKeyStrip2 = new Cognex.Telvaren.Controls.TelvarenKeyStrip();
            this.telvarenKeyStrip3 = new Cognex.Telvaren.Controls.TelvarenKeyStrip();
            this.telvarenKeyStrip4 = new Cognex.Telvaren.Controls.TelvarenKeyStrip();
            this.btnClear = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpKeyboard = new TelvarenGroupBox();
            this.grpKeyboard.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnInc
            // 
            resources.ApplyResources(this.btnInc, "btnInc");
            this.btnInc.AutoRepeatRate = 8;
            this.btnInc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnInc.Border.IndentSize = 0;
            this.btnInc.TelvarenDisabledImage = null;
            this.btnInc.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnInc.DisabledImage = null;
            this.btnInc.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnInc.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.arrowUp;
            this.btnInc.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnInc.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnInc.Latched = false;
            this.btnInc.Name = "btnInc";
            this.btnInc.Pushed = false;
            this.btnInc.PushedBackgroundImage = null;
            this.btnInc.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnInc.TextDecoration.DropShadow = true;
            this.btnInc.Click += new System.EventHandler(this.btnInc_Click);
            // 
            // btnDec
            // 
            resources.ApplyResources(this.btnDec, "btnDec");
            this.btnDec.AutoRepeatRate = 8;
            this.btnDec.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnDec.Border.IndentSize = 0;
            this.btnDec.TelvarenDisabledImage = null;
            this.btnDec.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnDec.DisabledImage = null;
            this.btnDec.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnDec.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.arrowDown;
            this.btnDec.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnDec.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnDec.Latched = false;
            this.btnDec.Name = "btnDec";
            this.btnDec.Pushed = false;
            this.btnDec.PushedBackgroundImage = null;
            this.btnDec.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnDec.TextDecoration.DropShadow = true;
            this.btnDec.Click += new System.EventHandler(this.btnDec_Click);
            // 
            // txtEntry
            // 
            resources.ApplyResources(this.txtEntry, "txtEntry");
            this.txtEntry.BackColor = System.Drawing.Color.LightGray;
            this.txtEntry.Border.Inset = true;
            this.txtEntry.TelvarenImage = null;
            this.txtEntry.ForeColor = System.Drawing.Color.Black;
            this.txtEntry.Image = null;
            this.txtEntry.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.txtEntry.Name = "txtEntry";
            this.txtEntry.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.txtEntry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEntry_KeyPressed);
            this.txtEntry.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEntry_KeyDown);
            // 
            // telvarenKeyStrip1
            // 
            this.telvarenKeyStrip1.Alt = false;
            resources.ApplyResources(this.telvarenKeyStrip1, "telvarenKeyStrip1");
            this.telvarenKeyStrip1.BackColor = System.Drawing.Color.Transparent;
            this.telvarenKeyStrip1.Border.IndentSize = 0;
            this.telvarenKeyStrip1.Border.Margin = 1;
            this.telvarenKeyStrip1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.telvarenKeyStrip1.CapsLock = false;
            this.telvarenKeyStrip1.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenKeyStrip1.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.telvarenKeyStrip1.Name = "telvarenKeyStrip1";
            this.telvarenKeyStrip1.Shift = false;
            this.telvarenKeyStrip1.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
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
            this.telvarenKeyStrip2.Border.Margin = 1;
            this.telvarenKeyStrip2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.telvarenKeyStrip2.CapsLock = false;
            this.telvarenKeyStrip2.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenKeyStrip2.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.telvarenKeyStrip2.Name = "telvarenKeyStrip2";
            this.telvarenKeyStrip2.Shift = false;
            this.telvarenKeyStrip2.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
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
            this.telvarenKeyStrip3.Border.Margin = 1;
            this.telvarenKeyStrip3.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.telvarenKeyStrip3.CapsLock = false;
            this.telvarenKeyStrip3.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenKeyStrip3.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.telvarenKeyStrip3.Name = "telvarenKeyStrip3";
            this.telvarenKeyStrip3.Shift = false;
            this.telvarenKeyStrip3.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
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
            this.telvarenKeyStrip4.Border.Margin = 1;
            this.telvarenKeyStrip4.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.telvarenKeyStrip4.CapsLock = false;
            this.telvarenKeyStrip4.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenKeyStrip4.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.telvarenKeyStrip4.Name = "telvarenKeyStrip4";
            this.telvarenKeyStrip4.Shift = false;
            this.telvarenKeyStrip4.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.telvarenKeyStrip4.TextDecoration.DropShadow = true;
            this.telvarenKeyStrip4.TextEx = null;
            this.telvarenKeyStrip4.KeyPressed += new System.EventHandler(this.SendMyKey);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnClear.Border.IndentSize = 0;
            this.btnClear.TelvarenButtonImage = null;
            this.btnClear.TelvarenDisabledImage = null;
            this.btnClear.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnClear.DisabledImage = null;
            this.btnClear.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnClear.Image = null;
            this.btnClear.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnClear.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnClear.Latched = false;
            this.btnClear.Name = "btnClear";
            this.btnClear.Pushed = false;
            this.btnClear.PushedBackgroundImage = null;
            this.btnClear.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnClear.TextDecoration.DropShadow = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnOk.Border.IndentSize = 0;
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOk.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CheckMark;
            this.btnOk.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnOk.TextDecoration.DropShadow = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnCancel.Border.IndentSize = 0;
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCancel.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.XMark;
            this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnCancel.TextDecoration.DropShadow = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpKeyboard
            // 
            resources.ApplyResources(this.grpKeyboard, "grpKeyboard");
            this.grpKeyboard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpKeyboard.Border.IndentSize = 0;
            this.grpKeyboard.Border.Size = 3;
            this.grpKeyboard.Controls.Add(this.txtEntry);
            this.grpKeyboard.Controls.Add(this.btnInc);
            this.grpKeyboard.Controls.Add(this.btnDec);
            this.grpKeyboard.Controls.Add(this.telvarenKeyStrip1);
            this.grpKeyboard.Controls.Add(this.telvarenKeyStrip2);
            this.grpKeyboard.Controls.Add(this.telvarenKeyStrip3);
            this.grpKeyboard.Controls.Add(this.telvarenKeyStrip4);
            this.grpKeyboard.Controls.Add(this.btnClear);
            this.grpKeyboard.Controls.Add(this.btnOk);
            this.grpKeyboard.Controls.Add(this.btnCancel);
            this.grpKeyboard.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.grpKeyboard.Name = "grpKeyboard";
            this.grpKeyboard.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpKeyboard.Resize += new System.EventHandler(this.grpKeyboard_Resize);
            // 
            // control
            // 
            this.BackColor = System.Drawing.Color.Silver;
            this.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Shadow;
            this.Border.IndentSize = 6;
            this.Border.Inset = true;
            this.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.Border.Size = 2;
            this.Controls.Add(this.grpKeyboard);
            this.ForeColor = System.Drawing.Color.Cyan;
            this.Name = "TelvarenNumericEntryScreen";
            this.QuickTransition = true;
            resources.ApplyResources(this, "$this");
            this.grpKeyboard.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
