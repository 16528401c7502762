/*
 * Lets the user choose where test-run logs are saved: a removable or USB location, or a network
 * location with user name, password and domain. The constructor builds a private settings object
 * from the one passed in and fills read-only labels from it. Each label or edit button opens the
 * edit service, and a validator checks the entry. The OK handler writes the shown values back into
 * that object, which callers read through Settings. UpdateControls decides which group of controls
 * is visible and whether OK is enabled, and the password stays in a field and is shown only as
 * stars.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.UserInterface;

using Io = System.IO;

#endregion Using Directives

namespace Cognex.Telvaren.PlugIn.TestRun
{
  internal class TelvarenTestRunSaveScreen : TelvarenScreen
  {
    #region Public Constructors

    public TelvarenTestRunSaveScreen(TelvarenTestRunPlugInSettings settings)
    {
      // Edits go into this separate object, not the caller's, and are only written into it when
      // the OK handler runs.
      _settings = new TelvarenTestRunPlugInSettings(settings);

      // The controls must exist before the assignments below fill them.
      InitializeComponent();

      txtUsbLocation.Text = _settings.SaveLogRemovableLocation;
      txtLocation.Text = _settings.SaveLogNetworkLocation;
      txtUsername.Text = _settings.SaveLogUserName;
      txtDomain.Text = _settings.SaveLogUserDomain;
      // The real password is held only in this field and never placed in a control;
      // UpdatePasswordDisplay shows a star mask of it instead.
      _saveLogPassword = _settings.SaveLogUserPassword;
      UpdatePasswordDisplay();

      // Index 0 means removable or USB and index 1 means network; UpdateControls and btnOK_Click
      // rely on the same mapping.
      selSaveLocation.SelectedIndex = _settings.SaveLogToRemovableStorage ? 0 : 1; // if not removable then must be network (for now)

      // For CF we construct this string by hand because CompactFramework won't let us specify variables or conditional compiler directives in the appropriate xml file.

      var hardwareService = TelvarenPlatformServices.GetService<IHardwareService>();
      // Only the caption of choice 0 and the USB label change with the hardware; the stored
      // setting and the meaning of index 0 stay the same.
      if (hardwareService.SupportsRemovableMedia())
      {
        selSaveLocation.Choices[0].Text = Properties.Strings.RemovableMedia;
        lblUsbLocation.Text = Properties.Strings.MediaLocation;
      }
      else
      {
        selSaveLocation.Choices[0].Text = Properties.Strings.USBDrive;
        lblUsbLocation.Text = Properties.Strings.USBLocation;
      }
      // btnOK_Click is given to the presenter as its CancelEventHandler; it never sets e.Cancel.
      _closePresenter = new TelvarenOKCancelPresenter(this, btnOK, btnCancel, new System.ComponentModel.CancelEventHandler(btnOK_Click), null, true);

      // Update the stuff that depends on choices:
      UpdateControls();

      // Created last, after visibility has been set inside grpNetworkOuter.
      _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, this.grpNetworkOuter, false);
    }
    
    #endregion Public Constructors

    #region Public Methods

    /// <summary>
    /// Below a height of 480, the legend is shrunk to 20 pixels and moved directly under
    /// grpNetworkOuter. The title is narrowed to leave 100 pixels, so a width of 640 gives a title
    /// 540 wide. These changes happen before the base resize logic runs.
    /// </summary>
    protected override void OnResize(EventArgs e)
    {
      if (Height < 480)
      {
        // Getting too small, so pack stuff tighter.
        lblLegend.Height = 20;
        lblLegend.Top = grpNetworkOuter.Bottom;
        lblTitle.Width = Width - 100; // force the title to elide rather than intrude on the close button.
      }
      base.OnResize(e);
    }

    #endregion Public Methods

    #region Public Properties

    /// <summary>
    /// Returns the screen's own settings object, which holds the edited values only after the OK
    /// handler has run.
    /// </summary>
    public TelvarenTestRunPlugInSettings Settings
    {
      get { return _settings; }
    }

    #endregion Public Properties

    #region Private Methods

    /// <summary>
    /// The loop runs once per character, so "abc" counts len down through 2, 1 and 0 and shows
    /// "***", while an empty password shows "". _saveLogPassword must not be null, because Length
    /// is read directly.
    /// </summary>
    private void UpdatePasswordDisplay()
    {
      // Replace the caller's password with an equal-length string of '*'
      var len = _saveLogPassword.Length;
      var stars = string.Empty;
      while (--len >= 0)
        stars += "*";
      txtPassword.Text = stars;
      UpdateControls();
    }

    /// <summary>
    /// Copies every displayed value into _settings, with the removable flag taken from selector
    /// index 0. Any exception is logged and not rethrown, and e is left unchanged.
    /// </summary>
    private void btnOK_Click(object sender, System.ComponentModel.CancelEventArgs e)
    {
      try
      {
        _settings.SaveLogToRemovableStorage = selSaveLocation.SelectedIndex == 0;
        _settings.SaveLogRemovableLocation = txtUsbLocation.Text;
        _settings.SaveLogNetworkLocation = txtLocation.Text;
        _settings.SaveLogUserName = txtUsername.Text;
        _settings.SaveLogUserPassword = _saveLogPassword;
        _settings.SaveLogUserDomain = txtDomain.Text;
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("btnOK_Click", ex);
      }
    }

    /// <summary>
    /// The edit service is looked up through this screen's own service provider, and nothing
    /// happens if none is returned. The editor starts with the current text and checks it with
    /// StorageLocation_Validator. The label changes only when the callback reports OK, and
    /// UpdateControls then re-evaluates the OK button and the ftp: domain rule for the new text.
    /// </summary>
    private void btnEditLocation_Click(object sender, EventArgs e)
    {
      try
      {
        var editor = ((ITelvarenServiceProvider)this).GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
        if (editor != null)
        {
          var eStr = new TelvarenEditableString(null, txtLocation.Text, txtLocation.Text, Properties.Strings.EnterTheStorageLocationToSaveLogFiles, -1, '\0', this.StorageLocation_Validator);
          editor.BeginEdit(eStr, TelvarenDialogResult.OK | TelvarenDialogResult.Cancel, null, delegate(TelvarenDialogResult result)
          {
            if (result == TelvarenDialogResult.OK)
            {
              txtLocation.Text = eStr.GetValue().ToString();
              UpdateControls();
            }
          });
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("btnEditLocation_Click", ex);
      }
    }

    /// <summary>
    /// Works like the network location editor, but the prompt depends on whether the hardware
    /// reports removable media, and RemovableMediaLocation_Validator checks the entry.
    /// </summary>
    private void btnEditUsbLocation_Click(object sender, EventArgs e)
    {
      try
      {
        var editor = ((ITelvarenServiceProvider)this).GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
        if (editor != null)
        {
          var msg = TelvarenPlatformServices.GetService<IHardwareService>().SupportsRemovableMedia() ? Properties.Strings.EnterTheLocationOnTheMediaToSaveLogFiles : Properties.Strings.EnterTheUsbLocationToSaveLogFiles;
          var eStr = new TelvarenEditableString(null, txtUsbLocation.Text, txtUsbLocation.Text, msg, -1, '\0', this.RemovableMediaLocation_Validator);
          editor.BeginEdit(eStr, TelvarenDialogResult.OK | TelvarenDialogResult.Cancel, null, delegate(TelvarenDialogResult result)
          {
            if (result == TelvarenDialogResult.OK)
            {
              txtUsbLocation.Text = eStr.GetValue().ToString();
              UpdateControls();
            }
          });
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("btnEditLocation_Click", ex);
      }
    }

    /// <summary>
    /// No validator is passed, so any user name the editor accepts is stored.
    /// </summary>
    private void btnEditUsername_Click(object sender, EventArgs e)
    {
      try
      {
        var editor = ((ITelvarenServiceProvider)this).GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
        if (editor != null)
        {
          var eStr = new TelvarenEditableString(null, txtUsername.Text, txtUsername.Text, Properties.Strings.EnterTheNetworkUserName, -1);
          editor.BeginEdit(eStr, TelvarenDialogResult.OK | TelvarenDialogResult.Cancel, null, delegate(TelvarenDialogResult result)
          {
            if (result == TelvarenDialogResult.OK)
            {
              txtUsername.Text = eStr.GetValue().ToString();
              UpdateControls();
            }
          });
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("btnEditUsername_Click", ex);
      }
    }

    /// <summary>
    /// The editor starts empty rather than with the current password and passes '*' where the other
    /// editors pass '\0'. An OK result only hands the first entry to VerifyPassword; nothing is
    /// stored yet.
    /// </summary>
    private void btnEditPassword_Click(object sender, EventArgs e)
    {
      try
      {
        var editor = ((ITelvarenServiceProvider)this).GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
        if (editor != null)
        {
          var eStr = new TelvarenEditableString(null, string.Empty, string.Empty, Properties.Strings.EnterTheNetworkPassword, -1, '*');
          editor.BeginEdit(eStr, TelvarenDialogResult.OK | TelvarenDialogResult.Cancel, null, delegate(TelvarenDialogResult result)
          {
            if (result == TelvarenDialogResult.OK)
            {
              VerifyPassword(eStr.GetValue().ToString());

            }
          });
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("btnEditPassword_Click", ex);
      }
    }

    /// <summary>
    /// Opens a second editor and stores pwd1 only when the second entry is exactly equal to it.
    /// With "abc" followed by "abd", a message is shown and the old password stays. Cancelling
    /// either step also leaves the password unchanged.
    /// </summary>
    private void VerifyPassword(string pwd1)
    {
      try
      {
        var editor = ((ITelvarenServiceProvider)this).GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
        if (editor != null)
        {
          var eStr = new TelvarenEditableString(null, string.Empty, string.Empty, Properties.Strings.ReenterTheNetworkPassword, -1, '*');
          editor.BeginEdit(eStr, TelvarenDialogResult.OK | TelvarenDialogResult.Cancel, null, delegate(TelvarenDialogResult result)
          {
            if (result == TelvarenDialogResult.OK)
            {
              if (pwd1 == eStr.GetValue().ToString())
              {
                _saveLogPassword = pwd1;
                UpdatePasswordDisplay();
                UpdateControls();
              }
              else
              {
                TelvarenMessageBox.Show(this, Properties.Strings.TheTwoPasswordsDidNotMatch, Properties.Strings.NetworkPasswordWasNotChanged, MessageBoxButtons.OK, null);
              }
            }
          });
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("VerifyPassword", ex);
      }
    }

    /// <summary>
    /// The limit of 15 passed to the editor matches the length check in Domain_Validator.
    /// </summary>
    private void btnEditDomain_Click(object sender, EventArgs e)
    {
      try
      {
        var editor = ((ITelvarenServiceProvider)this).GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
        if (editor != null)
        {
          var eStr = new TelvarenEditableString(null, txtDomain.Text, txtDomain.Text, Properties.Strings.EnterTheNetworkDomain, 15, '\0', this.Domain_Validator);
          editor.BeginEdit(eStr, TelvarenDialogResult.OK | TelvarenDialogResult.Cancel, null, delegate(TelvarenDialogResult result)
          {
            if (result == TelvarenDialogResult.OK)
            {
              txtDomain.Text = eStr.GetValue().ToString();
              UpdateControls();
            }
          });
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("btnEditDomain_Click", ex);
      }
    }

    /// <summary>
    /// Index 0 shows only the USB label, editor and caption, hides every network control, and
    /// always enables OK. Otherwise the network controls are shown and OK is enabled only when
    /// txtLocation is non-empty. Because this depends on the current text, it must run again after
    /// every edit and selector change.
    /// </summary>
    private void UpdateControls()
    {
      var usb = selSaveLocation.SelectedIndex == 0;
      if (usb)
      {
        txtLocation.Visible = false;
        txtPassword.Visible = false;
        txtUsername.Visible = false;
        txtDomain.Visible = false;
        lblLocation.Visible = false;
        lblPassword.Visible = false;
        lblUsername.Visible = false;
        lblDomain.Visible = false;
        btnEditLocation.Visible = false;
        btnEditPassword.Visible = false;
        btnEditUsername.Visible = false;
        btnEditDomain.Visible = false;
        txtUsbLocation.Visible = true;
        lblUsbLocation.Visible = true;
        btnEditUsbLocation.Visible = true;
        btnOK.Enabled = true;
      }
      else
      {
        txtLocation.Visible = true;
        txtPassword.Visible = true;
        txtUsername.Visible = true;
        txtDomain.Visible = true;
        lblLocation.Visible = true;
        lblPassword.Visible = true;
        lblUsername.Visible = true;
        lblDomain.Visible = true;
        btnEditLocation.Visible = true;
        btnEditPassword.Visible = true;
        btnEditUsername.Visible = true;
        btnEditDomain.Visible = true;
        txtUsbLocation.Visible = false;
        lblUsbLocation.Visible = false;
        btnEditUsbLocation.Visible = false;

        btnOK.Enabled = !string.IsNullOrEmpty(txtLocation.Text);
        if (IsFtpLocation)
        {
          // Domain is not used, clear display and disable access
          txtDomain.Enabled = false;
          btnEditDomain.Enabled = false;
        }
        else
        {
          // Share the domain edit control with all locations
          txtDomain.Enabled = true;
          btnEditDomain.Enabled = true;
        }
      }
    }

    private void OnSelectSaveLocation_Changed(object sender, EventArgs e)
    {
      UpdateControls();
    }

    private bool IsFtpLocation
    {
      // A null text is treated as empty, and the comparison ignores case, so "Ftp:" also matches.
      get { return (this.txtLocation.Text ?? string.Empty).StartsWith("ftp:", StringComparison.InvariantCultureIgnoreCase); }
    }

    /// <summary>
    /// Returns null when the location is acceptable, otherwise the message to show.
    /// "\\srv\logs\..\x" fails on "..", and any '*' or invalid path character fails too. A null
    /// location would throw at the first IndexOf.
    /// </summary>
    private string StorageLocation_Validator(string location)
    {
      #region Verify absence of undesirable characters in the location path.

      // "..", invalid path characters, '*' are not allowed.
      if (location.IndexOf("..") != -1)
        return Properties.Strings.ImageNameReferencesParentFolder;

      // This shouldn't ever fail since the Edit System is configured to not accept (many) invalid characters, 
      // but just in case, test separately ...
      foreach (var ch in Io.Path.GetInvalidPathChars())
        if (location.IndexOf(ch) != -1)
          return Properties.Strings.ImageNameContainsInvalidChars;

      if (location.IndexOf('*') != -1)
        return Properties.Strings.ImageNameContainsInvalidChars;

      foreach (char c in Io.Path.GetInvalidPathChars())
        if (location.IndexOf(c) != -1) return Properties.Strings.ImageNameContainsInvalidChars;

      #endregion Verify absence of undesirable characters in the location path.

      return null;
    }

    /// <summary>
    /// Same contract as StorageLocation_Validator, with stricter rules: "D:\logs" fails because of
    /// ':', and a 256-character path returns the not-yet-supported message.
    /// </summary>
    private string RemovableMediaLocation_Validator(string location)
    {
      #region Verify absence of undesirable characters in the location path.

      if (location.IndexOf("..") != -1)
        return Properties.Strings.ImageNameReferencesParentFolder;

      // The C# literal "\\\\" is two backslash characters, so "\\server" is rejected while single
      // backslashes such as "logs\run1" pass this check.
      if (location.IndexOf("\\\\") != -1 ||
          location.IndexOf(':') != -1 ||
          location.IndexOf('*') != -1)
        return Properties.Strings.ImageNameContainsInvalidChars;
      foreach (var ch in Io.Path.GetInvalidPathChars())
        if (location.IndexOf(ch) != -1)
          return Properties.Strings.ImageNameContainsInvalidChars;

      if (location.Length > 255)
        return Properties.Strings.ThisFeatureIsNotYetSupported;
      #endregion Verify absence of undesirable characters in the location path.

      return null;
    }

    /// <summary>
    /// Null means acceptable. "CORP" passes, "CORP.LOCAL" fails on '.', and "my domain" fails on
    /// the space. Names longer than 15 characters get the not-yet-supported message.
    /// </summary>
    private string Domain_Validator(string location)
    {
      #region Verify that no invalid path characters exist in the destination path

      var badchars = new char[] { '/', '\\', '*', ',', '.', '\"', '@', ' ' };
      foreach (char c in badchars)
        if (location.IndexOf(c) != -1) return Properties.Strings.ImageNameContainsInvalidChars;

      foreach (char c in Io.Path.GetInvalidPathChars())
        if (location.IndexOf(c) != -1) return Properties.Strings.ImageNameContainsInvalidChars;

      if (location.Length > 15) return Properties.Strings.ThisFeatureIsNotYetSupported;
      #endregion Verify that no invalid path characters exist in the destination path
      return null;
    }

    #endregion Private Methods

    #region Protected Methods

    /// <summary>
    /// components is disposed only on an explicit Dispose, never from a finalizer, and the base
    /// screen then disposes its child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion Protected Methods

    #region Private Fields

    /// <summary>
    /// The presenters are kept in fields so they stay referenced for as long as the screen exists.
    /// </summary>
    private TelvarenTestRunPlugInSettings _settings;
    private string _saveLogPassword;
    private TelvarenOKCancelPresenter _closePresenter;
    private TelvarenGroupAlignmentPresenter _alignmentPresenter;

    #endregion Private Fields

    #region Private Methods

    /// <summary>
    /// Builds and styles every control from resources and sets the nesting: the inner group holds
    /// the location, user name, password and domain rows, and the outer group holds it together
    /// with the selector. Each value label and its edit button share one Click handler, and the
    /// selector's SelectedIndexChanged event is routed to UpdateControls. The choice values 0 and 1
    /// match the selector indexes used elsewhere.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenTestRunSaveScreen));
      var telvarenSelectionOption1 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
      var telvarenSelectionOption2 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
      this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.btnOK = new Cognex.Telvaren.Controls.TelvarenButton();
      this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
      this.grpNetworkInner = new Cognex.Telvaren.Controls.TelvarenGroupBox();
      this.txtLocation = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
      this.txtUsbLocation = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
      this.btnEditUsbLocation = new Cognex.Telvaren.Controls.TelvarenButton();
      this.lblUsbLocation = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.txtDomain = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.txtPassword = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.txtUsername = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.btnEditDomain = new Cognex.Telvaren.Controls.TelvarenButton();
      this.lblDomain = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.btnEditUsername = new Cognex.Telvaren.Controls.TelvarenButton();
      this.btnEditPassword = new Cognex.Telvaren.Controls.TelvarenButton();
      this.btnEditLocation = new Cognex.Telvaren.Controls.TelvarenButton();
      this.lblPassword = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.lblUsername = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.lblLocation = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.selSaveLocation = new Cognex.Telvaren.Controls.TelvarenSelector();
      this.grpNetworkOuter = new Cognex.Telvaren.Controls.TelvarenGroupBox();
      this.lblLegend = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.grpNetworkInner.SuspendLayout();
      this.grpNetworkOuter.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblTitle
      // 
      resources.ApplyResources(this.lblTitle, "lblTitle");
      this.lblTitle.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
      this.lblTitle.BackgroundImage = Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.DiamondPlateDark;
      this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
      this.lblTitle.Border.Size = 0;
      this.lblTitle.TelvarenImage = null;
      this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.lblTitle.Image = null;
      this.lblTitle.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Center)));
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnOK.TelvarenDisabledImage = null;
      this.btnOK.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnOK.DisabledImage = null;
      this.btnOK.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnOK.Image = Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.CheckMark;
      this.btnOK.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.btnOK.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnOK.Latched = false;
      this.btnOK.Name = "btnOK";
      this.btnOK.Pushed = false;
      this.btnOK.PushedBackgroundImage = null;
      this.btnOK.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
      this.btnOK.TextDecoration.DropShadow = true;
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnCancel.TelvarenDisabledImage = null;
      this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnCancel.DisabledImage = null;
      this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnCancel.Image = Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.XMark;
      this.btnCancel.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnCancel.Latched = false;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Pushed = false;
      this.btnCancel.PushedBackgroundImage = null;
      this.btnCancel.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
      this.btnCancel.TextDecoration.DropShadow = true;
      // 
      // grpNetworkInner
      // 
      resources.ApplyResources(this.grpNetworkInner, "grpNetworkInner");
      this.grpNetworkInner.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
      this.grpNetworkInner.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.grpNetworkInner.Controls.Add(this.txtLocation);
      this.grpNetworkInner.Controls.Add(this.txtUsbLocation);
      this.grpNetworkInner.Controls.Add(this.btnEditUsbLocation);
      this.grpNetworkInner.Controls.Add(this.lblUsbLocation);
      this.grpNetworkInner.Controls.Add(this.txtDomain);
      this.grpNetworkInner.Controls.Add(this.txtPassword);
      this.grpNetworkInner.Controls.Add(this.txtUsername);
      this.grpNetworkInner.Controls.Add(this.btnEditDomain);
      this.grpNetworkInner.Controls.Add(this.lblDomain);
      this.grpNetworkInner.Controls.Add(this.btnEditUsername);
      this.grpNetworkInner.Controls.Add(this.btnEditPassword);
      this.grpNetworkInner.Controls.Add(this.btnEditLocation);
      this.grpNetworkInner.Controls.Add(this.lblPassword);
      this.grpNetworkInner.Controls.Add(this.lblUsername);
      this.grpNetworkInner.Controls.Add(this.lblLocation);
      this.grpNetworkInner.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.grpNetworkInner.Name = "grpNetworkInner";
      this.grpNetworkInner.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
      // 
      // txtLocation
      // 
      resources.ApplyResources(this.txtLocation, "txtLocation");
      this.txtLocation.BackColor = System.Drawing.Color.LightGray;
      this.txtLocation.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.txtLocation.Border.IndentSize = 2;
      this.txtLocation.ForeColor = System.Drawing.Color.Black;
      this.txtLocation.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.txtLocation.Name = "txtLocation";
      this.txtLocation.Text = null;
      this.txtLocation.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
      this.txtLocation.Click += new System.EventHandler(this.btnEditLocation_Click);
      // 
      // txtUsbLocation
      // 
      resources.ApplyResources(this.txtUsbLocation, "txtUsbLocation");
      this.txtUsbLocation.BackColor = System.Drawing.Color.LightGray;
      this.txtUsbLocation.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.txtUsbLocation.Border.IndentSize = 2;
      this.txtUsbLocation.ForeColor = System.Drawing.Color.Black;
      this.txtUsbLocation.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.txtUsbLocation.Name = "txtUsbLocation";
      this.txtUsbLocation.Text = null;
      this.txtUsbLocation.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
      this.txtUsbLocation.Click += new System.EventHandler(this.btnEditUsbLocation_Click);
      // 
      // btnEditUsbLocation
      // 
      resources.ApplyResources(this.btnEditUsbLocation, "btnEditUsbLocation");
      this.btnEditUsbLocation.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnEditUsbLocation.TelvarenDisabledImage = null;
      this.btnEditUsbLocation.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnEditUsbLocation.DisabledImage = null;
      this.btnEditUsbLocation.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnEditUsbLocation.Image = Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.BlueCaret;
      this.btnEditUsbLocation.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.btnEditUsbLocation.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnEditUsbLocation.Latched = false;
      this.btnEditUsbLocation.Name = "btnEditUsbLocation";
      this.btnEditUsbLocation.Pushed = false;
      this.btnEditUsbLocation.PushedBackgroundImage = null;
      this.btnEditUsbLocation.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
      this.btnEditUsbLocation.TextDecoration.DropShadow = true;
      this.btnEditUsbLocation.Click += new System.EventHandler(this.btnEditUsbLocation_Click);
      // 
      // lblUsbLocation
      // 
      this.lblUsbLocation.BackColor = System.Drawing.Color.Transparent;
      this.lblUsbLocation.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.lblUsbLocation.Border.IndentSize = 0;
      this.lblUsbLocation.Border.Margin = 0;
      this.lblUsbLocation.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
      this.lblUsbLocation.Border.Size = 0;
      this.lblUsbLocation.TelvarenImage = null;
      resources.ApplyResources(this.lblUsbLocation, "lblUsbLocation");
      this.lblUsbLocation.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.lblUsbLocation.Image = null;
      this.lblUsbLocation.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.lblUsbLocation.Name = "lblUsbLocation";
      this.lblUsbLocation.TabStop = false;
      this.lblUsbLocation.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
      // 
      // txtDomain
      // 
      resources.ApplyResources(this.txtDomain, "txtDomain");
      this.txtDomain.BackColor = System.Drawing.Color.LightGray;
      this.txtDomain.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.txtDomain.Border.IndentSize = 2;
      this.txtDomain.TelvarenImage = null;
      this.txtDomain.ForeColor = System.Drawing.Color.Black;
      this.txtDomain.Image = null;
      this.txtDomain.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.txtDomain.Name = "txtDomain";
      this.txtDomain.TabStop = false;
      this.txtDomain.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
      this.txtDomain.Click += new System.EventHandler(this.btnEditDomain_Click);
      // 
      // txtPassword
      // 
      resources.ApplyResources(this.txtPassword, "txtPassword");
      this.txtPassword.BackColor = System.Drawing.Color.LightGray;
      this.txtPassword.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.txtPassword.Border.IndentSize = 2;
      this.txtPassword.TelvarenImage = null;
      this.txtPassword.ForeColor = System.Drawing.Color.Black;
      this.txtPassword.Image = null;
      this.txtPassword.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.txtPassword.Name = "txtPassword";
      this.txtPassword.TabStop = false;
      this.txtPassword.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
      this.txtPassword.Click += new System.EventHandler(this.btnEditPassword_Click);
      // 
      // txtUsername
      // 
      resources.ApplyResources(this.txtUsername, "txtUsername");
      this.txtUsername.BackColor = System.Drawing.Color.LightGray;
      this.txtUsername.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.txtUsername.Border.IndentSize = 2;
      this.txtUsername.TelvarenImage = null;
      this.txtUsername.ForeColor = System.Drawing.Color.Black;
      this.txtUsername.Image = null;
      this.txtUsername.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.txtUsername.Name = "txtUsername";
      this.txtUsername.TabStop = false;
      this.txtUsername.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
      this.txtUsername.Click += new System.EventHandler(this.btnEditUsername_Click);
      // 
      // btnEditDomain
      // 
      resources.ApplyResources(this.btnEditDomain, "btnEditDomain");
      this.btnEditDomain.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnEditDomain.TelvarenDisabledImage = null;
      this.btnEditDomain.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnEditDomain.DisabledImage = null;
      this.btnEditDomain.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnEditDomain.Image = Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.BlueCaret;
      this.btnEditDomain.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.btnEditDomain.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnEditDomain.Latched = false;
      this.btnEditDomain.Name = "btnEditDomain";
      this.btnEditDomain.Pushed = false;
      this.btnEditDomain.PushedBackgroundImage = null;
      this.btnEditDomain.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
      this.btnEditDomain.TextDecoration.DropShadow = true;
      this.btnEditDomain.Click += new System.EventHandler(this.btnEditDomain_Click);
      // 
      // lblDomain
      // 
      this.lblDomain.BackColor = System.Drawing.Color.Transparent;
      this.lblDomain.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.lblDomain.Border.IndentSize = 0;
      this.lblDomain.Border.Margin = 0;
      this.lblDomain.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
      this.lblDomain.Border.Size = 0;
      this.lblDomain.TelvarenImage = null;
      resources.ApplyResources(this.lblDomain, "lblDomain");
      this.lblDomain.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.lblDomain.Image = null;
      this.lblDomain.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.lblDomain.Name = "lblDomain";
      this.lblDomain.TabStop = false;
      this.lblDomain.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
      // 
      // btnEditUsername
      // 
      resources.ApplyResources(this.btnEditUsername, "btnEditUsername");
      this.btnEditUsername.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnEditUsername.TelvarenDisabledImage = null;
      this.btnEditUsername.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnEditUsername.DisabledImage = null;
      this.btnEditUsername.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnEditUsername.Image = Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.BlueCaret;
      this.btnEditUsername.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.btnEditUsername.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnEditUsername.Latched = false;
      this.btnEditUsername.Name = "btnEditUsername";
      this.btnEditUsername.Pushed = false;
      this.btnEditUsername.PushedBackgroundImage = null;
      this.btnEditUsername.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
      this.btnEditUsername.TextDecoration.DropShadow = true;
      this.btnEditUsername.Click += new System.EventHandler(this.btnEditUsername_Click);
      // 
      // btnEditPassword
      // 
      resources.ApplyResources(this.btnEditPassword, "btnEditPassword");
      this.btnEditPassword.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnEditPassword.TelvarenDisabledImage = null;
      this.btnEditPassword.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnEditPassword.DisabledImage = null;
      this.btnEditPassword.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnEditPassword.Image = Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.BlueCaret;
      this.btnEditPassword.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.btnEditPassword.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnEditPassword.Latched = false;
      this.btnEditPassword.Name = "btnEditPassword";
      this.btnEditPassword.Pushed = false;
      this.btnEditPassword.PushedBackgroundImage = null;
      this.btnEditPassword.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
      this.btnEditPassword.TextDecoration.DropShadow = true;
      this.btnEditPassword.Click += new System.EventHandler(this.btnEditPassword_Click);
      // 
      // btnEditLocation
      // 
      resources.ApplyResources(this.btnEditLocation, "btnEditLocation");
      this.btnEditLocation.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnEditLocation.TelvarenDisabledImage = null;
      this.btnEditLocation.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnEditLocation.DisabledImage = null;
      this.btnEditLocation.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnEditLocation.Image = Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.BlueCaret;
      this.btnEditLocation.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.btnEditLocation.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnEditLocation.Latched = false;
      this.btnEditLocation.Name = "btnEditLocation";
      this.btnEditLocation.Pushed = false;
      this.btnEditLocation.PushedBackgroundImage = null;
      this.btnEditLocation.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
      this.btnEditLocation.TextDecoration.DropShadow = true;
      this.btnEditLocation.Click += new System.EventHandler(this.btnEditLocation_Click);
      // 
      // lblPassword
      // 
      this.lblPassword.BackColor = System.Drawing.Color.Transparent;
      this.lblPassword.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.lblPassword.Border.IndentSize = 0;
      this.lblPassword.Border.Margin = 0;
      this.lblPassword.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
      this.lblPassword.Border.Size = 0;
      this.lblPassword.TelvarenImage = null;
      resources.ApplyResources(this.lblPassword, "lblPassword");
      this.lblPassword.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.lblPassword.Image = null;
      this.lblPassword.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.lblPassword.Name = "lblPassword";
      this.lblPassword.TabStop = false;
      this.lblPassword.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
      // 
      // lblUsername
      // 
      this.lblUsername.BackColor = System.Drawing.Color.Transparent;
      this.lblUsername.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.lblUsername.Border.IndentSize = 0;
      this.lblUsername.Border.Margin = 0;
      this.lblUsername.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
      this.lblUsername.Border.Size = 0;
      this.lblUsername.TelvarenImage = null;
      resources.ApplyResources(this.lblUsername, "lblUsername");
      this.lblUsername.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.lblUsername.Image = null;
      this.lblUsername.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.lblUsername.Name = "lblUsername";
      this.lblUsername.TabStop = false;
      this.lblUsername.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
      // 
      // lblLocation
      // 
      this.lblLocation.BackColor = System.Drawing.Color.Transparent;
      this.lblLocation.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.lblLocation.Border.IndentSize = 0;
      this.lblLocation.Border.Margin = 0;
      this.lblLocation.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
      this.lblLocation.Border.Size = 0;
      resources.ApplyResources(this.lblLocation, "lblLocation");
      this.lblLocation.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.lblLocation.Image = Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.GoldDiamond;
      this.lblLocation.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.lblLocation.Name = "lblLocation";
      this.lblLocation.TabStop = false;
      this.lblLocation.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
      // 
      // selSaveLocation
      // 
      this.selSaveLocation.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
      this.selSaveLocation.Border.Margin = 0;
      this.selSaveLocation.ButtonBackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      telvarenSelectionOption1.Image = null;
      resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
      telvarenSelectionOption1.Value = 0;
      telvarenSelectionOption2.Image = null;
      resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
      telvarenSelectionOption2.Value = 1;
      this.selSaveLocation.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
        telvarenSelectionOption1,
        telvarenSelectionOption2};
      resources.ApplyResources(this.selSaveLocation, "selSaveLocation");
      this.selSaveLocation.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.selSaveLocation.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.selSaveLocation.MaxSelections = 2;
      this.selSaveLocation.Name = "selSaveLocation";
      this.selSaveLocation.RenderVertical = false;
      this.selSaveLocation.SelectedButtonBackColor = System.Drawing.Color.FromArgb(83, 119, 86);
      this.selSaveLocation.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.selSaveLocation.SelectedIndex = ((int)(0));
      this.selSaveLocation.SelectedValue = 0;
      this.selSaveLocation.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Center)));
      this.selSaveLocation.TextDecoration.DropShadow = true;
      this.selSaveLocation.SelectedIndexChanged += new System.EventHandler(this.OnSelectSaveLocation_Changed);
      // 
      // grpNetworkOuter
      // 
      resources.ApplyResources(this.grpNetworkOuter, "grpNetworkOuter");
      this.grpNetworkOuter.BackColor = System.Drawing.Color.Gray;
      this.grpNetworkOuter.Controls.Add(this.grpNetworkInner);
      this.grpNetworkOuter.Controls.Add(this.selSaveLocation);
      this.grpNetworkOuter.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
      this.grpNetworkOuter.Name = "grpNetworkOuter";
      this.grpNetworkOuter.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
      // 
      // lblLegend
      // 
      resources.ApplyResources(this.lblLegend, "lblLegend");
      this.lblLegend.BackColor = System.Drawing.Color.Transparent;
      this.lblLegend.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.lblLegend.Border.IndentSize = 0;
      this.lblLegend.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
      this.lblLegend.Border.Size = 0;
      this.lblLegend.ForeColor = System.Drawing.Color.FromArgb(255, 219, 66);
      this.lblLegend.Image = Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.GoldDiamond;
      this.lblLegend.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
      this.lblLegend.Name = "lblLegend";
      this.lblLegend.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
      // 
      // TelvarenTestRunSaveScreen
      // 
      this.Controls.Add(this.lblLegend);
      this.Controls.Add(this.grpNetworkOuter);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.lblTitle);
      this.Name = "TelvarenTestRunSaveScreen";
      resources.ApplyResources(this, "$this");
      this.grpNetworkInner.ResumeLayout(false);
      this.grpNetworkOuter.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Despite the txt prefix, these are labels: their text changes only through the edit handlers
    /// or the constructor, never by typing.
    /// </summary>
    private TelvarenLabel txtDomain;
    private TelvarenLabel txtPassword;
    private TelvarenLabel txtUsername;
    private TelvarenButton btnEditDomain;
    private TelvarenLabel lblDomain;
    private TelvarenButton btnEditUsername;
    private TelvarenButton btnEditPassword;
    private TelvarenButton btnEditLocation;
    private TelvarenLabel lblPassword;
    private TelvarenLabel lblUsername;
    private TelvarenLabel lblLocation;
    private TelvarenGroupBox grpNetworkOuter;
    private TelvarenLabel lblLegend;
    private TelvarenSelector selSaveLocation;
    private System.ComponentModel.IContainer components;
    private TelvarenLabel lblTitle;
    private TelvarenButton btnOK;
    private TelvarenButton btnCancel;
    private TelvarenGroupBox grpNetworkInner;
    private TelvarenButton btnEditUsbLocation;
    private TelvarenLabel lblUsbLocation;
    /// <summary>
    /// The two location displays are scrollable labels, so long paths remain readable.
    /// </summary>
    private TelvarenScrollableLabel txtUsbLocation;
    private TelvarenScrollableLabel txtLocation;
    #endregion Private Methods
  }
}
