/*
 * Provides a shared on-screen keyboard screen for editing one string, optionally showing an image
 * above the keyboard. Callers use the static Show, which builds or rebuilds the single screen
 * instance, loads its designer layout from resources, and calls InitTelvarenDisplay and then
 * Initialize before handing the screen to the container. Key strips and buttons post Windows
 * messages to the text box through SendMyKey. The text box's KeyPress, TextChanged and
 * SelectionMayHaveChanged handlers keep _text, the validator state and an optional Japanese,
 * Chinese or Korean character processor in step. When the container closes the screen, a callback
 * reports the result and either the edited or the original text.
 */
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.UserInterface;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.Telvaren.VisionView.Controls
{
  public class TelvarenTextEntryScreen : TelvarenScreen
  {
    /// <summary>
    /// Single instance reused by every Show call; it is replaced only when the application culture
    /// no longer matches the one it was built with.
    /// </summary>
    private static TelvarenTextEntryScreen __textEntryScreen = null;

    private Cognex.Telvaren.Data.EditableStringValidator _textValidator;
    /// <summary>
    /// Resource manager for the designer layout, assigned by Show after the screen is constructed;
    /// ResizeKeyboardAndImage reads each key's original location and size from it.
    /// </summary>
    private static ComponentResourceManager __resources;
    /// <summary>
    /// Current edited text, returned by Text and reported on OK or Continue; txtEntry_TextChanged
    /// and UpdateAsianText copy the text box into it.
    /// </summary>
    private string _text = string.Empty;
    /// <summary>
    /// Culture captured at construction, compared in Show to decide whether the shared screen must
    /// be rebuilt.
    /// </summary>
    private System.Globalization.CultureInfo _culture = TelvarenApplication.Culture;
    /// <summary>
    /// Original layout values for the keyboard, image view, view button and status label, read once
    /// per screen creation in Show and used as fixed baselines for layout.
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
    /// Stays null for languages other than ja, zh and ko, and every composition step checks for
    /// null first.
    /// </summary>
    private Cognex.Telvaren.Controls.ITelvarenAsianCharacterProcessor _asianLangProcessor;

    /// <summary>
    /// True while an image was passed to Show; ResizeKeyboardAndImage then splits the height
    /// between the keyboard and the image view.
    /// </summary>
    private bool _imageShown;
    /// <summary>
    /// True while the image view covers the whole screen; ResizeKeyboardAndImage does nothing in
    /// this state.
    /// </summary>
    private bool _isFullDisplay;

    private System.ComponentModel.IContainer components;
    private TelvarenTextEntryScreen.SelectionChangedTextBox txtEntry;
    private Cognex.Telvaren.Controls.TelvarenLabel lblPrompt;
    private Cognex.Telvaren.Controls.TelvarenLabel lblStatus;
    private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
    private Cognex.Telvaren.Controls.TelvarenButton btnOk;
    private Cognex.Telvaren.Controls.TelvarenGroupBox grpKeyboard;
    private Cognex.Telvaren.Controls.TelvarenButton btnCapsLock;
    private Cognex.Telvaren.Controls.TelvarenButton btnShift;
    private Cognex.Telvaren.Controls.TelvarenButton btnSpacebar;
    private Cognex.Telvaren.Controls.TelvarenButton btnBackspace;
    private Cognex.Telvaren.Controls.TelvarenButton btnAlt;
    private Cognex.Telvaren.Controls.TelvarenButton btnRight;
    private Cognex.Telvaren.Controls.TelvarenButton btnLeft;
    private Cognex.Telvaren.Controls.TelvarenGroupBox grpEditControl;
    private Cognex.Telvaren.Controls.TelvarenKeyStrip telvarenKeyStrip1;
    private Cognex.Telvaren.Controls.TelvarenKeyStrip telvarenKeyStrip2;
    private Cognex.Telvaren.Controls.TelvarenKeyStrip telvarenKeyStrip3;
    private Cognex.Telvaren.Controls.TelvarenKeyStrip telvarenKeyStrip4;
    private Cognex.Telvaren.Controls.TelvarenViewControl telvarenDisplay;
    private Cognex.Telvaren.Controls.TelvarenButton btnViewImage;

    public TelvarenTextEntryScreen()
      : base(false)
    {
      InitializeComponent();
      // The processor is chosen by two-letter ISO language name, so any region of the language
      // gets the same processor.
      if (TelvarenApplication.Culture.TwoLetterISOLanguageName == "ja")
        _asianLangProcessor = (ITelvarenAsianCharacterProcessor) new TelvarenCharacterProcessorJapanese();
      else if (TelvarenApplication.Culture.TwoLetterISOLanguageName == "zh")
        _asianLangProcessor = (ITelvarenAsianCharacterProcessor) new TelvarenCharacterProcessorChinese();
      else if (TelvarenApplication.Culture.TwoLetterISOLanguageName == "ko")
        _asianLangProcessor = (ITelvarenAsianCharacterProcessor) new TelvarenCharacterProcessorKorean();
    }
    /// <summary>
    /// Forwards focus from the screen to the text box so that typed keys reach it.
    /// </summary>
    protected override void OnGotFocus(EventArgs e)
    {
      try
      {
        this.txtEntry.Focus();
      }
      catch (Exception ex) { TelvarenApplication.LogCriticalException("OnGotFocus", ex); }
    }

    #region Initialize
    /// <summary>
    /// Prepares the screen for one edit: a null prompt or text becomes empty, a maxLength of zero
    /// or less becomes 255, and text longer than the limit is cut (limit 4, "abcdef" becomes
    /// "abcd"). The box's TextChanged handler then copies the cut value into _text. Shift is
    /// released, the validator sets the OK button, the processor is fed the starting text and
    /// selection, and the layout is recomputed last.
    /// </summary>
    public void Initialize(string prompt, string text, bool password, int maxLength, Cognex.Telvaren.Data.EditableStringValidator validator)
    {
      if (prompt == null) prompt = string.Empty;
      if (text == null) text = string.Empty;
      _text = text;

      this.lblPrompt.Text = prompt;

      this.txtEntry.MaxLength = (maxLength <= 0) ? 255 : maxLength;

      this.txtEntry.Text = (text.Length > this.txtEntry.MaxLength) ? text.Substring(0, this.txtEntry.MaxLength) : text;

      // A PasswordChar of '\0' turns off masking in a WinForms TextBox.
      this.txtEntry.PasswordChar = (password) ? '*' : '\0';

      this.txtEntry.SelectAll();

      _textValidator = validator;

      SetShiftState(false);
      ValidateText();
      if (_asianLangProcessor != null)
      {
        _asianLangProcessor.CheckText(txtEntry.Text, txtEntry.SelectionStart, txtEntry.SelectionLength);
        HandleAsianSuggestions();
      }
      ResizeKeyboardAndImage();
    }
    #endregion

    /// <summary>
    /// Stops early while there is no height or no child controls. Below 800 px wide the keyboard
    /// fills the width with a 2 px margin on each side; otherwise it is 772 px wide and centred.
    /// Math.Round uses banker's rounding, so width 1025 gives (1025 - 772) / 2 = 126.5, which
    /// becomes 126.
    /// </summary>
    protected override void OnResize(EventArgs e)
    {
      if (ClientSize.Height == 0 || Controls.Count == 0)
        return;

      if (ClientSize.Width < 800)
      {
        grpKeyboard.Location = new Point(2, __keyboardOriginalLocation.Y);
        grpKeyboard.Width = ClientSize.Width - 4;
      }
      else
      {
        grpKeyboard.Width = 772;
        int nCenter = Convert.ToInt32(Math.Round((ClientSize.Width - grpKeyboard.Width) / 2.0, 0));
        grpKeyboard.Location = new Point(nCenter, __keyboardOriginalLocation.Y);
      }
      ResizeKeyboardAndImage();
    }

    /// <summary>
    /// Fits the keyboard into a 480 px target height, plus the image height and 5 px when an image
    /// is shown. The deficit (target minus current height) is halved when an image shares the space
    /// and clamped at zero, so keys only shrink. With no image and height 400 the deficit is 80:
    /// each of the five rows loses 16 px, each row moves up by the total taken from the rows above
    /// it, and the group loses 80 px. With an image the keyboard sits above the OK button and the
    /// image view fills the gap between the edit box and the keyboard.
    /// </summary>
    private void ResizeKeyboardAndImage()
    {
      if (_isFullDisplay)
        return;
      int nNewHeight = 480;

      if (_imageShown)
        nNewHeight += __imageOriginalSize.Height + 5;

      int nHeightDiff = nNewHeight - Height;

      var nUsableHeightDiff = _imageShown ? nHeightDiff / 2 : nHeightDiff;
      nUsableHeightDiff = Math.Max(0, nUsableHeightDiff);

      // only shrink keyboard refrain.
      if (nUsableHeightDiff >= 0)
      {
        // Integer division over the five rows; any remainder comes only off the group height
        // (deficit 42 gives 8 px per key but 42 px off the group).
        int nKeyHeightChange = nUsableHeightDiff / 5;

        // top key strips
        int nLocChangeForRow = 0;
        Control[][] keyrows = new Control[][]
             { 
               new Control[] { this.telvarenKeyStrip1 },
               new Control[] { this.telvarenKeyStrip2 },
               new Control[] { this.telvarenKeyStrip3, this.btnCapsLock },
               new Control[] { this.telvarenKeyStrip4, this.btnShift },
               new Control[] { this.btnAlt, this.btnSpacebar, this.btnLeft, this.btnRight, this.btnBackspace }
             };
        for (int i = 0; i < keyrows.Length; i++)
        {
          Control[] row = keyrows[i];
          for (int j = 0; j < row.Length; j++)
          {
            Control ctl = row[j];
            // Keys are reset from their resource baselines on every call, so repeated resizes do
            // not compound the shrink.
            var ptOriginalKeyLoc = (Point)__resources.GetObject(ctl.Name + ".Location");
            var szOriginalKeyLoc = (Size)__resources.GetObject(ctl.Name + ".Size");
            ctl.Height = szOriginalKeyLoc.Height - nKeyHeightChange;
            ctl.Top = ptOriginalKeyLoc.Y - nLocChangeForRow;
          }
          nLocChangeForRow += nKeyHeightChange;
        }

        this.grpKeyboard.Height = __keyboardOriginalSize.Height - nUsableHeightDiff;
      }
      if (_imageShown)
      {
        this.grpKeyboard.Top = this.Height - this.btnOk.Height - grpKeyboard.Height - 10;
        telvarenDisplay.Left = 5;
        telvarenDisplay.Width = this.Width - 10;
        telvarenDisplay.Top = this.grpEditControl.Bottom + 5;
        telvarenDisplay.Height = this.grpKeyboard.Top - grpEditControl.Bottom - 10;
      }
      else
        this.grpKeyboard.Top = this.grpEditControl.Bottom + 5;
    }

    #region Show
    //original Show
    public static void Show(ITelvarenScreenContainer parent,
                            string prompt,
                            string text,
                            bool password,
                            int maxLength,
                            Cognex.Telvaren.Data.EditableStringValidator validator,
                            EditCompletedHandler onClosed)
    {
      // Same as the image overload with no image, so the image view and its button are hidden.
      Show(parent, prompt, text, password, maxLength, validator, onClosed, null);
    }

    //new Show with Image
    public static void Show(ITelvarenScreenContainer parent,
                            string prompt,
                            string text,
                            bool password,
                            int maxLength,
                            Cognex.Telvaren.Data.EditableStringValidator validator,
                            EditCompletedHandler onClosed,
                            Cognex.Telvaren.Imaging.ITelvarenImage image)
    {

      // Rebuild path: the old screen is disposed, a new one is constructed, and the resource
      // manager and every original-layout static are reloaded for it before any layout code runs.
      if (__textEntryScreen == null || __textEntryScreen._culture != TelvarenApplication.Culture)
      {
        // We delay creating the screen and resource manager until here so that, on the CF, the app has
        // a chance to update the current culture before we create the screen and resource manager.
        // So, we call the screen constructor and load resources only the first time the screen is shown
        // or if the screen is "dirty", i.e, we need to refresh the screen so that it is localized in the
        // new culture.  We check this by noting the culture the screen was created with, and when we're
        // asked to show the screen again, if the culture has changed, we dispose and recreate the screen.
        if (__textEntryScreen != null)
        {
          __textEntryScreen.Dispose();
          __textEntryScreen = null;
        }
        __textEntryScreen = new TelvarenTextEntryScreen();

       __resources = new ComponentResourceManager(typeof(TelvarenTextEntryScreen));
        __keyboardOriginalLocation = (Point)__resources.GetObject(__textEntryScreen.grpKeyboard.Name + ".Location");
        __keyboardOriginalSize = (Size)__resources.GetObject(__textEntryScreen.grpKeyboard.Name + ".Size");
        __imageOriginalLocation = (Point)__resources.GetObject(__textEntryScreen.telvarenDisplay.Name + ".Location");
        __imageOriginalSize = (Size)__resources.GetObject(__textEntryScreen.telvarenDisplay.Name + ".Size");
        __btnImageViewOriginalLocation = (Point)__resources.GetObject(__textEntryScreen.btnViewImage.Name + ".Location");
        __btnImageViewOriginalSize = (Size)__resources.GetObject(__textEntryScreen.btnViewImage.Name + ".Size");
        __lblStatusOriginalLocation = (Point)__resources.GetObject(__textEntryScreen.lblStatus.Name + ".Location");
        __lblStatusOriginalSize = (Size)__resources.GetObject(__textEntryScreen.lblStatus.Name + ".Size");
      }
      // Guarantees onClosed is still called with Abort and the original text, so a waiting caller
      // gets an answer; exceptions from onClosed are only traced.
      if (__textEntryScreen == null)
      {
        // If we failed to initialize the screen (which shouldn't happen) we'll punt and call
        // the onClosed delegate (if there is one) so that whoever called this virtual method
        // the first time doesn't hang waiting for it to return a value.
        try
        {
          if (onClosed != null)
            onClosed(TelvarenDialogResult.Abort, text);
        }
        catch (Exception ex)
        {
          Cognex.Telvaren.Diagnostics.TelvarenTrace.TraceError("Exception in TelvarenTextEntryScreen.Show\r\n" + ex.ToString());
        }
        return;
      }
      // InitTelvarenDisplay must run before Initialize, which ends in ResizeKeyboardAndImage and
      // reads _imageShown.
      __textEntryScreen.InitTelvarenDisplay(image);
      // The text box stays hidden while Initialize rewrites its text, selection and layout, and is
      // shown, refreshed and focused only after the container has the screen.
      __textEntryScreen.txtEntry.Visible = false;
      __textEntryScreen.Initialize(prompt, text, password, maxLength, validator);

      // Close callback: the captured text is still the caller's original value, so Cancel, Abort
      // and other results hand it back unchanged, while OK or Continue replace it with the
      // screen's _text.
      parent.ShowScreen(__textEntryScreen, delegate(TelvarenDialogResult result)
      {
        try
        {
          // It's important to clear the reference to the validator to avoid memory leaks.
          __textEntryScreen._textValidator = null;
          if (result == TelvarenDialogResult.OK || result == TelvarenDialogResult.Continue)
            text = __textEntryScreen.Text;
          if (onClosed != null)
            onClosed(result, text);
        }
        catch (Exception ex) { TelvarenApplication.LogCriticalException("ShowScreen", ex); }
      });

      __textEntryScreen.Refresh();
      __textEntryScreen.txtEntry.Visible = true;
      __textEntryScreen.txtEntry.Refresh();
      __textEntryScreen.txtEntry.Focus();
    }
    #endregion

    /// <summary>
    /// Closes the shared screen with the given result; any exception, including one from calling
    /// before any screen exists, is swallowed.
    /// </summary>
    public static void Cancel(TelvarenDialogResult result)
    {
      try { __textEntryScreen.Close(result); }
      catch { }
    }

    /// <summary>
    /// The getter returns _text. The setter writes the text box, and the resulting TextChanged
    /// event updates _text and reruns validation.
    /// </summary>
    public string Text
    {
      get { return _text; }
      set { this.txtEntry.Text = value; }
    }

    /// <summary>
    /// Enter reruns validation and closes with OK only if the OK button is enabled. Escape closes
    /// with Cancel. Any other key is offered to the character processor when Alt is not latched and
    /// there is room: the text is shorter than MaxLength, or a selection will be replaced. With
    /// MaxLength 10, ten characters and no selection, the key skips the processor.
    /// </summary>
    private void txtEntry_KeyPress(object sender, KeyPressEventArgs e)
    {
      try
      {
        if (e.KeyChar == '\r')
        {
          ValidateText();
          e.Handled = true;
          if (btnOk.Enabled)
            Close(TelvarenDialogResult.OK);
        }
        else if (e.KeyChar == 0x1B /*ESC*/)
        {
          e.Handled = true;
          Close(TelvarenDialogResult.Cancel);
        }
        else if (!btnAlt.Latched && _asianLangProcessor != null)
        {
          if (txtEntry.MaxLength > Text.Length || txtEntry.SelectionLength > 0)
          {
            if (_text == null)
              _text = string.Empty;
            // Make language processor select container place in input text.
            // Note, keypress provides cursor position and selection, but the provided
            // input text may also contain changes since key event was processed.
            // The only right way is to track SelectionChanged event.
            e.Handled = _asianLangProcessor.ProcessNextChar(e.KeyChar, _text, txtEntry.SelectionStart, txtEntry.SelectionLength);
            // A handled key means the processor has produced new text, which UpdateAsianText
            // writes into the box. An unhandled key keeps the box's default input and only
            // refreshes the suggestion strip.
            if (e.Handled)
              UpdateAsianText();
            else
              HandleAsianSuggestions();
          }
        }
      }
      catch (Exception ex) { TelvarenApplication.LogCriticalException("txtEntry_KeyPress", ex); }
    }

    /// <summary>
    /// Takes focus back whenever the box loses it while the screen accepts input, so on-screen keys
    /// always land in the box.
    /// </summary>
    private void txtEntry_LostFocus(object sender, EventArgs e)
    {
      try
      {
        // don't continue to attempt to focus if we aren't suppose to be accepting input.
        if (AcceptUserInput == true)
          this.txtEntry.Focus();
      }
      catch (Exception ex) { TelvarenApplication.LogCriticalException("txtEntry_LostFocus", ex); }
    }

    /// <summary>
    /// When CheckText returns false, the box is first rewritten from the processor; _text is then
    /// copied from the box so that ValidateText and Text agree.
    /// </summary>
    private void txtEntry_TextChanged(object sender, EventArgs e)
    {
      try
      {
        // Check if real changes (not by our OnSelectionMayHaveChanged or language selection).
        if (_asianLangProcessor != null && !_asianLangProcessor.CheckText(txtEntry.Text, txtEntry.SelectionStart, txtEntry.SelectionLength))
          UpdateAsianText();

        // Set the value of _text before calling ValidateText.
        _text = txtEntry.Text;
        ValidateText();
      }
      catch (Exception ex) { TelvarenApplication.LogCriticalException("txtEntry_TextChanged", ex); }
    }

    /// <summary>
    /// Raised by the text box after key-up, mouse-up, or the delayed Left key, so the processor can
    /// follow caret moves that change no text.
    /// </summary>
    private void txtEntry_SelectionMayHaveChanged(object sender, EventArgs e)
    {
      try
      {
        // Check if real changes (not by our OnSelectionMayHaveChanged).
        if (_asianLangProcessor != null && !_asianLangProcessor.CheckText(txtEntry.Text, txtEntry.SelectionStart, txtEntry.SelectionLength))
          UpdateAsianText();
      }
      catch (Exception ex) { TelvarenApplication.LogCriticalException("txtEntry_SelectionMayHaveChanged", ex); }
    }

    /// <summary>
    /// Update the Accept button (and small status message) based on the validator
    /// delegate.
    /// </summary>
    private void ValidateText()
    {
      // The validator receives the box text and returns null when the text is acceptable; any
      // other string is shown in the status label and disables OK, which also blocks Enter. With
      // no validator, every text is accepted.
      if (_textValidator != null)
      {
        string message = _textValidator(this.txtEntry.Text);
        if (message == null)
        {
          lblStatus.Text = string.Empty;
          lblStatus.Visible = false;
          btnOk.Enabled = true;
        }
        else
        {
          lblStatus.Text = message;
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

    private void btnOk_Click(object sender, EventArgs e)
    {
      try { Close(TelvarenDialogResult.OK); }
      catch (Exception ex) { TelvarenApplication.LogCriticalException("btnOk_Click", ex); }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      try { Close(TelvarenDialogResult.Cancel); }
      catch (Exception ex) { TelvarenApplication.LogCriticalException("btnCancel_Click", ex); }
    }

    private void btnAlt_Click(object sender, EventArgs e)
    {
      try
      {
        SetAltState(!this.btnAlt.Latched);
      }
      catch (Exception ex) { TelvarenApplication.LogCriticalException("btnAlt_Click", ex); }
    }

    private void btnCapsLock_Click(object sender, EventArgs e)
    {
      try { SetCapsLockState(!this.btnCapsLock.Latched); }
      catch (Exception ex) { TelvarenApplication.LogCriticalException("btnCapsLock_Click", ex); }
    }

    private void btnShift_Click(object sender, EventArgs e)
    {
      try { SetShiftState(!btnShift.Latched); }
      catch (Exception ex) { TelvarenApplication.LogCriticalException(string.Empty, ex); }
    }

    /// <summary>
    /// Applies the state to all four key strips and the Shift button only when it differs from the
    /// latch, so repeated calls do nothing.
    /// </summary>
    private void SetShiftState(bool bShift)
    {
      // -- Shift keys
      if (btnShift.Latched != bShift)
      {
        telvarenKeyStrip1.Shift = bShift;
        telvarenKeyStrip2.Shift = bShift;
        telvarenKeyStrip3.Shift = bShift;
        telvarenKeyStrip4.Shift = bShift;
        btnShift.Latched = bShift;
      }
    }
    private void SetAltState(bool bAlt)
    {
      if (btnAlt.Latched != bAlt)
      {
        telvarenKeyStrip1.Alt = bAlt;
        telvarenKeyStrip2.Alt = bAlt;
        telvarenKeyStrip3.Alt = bAlt;
        telvarenKeyStrip4.Alt = bAlt;
        btnAlt.Latched = bAlt;
      }
      // To result selection marker near edge of selected container.
      if (bAlt && _asianLangProcessor != null)
      {
        _asianLangProcessor.Clear();
        _asianLangProcessor.CheckText(txtEntry.Text, txtEntry.SelectionStart, txtEntry.SelectionLength);
        UpdateAsianText();
      }
    }

    private void SetCapsLockState(bool bCapsLock)
    {
      // -- CAPSLOCK  keys
      if (btnCapsLock.Latched != bCapsLock)
      {
        telvarenKeyStrip1.CapsLock = bCapsLock;
        telvarenKeyStrip2.CapsLock = bCapsLock;
        telvarenKeyStrip3.CapsLock = bCapsLock;
        telvarenKeyStrip4.CapsLock = bCapsLock;
        btnCapsLock.Latched = bCapsLock;
      }
    }
    /// <summary>
    /// Turns an on-screen key into a message posted to the text box. Strip keys send their
    /// character and release Shift, making Shift one-shot. Left, Right and Backspace send their key
    /// codes, and any other button, such as the space bar, sends the first character of its
    /// caption. A key of 0 sends nothing.
    /// </summary>
    private void SendMyKey(object sender, EventArgs e)
    {
      try
      {
        // Send key.
        Keys key = 0;
        var lastKeyShiftState = false;
        if (e is KeyPressEventArgs)
        {
          key = (Keys)(e as KeyPressEventArgs).KeyChar;
          SetShiftState(false);
          // Marks the key as a typed character so that a character whose code equals Keys.Left or
          // Keys.Right is still sent as WM_CHAR and not as an arrow key.
          lastKeyShiftState = true;
        }
        else if(sender is TelvarenButton)
        {
          var btn = sender as TelvarenButton;
          if (btn != null)
          {
            if (btn == this.btnLeft)
              key = Keys.Left;
            else if (btn == this.btnRight)
              key = Keys.Right;
            else if (btn == this.btnBackspace)
              key = Keys.Back;
            else if (!string.IsNullOrEmpty(btn.Text) && btn.Text.Length > 0)
            {
              key = (Keys)btn.Text[0];
              lastKeyShiftState = true;
            }
          }
        }

        if (key != 0)
        {
          // Arrow keys are not characters, so they are posted as key-down and key-up. Everything
          // else, including Backspace (code 8), is posted as WM_CHAR, which goes through
          // txtEntry_KeyPress for Enter, Escape and composition. Posting is asynchronous, so the
          // box handles the key after this handler returns.
          if (!lastKeyShiftState && (key == Keys.Right || key == Keys.Left))
          {
            TelvarenNativeMethods.PostMessage(txtEntry.Handle, (int)TelvarenConst.WM_KEYDOWN, (int)key, 1);
            TelvarenNativeMethods.PostMessage(txtEntry.Handle, (int)TelvarenConst.WM_KEYUP, (int)key, 1);
          }
          else
            TelvarenNativeMethods.PostMessage(txtEntry.Handle, (int)TelvarenConst.WM_CHAR, (int)key, 0);
        }
      }
      catch (Exception ex) { TelvarenApplication.LogCriticalException("SendMyKey", ex); }
    }

    /// <summary>
    /// Replaces the box text and selection with the processor's state. A start of -1 places the
    /// selection at 0. With no selection, text past MaxLength is cut and the caret is put at the
    /// end. TextChanged is detached during the rewrite so txtEntry_TextChanged does not feed the
    /// change back into CheckText. _text and validation are updated only if the final text differs.
    /// </summary>
    private void UpdateAsianText()
    {
      txtEntry.TextChanged -= txtEntry_TextChanged;
      txtEntry.Text = _asianLangProcessor.CurrentText;
      txtEntry.SelectionStart = _asianLangProcessor.SelectedTextStart != -1 ? _asianLangProcessor.SelectedTextStart : 0;
      txtEntry.SelectionLength = _asianLangProcessor.SelectedText.Length;
      HandleAsianSuggestions();
      // Allow only one char over max.
      if (txtEntry.SelectionLength == 0 && txtEntry.Text.Length > txtEntry.MaxLength)
      {
        txtEntry.Text = txtEntry.Text.Substring(0, txtEntry.MaxLength);
        txtEntry.SelectionStart = txtEntry.MaxLength;
      }
      txtEntry.TextChanged += txtEntry_TextChanged;
      if (_text != txtEntry.Text)
      {
        _text = txtEntry.Text;
        ValidateText();
      }
    }

    // Suggestions are shown in first (top) key buttons.
    private void HandleAsianSuggestions()
    {
      // The caller must ensure the processor is not null. Suggestions go to the first key strip,
      // which is cleared with null when there are none, and the strip is set only when its value
      // differs.
      if (_asianLangProcessor.Suggestions != null)
      {
        if (telvarenKeyStrip1.TextEx != _asianLangProcessor.Suggestions)
          telvarenKeyStrip1.TextEx = _asianLangProcessor.Suggestions;
      }
      else
        telvarenKeyStrip1.TextEx = null;
    }

    //manage the image.
    private void InitTelvarenDisplay(Cognex.Telvaren.Imaging.ITelvarenImage image)
    {
      if (_isFullDisplay)
        RestoreDisplay();
      if (image != null)
      {
        _imageShown = true;
        telvarenDisplay.Visible = true;
        var imgView = new Cognex.Telvaren.View.Implementation.TelvarenImageView(new Cognex.Telvaren.ComponentModel.Implementation.TelvarenNamedItem("ImageWithGraphics", null, null));
        imgView.Image = image;
        imgView.ShowGraphicsProperty.Value = true;

        telvarenDisplay.View = imgView;
        btnViewImage.Visible = true;
        lblStatus.Left = __lblStatusOriginalLocation.X;
      }
      else
      {
        _imageShown = false;
        telvarenDisplay.Visible = false;
        telvarenDisplay.View = null;
        btnViewImage.Visible = false;
        // move status left hand over button image position
        lblStatus.Left = __btnImageViewOriginalLocation.X;
      }
      // resize width of status label relative to the btnOk left hand.
      lblStatus.Width = btnOk.Left - lblStatus.Left - 5;
    }

    /// <summary>
    /// Switches between full-screen and normal image layout, and does nothing while no image is
    /// shown.
    /// </summary>
    private void btnViewImage_Click( object sender, EventArgs e )
    {
      if (!this.telvarenDisplay.Visible || this.telvarenDisplay.View == null)
        return;

      if (!this._isFullDisplay)
      {
        this.SetFullScreenImage();
      }
      else
      {
        this.RestoreDisplay();
      }
    }

    //maximize image.
    private void SetFullScreenImage()
    {
      telvarenDisplay.Size = new Size(Width, Height);
      telvarenDisplay.Location = new Point(0, 0);
      telvarenDisplay.Visible = true;
      telvarenDisplay.BringToFront();
      telvarenDisplay.Click += TelvarenDisplayOnClick;
      _isFullDisplay = true;
      btnViewImage.Image = Cognex.Telvaren.VisionView.Controls.Properties.Resources.ZoomOut;
      btnViewImage.BringToFront();
    }

    private void TelvarenDisplayOnClick( object sender, EventArgs eventArgs )
    {
      RestoreDisplay();
    }

    //restore image location.
    private void RestoreDisplay()
    {
      this._isFullDisplay = false;
      ResizeKeyboardAndImage();
      btnViewImage.Image = Cognex.Telvaren.VisionView.Controls.Properties.Resources.ZoomIn;
      telvarenDisplay.Click -= TelvarenDisplayOnClick;
    }

    #region Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the child controls and applies their localized layout from resources. The key
    /// strips, arrows, Backspace and space bar all go to SendMyKey, while Shift, Caps Lock, Alt,
    /// OK, Cancel and the view button have their own handlers.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(TelvarenTextEntryScreen));
            this.txtEntry = new TelvarenTextEntryScreen.SelectionChangedTextBox();
            this.lblPrompt = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblStatus = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpKeyboard = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.telvarenKeyStrip1 = new Cognex.Telvaren.Controls.TelvarenKeyStrip();
            this.telvarenKeyStrip2 = new Cognex.Telvaren.Controls.TelvarenKeyStrip();
            this.telvarenKeyStrip3 = new Cognex.Telvaren.Controls.TelvarenKeyStrip();
            this.telvarenKeyStrip4 = new Cognex.Telvaren.Controls.TelvarenKeyStrip();
            this.btnRight = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnLeft = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnAlt = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnSpacebar = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnShift = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnCapsLock = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnBackspace = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpEditControl = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.telvarenDisplay = new Cognex.Telvaren.Controls.TelvarenViewControl();
            this.btnViewImage = new Cognex.Telvaren.Controls.TelvarenButton();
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
            this.lblPrompt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblPrompt.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
            this.lblPrompt.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.RoundRect;
            this.lblPrompt.Border.Size = 0;
            this.lblPrompt.TelvarenImage = null;
            this.lblPrompt.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblPrompt.Image = null;
            this.lblPrompt.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.BackColor = System.Drawing.Color.LightGray;
            this.lblStatus.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Sunken;
            this.lblStatus.Border.IndentSize = 2;
            this.lblStatus.TelvarenImage = null;
            this.lblStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.lblStatus.Image = null;
            this.lblStatus.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCancel.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.XMark;
            this.btnCancel.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.btnCancel.TextDecoration.DropShadow = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOk.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CheckMark;
            this.btnOk.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.btnOk.TextDecoration.DropShadow = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // grpKeyboard
            // 
            resources.ApplyResources(this.grpKeyboard, "grpKeyboard");
            this.grpKeyboard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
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
            this.grpKeyboard.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.grpKeyboard.Name = "grpKeyboard";
            this.grpKeyboard.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // telvarenKeyStrip1
            // 
            this.telvarenKeyStrip1.Alt = false;
            resources.ApplyResources(this.telvarenKeyStrip1, "telvarenKeyStrip1");
            this.telvarenKeyStrip1.BackColor = System.Drawing.Color.Transparent;
            this.telvarenKeyStrip1.Border.IndentSize = 0;
            this.telvarenKeyStrip1.Border.Margin = 3;
            this.telvarenKeyStrip1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.telvarenKeyStrip1.CapsLock = false;
            this.telvarenKeyStrip1.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenKeyStrip1.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.telvarenKeyStrip1.Name = "telvarenKeyStrip1";
            this.telvarenKeyStrip1.Shift = false;
            this.telvarenKeyStrip1.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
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
            this.telvarenKeyStrip2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.telvarenKeyStrip2.CapsLock = false;
            this.telvarenKeyStrip2.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenKeyStrip2.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.telvarenKeyStrip2.Name = "telvarenKeyStrip2";
            this.telvarenKeyStrip2.Shift = false;
            this.telvarenKeyStrip2.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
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
            this.telvarenKeyStrip3.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.telvarenKeyStrip3.CapsLock = false;
            this.telvarenKeyStrip3.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenKeyStrip3.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.telvarenKeyStrip3.Name = "telvarenKeyStrip3";
            this.telvarenKeyStrip3.Shift = false;
            this.telvarenKeyStrip3.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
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
            this.telvarenKeyStrip4.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.telvarenKeyStrip4.CapsLock = false;
            this.telvarenKeyStrip4.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenKeyStrip4.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.telvarenKeyStrip4.Name = "telvarenKeyStrip4";
            this.telvarenKeyStrip4.Shift = false;
            this.telvarenKeyStrip4.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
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
            this.btnRight.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.arrowRight;
            this.btnRight.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.btnRight.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnRight.Latched = false;
            this.btnRight.Name = "btnRight";
            this.btnRight.Pushed = false;
            this.btnRight.PushedBackgroundImage = null;
            this.btnRight.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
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
            this.btnLeft.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.arrowLeft;
            this.btnLeft.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.btnLeft.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnLeft.Latched = false;
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Pushed = false;
            this.btnLeft.PushedBackgroundImage = null;
            this.btnLeft.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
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
            this.btnAlt.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.btnAlt.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.btnAlt.Latched = false;
            this.btnAlt.Name = "btnAlt";
            this.btnAlt.Pushed = false;
            this.btnAlt.PushedBackgroundImage = null;
            this.btnAlt.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.btnAlt.TextDecoration.DropShadow = true;
            this.btnAlt.Click += new System.EventHandler(this.btnAlt_Click);
            // 
            // btnSpacebar
            // 
            resources.ApplyResources(this.btnSpacebar, "btnSpacebar");
            this.btnSpacebar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnSpacebar.Border.IndentSize = 0;
            this.btnSpacebar.Border.Margin = 0;
            this.btnSpacebar.TelvarenButtonImage = null;
            this.btnSpacebar.TelvarenDisabledImage = null;
            this.btnSpacebar.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnSpacebar.DisabledImage = null;
            this.btnSpacebar.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnSpacebar.Image = null;
            this.btnSpacebar.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.btnSpacebar.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnSpacebar.Latched = false;
            this.btnSpacebar.Name = "btnSpacebar";
            this.btnSpacebar.Pushed = false;
            this.btnSpacebar.PushedBackgroundImage = null;
            this.btnSpacebar.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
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
            this.btnShift.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.btnShift.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.btnShift.Latched = false;
            this.btnShift.Name = "btnShift";
            this.btnShift.Pushed = false;
            this.btnShift.PushedBackgroundImage = null;
            this.btnShift.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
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
            this.btnCapsLock.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.btnCapsLock.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.btnCapsLock.Latched = false;
            this.btnCapsLock.Name = "btnCapsLock";
            this.btnCapsLock.Pushed = false;
            this.btnCapsLock.PushedBackgroundImage = null;
            this.btnCapsLock.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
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
            this.btnBackspace.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.btnBackspace.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnBackspace.Latched = false;
            this.btnBackspace.Name = "btnBackspace";
            this.btnBackspace.Pushed = false;
            this.btnBackspace.PushedBackgroundImage = null;
            this.btnBackspace.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.btnBackspace.TextDecoration.DropShadow = true;
            this.btnBackspace.Click += new System.EventHandler(this.SendMyKey);
            // 
            // grpEditControl
            // 
            resources.ApplyResources(this.grpEditControl, "grpEditControl");
            this.grpEditControl.BackColor = System.Drawing.Color.LightGray;
            this.grpEditControl.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Sunken;
            this.grpEditControl.Border.IndentSize = 2;
            this.grpEditControl.Border.Margin = 0;
            this.grpEditControl.Controls.Add(this.txtEntry);
            this.grpEditControl.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.grpEditControl.Name = "grpEditControl";
            this.grpEditControl.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // telvarenDisplay
            // 
            resources.ApplyResources(this.telvarenDisplay, "telvarenDisplay");
            this.telvarenDisplay.BackColor = System.Drawing.Color.Transparent;
            this.telvarenDisplay.ForeColor = System.Drawing.Color.Black;
            this.telvarenDisplay.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.telvarenDisplay.Name = "telvarenDisplay";
            this.telvarenDisplay.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // btnViewImage
            // 
            resources.ApplyResources(this.btnViewImage, "btnViewImage");
            this.btnViewImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnViewImage.TelvarenDisabledImage = null;
            this.btnViewImage.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnViewImage.DisabledImage = null;
            this.btnViewImage.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnViewImage.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.ZoomIn;
            this.btnViewImage.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
            this.btnViewImage.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnViewImage.Latched = false;
            this.btnViewImage.Name = "btnViewImage";
            this.btnViewImage.Pushed = false;
            this.btnViewImage.PushedBackgroundImage = null;
            this.btnViewImage.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Wrap)));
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

    #region Delegates
    /// <summary>
    /// Receives the close result and the value: the edited text for OK or Continue, and otherwise
    /// the text originally passed to Show.
    /// </summary>
    public delegate void EditCompletedHandler(TelvarenDialogResult result, string newValue);
    #endregion

    /// <summary>
    /// TextBox that raises SelectionMayHaveChanged after key-up and mouse-up. After Left, the event
    /// waits 400 ms on a timer that restarts with each press, so a burst of Left presses yields one
    /// event after the last one.
    /// </summary>
    public class SelectionChangedTextBox : System.Windows.Forms.TextBox
    {
      private System.Windows.Forms.Timer _timer;

      public event EventHandler SelectionMayHaveChanged;

      public SelectionChangedTextBox()
      {
        _timer = new System.Windows.Forms.Timer();
        _timer.Tick += new EventHandler(OnFireEvent);
        _timer.Interval = 400;
      }

      protected override void Dispose(bool disposing)
      {
        if (disposing && _timer != null)
        {
          _timer.Enabled = false;
          _timer.Tick -= OnFireEvent;
          _timer.Dispose();
          _timer = null;
        }
        base.Dispose(disposing);
      }

      protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
      {
        base.OnKeyUp(e);
        if (e.KeyCode == System.Windows.Forms.Keys.Left)
          StartFireSelectionMayHaveChanged();
        else
          FireSelectionMayHaveChanged();
      }

      protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
      {
        base.OnMouseUp(e);
        FireSelectionMayHaveChanged();
      }

      /// <summary>
      /// Timer based OnFireEvent. (OnKeyUp event for left key press without shift).
      /// </summary>
      private void StartFireSelectionMayHaveChanged()
      {
        if (_timer != null)
        {
          // Disabling and then enabling restarts the interval from zero.
          _timer.Enabled = false;
          _timer.Enabled = true;
        }
      }
      private void OnFireEvent(object sender, EventArgs e)
      {
        try { FireSelectionMayHaveChanged(); }
        catch (Exception ex) { TelvarenApplication.LogCriticalException("OnFireEvent", ex); }
      }

      private void FireSelectionMayHaveChanged()
      {
        // Stops any pending timer so a direct fire is not followed by a second, delayed one.
        if (_timer != null)
          _timer.Enabled = false;
        if (SelectionMayHaveChanged != null)
          SelectionMayHaveChanged(this, EventArgs.Empty);
      }
    }
  }
}
