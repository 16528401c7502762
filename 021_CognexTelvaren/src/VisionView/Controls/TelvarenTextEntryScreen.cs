/*
 * Presents a text entry screen with an on-screen keyboard, optional validation, password masking,
 * a length limit, an optional reference image, and Japanese, Chinese or Korean character
 * composition chosen from the application culture. Callers use the static Show methods, which keep
 * one shared screen per culture, cache design-time control bounds from resources, set up the image
 * display, initialize the fields and hand the screen to a container that later reports the result
 * to the completion handler. Soft keys post Windows messages into the nested text box, so tapped
 * and typed input both pass through its KeyPress and TextChanged handlers. Those handlers feed the
 * Asian character processor, keep _text current and rerun the validator that enables OK. The
 * nested text box raises a debounced selection event so the processor can resync after pen or
 * arrow movement, and the layout code shrinks the keyboard rows when the screen is too short.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.VisionView.Controls
{
    /// <summary>
    /// Screen for allowing the user to input Text from an on-screen keyboard
    /// </summary>
    public class TelvarenTextEntryScreen : TelvarenScreen
    {
        /// <summary>
        /// TextBox that raises an event whenever the selection range may have changed
        /// </summary>
        public class SelectionChangedTextBox : TextBox
        {
            /// <summary>
            /// A Windows Forms timer, so Tick runs on the UI thread. It is set to null on dispose,
            /// and every use checks for null so that calls after disposal do nothing.
            /// </summary>
            private Timer _timer;

            /// <summary>
            /// Allows event subscribers to be notified when the selection range may have changed
            /// </summary>
            public event EventHandler SelectionMayHaveChanged;

            /// <summary>
            /// Constructor of SelectionChangedTextBox
            /// </summary>
            public SelectionChangedTextBox()
            {
                // This timer is used for debouncing. Selecting text using the pen involves a 
                // mouse down, one or more mouse moves, and a mouse up. Processing SelectionMayHaveChanged
                // after every event causes the Cursor scoop to track the pen much more closely, which
                // is not what we want. So we don't process anything until we're sure the user has finished.
                _timer = new Timer();
                // Each tick raises the event once, because FireSelectionMayHaveChanged disables
                // the timer again.
                _timer.Tick += OnFireEvent;
                // A delay of 400 ms after the last restart before the delayed event fires.
                _timer.Interval = 400;
            }

            /// <summary>
            /// Dispose of the SelectionChangedTextBox
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                // The null check lets Dispose run more than once, because the first call clears
                // _timer.
                if (disposing && _timer != null)
                {
                    // Stopping the timer before it is disposed keeps a queued tick from calling
                    // into a text box that is being torn down.
                    _timer.Enabled = false;
                    _timer.Tick -= this.OnFireEvent;
                    _timer.Dispose();
                    _timer = null;
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// Invoked when a key goes up
            /// </summary>
            /// <param name="e">Data about the event</param>
            protected override void OnKeyUp(KeyEventArgs e)
            {
                // The base call runs first so that KeyUp subscribers and default handling finish
                // before the selection is read.
                base.OnKeyUp(e);

                // The previous keypress might not have caused the selection to change so an event would not have been fired.
                // Left arrow needs special treatment, because on some devices the first key press after a pen input
                // moves the cursor to position 0, and has no other effect. This delayed firing gives the cursor a chance
                // to move to position 1, before we check to see if the character has changed.
                if (e.KeyCode == Keys.Left)
                {
                    // Only Left is delayed. Each Left key-up restarts the countdown, so repeated
                    // presses push the event back until 400 ms after the last one.
                    StartFireSelectionMayHaveChanged();
                }
                else
                {
                    // Every other key reports at once, and this also cancels any pending delayed
                    // event from an earlier Left.
                    FireSelectionMayHaveChanged();
                }
            }

            /// <summary>
            /// Invoked when a mouse button goes up
            /// </summary>
            /// <param name="e">Data about the event</param>
            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                // A mouse up ends a pen press or drag, so the event fires immediately and cancels
                // any pending timer tick.
                FireSelectionMayHaveChanged();
            }

            /// <summary>
            /// Restarts the debounce countdown rather than firing now. Nothing happens once the
            /// timer has been disposed.
            /// </summary>
            private void StartFireSelectionMayHaveChanged()
            {
                if (_timer != null)
                {
                    // Turning the timer off and on again resets the elapsed time, so the full 400
                    // ms is counted from this call.
                    _timer.Enabled = false;
                    _timer.Enabled = true;
                }
            }

            /// <summary>
            /// Runs on a timer tick, outside any caller that could catch errors, so subscriber
            /// exceptions are logged here instead of being thrown back into the message loop.
            /// </summary>
            private void OnFireEvent(object sender, EventArgs e)
            {
                try
                {
                    FireSelectionMayHaveChanged();
                }
                catch (Exception ex)
                {
                    // The exception is logged and then swallowed, so the timer and the screen keep
                    // working.
                    TelvarenApplication.LogCriticalException("OnFireEvent", ex);
                }
            }

            private void FireSelectionMayHaveChanged()
            {
                // Stopping the timer here means that an immediate fire also cancels any delayed
                // fire that is still pending, so one key-up produces at most one event.
                if (_timer != null)
                {
                    _timer.Enabled = false;
                }

                // Invoke subscribers 
                if (SelectionMayHaveChanged != null)
                {
                    // Subscribers are called synchronously on the UI thread with EventArgs.Empty.
                    SelectionMayHaveChanged(this, EventArgs.Empty);
                }                
            }
        }

        /// <summary>
        /// Completion handler for text entry screen
        /// </summary>
        /// <param name="result">Result from EditCompletedHandler</param>
        /// <param name="newValue">New value entered by user</param>
        public delegate void EditCompletedHandler(TelvarenDialogResult result, string newValue);

        // Private field used by the static Show method to hold a reference back to the intialized
        // screen and enable the Cancel and Close calls to find the proper screen to call closed on.
        private static TelvarenTextEntryScreen __textEntryScreen = null;

        // text validator
        private EditableStringValidator _textValidator = null;

        // kept here to support our resource swap-outs
        private static ComponentResourceManager __resources = null;
        /// <summary>
        /// These design-time bounds are read from the resources in Show, once each time the screen
        /// is rebuilt for a culture. They are shared across instances because the screen itself is
        /// a per-culture singleton.
        /// </summary>
        private static Point __keyboardOriginalLocation;
        private static Size __keyboardOriginalSize;
        private static Size __imageOriginalSize;
        private static Point __imageOriginalLocation;
        private static Point __btnImageViewOriginalLocation;
        private static Size __lblStatusOriginalSize;
        private static Point __lblStatusOriginalLocation;
        private static Size __btnImageViewOriginalSize;

        /// <summary>
        /// Stays null for any culture other than ja, zh or ko. Every Asian-language step checks for
        /// null before it uses this.
        /// </summary>
        private ITelvarenAsianCharacterProcessor _asianLangProcessor;
        /// <summary>
        /// Set by InitTelvarenDisplay and read by ResizeKeyboardAndImage to decide whether room is
        /// reserved for the image.
        /// </summary>
        private bool _imageShown = false;
        /// <summary>
        /// Cleared by Initialize on each show and set by the Paint handler once the text box has
        /// actually taken focus.
        /// </summary>
        private bool _firstFocus = false;
        /// <summary>
        /// True while the image covers the whole screen. ResizeKeyboardAndImage does nothing while
        /// this is set.
        /// </summary>
        private bool _isFullDisplay = false;

        /// <summary>
        /// The text that Text returns and the completion handler receives. TextChanged and
        /// UpdateAsianText keep it in step with txtEntry.Text.
        /// </summary>
        private string _text = string.Empty;

        /// <summary>
        /// The culture in effect when this instance was built. Show compares it with the current
        /// culture to decide whether to rebuild the screen.
        /// </summary>
        private CultureInfo _culture = TelvarenApplication.Culture;

        /// <summary>
        /// Constructor of the TelvarenTextEntryScreen
        /// </summary>
        public TelvarenTextEntryScreen()
            : base(false)
        {
            // Builds the controls and wires their handlers. This must run before the Paint
            // subscription and anything else that touches the child controls.
            InitializeComponent();

            // Focus is retried from Paint because focusing earlier can fail before the window is
            // shown.
            Paint += new PaintEventHandler(TelvarenTextEntryScreen_Paint);
            // The processor is chosen once, from the two-letter language code, when the screen is
            // built. A culture change is handled by Show building a new screen.
            if (TelvarenApplication.Culture.TwoLetterISOLanguageName == "ja")
            {
                _asianLangProcessor = new TelvarenCharacterProcessorJapanese();
            }
            else if (TelvarenApplication.Culture.TwoLetterISOLanguageName == "zh")
            {
                _asianLangProcessor = new TelvarenCharacterProcessorChinese();
            }
            else if (TelvarenApplication.Culture.TwoLetterISOLanguageName == "ko")
            {
                _asianLangProcessor = new TelvarenCharacterProcessorKorean();
            }
        }

        /// <summary>
        /// Handle the OnGotFocus event for the Text Entry screen
        /// </summary>
        /// <param name="e">EventArgs data.</param>
        protected override void OnGotFocus(EventArgs e)
        {
            // Focus given to the screen itself is passed on to the text box, so keyboard input
            // always lands in the entry field.
            try
            {
                // Make sure the TextBox has the focus
                txtEntry.Focus();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("OnGotFocus", ex);
            }
        }

        /// <summary>
        /// Initialize the TelvarenTextEntryScreen
        /// </summary>
        /// <param name="prompt">Text entry prompt value</param>
        /// <param name="text">Default entry field value</param>
        /// <param name="password">True if characters should be obscured.</param>
        /// <param name="maxLength">Text field length.</param>
        /// <param name="validator">Text validator to apply</param>
        public void Initialize(string prompt, string text, bool password, int maxLength, 
                              EditableStringValidator validator)
        {
            // Keep reference to Text in case user doesn't actually enter a new value.
            if (prompt == null)
            {
                // A null prompt or text is replaced with an empty string, so later Length and
                // Substring calls cannot fail.
                prompt = string.Empty;
            }
            if (text == null)
            {
                text = string.Empty;
            }
            // _text is seeded before the text box is loaded. Assigning txtEntry.Text normally
            // raises TextChanged, which then replaces _text with the text box contents.
            _text = text;

            // Set the prompt field
            lblPrompt.Text = prompt;

            // Reset text entry field
            // textbox max length seems to be 255 otherwise by default (even though it can accept more characters than the maxlength)
            // so let that be. Moreover, text length beyond maxLength is now not always validated
            txtEntry.MaxLength = maxLength <= 0 ? 255 : maxLength;
            // Text longer than the limit is cut to fit. With maxLength 5, "abcdefgh" becomes
            // "abcde". A maxLength of 0 or less gives a limit of 255.
            txtEntry.Text = text.Length > txtEntry.MaxLength ? text.Substring(0, txtEntry.MaxLength) : text;
            // A PasswordChar of '\0' turns masking off in a Windows Forms TextBox.
            txtEntry.PasswordChar = (password ? '*' : '\0');
            // Selecting everything means the first key typed replaces the default value instead of
            // adding to it.
            txtEntry.SelectAll();

            // The validator is stored before ValidateText runs below, so the OK button and status
            // label reflect the new rules from the start.
            _textValidator = validator;

            // Reset keyboard states (shift and caps lock)
            SetShiftState(false);

            // Make sure we validate the new text
            ValidateText();

            // Cleared so that the Paint handler tries again to focus the text box each time the
            // screen is shown.
            _firstFocus = false;
            if (_asianLangProcessor != null)
            {
                // Loads the starting text and selection into the processor so that composition
                // begins from the current contents, then refreshes the suggestion strip.
                _asianLangProcessor.CheckText(txtEntry.Text, txtEntry.SelectionStart, txtEntry.SelectionLength);
                HandleAsianSuggestions();
            }
            // Lays out again because the image may have been added or removed by
            // InitTelvarenDisplay, which Show calls before this method.
            ResizeKeyboardAndImage();
        }
        
        /// <summary>
        /// Keeps trying to focus the text box on each paint until it succeeds. A failed attempt
        /// invalidates the screen, which causes another paint and another try.
        /// </summary>
        void TelvarenTextEntryScreen_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (!_firstFocus)
                {
                    txtEntry.Focus();
                    if (txtEntry.Focused)
                    {
                        _firstFocus = true;
                    }
                    else
                    {
                        // Force default focus on the screen
                        Invalidate();
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("TelvarenTextEntryScreen_Paint", ex);
            }
        }
        /// <summary>
        /// Invoked when the screen is resized.
        /// Lays out the keyboard and the image for the new client size.
        /// </summary>
        /// <param name="e">Empty EventArgs.</param>
        protected override void OnResize(EventArgs e)
        {
            // A zero client height, or a screen whose child controls have not yet been added,
            // gives nothing to lay out.
            if (this.ClientSize.Height == 0 || this.Controls.Count == 0)
            {
                return;
            }

            // Below 800 pixels of client width the keyboard spans the client with a 2-pixel margin
            // on each side, using the cached design Y.
            if (this.ClientSize.Width < 800)
            {
                // When the client is more narrow than 800 pixels stretch the keyboard across the client.
                grpKeyboard.Location = new Point(2, __keyboardOriginalLocation.Y);
                // A client width of 640 gives a keyboard width of 636.
                grpKeyboard.Width = this.ClientSize.Width - 4;
            }
            else
            {
                // When the client is wider than the 800 pixel available stick to 800 pixels.
                grpKeyboard.Width = 772;
                // Center the keyboard horizontally within the window.
                int horz = Convert.ToInt32(Math.Round((this.ClientSize.Width - grpKeyboard.Width) / 2.0));
                // The keyboard keeps its fixed 772-pixel width and is centered. A width of 1024
                // gives round(252 / 2) = 126. A width of 801 gives 14.5, which Math.Round's
                // default rounding to even turns into 14.
                grpKeyboard.Location = new Point(horz, __keyboardOriginalLocation.Y);
            }
            
            // Vertical layout depends on the new height, so the keyboard rows and image are
            // recomputed after every resize.
            ResizeKeyboardAndImage();
        }

        #region TelvarenDialog Members

        /// <summary>
        /// Pops up a text entry screen
        /// </summary>
        /// <param name="parent">Parent TelvarenOrientableScreenContainer</param>
        /// <param name="prompt">Text entry prompt value</param>
        /// <param name="text">Default entry field value</param>
        /// <param name="password">Flags that indicates whether to mask the input or not</param>
        /// <param name="maxLength">Maximum length for input (0 => no maximum)</param>
        /// <param name="validator">Text validator to apply</param>
        /// <param name="onClosed">Handler for Text Entry completion</param>
        public static void Show(ITelvarenScreenContainer parent, 
                                string prompt, string text,
                                bool password, 
                                int maxLength,
                                EditableStringValidator validator,
                                EditCompletedHandler onClosed)
        {
            // Forwards to the full overload with no image, so the image display and view button
            // are hidden.
            Show(parent,
                prompt, text, password, maxLength, validator, onClosed,
                null);
        }

        /// <summary>
        /// Pops up a text entry screen
        /// </summary>
        /// <param name="parent">Parent TelvarenOrientableScreenContainer</param>
        /// <param name="prompt">Text entry prompt value</param>
        /// <param name="text">Default entry field value</param>
        /// <param name="password">Flags that indicates whether to mask the input or not</param>
        /// <param name="maxLength">Maximum length for input (0 => no maximum)</param>
        /// <param name="validator">Text validator to apply</param>
        /// <param name="onClosed">Handler for Text Entry completion</param>
        /// <param name="image">Image that should be displayed next to the data to be overridden</param>
        public static void Show(ITelvarenScreenContainer parent,
                                string prompt, string text,
                                bool password,
                                int maxLength,
                                EditableStringValidator validator,
                                EditCompletedHandler onClosed,
                                ITelvarenImage image)
        {
            // The shared screen is rebuilt when none exists or the application culture has
            // changed. CultureInfo does not overload !=, so this compares references.
            if (__textEntryScreen == null || __textEntryScreen._culture != TelvarenApplication.Culture)
            {
                if (__textEntryScreen != null)
                {
                    // The old screen is disposed before it is replaced, which releases its
                    // controls and the timer in its text box.
                    __textEntryScreen.Dispose();
                    __textEntryScreen = null;
                }

                __textEntryScreen = new TelvarenTextEntryScreen();
                // The resource manager is kept in a static field because ResizeKeyboardAndImage
                // reads the design-time row bounds from it on every layout.
                __resources = new ComponentResourceManager(typeof(TelvarenTextEntryScreen));

                // cache the original size and locations of the controls we might swap out.
                // this logic exists in static Show only once per culture in the event that localized applications
                // need to mix and match culture again.
                __keyboardOriginalLocation = (Point)__resources.GetObject(__textEntryScreen.grpKeyboard.Name + ".Location");
                __keyboardOriginalSize = (Size)__resources.GetObject(__textEntryScreen.grpKeyboard.Name + ".Size");
                __imageOriginalLocation = (Point)__resources.GetObject(__textEntryScreen.telvarenDisplay.Name + ".Location");
                __imageOriginalSize = (Size)__resources.GetObject(__textEntryScreen.telvarenDisplay.Name + ".Size");
                __btnImageViewOriginalLocation = (Point)__resources.GetObject(__textEntryScreen.btnViewImage.Name + ".Location");
                __btnImageViewOriginalSize = (Size)__resources.GetObject(__textEntryScreen.btnViewImage.Name + ".Size");
                __lblStatusOriginalLocation = (Point)__resources.GetObject(__textEntryScreen.lblStatus.Name + ".Location");
                __lblStatusOriginalSize = (Size)__resources.GetObject(__textEntryScreen.lblStatus.Name + ".Size");
            }

            // If no screen could be built, the caller still gets its completion call, with Abort
            // and the original text, and any exception from that handler is traced.
            if (__textEntryScreen == null)
            {
                // this should not happen, but we cannot allow the application to crash in this case
                try
                {
                    if (onClosed != null)
                    {
                        onClosed(TelvarenDialogResult.Abort, text);
                    }
                }
                catch (Exception ex)
                {
                    TelvarenTrace.TraceError("Exception in TelvarenTextEntryScreen.Show\r\n" + ex.ToString());
                }
                return;
            }

            // This must come before Initialize, because Initialize lays out the screen using the
            // _imageShown flag that this call sets.
            __textEntryScreen.InitTelvarenDisplay(image);

            // Race condition on some platforms -- focused when not IsHandleCreated. We need
            // to do all initialization before we load the TextBox up with a string.
            __textEntryScreen.txtEntry.Visible = false;

            // Initialize the screen
            __textEntryScreen.Initialize(prompt, text, password, maxLength, validator);

            // Show the Text Entry screen
            parent.ShowScreen(__textEntryScreen, delegate(TelvarenDialogResult result)
            {
                // The container calls this delegate when the screen closes. It reads the shared
                // screen, so the result belongs to whichever call to Show is showing it at that
                // moment.
                try
                {
                    // The validator is released on every close, so it is not kept alive between
                    // uses of the shared screen.
                    __textEntryScreen._textValidator = null;

                    // Only OK and Continue pass the edited text. Every other result passes the
                    // text the caller supplied, unchanged and not truncated.
                    if (result == TelvarenDialogResult.OK || result == TelvarenDialogResult.Continue)
                    {
                        text = __textEntryScreen.Text;
                    }
                    if (onClosed != null)
                    {
                        // Exceptions from the caller's handler are logged and do not escape into
                        // the container's close path.
                        onClosed(result, text);
                    }
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("ShowScreen", ex);
                }
            });

            // Force redraw and visibility of text entry
            __textEntryScreen.Refresh();
            // The text box is shown only after the screen has been handed over and repainted,
            // which ends the hiding done before Initialize.
            __textEntryScreen.txtEntry.Visible = true;
            __textEntryScreen.txtEntry.Refresh();
        }

        /// <summary>
        /// Method for canceling the screen from outside of the raise of events.
        /// </summary>
        /// <param name="result">Dialog result to send.</param>
        public static void Cancel(TelvarenDialogResult result)
        {
            // Closes the shared screen with the given result, which runs the completion delegate
            // set up in Show. Any exception, including one raised when no screen exists yet, is
            // ignored.
            try
            {
                __textEntryScreen.Close(result);
            }
            catch
            {}
        }

        #endregion

        #region Properties

        /// <summary>
        /// Text value entered into the TextEntryScreen
        /// </summary>        
        public string Text
        {
            // Returns the last text recorded from the text box, not the value read live from the
            // control.
            get { return _text; }
            // Setting the value goes through the text box, so TextChanged updates _text, runs the
            // processor check and revalidates.
            set { txtEntry.Text = value; }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Enter and Escape are handled before the Asian processor and never reach the text box.
        /// Other characters go to the processor only when Alt is off.
        /// </summary>
        private void txtEntry_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter revalidates first so that the OK button state is current. The screen then
                // closes with OK only if the text is valid, and otherwise stays open.
                if (e.KeyChar == '\r')
                {
                    ValidateText();
                    e.Handled = true;
                    if (btnOk.Enabled == true)
                        base.Close(TelvarenDialogResult.OK);
                }
                else if (e.KeyChar == (char)TelvarenNativeMethods.VK_ESCAPE)
                {
                    // Escape always closes with Cancel, whatever the validation state.
                    e.Handled = true;
                    base.Close(TelvarenDialogResult.Cancel);
                }
                // pass the character to the Asian language processor unless the alternate keys are active
                else if (!this.btnAlt.Latched && _asianLangProcessor != null)
                {
                    // Composition runs only while there is room under MaxLength, or while a
                    // selection exists that the new character would replace.
                    if ((txtEntry.MaxLength > Text.Length) || (txtEntry.SelectionLength > 0))
                    {
                        if (_text == null)
                        {
                            _text = string.Empty;
                        }

                        // A true result means the processor has consumed the character and rebuilt
                        // the text itself, so the raw character is blocked from the text box.
                        e.Handled = _asianLangProcessor.ProcessNextChar(e.KeyChar, _text, txtEntry.SelectionStart, txtEntry.SelectionLength);

                        if (e.Handled)
                        {
                            // Copies the processor's composed text and selection into the text
                            // box.
                            UpdateAsianText();
                        }
                        else
                        {
                            // Characters the processor does not take still reach the text box, but
                            // the suggestion strip may have changed.
                            HandleAsianSuggestions();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("txtEntry_KeyPress", ex);
            }
        }

        /// <summary>
        /// While the screen still accepts input, focus is pulled straight back to the text box, so
        /// tapping soft keys never leaves the entry field without focus.
        /// </summary>
        private void txtEntry_LostFocus(object sender, EventArgs e)
        {
            try
            {
                if (AcceptUserInput)
                {
                    // Make sure we're still focused on the TextBox
                    txtEntry.Focus();
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("txtEntry_LostFocus", ex);
            }
        }

        private void txtEntry_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A false result from CheckText means the processor's view differs from the text
                // box, so the text box is rewritten from the processor. UpdateAsianText detaches
                // this handler while it does so, which keeps this from recursing.
                if ((_asianLangProcessor != null) && !_asianLangProcessor.CheckText(txtEntry.Text, txtEntry.SelectionStart, txtEntry.SelectionLength))
                {
                    UpdateAsianText();
                }

                // This runs on every text change, including those made through the Text setter and
                // by posted soft-key messages, so _text and the OK button stay current.
                _text = txtEntry.Text;
                ValidateText();

            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("txtEntry_TextChanged", ex);
            }

        }

        private void txtEntry_SelectionMayHaveChanged(object sender, EventArgs e)
        {
            try
            {
                // Pen or arrow movement can shift the caret into or out of a composition, so the
                // processor is resynced with the new selection.
                if ((_asianLangProcessor != null) && !_asianLangProcessor.CheckText(txtEntry.Text, txtEntry.SelectionStart, txtEntry.SelectionLength))
                {
                    UpdateAsianText();
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("txtEntry_SelectionMayHaveChanged", ex);
            }
        }
        
        /// <summary>
        /// Validate the text entered by the user.
        /// </summary>
        /// <remarks>
        /// As the value of TxtEntry changes we do the following:
        /// 1) Call the text validator with the new text (if there is one)
        /// 2) If the text is valid:
        /// 2a) Clear and hide the status message
        /// 2b) Enable the OK button.  
        /// 3) If the text is not valid:
        /// 3a) Show the status message text
        /// 3b) Disable the OK button.
        /// </remarks>
        private void ValidateText()
        {
            // A validator returns null for acceptable text, or a message to display. With no
            // validator, any text is accepted.
            if (_textValidator != null)
            {
                // The validator sees the live text box contents, which may differ from _text when
                // this is called from Initialize.
                string status = _textValidator(txtEntry.Text);

                if (status == null)
                {
                    lblStatus.Text = string.Empty;
                    lblStatus.Visible = false;
                    btnOk.Enabled = true;
                }
                else
                {
                    lblStatus.Text = status;
                    lblStatus.Visible = true;
                    btnOk.Enabled = false;
                }
            }
            else
            {
                lblStatus.Text = string.Empty;
                lblStatus.Visible = false;
                btnOk.Enabled = true;
            }
        }
        /// <summary>
        /// Event handler for Ok button pressed.
        /// </summary>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">EventArgs data.</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                base.Close(TelvarenDialogResult.OK);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnOk_Click", ex);
            }
        }

        /// <summary>
        /// Event handler for Cancel button pressed.
        /// </summary>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">EventArgs data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                base.Close(TelvarenDialogResult.Cancel);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnCancel_Click", ex);
            }
        }

        /// <summary>
        /// Event handler for pressing the Alt button.
        /// </summary>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">EventArgs data.</param>
        private void btnAlt_Click(object sender, EventArgs e)
        {
            try
            {
                SetAltState(!btnAlt.Latched);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnAlt_Click", ex);
            }
        }

        /// <summary>
        /// Event handler for pressing the caps lock button.
        /// </summary>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">EventArgs data.</param>
        private void btnCapsLock_Click(object sender, EventArgs e)
        {
            try
            {
                SetCapsLockState(!btnCapsLock.Latched);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnCapsLock_Click", ex);
            }
        }

        /// <summary>
        /// Event handler for pressing the shift key.
        /// </summary>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">EventArgs data.</param>
        private void btnShift_Click(object sender, EventArgs e)
        {
            try
            {
                SetShiftState(!btnShift.Latched);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException(string.Empty, ex);
            }
        }
        #endregion


        #region Helper Methods
        /// <summary>
        /// Set the shift state on the keyboard.
        /// </summary>
        /// <param name="bShift">Indicates what state to set the keyboard shift state to.</param>
        private void SetShiftState(bool bShift)
        {
           // Each setter changes the four key strips and the latch only when the state actually
           // differs, so repeated calls with the same value do nothing.
           if (btnShift.Latched != bShift)
            {
                // All four strips receive the same flag so that the keyboard shows one consistent
                // shift state.
                telvarenKeyStrip1.Shift = bShift;
                telvarenKeyStrip2.Shift = bShift;
                telvarenKeyStrip3.Shift = bShift;
                telvarenKeyStrip4.Shift = bShift;
                btnShift.Latched = bShift;
            }
        }
        /// <summary>
        /// Set the state of the alt key on the keyboard and alternate key set.
        /// </summary>
        /// <param name="bAlt">Indicates what state to set the alt key to.</param>
        private void SetAltState(bool bAlt)
        {
             if (btnAlt.Latched != bAlt)
            {
                // Alt switches all four strips to their alternate key set. While it is latched,
                // txtEntry_KeyPress bypasses the Asian processor.
                telvarenKeyStrip1.Alt = bAlt;
                telvarenKeyStrip2.Alt = bAlt;
                telvarenKeyStrip3.Alt = bAlt;
                telvarenKeyStrip4.Alt = bAlt;
                btnAlt.Latched = bAlt;
            }

             // Turning Alt on abandons any composition in progress and resyncs the processor with
             // the text as it now stands, so composed input does not carry over into alternate-key
             // typing.
             if (bAlt && _asianLangProcessor != null)
             {
                 _asianLangProcessor.Clear();
                 _asianLangProcessor.CheckText(txtEntry.Text, txtEntry.SelectionStart, txtEntry.SelectionLength);
                 UpdateAsianText();
             }
        }



        /// <summary>
        /// Set the caps lock state on the keyboard.
        /// </summary>
        /// <param name="bCapsLock">Indicates what state to set the caps lock state to.</param>
        private void SetCapsLockState(bool bCapsLock)
        {
            if (btnCapsLock.Latched != bCapsLock)
            {
                // Caps lock is a toggle that stays latched, unlike shift, which SendMyKey releases
                // after each character.
                telvarenKeyStrip1.CapsLock = bCapsLock;
                telvarenKeyStrip2.CapsLock = bCapsLock;
                telvarenKeyStrip3.CapsLock = bCapsLock;
                telvarenKeyStrip4.CapsLock = bCapsLock;
                btnCapsLock.Latched = bCapsLock;
            }
        }


        /// <summary>
        /// Send a message to my TextBox over to assign a new character.
        /// PostMessage was used so that special action keys would not
        /// fire their commands inside the textbox.
        /// </summary>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">EventArgs data.</param>
        private void SendMyKey(object sender, EventArgs e)
        {
            try
            {
                // The source decides the key. A key strip supplies a character through
                // KeyPressEventArgs, the arrow and backspace buttons map to virtual keys, and any
                // other button sends the first character of its text.
                Keys key = Keys.None;
                bool isCharacter = false;
                if (e is KeyPressEventArgs)
                {
                    // The character code is stored in a Keys value only to carry it. isCharacter
                    // keeps '%', code 37, and the apostrophe, code 39, from being read as Left and
                    // Right.
                    key = (Keys)(e as KeyPressEventArgs).KeyChar;

                    // Shift is one-shot, so it is released after a single character from the
                    // strips, while caps lock stays as it is.
                    SetShiftState(false);

                    isCharacter = true; ;
                }
                else if (sender is TelvarenButton)
                {
                    TelvarenButton button = sender as TelvarenButton;
                    if (button != null)
                    {
                        if (button == btnLeft)
                        {
                            key = Keys.Left;
                        }
                        else if (button == btnRight)
                        {
                            key = Keys.Right;
                        }
                        else if (button == btnBackspace)
                        {
                            key = Keys.Back;
                        }
                        else
                        {
                            // A button with empty text, such as one showing only an image, leaves
                            // the key as None, and nothing is posted.
                            if (!String.IsNullOrEmpty(button.Text) && (button.Text.Length > 0))
                            {
                                key = (Keys)button.Text[0];
                                isCharacter = true;
                            }
                        }
                    }
                }
                // Handle Key pressed
                if (key != Keys.None)
                {
                    // Only the arrow buttons are sent as key-down and key-up messages. Characters
                    // and backspace, whose Keys value 8 is also the backspace character, go as
                    // WM_CHAR.
                    if (!isCharacter &&
                        ((key == Keys.Right) || (key == Keys.Left)))
                    {
                        // Necesary work-around, as single WM_KEYDOWN is not invoking IME (INPUT-MODE ENGINE)
                        // composed character insertion from the soft keyboard. The cursor moves to the right position
                        // as expected but not the characters
                        TelvarenNativeMethods.PostMessage(txtEntry.Handle, TelvarenNativeMethods.WM_KEYDOWN, (int)key, 1);
                        // Messages are posted rather than sent, so the text box handles them after
                        // this click handler returns. The posted WM_CHAR then goes through
                        // txtEntry_KeyPress as if it had been typed. An lParam of 1 is a repeat
                        // count of one.
                        TelvarenNativeMethods.PostMessage(txtEntry.Handle, TelvarenNativeMethods.WM_KEYUP, (int)key, 1);
                    }
                    else
                    {
                        // A WM_CHAR with an lParam of 0 is enough for the text box to insert the
                        // character, or to delete one for backspace.
                        TelvarenNativeMethods.PostMessage(txtEntry.Handle, TelvarenNativeMethods.WM_CHAR, (int)key, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("SendMyKey", ex);
            }
        }

        /// <summary>
        /// Copies the processor's text and selection into the text box. The processor must not be
        /// null.
        /// </summary>
        private void UpdateAsianText()
        {
            // TextChanged is detached so that writing the composed text does not call CheckText
            // again and loop back here.
            txtEntry.TextChanged -= txtEntry_TextChanged;
            txtEntry.Text = _asianLangProcessor.CurrentText;
            // A SelectedTextStart of -1 means there is no selection, so the caret goes to the
            // start of the text.
            txtEntry.SelectionStart = ((_asianLangProcessor.SelectedTextStart != -1) ? _asianLangProcessor.SelectedTextStart : 0);
            txtEntry.SelectionLength = _asianLangProcessor.SelectedText.Length;
            HandleAsianSuggestions();

            
            // Composed text can run past MaxLength. It is cut back only when nothing is selected,
            // with the caret at the end. With a MaxLength of 4, a composed "abcdef" becomes "abcd"
            // with the caret at 4.
            if ((txtEntry.SelectionLength == 0) && (txtEntry.Text.Length > txtEntry.MaxLength))
            {
                txtEntry.Text = txtEntry.Text.Substring(0, txtEntry.MaxLength);
                txtEntry.SelectionStart = txtEntry.MaxLength;
            }
            
            txtEntry.TextChanged += txtEntry_TextChanged;

            // TextChanged was detached, so _text and validation are brought up to date here
            // instead, and only when the text actually changed.
            if (_text != txtEntry.Text)
            {
                _text = txtEntry.Text;
                ValidateText();
            }
        }

        /// <summary>
        /// Shows the processor's suggestions on the first key strip, or clears it when there are
        /// none. Every caller checks first that the processor is not null.
        /// </summary>
        private void HandleAsianSuggestions()
        {
            if (_asianLangProcessor.Suggestions != null)
            {
                // The strip is assigned only when the suggestions differ from what it already
                // shows, which avoids needless updates while typing.
                if (telvarenKeyStrip1.TextEx != _asianLangProcessor.Suggestions)
                {
                    telvarenKeyStrip1.TextEx = _asianLangProcessor.Suggestions;
                }
            }
            else
            {
                telvarenKeyStrip1.TextEx = null;
            }
        }

        private void InitTelvarenDisplay(ITelvarenImage image)
        {
            // A full-screen image left from the last use is restored first, so the layout below
            // starts from the normal arrangement.
            if (_isFullDisplay)
            {
                RestoreDisplay();
            }
            if (image != null)
            {
                _imageShown = true;
                this.telvarenDisplay.Visible = true;
                // A new image view is built on each show that has an image, with its graphics
                // overlay turned on.
                TelvarenImageView imageView = new TelvarenImageView(new TelvarenNamedItem("ImageWithGraphics", null, null));
                imageView.Image = image;
                imageView.ShowGraphicsProperty.Value = true;
                telvarenDisplay.View = imageView;
                this.btnViewImage.Visible = true;

                // With an image, the status label starts at its design X, to the right of the view
                // button.
                this.lblStatus.Left = __lblStatusOriginalLocation.X;
            }
            else
            {
                _imageShown = false;
                this.telvarenDisplay.Visible = false;
                telvarenDisplay.View = null;
                this.btnViewImage.Visible = false;

                // Without an image, the status label moves to where the hidden view button would
                // be, so it takes up the freed space.
                this.lblStatus.Left = __btnImageViewOriginalLocation.X;
            }

            // The label then stretches to 5 pixels short of the OK button.
            this.lblStatus.Width = this.btnOk.Left - this.lblStatus.Left - 5;
        }

        private void btnViewImage_Click(object sender, EventArgs e)
        {
            // Clicks do nothing when no image is loaded.
            if (!telvarenDisplay.Visible || telvarenDisplay.View == null)
            {
                return;
            }
            if (!_isFullDisplay)
            {
                SetFullScreenImage();
            }
            else
            {
                RestoreDisplay();
            }

        }

        private void SetFullScreenImage()
        {
            // The display is made the size of the whole screen and brought to the front, covering
            // the keyboard and edit field.
            telvarenDisplay.Size = new Size(this.Width, this.Height);
            telvarenDisplay.Location = new Point(0, 0);
            telvarenDisplay.Visible = true;
            telvarenDisplay.BringToFront();
            // A click on the enlarged image restores the layout. RestoreDisplay removes this
            // handler again, so it is never attached twice.
            telvarenDisplay.Click += TelvarenDisplayOnClick;
            _isFullDisplay = true;

            this.btnViewImage.Image = Properties.Resources.ZoomOut;
            // The view button is raised above the display so that it stays reachable and can
            // toggle the image back.
            this.btnViewImage.BringToFront();
        }

        private void TelvarenDisplayOnClick(object sender, EventArgs eventArgs)
        {
            RestoreDisplay();
        }

        private void RestoreDisplay()
         {
            // The flag is cleared before ResizeKeyboardAndImage runs, because that method returns
            // at once while _isFullDisplay is set.
            _isFullDisplay = false;

            ResizeKeyboardAndImage();
            this.btnViewImage.Image = Properties.Resources.ZoomIn;
            telvarenDisplay.Click -= TelvarenDisplayOnClick;
        }
        #endregion

        private void ResizeKeyboardAndImage()
        {
            // While the image covers the screen, normal layout is skipped so that it does not move
            // the display back.
            if (_isFullDisplay)
                return;

            // 480 pixels is the height the keyboard needs at design size. An image adds its design
            // height plus 5 pixels of spacing.
            const int minKeyboardHeight = 480;
            
            int totalHeight = minKeyboardHeight;
           
            if (_imageShown)
            {
                totalHeight += __imageOriginalSize.Height + 5;
            }

            // The shortfall is measured against the whole screen height. When an image is shown,
            // the keyboard gives up half of the shortfall.
            int deltaHeight = totalHeight - this.Height;
            // For example, a height of 400 with no image gives 480 - 400 = 80. If the image's
            // design height were 100 and the screen 480 tall, the result would be 105 / 2 = 52,
            // using integer division.
            int diameter = Math.Max(_imageShown ? deltaHeight / 2 : deltaHeight, 0);

            // A zero or negative deficit needs no shrink, so the rows return to their design
            // sizes once the screen grows again.
            if (__resources != null)
            {
                // Five rows share the shrink equally. With 80, each row loses 16 pixels, and the
                // rows move up by 0, 16, 32, 48 and 64.
                int heightShrink = diameter / 5;
                int cumulativeHeightShrink = 0;

                // The controls of each row shrink together. Caps lock, shift and the bottom row of
                // buttons sit beside or below the strips and have to follow them.
                Control[][] stripsAndButtons = new Control[][]
                {
                    new Control[] { this.telvarenKeyStrip1 },
                    new Control[] { this.telvarenKeyStrip2 },
                    new Control[] { this.telvarenKeyStrip3, this.btnCapsLock },
                    new Control[] { this.telvarenKeyStrip4, this.btnShift },
                    new Control[] { this.btnAlt, this.btnSpacebar, this.btnLeft, this.btnRight, this.btnBackspace }
                };

                for (int i = 0; i < stripsAndButtons.Length; i++)
                {
                    Control[] controls = stripsAndButtons[i];

                    foreach (Control c in controls)
                    {
                        // Every pass reads the design-time bounds again from the resources, so
                        // each layout is computed from the same starting point and repeated
                        // shrinking does not build up.
                        Point keyStripLocation = ((Point)__resources.GetObject(c.Name + ".Location"));
                        Size keyStripSize = ((Size)__resources.GetObject(c.Name + ".Size"));

                        c.Height = keyStripSize.Height - heightShrink;
                        c.Top = keyStripLocation.Y - cumulativeHeightShrink;
                    }
                    cumulativeHeightShrink += heightShrink;
                }

                // The group box loses the whole of the shrink amount. With integer division, five
                // rows can lose up to 4 pixels less than that in total.
                grpKeyboard.Height = __keyboardOriginalSize.Height - diameter;
            }

            if (_imageShown)
            {

                // With an image, the keyboard is placed 10 pixels above the OK button's height
                // from the bottom. The display fills the gap between the edit group and the
                // keyboard, with a 5-pixel margin on each side.
                grpKeyboard.Top = this.Height - btnOk.Height - grpKeyboard.Height - 10;

                telvarenDisplay.Left = 5;
                telvarenDisplay.Width = this.Width - 10;
                telvarenDisplay.Top = grpEditControl.Bottom + 5;
                telvarenDisplay.Height = grpKeyboard.Top - grpEditControl.Bottom - 10;
            }
            else
            {
                // Without an image, the keyboard sits 5 pixels below the edit group.
                grpKeyboard.Top = grpEditControl.Bottom + 5;
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The text box disposes its own timer
            // when it is disposed as a child control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The debounced text box that receives all keyboard input and raises the selection event
        /// the processor uses.
        /// </summary>
        private SelectionChangedTextBox txtEntry;
        private TelvarenLabel lblPrompt;
        private TelvarenLabel lblStatus;
        private TelvarenButton btnCancel;
        private TelvarenButton btnOk;
        private TelvarenGroupBox grpKeyboard;
        private TelvarenButton btnCapsLock;
        private TelvarenButton btnShift;
        private TelvarenButton btnSpacebar;
        private TelvarenButton btnBackspace;
        private TelvarenButton btnAlt;
        private TelvarenButton btnRight;
        private TelvarenButton btnLeft;
        private TelvarenGroupBox grpEditControl;
        /// <summary>
        /// Besides normal keys, this strip shows the Asian processor's suggestions through TextEx.
        /// </summary>
        private TelvarenKeyStrip telvarenKeyStrip1;
        private TelvarenKeyStrip telvarenKeyStrip2;
        private TelvarenKeyStrip telvarenKeyStrip3;
        private TelvarenKeyStrip telvarenKeyStrip4;
        private TelvarenViewControl telvarenDisplay;
        private TelvarenButton btnViewImage;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenTextEntryScreen));
            this.txtEntry = new SelectionChangedTextBox();
            this.lblPrompt = new TelvarenLabel();
            this.lblStatus = new TelvarenLabel();
            this.btnCancel = new TelvarenButton();
            this.btnOk = new TelvarenButton();
            this.grpKeyboard = new TelvarenGroupBox();
            this.telvarenKeyStrip1 = new TelvarenKeyStrip();
            this.telvarenKeyStrip2 = new TelvarenKeyStrip();
            this.telvarenKeyStrip3 = new TelvarenKeyStrip();
            this.telvarenKeyStrip4 = new TelvarenKeyStrip();
            this.btnRight = new TelvarenButton();
            this.btnLeft = new TelvarenButton();
            this.btnAlt = new TelvarenButton();
            this.btnSpacebar = new TelvarenButton();
            this.btnShift = new TelvarenButton();
            this.btnCapsLock = new TelvarenButton();
            this.btnBackspace = new TelvarenButton();
            this.grpEditControl = new TelvarenGroupBox();
            this.telvarenDisplay = new TelvarenViewControl();
            this.btnViewImage = new TelvarenButton();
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
            this.txtEntry.SelectionMayHaveChanged += new System.EventHandler(this.txtEntry_SelectionMayHaveChanged);
            this.txtEntry.TextChanged += new System.EventHandler(this.txtEntry_TextChanged);
            this.txtEntry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEntry_KeyPress);
            this.txtEntry.LostFocus += new System.EventHandler(this.txtEntry_LostFocus);
            // 
            // lblPrompt
            // 
            resources.ApplyResources(this.lblPrompt, "lblPrompt");
            this.lblPrompt.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.lblPrompt.BackgroundImage = Properties.Resources.DiamondPlateDark;
            this.lblPrompt.Border.Shape = TelvarenBorderShape.Rectangle;
            this.lblPrompt.Border.Size = 0;
            this.lblPrompt.TelvarenImage = null;
            this.lblPrompt.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblPrompt.Image = null;
            this.lblPrompt.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.TextAlign = TelvarenAlignment.MiddleCenter;
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.BackColor = System.Drawing.Color.LightGray;
            this.lblStatus.Border.Effect = TelvarenBorderEffect.None;
            this.lblStatus.Border.IndentSize = 2;
            this.lblStatus.TelvarenImage = null;
            this.lblStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.lblStatus.Image = null;
            this.lblStatus.ImageAlign = TelvarenAlignment.MiddleRight;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.TextAlign = TelvarenAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCancel.Image = Properties.Resources.XMark;
            this.btnCancel.ImageAlign = TelvarenAlignment.MiddleRight;
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = TelvarenAlignment.MiddleLeft;
            this.btnCancel.TextDecoration.DropShadow = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOk.Image = Properties.Resources.CheckMark;
            this.btnOk.ImageAlign = TelvarenAlignment.MiddleRight;
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = TelvarenAlignment.MiddleLeft;
            this.btnOk.TextDecoration.DropShadow = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // grpKeyboard
            // 
            resources.ApplyResources(this.grpKeyboard, "grpKeyboard");
            this.grpKeyboard.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.grpKeyboard.Controls.Add(this.telvarenKeyStrip1);
            this.grpKeyboard.Controls.Add(this.telvarenKeyStrip2);
            this.grpKeyboard.Controls.Add(this.telvarenKeyStrip3);
            this.grpKeyboard.Controls.Add(this.telvarenKeyStrip4);
            this.grpKeyboard.Controls.Add(this.btnRight);
            this.grpKeyboard.Controls.Add(this.btnLeft);
            this.grpKeyboard.Controls.Add(this.btnAlt);
            this.grpKeyboard.Controls.Add(this.btnSpacebar);
            this.grpKeyboard.Controls.Add(this.btnShift);
            this.grpKeyboard.Controls.Add(this.btnCapsLock);
            this.grpKeyboard.Controls.Add(this.btnBackspace);
            this.grpKeyboard.ImageAlign = TelvarenAlignment.MiddleRight;
            this.grpKeyboard.Name = "grpKeyboard";
            this.grpKeyboard.TextAlign = TelvarenAlignment.TopLeft;
            // 
            // telvarenKeyStrip1
            // 
            this.telvarenKeyStrip1.Alt = false;
            resources.ApplyResources(this.telvarenKeyStrip1, "telvarenKeyStrip1");
            this.telvarenKeyStrip1.BackColor = System.Drawing.Color.Transparent;
            this.telvarenKeyStrip1.Border.IndentSize = 0;
            this.telvarenKeyStrip1.Border.Margin = 3;
            this.telvarenKeyStrip1.ButtonColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.telvarenKeyStrip1.CapsLock = false;
            this.telvarenKeyStrip1.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenKeyStrip1.ImageAlign = TelvarenAlignment.MiddleRight;
            this.telvarenKeyStrip1.Name = "telvarenKeyStrip1";
            this.telvarenKeyStrip1.Shift = false;
            this.telvarenKeyStrip1.TextAlign = TelvarenAlignment.MiddleCenter;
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
            this.telvarenKeyStrip2.ButtonColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.telvarenKeyStrip2.CapsLock = false;
            this.telvarenKeyStrip2.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenKeyStrip2.ImageAlign = TelvarenAlignment.MiddleRight;
            this.telvarenKeyStrip2.Name = "telvarenKeyStrip2";
            this.telvarenKeyStrip2.Shift = false;
            this.telvarenKeyStrip2.TextAlign = TelvarenAlignment.MiddleCenter;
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
            this.telvarenKeyStrip3.ButtonColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.telvarenKeyStrip3.CapsLock = false;
            this.telvarenKeyStrip3.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenKeyStrip3.ImageAlign = TelvarenAlignment.MiddleRight;
            this.telvarenKeyStrip3.Name = "telvarenKeyStrip3";
            this.telvarenKeyStrip3.Shift = false;
            this.telvarenKeyStrip3.TextAlign = TelvarenAlignment.MiddleCenter;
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
            this.telvarenKeyStrip4.ButtonColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.telvarenKeyStrip4.CapsLock = false;
            this.telvarenKeyStrip4.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenKeyStrip4.ImageAlign = TelvarenAlignment.MiddleRight;
            this.telvarenKeyStrip4.Name = "telvarenKeyStrip4";
            this.telvarenKeyStrip4.Shift = false;
            this.telvarenKeyStrip4.TextAlign = TelvarenAlignment.MiddleCenter;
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
            this.btnRight.Image = Properties.Resources.arrowRight;
            this.btnRight.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnRight.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnRight.Latched = false;
            this.btnRight.Name = "btnRight";
            this.btnRight.Pushed = false;
            this.btnRight.PushedBackgroundImage = null;
            this.btnRight.TextAlign = TelvarenAlignment.MiddleCenter;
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
            this.btnLeft.Image = Properties.Resources.arrowLeft;
            this.btnLeft.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnLeft.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnLeft.Latched = false;
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Pushed = false;
            this.btnLeft.PushedBackgroundImage = null;
            this.btnLeft.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnLeft.TextDecoration.DropShadow = true;
            this.btnLeft.Click += new System.EventHandler(this.SendMyKey);
            // 
            // btnAlt
            // 
            this.btnAlt.BackColor = System.Drawing.Color.Gray;
            this.btnAlt.Border.IndentSize = 0;
            this.btnAlt.Border.Margin = 0;
            this.btnAlt.TelvarenButtonImage = null;
            this.btnAlt.TelvarenDisabledImage = null;
            this.btnAlt.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnAlt.DisabledImage = null;
            resources.ApplyResources(this.btnAlt, "btnAlt");
            this.btnAlt.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnAlt.Image = null;
            this.btnAlt.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnAlt.LatchColor = System.Drawing.Color.FromArgb(83, 119, 86);
            this.btnAlt.Latched = false;
            this.btnAlt.Name = "btnAlt";
            this.btnAlt.Pushed = false;
            this.btnAlt.PushedBackgroundImage = null;
            this.btnAlt.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnAlt.TextDecoration.DropShadow = true;
            this.btnAlt.Click += new System.EventHandler(this.btnAlt_Click);
            // 
            // btnSpacebar
            // 
            resources.ApplyResources(this.btnSpacebar, "btnSpacebar");
            this.btnSpacebar.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnSpacebar.Border.IndentSize = 0;
            this.btnSpacebar.Border.Margin = 0;
            this.btnSpacebar.TelvarenButtonImage = null;
            this.btnSpacebar.TelvarenDisabledImage = null;
            this.btnSpacebar.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnSpacebar.DisabledImage = null;
            this.btnSpacebar.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnSpacebar.Image = null;
            this.btnSpacebar.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnSpacebar.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnSpacebar.Latched = false;
            this.btnSpacebar.Name = "btnSpacebar";
            this.btnSpacebar.Pushed = false;
            this.btnSpacebar.PushedBackgroundImage = null;
            this.btnSpacebar.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnSpacebar.TextDecoration.DropShadow = true;
            this.btnSpacebar.Click += new System.EventHandler(this.SendMyKey);
            // 
            // btnShift
            // 
            this.btnShift.BackColor = System.Drawing.Color.Gray;
            this.btnShift.Border.IndentSize = 0;
            this.btnShift.Border.Margin = 0;
            this.btnShift.TelvarenButtonImage = null;
            this.btnShift.TelvarenDisabledImage = null;
            this.btnShift.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnShift.DisabledImage = null;
            resources.ApplyResources(this.btnShift, "btnShift");
            this.btnShift.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnShift.Image = null;
            this.btnShift.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnShift.LatchColor = System.Drawing.Color.FromArgb(83, 119, 86);
            this.btnShift.Latched = false;
            this.btnShift.Name = "btnShift";
            this.btnShift.Pushed = false;
            this.btnShift.PushedBackgroundImage = null;
            this.btnShift.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnShift.TextDecoration.DropShadow = true;
            this.btnShift.Click += new System.EventHandler(this.btnShift_Click);
            // 
            // btnCapsLock
            // 
            this.btnCapsLock.BackColor = System.Drawing.Color.Gray;
            this.btnCapsLock.Border.IndentSize = 0;
            this.btnCapsLock.Border.Margin = 0;
            this.btnCapsLock.TelvarenButtonImage = null;
            this.btnCapsLock.TelvarenDisabledImage = null;
            this.btnCapsLock.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCapsLock.DisabledImage = null;
            resources.ApplyResources(this.btnCapsLock, "btnCapsLock");
            this.btnCapsLock.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCapsLock.Image = null;
            this.btnCapsLock.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnCapsLock.LatchColor = System.Drawing.Color.FromArgb(83, 119, 86);
            this.btnCapsLock.Latched = false;
            this.btnCapsLock.Name = "btnCapsLock";
            this.btnCapsLock.Pushed = false;
            this.btnCapsLock.PushedBackgroundImage = null;
            this.btnCapsLock.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnCapsLock.TextDecoration.DropShadow = true;
            this.btnCapsLock.Click += new System.EventHandler(this.btnCapsLock_Click);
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
            this.btnBackspace.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnBackspace.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnBackspace.Latched = false;
            this.btnBackspace.Name = "btnBackspace";
            this.btnBackspace.Pushed = false;
            this.btnBackspace.PushedBackgroundImage = null;
            this.btnBackspace.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnBackspace.TextDecoration.DropShadow = true;
            this.btnBackspace.Click += new System.EventHandler(this.SendMyKey);
            // 
            // grpEditControl
            // 
            resources.ApplyResources(this.grpEditControl, "grpEditControl");
            this.grpEditControl.BackColor = System.Drawing.Color.LightGray;
            this.grpEditControl.Border.Effect = TelvarenBorderEffect.None;
            this.grpEditControl.Border.IndentSize = 2;
            this.grpEditControl.Border.Margin = 0;
            this.grpEditControl.Controls.Add(this.txtEntry);
            this.grpEditControl.ImageAlign = TelvarenAlignment.MiddleRight;
            this.grpEditControl.Name = "grpEditControl";
            this.grpEditControl.TextAlign = TelvarenAlignment.TopLeft;
            // 
            // telvarenDisplay
            // 
            resources.ApplyResources(this.telvarenDisplay, "telvarenDisplay");
            this.telvarenDisplay.BackColor = System.Drawing.Color.Transparent;
            this.telvarenDisplay.ForeColor = System.Drawing.Color.Black;
            this.telvarenDisplay.ImageAlign = TelvarenAlignment.MiddleRight;
            this.telvarenDisplay.Name = "telvarenDisplay";
            this.telvarenDisplay.TextAlign = TelvarenAlignment.TopLeft;
            // 
            // btnViewImage
            // 
            resources.ApplyResources(this.btnViewImage, "btnViewImage");
            this.btnViewImage.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnViewImage.TelvarenDisabledImage = null;
            this.btnViewImage.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnViewImage.DisabledImage = null;
            this.btnViewImage.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnViewImage.Image = Properties.Resources.ZoomIn;
            this.btnViewImage.ImageAlign = TelvarenAlignment.MiddleRight;
            this.btnViewImage.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnViewImage.Latched = false;
            this.btnViewImage.Name = "btnViewImage";
            this.btnViewImage.Pushed = false;
            this.btnViewImage.PushedBackgroundImage = null;
            this.btnViewImage.TextAlign = TelvarenAlignment.MiddleLeft;
            this.btnViewImage.TextDecoration.DropShadow = true;
            this.btnViewImage.Click += new System.EventHandler(this.btnViewImage_Click);
            // 
            // TelvarenTextEntryScreen
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnViewImage);
            this.Controls.Add(this.telvarenDisplay);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.grpEditControl);
            this.Controls.Add(this.grpKeyboard);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblPrompt);
            this.Name = "TelvarenTextEntryScreen";
            resources.ApplyResources(this, "$this");
            this.grpKeyboard.ResumeLayout(false);
            this.grpEditControl.ResumeLayout(false);
            this.grpEditControl.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
