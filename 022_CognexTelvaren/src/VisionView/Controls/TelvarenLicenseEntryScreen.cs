namespace Cognex.Telvaren.VisionView.Controls
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;

    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Controls;
    using Cognex.Telvaren.Diagnostics;
    using Cognex.Telvaren.Implementation;
    using Cognex.Telvaren.UserInterface;
    using Cognex.Telvaren.Data;

    /// <summary>
    /// Class that implements a screen for entering a license key
    /// </summary>
    public partial class TelvarenLicenseEntryScreen : TelvarenScreen
    {
        // Delegates.
        public delegate void EditCompletedHandler(TelvarenDialogResult result, string newValue);

        // Interface.
        public TelvarenLicenseEntryScreen()
            : base(false)
        {
            this.InitializeComponent();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            try
            {
                this.txtEntry.Focus();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("OnGotFocus", ex);
            }
        }

        public void Initialize(string prompt, string text)
        {
            // Replace missing values with empty strings
            if (null == prompt)
            {
                prompt = String.Empty;
            }

            if (null == text)
            {
                text = String.Empty;
            }

            // The field is set before the box's text so the getter matches the incoming value
            // before TextChanged reformats it.
            this._text = text;

            // Update the text field
            this.lblPrompt.Text = prompt;
            // 23 is 20 key characters plus the 3 group dashes, as in ABCDE-FGHIJ-KLMNO-PQRST.
            this.txtEntry.MaxLength = 23;
            // Longer input is cut to MaxLength, so a preset value can never exceed the dashed
            // 23-character form.
            this.txtEntry.Text = (text.Length > this.txtEntry.MaxLength) ? text.Substring(0, this.txtEntry.MaxLength) : text;
            this.txtEntry.SelectAll();
            this._textValidator = new EditableStringValidator(ValidateLicenseFormat);
            this.ValidateText();
        }

        /// <summary>
        /// These 32 characters are the only ones accepted from the keyboard and by the format
        /// check.
        /// </summary>
        private const string ValidChars = "QAZ2WSX3EDC4RFV5TGB6YHN71JM8K9LP";

        // Validator for the entered text
        private EditableStringValidator _textValidator;

        /// <summary>
        /// Static screen that opens the specified Telvaren-based console screen, initializing it with the specified data, 
        /// editing is finished.
        /// </summary>
        /// <param name="parent">The parent screen or container that this screen will show in.</param>
        /// <param name="prompt">String displayed to prompt the user for the data.</param>
        /// <param name="onClosed">Callback that will be invoked when editing is completed.</param>
        public static void Show(ITelvarenScreenContainer parent, string prompt, bool demoSupported, EditCompletedHandler onClosed)
        {
            // Create a new static screen if this is our first time through or the static culture isn't the same as the app
            string text = String.Empty;
            // The screen is kept in a static and reused. It is rebuilt when the application
            // culture changes so its resources are applied again in the new culture.
            if (null == __textEntryScreen || __textEntryScreen._culture != TelvarenApplication.Culture)
            {
                if (null != __textEntryScreen)
                {
                    __textEntryScreen.Dispose();
                    __textEntryScreen = null;
                }
                __textEntryScreen = new TelvarenLicenseEntryScreen();
            }

            if (null == __textEntryScreen)
            {
                // Failed to create screen
                try
                {
                    // The caller still gets a callback, with Abort and an empty string, so it
                    // never waits on a screen that was not shown.
                    if (null != onClosed)
                    {
                        onClosed(TelvarenDialogResult.Abort, text);
                    }
                }
                catch (System.Exception ex)
                {
                    TelvarenTrace.TraceError("Exception in TelvarenTextEntryScreen.Show" +
                        "\r\n" + ex.ToString());
                }
                return;
            }

            // Hide the text box until the screen is shown, the textbox doesn't paint right its drawn initially by the show 
            //    and the invalidate doesn't catch it.
            __textEntryScreen.txtEntry.Visible = false;

            // Initialize it
            __textEntryScreen.Initialize(prompt, text);

            // Show it
            parent.ShowScreen(
                __textEntryScreen, 
                delegate(TelvarenDialogResult result)
                {
                    try
                    {
                        // With no validator, a later ValidateText call leaves OK enabled and the
                        // status hidden until Initialize installs a new one.
                        __textEntryScreen._textValidator = null;
                        if (result == TelvarenDialogResult.OK)
                        {
                            text = __textEntryScreen.Text;
                        }
                        if (null != onClosed)
                        {
                            onClosed(result, __textEntryScreen.Text);
                        }
                    }
                    catch (Exception bex)
                    {
                        TelvarenApplication.LogCriticalException("ShowScreen", bex);
                    }
                }
                );

            // Fix display artifacts caused by this screen being invalidated during the ShowScreen operation.
            __textEntryScreen.Refresh();
            // The box stays hidden until the screen has been shown and refreshed, then it is
            // revealed and painted on its own.
            __textEntryScreen.txtEntry.Visible = true;
            __textEntryScreen.txtEntry.Refresh();

            // This is set on every call because the reused screen would otherwise keep the
            // previous caller's setting.
            __textEntryScreen.btnDemo.Visible = demoSupported;
            
            // Focus on the text box
            __textEntryScreen.txtEntry.Focus();
        }

        /// <summary>
        /// Cancels the opened __textEntryScreen
        /// </summary>
        /// <param name="result">Result the __textEntryScreen was closed due to.</param>
        public static void Cancel(TelvarenDialogResult result)
        {
            try
            {
                // If no screen has ever been shown, the static is null. The resulting exception is
                // swallowed, so calling this is harmless.
                __textEntryScreen.Close(result);
            }
            catch
            {
                // Ignore errors while closing the __textEntryScreen.
            }
        }

        /// <summary>
        /// Text displayed/edited by the UI
        /// </summary>
        public string Text
        {
            get { return this._text; }
            set { this.txtEntry.Text = value; }
        }

        // Member variables
        private static TelvarenLicenseEntryScreen __textEntryScreen;
        private string _text = string.Empty;
        private CultureInfo _culture = TelvarenApplication.Culture;

        #region Implementation

        private void txtEntry_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Filter keys
                if (this.txtEntry.SelectedText == "-")
                {
                    // A selected group dash is never replaced by typing, which keeps the grouping
                    // the user sees.
                    e.Handled = true;
                }

                //Check if it is valid
                if (!ValidChars.Contains(e.KeyChar.ToString().ToUpper()))
                {
                    // Allow backspace key through
                    if (e.KeyChar.ToString() != "\b")
                    {
                        // Other keys outside ValidChars are dropped. Enter and Escape are also
                        // outside ValidChars, but they are handled below whatever this sets.
                        e.Handled = true;
                    }
                }

                if (e.KeyChar == 13)
                {
                    // Return key was pressed. Validate the license key and close the screen
                    this.ValidateText();
                    e.Handled = true;

                    // Enter closes with OK only when the entry passes the format check. Otherwise
                    // the screen stays open with the error shown.
                    if (this.btnOk.Enabled)
                    {
                        this.Close(TelvarenDialogResult.OK);
                    }
                }
                else if (e.KeyChar == 27)
                {
                    // Escape key was pressed. Close the screen
                    e.Handled = true;
                    this.Close(TelvarenDialogResult.Cancel);
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("txtEntry_KeyPress", ex);
            }
        }

        /// <summary>
        /// Invoked when the text editbox loses focus
        /// </summary>
        /// <param name="sender">The text edit box.</param>
        /// <param name="e">CancelEventArgs</param>
        private void txtEntry_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // If user input is being accepted then give the focus back to this edit box, 
                //    because embedded UI doesn't support multiple editboxes as currently implemented (9/1/09).
                if (this.AcceptUserInput)
                {
                    // Focus is forced back to the single edit box so that keyboard and key-strip
                    // input always reach it.
                    this.txtEntry.Focus();
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("txtEntry_LostFocus", ex);
            }
        }

        /// <summary>
        /// Invoked when the text in the EditBox is changed.
        /// </summary>
        private void txtEntry_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Get the cursor position, if we are inserting dashes that may get moved
                int cursorPosition = this.txtEntry.SelectionStart;

                // Is the cursor at the end of the text, only adjust it if it is at the end
                bool moveToEnd = (cursorPosition == this.txtEntry.Text.Length);

                // Insert the dashes
                string orig = this.txtEntry.Text.Replace("-", "");
                // Each index is counted in the string after the earlier dashes are in, so groups
                // of five give 5, then 5+1+5 = 11, then 11+1+5 = 17.
                foreach (int i in new int[] { 5, 11, 17 })
                {
                    // A short entry gets only the dashes it has reached. At exactly 5, 11 or 17
                    // characters a dash lands at the very end and is removed by the trim below.
                    if (i > orig.Length)
                    {
                        break;
                    }
                    orig = orig.Insert(i, "-");

                    // If the original position was at the end we must adjust the position of the cursor 
                    //    because we are moving it away from the end
                    if (moveToEnd)
                    {
                        cursorPosition += 1;
                    }
                }
                // Setting Text raises TextChanged again. That second pass strips and reinserts the
                // same dashes, so it produces the same string and the nesting stops.
                this.txtEntry.Text = orig.Trim(new char[] { '-' }).ToUpper();

                // Select the position
                this.txtEntry.Select(cursorPosition, 0);
                // The Text getter returns this field, so it is copied only after dashes and upper
                // case are applied.
                this._text = this.txtEntry.Text;
                ValidateText();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("txtEntry_TextChanged", ex);
            }
        }

        /// <summary>
        /// Validates the user entered text against the text validators
        /// </summary>
        private void ValidateText()
        {
            // Validate the text
            if (null != this._textValidator)
            {
                // A null result means the text is valid. Any other string is the message shown in
                // lblStatus.
                string error = this._textValidator(this.txtEntry.Text);
                if (null == error)
                {
                    this.lblStatus.Text = String.Empty;
                    this.lblStatus.Visible = false;
                    this.btnOk.Enabled = true;
                }
                else
                {
                    this.lblStatus.Text = error;
                    this.lblStatus.Visible = true;
                    this.btnOk.Enabled = false;
                }
            }
            else
            {
                // With no validator installed, any text is accepted.
                this.lblStatus.Text = String.Empty;
                this.lblStatus.Visible = false;
                this.btnOk.Enabled = true;
            }
        }

        /// <summary>
        /// Validates the license format
        /// </summary>
        /// <param name="text">Text from the UI.</param>
        /// <returns>Error string, null if no error</returns>
        private string ValidateLicenseFormat(string text)
        {
            // Dashes and case are ignored here, so the key is judged only on its 20 payload
            // characters, whatever the grouping.
            text = text.Replace("-", "").ToUpper();

            // Any length other than 20, including empty, is rejected. OK stays disabled until this
            // passes.
            if (text.Length != 20)
            {
                return "Wrong License Format";
            }

            foreach (char c in text)
            {
                // Upper-casing before the lookup makes lower-case input valid, because ValidChars
                // holds only upper-case letters and digits.
                if (!ValidChars.Contains(c.ToString(CultureInfo.InvariantCulture).ToUpper()))
                {
                    return "Wrong License Format";
                }
            }

            return null;
        }

        /// <summary>
        /// Ok button click handler.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close(TelvarenDialogResult.OK);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnOk_Click", ex);
            }
        }

        /// <summary>
        /// Cancel button click handler.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close(TelvarenDialogResult.Cancel);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnCancel_Click", ex);
            }
        }

        private void SendMyKey(object sender, EventArgs e)
        {
            try
            {
                // Get the Alpha Character from the Sender.
                // Then you send the Post Message to the appropriate Control.
                Keys mykey = 0;
                bool useKeyPress = false;

                // Determine which button was clicked.
                if (e is KeyPressEventArgs)
                {
                    // Use the character of the key pressed on the key strip.
                    mykey = (Keys)((KeyPressEventArgs)e).KeyChar;
                    useKeyPress = true;
                }
                else if (sender is TelvarenButton)
                {
                    TelvarenButton btn = sender as TelvarenButton;
                    if (btn != null)
                    {
                        if (btn == this.btnLeft)
                        {
                            mykey = Keys.Left;
                        }
                        else if (btn == this.btnRight)
                        {
                            mykey = Keys.Right;
                        }
                        else if (btn == this.btnBackspace)
                        {
                            mykey = Keys.Back;
                        }
                        else if (null != btn.Text && btn.Text.Length > 0)
                        {
                            // A plain key button types the first character of its caption.
                            mykey = (Keys)btn.Text[0];
                            useKeyPress = true;
                        }
                    }
                }
                if (mykey != (Keys)0)
                {
                    // WM_CHAR does not move the caret, so the arrow keys are sent as a WM_KEYDOWN
                    // and WM_KEYUP pair. Backspace goes as WM_CHAR because Keys.Back has the same
                    // code as '\b', which the edit box treats as a delete.
                    if (!useKeyPress && (mykey == Keys.Right || mykey == Keys.Left))
                    {
                        // Simulate a key press which is a KeyDown- >KeyUp.
                        TelvarenNativeMethods.PostMessage(this.txtEntry.Handle, TelvarenNativeMethods.WM_KEYDOWN, (int)mykey, 1);
                        TelvarenNativeMethods.PostMessage(this.txtEntry.Handle, TelvarenNativeMethods.WM_KEYUP, (int)mykey, 1);
                    }
                    else
                    {
                        // Just send the ascii code to the edit box.
                        TelvarenNativeMethods.PostMessage(this.txtEntry.Handle, TelvarenNativeMethods.WM_CHAR, (int)mykey, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("SendMyKey", ex);
            }
        }

        /// <summary>
        /// The demo choice reaches the caller as Retry, which keeps it distinct from OK and Cancel.
        /// </summary>
        private void btnDemo_Click(object sender, EventArgs e)
        {
            try
            {
                // Return instead of OK, or Cancel.
                this.Close(TelvarenDialogResult.Retry);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnDemo_Click", ex);
            }
        }

        #endregion
    }

}
