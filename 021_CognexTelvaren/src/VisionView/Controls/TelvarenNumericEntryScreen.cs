/*
 * A docked on-screen numeric keypad for editing one double within a range. The static Show method
 * reuses one shared instance, rebuilds it when the application culture object changes, and
 * reinitializes it on every call. On-screen key strips post WM_CHAR messages to the entry label,
 * so on-screen and physical keys both reach HandleKeyPress. HandleKeyPress builds a text buffer
 * and keeps Number in range. The step buttons change the value at once and report it to the
 * callback with Action, while Ok validates the typed buffer and closes with Yes, after which the
 * close callback receives the final Number.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using Cognex.Telvaren;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Implementation;
using TelvarenWindowMessage = Cognex.Telvaren.Implementation.TelvarenNativeMethods;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.VisionView.Controls
{
    /// <summary>
    /// Keeps two values: _number, which is the value shown or parsed, and _activeNumber, which is
    /// the value to restore or step from. _buffer holds typed text, and it is null whenever the
    /// formatted number is being displayed.
    /// </summary>
    public class TelvarenNumericEntryScreen : TelvarenScreen
    {
        private TelvarenButton btnInc;
        private TelvarenButton btnDec;
        private TelvarenLabel txtEntry;
        private TelvarenButton btnClear;
        private TelvarenButton btnCancel;
        private TelvarenButton btnOk;
        private TelvarenGroupBox grpKeyboard;
        private TelvarenKeyStrip telvarenKeyStrip1;
        private TelvarenKeyStrip telvarenKeyStrip2;
        private TelvarenKeyStrip telvarenKeyStrip3;
        private TelvarenKeyStrip telvarenKeyStrip4;

        /// <summary>
        /// Called with Action after each step-button change, and once more with the closing result.
        /// </summary>
        public delegate void EditCompletedHandler(TelvarenDialogResult result, double newValue);
        /// <summary>
        /// Returns null to accept the text; any other string is shown to the user as the rejection
        /// message.
        /// </summary>
        public delegate string Validator(string text);

        /// <summary>
        /// Captured at construction; Show compares this reference with the current culture to
        /// decide whether to rebuild the shared instance.
        /// </summary>
        CultureInfo _culture = TelvarenApplication.Culture;
        char _decimalChar = '.';

        public TelvarenNumericEntryScreen()
            : base(false)
        {
            InitializeComponent();

            Dock = DockStyle.Right;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Forwards focus to the entry label so key presses land there; any exception is
            // ignored.
            try
            {
                txtEntry.Focus();
            }
            catch { }
        }

        /// <summary>
        /// Normalizes the limits: bounds are swapped if reversed and rounded, and step is made
        /// positive. For example, min 10, max 2 and 1 decimal place give _min 2 and _max 10, and a
        /// negative decimalPlaces becomes 0. The starting number is not clamped to the range.
        /// </summary>
        public void Initialize(double number, double min, double max, double step, int decimalPlaces, Validator validator)
        {
            _decimalPlaces = Math.Max(0, decimalPlaces);
            _min = Math.Round(Math.Min(min, max), _decimalPlaces);
            _max = Math.Round(Math.Max(min, max), _decimalPlaces);
            _step = Math.Round(Math.Abs(step), _decimalPlaces);
            _buffer = null;
            _number = number;
            _activeNumber = number;
            _numberValidator = validator;

            try
            {
                // Takes only the first character of the culture's separator; an empty separator
                // throws and falls back to '.'.
                _decimalChar = _culture.NumberFormat.NumberDecimalSeparator[0];
            }
            catch
            {
                _decimalChar = '.';
            }

            // Rewrites the fourth key strip as three characters: '-' when min is NaN or negative,
            // the existing middle character, and the separator when decimals are allowed, with a
            // tab placed in either disabled slot. The existing text must have at least two
            // characters.
            telvarenKeyStrip4.Text = new string(new[] { double.IsNaN(min) || min < 0 ? '-' : '\t', telvarenKeyStrip4.Text[1], decimalPlaces > 0 ? _decimalChar : '\t' });

            UpdateControls();
        }

        public static void Show(ITelvarenScreenContainer parent, double number, double min, double max, double step, int decimalPlaces, Validator validator, EditCompletedHandler onClosed)
        {
            // CultureInfo has no equality operator, so a different culture object with the same
            // name also forces a rebuild.
            if (__numericEntryScreen == null || __numericEntryScreen._culture != TelvarenApplication.Culture)
            {
                if (__numericEntryScreen != null)
                {
                    __numericEntryScreen.Dispose();
                    __numericEntryScreen = null;
                }
                __numericEntryScreen = new TelvarenNumericEntryScreen();
            }

            //  Sanity check
            if (__numericEntryScreen == null)
            {
                if (onClosed != null)
                {
                    onClosed(TelvarenDialogResult.No, number);
                }
                return;
            }

            __numericEntryScreen.Initialize(number, min, max, step, decimalPlaces, validator);
            // Stored so the step buttons can report interim values while the screen is open.
            __numericEntryScreen._applyChanges = onClosed;

            // The close handler clears _applyChanges before calling onClosed, so later step clicks
            // have no callback to report to. It then reports the shared instance's Number, not the
            // number that was passed in.
            parent.ShowScreen(__numericEntryScreen, delegate(TelvarenDialogResult result)
            {
                try
                {
                    __numericEntryScreen._applyChanges = null;
                    if (null != onClosed)
                    {
                        onClosed(result, __numericEntryScreen.Number);
                    }
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("onClosed", ex);
                }
            });
        }

        /// <summary>
        /// Closes the shared instance with the given result; failures are swallowed.
        /// </summary>
        public static void Cancel(TelvarenDialogResult result)
        {
            try
            {
                __numericEntryScreen.Close(result);
            }
            catch { }
        }

        private static TelvarenNumericEntryScreen __numericEntryScreen = new TelvarenNumericEntryScreen();

        /// <summary>
        /// The setter ignores out-of-range values but still refreshes the display. For example,
        /// with range 0..10, setting 12 leaves _number unchanged.
        /// </summary>
        public double Number
        {
            get
            {
                return _number;
            }
            private set
            {
                if (value >= _min && value <= _max)
                {
                    _number = value;
                }
                UpdateControls();
            }
        }

        #region Core UI
        /// <summary>
        /// Pulls focus back to the entry label whenever it leaves while the screen accepts input.
        /// </summary>
        private void txtEntry_LostFocus(object sender, EventArgs e)
        {
            try
            {
                if (AcceptUserInput)
                {
                    txtEntry.Focus();
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("txtEntry_LostFocus", ex);
            }
        }

        /// <summary>
        /// Parses the buffer straight into _number, bypassing the setter's range check, and then
        /// runs the range check and the validator in turn. Both checks run, so two message boxes
        /// can appear. A parse failure, for example a buffer of just "-", lands in the catch. On
        /// any failure, typing is discarded and _activeNumber is restored.
        /// </summary>
        bool ValidateNumber()
        {
            var success = true;

            try
            {
                if (_buffer != null)
                {
                    _number = double.Parse(_buffer, _culture);
                }

                if (_number > _max || _number < _min)
                {
                    string title = string.Format(Strings.ValueOutOfRange, _number);
                    string message = string.Format(Strings.EnterANumberBetween, _min, _max);
                    TelvarenMessageBox.Show(this, title, message, MessageBoxButtons.OK, null);
                    success = false;
                }

                if (_numberValidator != null)
                {
                    // The validator sees the label text, which mirrors _buffer while typing.
                    var res = _numberValidator(txtEntry.Text);
                    if (res != null)
                    {
                        TelvarenMessageBox.Show(this, Strings.InvalidEntry, res, MessageBoxButtons.OK, null);
                        success = false;
                    }
                }
            }
            catch
            {
                string message = string.Format(Strings.EnterANumberBetween, _min, _max);
                TelvarenMessageBox.Show(this, Strings.InvalidEntry, message, MessageBoxButtons.OK, null);
                success = false;
            }

            if (!success)
            {
                _buffer = null;
                this.Number = _activeNumber;
            }

            return success;
        }

        /// <summary>
        /// With no typed text, Ok closes as Cancel even after step changes, because those changes
        /// were already reported through Action.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (_buffer == null || _buffer.Length == 0)
                {
                    Close(TelvarenDialogResult.Cancel);
                }
                else if (ValidateNumber())
                {
                    Close(TelvarenDialogResult.Yes);
                }
                else
                {
                    txtEntry.Focus();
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

        /// <summary>
        /// Drops the typed text and returns to _activeNumber; the setter already refreshes the
        /// display, so the extra refresh repeats it.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                _buffer = null;
                this.Number = _activeNumber;
                UpdateControls();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnClear_Click", ex);
            }
        }

        /// <summary>
        /// Steps from _activeNumber, not from the typed value, clamped at _max. For example, active
        /// 9.5, step 1 and max 10 gives 10. _applyChanges must be set, as Show does; a null
        /// delegate throws here and the catch logs it.
        /// </summary>
        private void btnInc_Click(object sender, EventArgs e)
        {
            try
            {
                _buffer = null;
                if (this.Number < _max)
                {
                    this.Number = Math.Min(_max, _activeNumber + _step);
                }
                _activeNumber = this.Number;
                _applyChanges(TelvarenDialogResult.Action, _activeNumber);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnInc_Click", ex);
            }
        }

        /// <summary>
        /// Mirror of the increment, clamped at _min; it has the same requirement that _applyChanges
        /// is set.
        /// </summary>
        private void btnDec_Click(object sender, EventArgs e)
        {
            try
            {
                _buffer = null;
                if (this.Number > _min)
                {
                    this.Number = Math.Max(_min, _activeNumber - _step);
                }
                _activeNumber = this.Number;
                _applyChanges(TelvarenDialogResult.Action, _activeNumber);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnDec_Click", ex);
            }
        }

        /// <summary>
        /// Only KeyPressEventArgs carries a key. Its character is posted asynchronously to the
        /// label, where it comes back as a KeyPress.
        /// </summary>
        private void SendMyKey(object sender, EventArgs e)
        {
            try
            {
                var key = Keys.None;
                if (null != e && e is KeyPressEventArgs)
                {
                    key = (Keys)(e as KeyPressEventArgs).KeyChar;
                }

                if (key != Keys.None)
                {
                    TelvarenNativeMethods.PostMessage(txtEntry.Handle, (int)TelvarenWindowMessage.WM_CHAR, (int)key, 0);
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("SendMyKey", ex);
            }
        }

        /// <summary>
        /// Caps the keyboard width at 240. When the screen is shorter than 480, Ok and Cancel
        /// become icon-only 50x50 buttons in the bottom-right corner; clearing their text makes
        /// this run only once.
        /// </summary>
        private void grpKeyboard_Resize(object sender, EventArgs e)
        {
            try
            {
                var width = Math.Min(Width, 240);
                if (width != Width)
                {
                    grpKeyboard.Width = width;
                }

                if (Height < 480 && btnOk.Text.Length > 0)
                {
                    btnOk.Text = btnCancel.Text = "";
                    btnOk.ImageAlign = btnCancel.ImageAlign = TelvarenAlignment.MiddleCenter;
                    btnCancel.Bounds = new System.Drawing.Rectangle(grpKeyboard.Width - 50, grpKeyboard.Height - 50, 50, 50);
                    btnOk.Bounds = new System.Drawing.Rectangle(grpKeyboard.Width - 100, grpKeyboard.Height - 50, 50, 50);
                    btnOk.BringToFront();
                    btnCancel.BringToFront();
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("grpKeyboard_Resize", ex);
            }
        }

        /// <summary>
        /// A screen left undocked by its container is made to fill it.
        /// </summary>
        protected override void OnScreenContainerChanged()
        {
            if (Dock == DockStyle.None)
            {
                Dock = DockStyle.Fill;
            }
            base.OnScreenContainerChanged();
        }
        #endregion Core UI

        #region Update
        /// <summary>
        /// The step buttons show only for a positive step and are enabled only while not typing and
        /// not at a bound. The Clear button is enabled only while typing.
        /// </summary>
        void UpdateControls()
        {
            if (IsDisposed)
                return;
            btnInc.Visible = btnDec.Visible = _step > 0;
            btnInc.Enabled = _number < _max && _buffer == null;
            btnDec.Enabled = _number > _min && _buffer == null;
            btnClear.Enabled = _buffer != null;

            if (_buffer == null)
            {
                var prec = _decimalPlaces;
                var val = _number.ToString("f" + prec, _culture);

                // Trims trailing zeros by lowering precision. For example, 2.5 with 3 places goes
                // "2.500", then "2.50", then "2.5", and 3 with 2 places ends as "3".
                while (prec > 0 && val[val.Length - 1] == '0')
                {
                    prec--;
                    val = _number.ToString("f" + prec, _culture);
                }

                txtEntry.Text = val;

                txtEntry.BackColor = TelvarenColors.White;
            }
            else
            {
                txtEntry.Text = _buffer;

                // Typed text gets background (255,200,200) unless it parses and lies within the
                // range, in which case it gets (218,228,244).
                TelvarenColor color = new TelvarenColor(255, 200, 200);
                try
                {
                    var number = double.Parse(_buffer, _culture);
                    if (number >= _min && number <= _max)
                    {
                        color = new TelvarenColor(218, 228, 244);
                    }
                }
                catch { }
                txtEntry.BackColor = color;
            }
        }

        private void txtEntry_KeyPressed(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Marks the character handled so the label does not process it itself.
                HandleKeyPress((Keys)e.KeyChar);
                e.Handled = true;
                UpdateControls();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("txtEntry_KeyPressed", ex);
            }
        }

        private void txtEntry_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Lets key-down events continue to normal processing.
                e.Handled = false;
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("txtEntry_KeyDown", ex);
            }
        }

        protected override bool InternalProcessCmdKey(ref Message msg, Keys keyData)
        {
           // Keys that HandleKeyPress accepts are consumed; anything else, including keys it
           // rejects, goes to the base class.
           if (HandleKeyPress(keyData))
           {
               return true;
           }

           return base.InternalProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Digits append to a buffer capped at 12 characters, with at most _decimalPlaces digits
        /// after the separator. For example, with 2 places, "1.2" accepts a digit and becomes
        /// "1.23", but "1.23" then rejects one, since 1 &lt; 4-2. Number follows the buffer only
        /// while the parsed value is in range.
        /// </summary>
        private bool HandleKeyPress(Keys key)
        {
            var success = true;
            try
            {
                if (char.IsDigit((char)key))
                {
                    if (_buffer == null)
                    {
                        _buffer = "";
                    }

                    if (_buffer.Length < 12)
                    {
                        var decimalIndex = _buffer.IndexOf(_decimalChar);
                        if (decimalIndex < 0 || decimalIndex >= _buffer.Length - _decimalPlaces)
                        {
                            _buffer += ((char)key).ToString();
                            this.Number = double.Parse(_buffer, _culture);
                        }
                    }
                }
                else
                {
                    switch (key)
                    {
                        case Keys.Enter: btnOk_Click(this, EventArgs.Empty); break;
                        case Keys.Escape: btnCancel_Click(this, EventArgs.Empty); break;
                        // Removing the last remaining character returns to _activeNumber. A longer
                        // buffer is only trimmed, and _number keeps its last parsed value.
                        case Keys.Back:
                            if (_buffer != null)
                            {
                                var pos = _buffer.Length;
                                if (pos <= 1)
                                {
                                    _buffer = null;
                                    this.Number = _activeNumber;
                                }
                                else if (pos > 1)
                                {
                                    _buffer = _buffer.Remove(pos - 1, 1);
                                }
                            }
                            break;
                        // Toggles a leading minus. Adding one respects the 12-character cap, and
                        // an empty buffer becomes "-" alone.
                        case Keys.Insert:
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
                        // The characters '.' (46) and ',' (44) share values with Keys.Delete and
                        // Keys.Snapshot, so these cases receive a typed separator.
                        case Keys.Snapshot:
                        case Keys.Delete:
                            // Delete is always taken as a separator when decimals are allowed;
                            // Snapshot is taken only when the culture separator is ','.
                            if (_decimalPlaces > 0 && 
                                (key == (Keys)_decimalChar || key == Keys.Delete))
                            {
                                if (string.IsNullOrEmpty(_buffer))
                                {
                                    // A lone separator is not parsed here; if Ok follows,
                                    // ValidateNumber reports it as invalid.
                                    _buffer = _decimalChar.ToString();
                                }
                                else if (_buffer.IndexOf(_decimalChar) < 0 && _decimalPlaces > 0)
                                {
                                    _buffer += _decimalChar.ToString();
                                    this.Number = double.Parse(_buffer, _culture);
                                }
                            }
                            break;
                        case Keys.Up: btnInc_Click(this, EventArgs.Empty); break;
                        case Keys.Down: btnDec_Click(this, EventArgs.Empty); break;
                        // Unknown keys return false so the base class can handle them.
                        default: 
                            success = false;
                            break;
                    }
                }
            }
            catch 
            {
              success = false;
            }
            
            if (success)
            {
                UpdateControls();
            }

            return success;
        }

        /// <summary>
        /// True only if the buffer holds at least one digit; false for null or empty.
        /// </summary>
        private bool BufferContainsDigit()
        {
            if (!string.IsNullOrEmpty(_buffer))
            {
                for (int i = 0; i < _buffer.Length; i++)
                {
                    if (char.IsDigit(_buffer[i]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion Update

        #region MyBlock
        /// <summary>
        /// Disposes the designer component container before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Null means every value is accepted.
        /// </summary>
        Validator _numberValidator;
        /// <summary>
        /// Null means no typing is in progress and the formatted _number is shown.
        /// </summary>
        string _buffer;
        int _decimalPlaces;
        double _number;
        /// <summary>
        /// The value restored on Clear, Backspace or a failed validation, and the base for each
        /// step.
        /// </summary>
        double _activeNumber;
        double _min;
        double _max;
        double _step;
        /// <summary>
        /// Set by Show and cleared when the screen closes.
        /// </summary>
        EditCompletedHandler _applyChanges;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the layout from resources and places every control inside grpKeyboard. All four
        /// key strips route their presses through SendMyKey, and the Ok, Cancel, Clear and step
        /// buttons are wired to their click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenNumericEntryScreen));
            btnInc = new Cognex.Telvaren.Controls.TelvarenButton();
            btnDec = new Cognex.Telvaren.Controls.TelvarenButton();
            txtEntry = new Cognex.Telvaren.Controls.TelvarenLabel();
            telvarenKeyStrip1 = new Cognex.Telvaren.Controls.TelvarenKeyStrip();
            telvarenKeyStrip2 = new Cognex.Telvaren.Controls.TelvarenKeyStrip();
            telvarenKeyStrip3 = new Cognex.Telvaren.Controls.TelvarenKeyStrip();
            telvarenKeyStrip4 = new Cognex.Telvaren.Controls.TelvarenKeyStrip();
            btnClear = new Cognex.Telvaren.Controls.TelvarenButton();
            btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            grpKeyboard = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            grpKeyboard.SuspendLayout();
            SuspendLayout();
            // 
            // btnInc
            // 
            resources.ApplyResources(btnInc, "btnInc");
            btnInc.AutoRepeatRate = 8;
            btnInc.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            btnInc.Border.IndentSize = 0;
            btnInc.TelvarenDisabledImage = null;
            btnInc.DisabledForeColor = System.Drawing.Color.Gray;
            btnInc.DisabledImage = null;
            btnInc.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnInc.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.arrowUp;
            btnInc.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            btnInc.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnInc.Latched = false;
            btnInc.Name = "btnInc";
            btnInc.Pushed = false;
            btnInc.PushedBackgroundImage = null;
            btnInc.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            btnInc.TextDecoration.DropShadow = true;
            btnInc.Click += new System.EventHandler(btnInc_Click);
            // 
            // btnDec
            // 
            resources.ApplyResources(btnDec, "btnDec");
            btnDec.AutoRepeatRate = 8;
            btnDec.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            btnDec.Border.IndentSize = 0;
            btnDec.TelvarenDisabledImage = null;
            btnDec.DisabledForeColor = System.Drawing.Color.Gray;
            btnDec.DisabledImage = null;
            btnDec.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnDec.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.arrowDown;
            btnDec.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            btnDec.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnDec.Latched = false;
            btnDec.Name = "btnDec";
            btnDec.Pushed = false;
            btnDec.PushedBackgroundImage = null;
            btnDec.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            btnDec.TextDecoration.DropShadow = true;
            btnDec.Click += new System.EventHandler(btnDec_Click);
            // 
            // txtEntry
            // 
            resources.ApplyResources(txtEntry, "txtEntry");
            txtEntry.BackColor = System.Drawing.Color.LightGray;
            txtEntry.Border.Inset = true;
            txtEntry.TelvarenImage = null;
            txtEntry.ForeColor = System.Drawing.Color.Black;
            txtEntry.Image = null;
            txtEntry.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight;
            txtEntry.Name = "txtEntry";
            txtEntry.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight;
            txtEntry.KeyPress += new KeyPressEventHandler(txtEntry_KeyPressed);
            txtEntry.KeyDown += new KeyEventHandler(txtEntry_KeyDown);
            // 
            // telvarenKeyStrip1
            // 
            telvarenKeyStrip1.Alt = false;
            resources.ApplyResources(telvarenKeyStrip1, "telvarenKeyStrip1");
            telvarenKeyStrip1.BackColor = System.Drawing.Color.Transparent;
            telvarenKeyStrip1.Border.IndentSize = 0;
            telvarenKeyStrip1.Border.Margin = 1;
            telvarenKeyStrip1.ButtonColor = System.Drawing.Color.FromArgb(90, 98, 119);
            telvarenKeyStrip1.CapsLock = false;
            telvarenKeyStrip1.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            telvarenKeyStrip1.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight;
            telvarenKeyStrip1.Name = "telvarenKeyStrip1";
            telvarenKeyStrip1.Shift = false;
            telvarenKeyStrip1.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            telvarenKeyStrip1.TextDecoration.DropShadow = true;
            telvarenKeyStrip1.TextEx = null;
            telvarenKeyStrip1.KeyPressed += new System.EventHandler(SendMyKey);
            // 
            // telvarenKeyStrip2
            // 
            telvarenKeyStrip2.Alt = false;
            resources.ApplyResources(telvarenKeyStrip2, "telvarenKeyStrip2");
            telvarenKeyStrip2.BackColor = System.Drawing.Color.Transparent;
            telvarenKeyStrip2.Border.IndentSize = 0;
            telvarenKeyStrip2.Border.Margin = 1;
            telvarenKeyStrip2.ButtonColor = System.Drawing.Color.FromArgb(90, 98, 119);
            telvarenKeyStrip2.CapsLock = false;
            telvarenKeyStrip2.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            telvarenKeyStrip2.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight;
            telvarenKeyStrip2.Name = "telvarenKeyStrip2";
            telvarenKeyStrip2.Shift = false;
            telvarenKeyStrip2.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            telvarenKeyStrip2.TextDecoration.DropShadow = true;
            telvarenKeyStrip2.TextEx = null;
            telvarenKeyStrip2.KeyPressed += new System.EventHandler(SendMyKey);
            // 
            // telvarenKeyStrip3
            // 
            telvarenKeyStrip3.Alt = false;
            resources.ApplyResources(telvarenKeyStrip3, "telvarenKeyStrip3");
            telvarenKeyStrip3.BackColor = System.Drawing.Color.Transparent;
            telvarenKeyStrip3.Border.IndentSize = 0;
            telvarenKeyStrip3.Border.Margin = 1;
            telvarenKeyStrip3.ButtonColor = System.Drawing.Color.FromArgb(90, 98, 119);
            telvarenKeyStrip3.CapsLock = false;
            telvarenKeyStrip3.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            telvarenKeyStrip3.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight;
            telvarenKeyStrip3.Name = "telvarenKeyStrip3";
            telvarenKeyStrip3.Shift = false;
            telvarenKeyStrip3.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            telvarenKeyStrip3.TextDecoration.DropShadow = true;
            telvarenKeyStrip3.TextEx = null;
            telvarenKeyStrip3.KeyPressed += new System.EventHandler(SendMyKey);
            // 
            // telvarenKeyStrip4
            // 
            telvarenKeyStrip4.Alt = false;
            resources.ApplyResources(telvarenKeyStrip4, "telvarenKeyStrip4");
            telvarenKeyStrip4.BackColor = System.Drawing.Color.Transparent;
            telvarenKeyStrip4.Border.IndentSize = 0;
            telvarenKeyStrip4.Border.Margin = 1;
            telvarenKeyStrip4.ButtonColor = System.Drawing.Color.FromArgb(90, 98, 119);
            telvarenKeyStrip4.CapsLock = false;
            telvarenKeyStrip4.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            telvarenKeyStrip4.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight;
            telvarenKeyStrip4.Name = "telvarenKeyStrip4";
            telvarenKeyStrip4.Shift = false;
            telvarenKeyStrip4.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            telvarenKeyStrip4.TextDecoration.DropShadow = true;
            telvarenKeyStrip4.TextEx = null;
            telvarenKeyStrip4.KeyPressed += new System.EventHandler(SendMyKey);
            // 
            // btnClear
            // 
            resources.ApplyResources(btnClear, "btnClear");
            btnClear.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            btnClear.Border.IndentSize = 0;
            btnClear.TelvarenButtonImage = null;
            btnClear.TelvarenDisabledImage = null;
            btnClear.DisabledForeColor = System.Drawing.Color.Gray;
            btnClear.DisabledImage = null;
            btnClear.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnClear.Image = null;
            btnClear.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight;
            btnClear.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnClear.Latched = false;
            btnClear.Name = "btnClear";
            btnClear.Pushed = false;
            btnClear.PushedBackgroundImage = null;
            btnClear.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            btnClear.TextDecoration.DropShadow = true;
            btnClear.Click += new System.EventHandler(btnClear_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            btnOk.Border.IndentSize = 0;
            btnOk.TelvarenDisabledImage = null;
            btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            btnOk.DisabledImage = null;
            btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnOk.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CheckMark;
            btnOk.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight;
            btnOk.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnOk.Latched = false;
            btnOk.Name = "btnOk";
            btnOk.Pushed = false;
            btnOk.PushedBackgroundImage = null;
            btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            btnOk.TextDecoration.DropShadow = true;
            btnOk.Click += new System.EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            btnCancel.Border.IndentSize = 0;
            btnCancel.TelvarenDisabledImage = null;
            btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            btnCancel.DisabledImage = null;
            btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnCancel.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.XMark;
            btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight;
            btnCancel.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnCancel.Latched = false;
            btnCancel.Name = "btnCancel";
            btnCancel.Pushed = false;
            btnCancel.PushedBackgroundImage = null;
            btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            btnCancel.TextDecoration.DropShadow = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // grpKeyboard
            // 
            resources.ApplyResources(grpKeyboard, "grpKeyboard");
            grpKeyboard.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            grpKeyboard.Border.IndentSize = 0;
            grpKeyboard.Border.Size = 3;
            grpKeyboard.Controls.Add(txtEntry);
            grpKeyboard.Controls.Add(btnInc);
            grpKeyboard.Controls.Add(btnDec);
            grpKeyboard.Controls.Add(telvarenKeyStrip1);
            grpKeyboard.Controls.Add(telvarenKeyStrip2);
            grpKeyboard.Controls.Add(telvarenKeyStrip3);
            grpKeyboard.Controls.Add(telvarenKeyStrip4);
            grpKeyboard.Controls.Add(btnClear);
            grpKeyboard.Controls.Add(btnOk);
            grpKeyboard.Controls.Add(btnCancel);
            grpKeyboard.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight;
            grpKeyboard.Name = "grpKeyboard";
            grpKeyboard.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            grpKeyboard.Resize += new System.EventHandler(grpKeyboard_Resize);
            // 
            // TelvarenNumericEntryScreen
            // 
            BackColor = System.Drawing.Color.Silver;
            Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            Border.IndentSize = 6;
            Border.Inset = true;
            Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Square;
            Border.Size = 2;
            Controls.Add(grpKeyboard);
            ForeColor = System.Drawing.Color.Cyan;
            Name = "TelvarenNumericEntryScreen";
            QuickTransition = true;
            resources.ApplyResources(this, "$this");
            grpKeyboard.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion MyBlock
    }
}
