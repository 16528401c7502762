/*
 * Provides a touch-screen dialog for entering a license key of 20 characters, shown as four groups
 * of five separated by dashes. Show reuses one static screen instance, fills it through Initialize
 * and pushes it onto the parent's display stack. Each edit, whether typed or posted by SendMyKey
 * from the on-screen keys, passes through the KeyPress filter and then TextChanged, which regroups
 * the dashes, caches the text and revalidates it. The cached text reaches the caller's callback
 * when the screen closes with OK, Cancel or Demo.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Implementation;
using consts = Cognex.Telvaren.Implementation.TelvarenNativeMethods;

using Cognex.VisionView.Platform;

#endregion Using Directives

namespace Cognex.Telvaren.VisionView.Controls
{
  public class TelvarenLicenseEntryScreen : TelvarenScreen
  {
    /// <summary>
    /// Allowed key characters; lowercase input is also accepted because each check upper-cases the
    /// character before looking it up here.
    /// </summary>
    private const string ValidChars = "QAZ2WSX3EDC4RFV5TGB6YHN71JM8K9LP";

    #region Constructors

    /// <summary>
    /// Passes false to the base screen; the Paint hook keeps retrying focus until the text box
    /// actually holds it.
    /// </summary>
    public TelvarenLicenseEntryScreen()
      :
      base(false)
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // Give the text entry box the focus once the screen is painted.
      Paint += new PaintEventHandler(TelvarenTextEntryScreen_Paint);
    }
    #endregion Constructors

    #region Event Handlers

    protected override void OnGotFocus(EventArgs e)
    {
      try
      {
        // Forwards any focus the screen receives to the entry box so physical and posted
        // keystrokes land there.
        this.txtEntry.Focus();
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("OnGotFocus", ex);
      }
    }

    /// <summary>
    /// Fills the screen with its initialization values.
    /// </summary>
    /// <param name="prompt">The prompt shown in the prompt label.</param>
    /// <param name="text">The initial value shown in the text entry box.</param>
    public void Initialize(string prompt, string text)
    {
      // Null arguments become empty strings so the label, substring and validation steps below
      // never see null.
      if (prompt == null)
      {
        prompt = string.Empty;
      }

      if (text == null)
      {
        text = string.Empty;
      }

      this._text = text;

      this.lblPrompt.Text = prompt;
      // 23 is 20 key characters plus the three dashes that TextChanged inserts.
      this.txtEntry.MaxLength = 23;
      this.txtEntry.Text = text.Length > this.txtEntry.MaxLength ? text.Substring(0, this.txtEntry.MaxLength) : text;
      this.txtEntry.SelectAll();

      // The validator is installed before ValidateText runs, so the OK button starts disabled for
      // an empty or short key.
      this._textValidator = ValidateLicenseFormat;
      this.ValidateText();
      // Clearing the flag makes the next Paint try to focus the text box again, each time the
      // screen is reused.
      this._firstFocus = false;
    }

    /// <summary>
    /// Since this control draw funtion could be called multiple times
    /// we check to see our first time through the control is focused and
    /// it doesn't need any more initialization.
    /// </summary>
    private void TelvarenTextEntryScreen_Paint(object sender, PaintEventArgs e)
    {
      try
      {
        if (!this._firstFocus)
        {
          this.txtEntry.Focus();

          // Focus can fail while the screen is still being brought up; the Invalidate below forces
          // another paint, and so another attempt, until it succeeds.
          if (this.txtEntry.Focused)
          {
            this._firstFocus = true;
          }

          else

            // if we are in the midst of getting back to focus then we need another redraw soon.
            this.Invalidate();
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("TelvarenTextEntryScreen_Paint", ex);
      }
    }
    #endregion Event Handlers
    #region Public Caller Interface

    public delegate void EditCompletedHandler(TelvarenDialogResult result, string newValue);

    /// <summary>
    /// Attempts to push a modal copy of TelvarenTextEntry onto the display stack.
    /// If successful, this copy is initialized and displayed.
    /// </summary>
    /// <param name="parent">The top-level container of the UI.</param>
    /// <param name="prompt">Descriptive text for the value being edited.</param>
    /// <param name="onClosed">Callback to signal engine the screen has closed</param>
    public static void Show(ITelvarenScreenContainer parent, string prompt, bool demoSupported, EditCompletedHandler onClosed)
    {
      string newValue = string.Empty;

      // A single instance is cached across calls and rebuilt only when the application culture
      // differs from the one captured at construction, so localized resources stay current.
      if (__textEntryScreen == null || __textEntryScreen._culture != TelvarenApplication.Culture)
      {
        if (__textEntryScreen != null) { __textEntryScreen.Dispose(); __textEntryScreen = null; }
        __textEntryScreen = new TelvarenLicenseEntryScreen();
      }
      // Reached only if no instance exists after the step above; the caller then gets No and an
      // empty value and nothing is shown.
      if (__textEntryScreen == null)
      {
        try
        {
          if (onClosed != null)
          {
            onClosed(TelvarenDialogResult.No, newValue);
          }
        }
        catch (Exception ex)
        {
          TelvarenTrace.TraceError("Exception in TelvarenTextEntryScreen.Show\r\n" + ex.ToString());
        };

        return;
      }

      // The box stays hidden while the screen is initialized and pushed, and is shown again after
      // the refresh below.
      __textEntryScreen.txtEntry.Visible = false;
      // newValue is still empty here, so the entry box always opens blank.
      __textEntryScreen.Initialize(prompt, newValue);

      // Push this screenform onto the display stack.
      parent.ShowScreen(__textEntryScreen,
          delegate(TelvarenDialogResult result)
          {
            try
            {
              // Removing the validator makes ValidateText treat any text as acceptable until
              // Initialize installs the validator again.
              __textEntryScreen._textValidator = null;

              if (result == TelvarenDialogResult.OK)
                newValue = __textEntryScreen.Text;

              if (onClosed != null)
              {
                // The callback receives the cached text whatever the result, so a Cancel or Demo
                // close also passes on whatever was typed.
                onClosed(result, __textEntryScreen.Text);
              }
            }
            catch (Exception ex)
            {
              TelvarenApplication.LogCriticalException("ShowScreen", ex);
            }
          });
      // This fires a painting callback on all screens, so that the text box
      // gets activated.
      __textEntryScreen.Refresh();

      __textEntryScreen.txtEntry.Visible = true;
      __textEntryScreen.txtEntry.Refresh();
      __textEntryScreen.btnDemo.Visible = demoSupported;
    }

    /// <summary>
    /// Closes the text entry screen.
    /// 
    /// It is safe to call this method if the dialog is not currently
    /// active.
    /// </summary>
    /// <param name="result">The dialog result to send back to the caller.</param>
    public static void Cancel(TelvarenDialogResult result)
    {
      // Any exception from Close is swallowed, including the case where no screen has been created
      // yet.
      try
      {
        // Close the screen.
        __textEntryScreen.Close(result);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Get returns the value cached by TextChanged, in its dashed, upper-cased form; set writes the
    /// box, which raises TextChanged and so refreshes the cache.
    /// </summary>
    public string Text
    {
      get
      {
        return this._text;
      }
      set
      {
        this.txtEntry.Text = value;
      }
    }

    #endregion Public Caller Interface

    #region Event Handlers

    private void txtEntry_KeyPress(object sender, KeyPressEventArgs e)
    {
      try
      {
        // When the selection is exactly one dash, the key is swallowed so a typed character cannot
        // replace a separator.
        if (this.txtEntry.SelectedText == "-")
        {
          e.Handled = true;
        }

        string valid = ValidChars;

        // Characters outside the allowed set are dropped, except backspace. Enter and Escape are
        // not in the set, so they are marked handled here and then acted on below.
        if (valid.Contains(e.KeyChar.ToString().ToUpper()) == false)
        {
          if (e.KeyChar.ToString() != "\b")
          {
            e.Handled = true;
          }
        }

        if (e.KeyChar == '\r')         // teminate with the Enter key
        {
          this.ValidateText();
          e.Handled = true;

          // Enter closes with OK only if the key passed validation; otherwise the status label
          // keeps showing the error.
          if (this.btnOk.Enabled)
          {
            this.Close(TelvarenDialogResult.OK);
          }
        }
        else if (e.KeyChar == '\x1b')       // cancel eith the Escape key
        {
          e.Handled = true;
          this.Close(TelvarenDialogResult.Cancel);
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("txtEntry_KeyPress", ex);
      }
    }

    private void txtEntry_LostFocus(object sender, EventArgs e)
    {
      try
      {
        // We may have a modal up over this screen.  If we do we don't want to set focus.
        if (this.AcceptUserInput)
        {
          this.txtEntry.Focus();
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
        int textStart = this.txtEntry.SelectionStart;

        // The caret counts as at the end only when it sits after the last character; only then
        // does it move forward past each inserted dash.
        bool needOffset = (textStart == (this.txtEntry.Text.Length) ? true : false);

        // All dashes are removed and reinserted at 5, 11 and 17. For example, "ABCDEFG" becomes
        // "ABCDE-FG"; the loop then stops because 11 is past the new length of 8.
        string txt = this.txtEntry.Text.Replace("-", "");

        foreach (var i in new int[] {5, 11, 17})
        {
          if (i > txt.Length) { break; }
          txt = txt.Insert(i, "-");

          if (needOffset) { textStart++; }
        }
        // The trim drops a trailing dash, so "ABCDE" gains a dash at 5 and then comes back as
        // "ABCDE". Upper-casing here is what makes lowercase input display and validate as
        // uppercase.
        this.txtEntry.Text = txt.Trim(new char[] { '-' }).ToUpper();
        this.txtEntry.Select(textStart, 0);

        // This cache is the only value that Text and the close callback ever return.
        _text = this.txtEntry.Text;

        ValidateText();
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("txtEntry_TextChanged", ex);
      }
    }

    private void ValidateText()
    {
      // A validator returns null for valid text or an error message otherwise; the message is
      // shown in the status label and OK is disabled until the text becomes valid.
      if (_textValidator != null)
      {
        string errorText = _textValidator(txtEntry.Text);
        if (errorText == null)
        {
          lblStatus.Text = string.Empty;
          lblStatus.Visible = false;
          btnOk.Enabled = true;
        }
        else
        {
          lblStatus.Text = errorText;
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
    private string ValidateLicenseFormat(string text)
    {
      string result = null;
      // The dashes are removed before counting, so "ABCDE-FGHIJ-KLMNO-PQRST" counts as 20
      // characters and passes the length check.
      text = text.Replace("-","").ToUpper();

      if (text.Length != 20)
      {
        result = "Wrong License Format";
      }//if
      else
      {
        foreach(char c in text)
        {
          // Every remaining character must be in the allowed set; the first one that is not stops
          // the scan.
          if (ValidChars.Contains(c.ToString(System.Globalization.CultureInfo.InvariantCulture).ToUpper()) == false)
          {
            result = "Wrong License Format";
            break;
          }//if
        }
      }

      return result;
    }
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

    /// <summary>
    /// Figures out the message a particular onscreen (TouchScreen style) button wants 
    /// sent via the passed parameters.
    /// This 'send' may be a Left key, a Right key, a Escape key or a character.
    /// If it is not a character it is sent as a WM_KEYDOWN not as WM_CHAR command.
    /// </summary>
    /// <param name="sender">Our caller either a keyboard button or a special key button.</param>
    /// <param name="e">Either a PressedKey event which carries an event on what is pressed or
    /// a KeyPressed event that lets us know what character has been pressed.
    /// </param>
    /// <returns>Nothing.</returns>
    private void SendMyKey(object sender, EventArgs e)
    {
      try
      {
        Keys sendKey = Keys.None;
        Boolean SendViaChar = false;

        // A key-strip event carries its character in KeyPressEventArgs and is posted as WM_CHAR.
        // Buttons are matched by identity, and any other button posts the first character of its
        // caption.
        if (e is KeyPressEventArgs)
        {
          sendKey = (Keys)(e as KeyPressEventArgs).KeyChar;
          SendViaChar = true;
        }
        else if (sender is TelvarenButton)
        {
          TelvarenButton sendingButton = sender as TelvarenButton;
          if (sendingButton != null)
          {
            if (sendingButton == this.btnLeft)
            { sendKey = Keys.Left; }
            else if (sendingButton == this.btnRight)
            { sendKey = Keys.Right; }
            else if (sendingButton == this.btnBackspace)
            { sendKey = Keys.Back; }
            else if (String.IsNullOrEmpty(sendingButton.Text) == false && sendingButton.Text.Length > 0)
            {
              sendKey = (Keys)sendingButton.Text[0];
              SendViaChar = true;
            }
          }
        }

        if (sendKey != Keys.None)
        {
          // The arrows are posted as a key-down and key-up pair because they move the caret rather
          // than insert text. Backspace goes out as WM_CHAR with the value of '\b', which the
          // KeyPress filter lets through.
          if ((SendViaChar == false) &&
            ((sendKey == Keys.Right) || (sendKey == Keys.Left)))
          {
            // We want to send arrow key command via KeyPress/KeyDown instead of consts.WM_CHAR
            TelvarenNativeMethods.PostMessage(txtEntry.Handle, consts.WM_KEYDOWN, (int)sendKey, 1);
            // The messages are posted to the queue rather than sent, so they are handled after
            // this handler returns, through the same KeyPress and TextChanged path as physical
            // keys.
            TelvarenNativeMethods.PostMessage(txtEntry.Handle, consts.WM_KEYUP, (int)sendKey, 1);
          }
          else
          {
            //We are fine sending as a Char.
            TelvarenNativeMethods.PostMessage(txtEntry.Handle, consts.WM_CHAR, (int)sendKey, 0);
          }
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("SendMyKey", ex);
      }
    }

    private void btnDemo_Click(object sender, EventArgs e)
    {
      try
      {
        // Demo is a third way to close the screen; its button is shown only when Show is called
        // with demoSupported set to true.
        this.Close(TelvarenDialogResult.Demo);
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("btnDemo_Click", ex);
      }
    }
    #endregion Event Handlers

    #region IDisposable Support

    protected override void Dispose(bool disposing)
    {
      // Only the designer container is disposed here; child controls are left to the base class.
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #endregion IDisposable Support

    #region Data Members

    /// <summary>
    /// Shared by Show, Cancel and the close callback; replaced when the culture changes.
    /// </summary>
    private static TelvarenLicenseEntryScreen __textEntryScreen;
    private string _text = string.Empty;
    private bool _firstFocus;
    /// <summary>
    /// Captured when the instance is built; Show compares it with the current culture to decide
    /// whether to rebuild the screen.
    /// </summary>
    private CultureInfo _culture = TelvarenApplication.Culture;
    /// <summary>
    /// Set by Initialize and cleared on close; ValidateText treats null as always valid.
    /// </summary>
    private EditableStringValidator _textValidator;

    private System.ComponentModel.IContainer components;
    private TelvarenLabel lblPrompt;
    private TelvarenLabel lblStatus;
    private TelvarenButton btnCancel;
    private TelvarenButton btnOk;
    private TelvarenGroupBox grpKeyboard;
    private TelvarenButton btnBackspace;
    private TelvarenButton btnRight;
    private TelvarenButton btnLeft;
    private TelvarenGroupBox grpEditControl;
    private TelvarenKeyStrip telvarenKeyStrip1;
    private TelvarenKeyStrip telvarenKeyStrip2;
    private TelvarenKeyStrip telvarenKeyStrip3;
    private TelvarenKeyStrip telvarenKeyStrip4;
    private TelvarenTextEntryScreen.SelectionChangedTextBox txtEntry;
    private TelvarenButton btnDemo;

    #endregion Data Members

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(TelvarenLicenseEntryScreen));
            this.txtEntry = new Cognex.Telvaren.VisionView.Controls.TelvarenTextEntryScreen.SelectionChangedTextBox();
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
            this.btnBackspace = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpEditControl = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.btnDemo = new Cognex.Telvaren.Controls.TelvarenButton();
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
            this.txtEntry.TextChanged += new System.EventHandler(this.txtEntry_TextChanged);
            this.txtEntry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEntry_KeyPress);
            this.txtEntry.LostFocus += new System.EventHandler(this.txtEntry_LostFocus);
            // 
            // lblPrompt
            // 
            resources.ApplyResources(this.lblPrompt, "lblPrompt");
            this.lblPrompt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblPrompt.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
            this.lblPrompt.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Invisible;
            this.lblPrompt.Border.Size = 0;
            this.lblPrompt.TelvarenImage = null;
            this.lblPrompt.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblPrompt.Image = null;
            this.lblPrompt.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.BackColor = System.Drawing.Color.LightGray;
            this.lblStatus.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Indent;
            this.lblStatus.Border.IndentSize = 2;
            this.lblStatus.TelvarenImage = null;
            this.lblStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.lblStatus.Image = null;
            this.lblStatus.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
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
            this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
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
            this.btnOk.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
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
            this.grpKeyboard.Controls.Add(this.btnBackspace);
            this.grpKeyboard.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grpKeyboard.Name = "grpKeyboard";
            this.grpKeyboard.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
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
            this.telvarenKeyStrip1.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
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
            this.telvarenKeyStrip2.Border.Margin = 3;
            this.telvarenKeyStrip2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.telvarenKeyStrip2.CapsLock = false;
            this.telvarenKeyStrip2.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenKeyStrip2.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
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
            this.telvarenKeyStrip3.Border.Margin = 3;
            this.telvarenKeyStrip3.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.telvarenKeyStrip3.CapsLock = false;
            this.telvarenKeyStrip3.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenKeyStrip3.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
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
            this.telvarenKeyStrip4.Border.Margin = 3;
            this.telvarenKeyStrip4.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.telvarenKeyStrip4.CapsLock = false;
            this.telvarenKeyStrip4.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenKeyStrip4.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.telvarenKeyStrip4.Name = "telvarenKeyStrip4";
            this.telvarenKeyStrip4.Shift = false;
            this.telvarenKeyStrip4.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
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
            this.btnRight.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnRight.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnRight.Latched = false;
            this.btnRight.Name = "btnRight";
            this.btnRight.Pushed = false;
            this.btnRight.PushedBackgroundImage = null;
            this.btnRight.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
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
            this.btnLeft.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnLeft.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnLeft.Latched = false;
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Pushed = false;
            this.btnLeft.PushedBackgroundImage = null;
            this.btnLeft.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnLeft.TextDecoration.DropShadow = true;
            this.btnLeft.Click += new System.EventHandler(this.SendMyKey);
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
            this.btnBackspace.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnBackspace.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnBackspace.Latched = false;
            this.btnBackspace.Name = "btnBackspace";
            this.btnBackspace.Pushed = false;
            this.btnBackspace.PushedBackgroundImage = null;
            this.btnBackspace.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnBackspace.TextDecoration.DropShadow = true;
            this.btnBackspace.Click += new System.EventHandler(this.SendMyKey);
            // 
            // grpEditControl
            // 
            resources.ApplyResources(this.grpEditControl, "grpEditControl");
            this.grpEditControl.BackColor = System.Drawing.Color.LightGray;
            this.grpEditControl.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Indent;
            this.grpEditControl.Border.IndentSize = 2;
            this.grpEditControl.Border.Margin = 0;
            this.grpEditControl.Controls.Add(this.txtEntry);
            this.grpEditControl.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grpEditControl.Name = "grpEditControl";
            this.grpEditControl.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // btnDemo
            // 
            resources.ApplyResources(this.btnDemo, "btnDemo");
            this.btnDemo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnDemo.TelvarenDisabledImage = null;
            this.btnDemo.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnDemo.DisabledImage = null;
            this.btnDemo.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnDemo.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.arrowNext;
            this.btnDemo.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnDemo.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnDemo.Latched = false;
            this.btnDemo.Name = "btnDemo";
            this.btnDemo.Pushed = false;
            this.btnDemo.PushedBackgroundImage = null;
            this.btnDemo.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnDemo.TextDecoration.DropShadow = true;
            this.btnDemo.Click += new System.EventHandler(this.btnDemo_Click);
            // 
            // TelvarenLicenseEntryScreen
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnDemo);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.grpEditControl);
            this.Controls.Add(this.grpKeyboard);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblPrompt);
            this.Name = "TelvarenLicenseEntryScreen";
            resources.ApplyResources(this, "$this");
            this.grpKeyboard.ResumeLayout(false);
            this.grpEditControl.ResumeLayout(false);
            this.grpEditControl.PerformLayout();
            this.ResumeLayout(false);
      
    }

    #endregion Windows Form Designer generated code
  }
}
