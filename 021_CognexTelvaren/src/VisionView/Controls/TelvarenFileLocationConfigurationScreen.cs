/*
 * Edits where images are saved: either a USB or removable-media path, or a network path with user
 * name, password and domain. The constructor copies a TelvarenFilmstripOptions into the
 * designer-built labels and keeps the password in a separate field, so the screen only ever shows
 * asterisks. UpdateControls decides which rows are visible from the selector's index. Each edit
 * button opens a TelvarenTextEntryScreen whose callback updates a label. btnOK_Click, handed to
 * the OK/Cancel presenter, copies the labels back into the options. The static Show wraps all of
 * this for a TelvarenFileLocation and can pass the current fields to an optional apply-to-all
 * callback.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.VisionView.Controls.Properties;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data;

namespace Cognex.Telvaren.VisionView.Controls {
  ///========================================================================
  /// <summary>
  /// TelvarenFileLocationConfigurationScreen
  /// </summary>
  ///========================================================================
  internal partial class TelvarenFileLocationConfigurationScreen : TelvarenScreen {
    /// <summary>
    /// The constructor reads this object and btnOK_Click writes it, and FilmstripOptions returns
    /// it. The USB edit callback also writes SaveImageUsbLocation here as soon as an entry is
    /// accepted, before OK is pressed.
    /// </summary>
    private TelvarenFilmstripOptions _filmstripOptions;
    /// <summary>
    /// Holds the real password. txtPassword shows only asterisks of the same length, so btnOK_Click
    /// and btnApplyToAll_Click read this field rather than the label.
    /// </summary>
    private string _saveImagePassword;
    private Cognex.Telvaren.Controls.TelvarenOKCancelPresenter _closePresenter;
    private Cognex.Telvaren.Controls.TelvarenGroupAlignmentPresenter _alignmentPresenter;
    /// <summary>
    /// Set only when Show receives a callback; while it is null, btnApplyToAll_Click does nothing.
    /// </summary>
    private ApplyToAllCallBack _applyToAllCallBack;

    ///--------------------------------------------------------------------
    /// <summary>
    /// TelvarenFileLocationConfigurationScreen constructor
    /// </summary>
    ///--------------------------------------------------------------------
    public TelvarenFileLocationConfigurationScreen(TelvarenFilmstripOptions filmstripOptions) {
      _filmstripOptions = filmstripOptions;
      InitializeComponent();
      // Index 0 is the USB/media choice and index 1 is the network choice; btnOK_Click,
      // UpdateControls and btnApplyToAll_Click all rely on this mapping.
      selectSaveLocation.SelectedIndex = _filmstripOptions.SaveImagesToUsb ? 0 : 1;
      txtUsbLocation.Text = _filmstripOptions.SaveImageUsbLocation;
      txtLocation.Text = _filmstripOptions.SaveImageNetworkLocation;
      txtUsername.Text = _filmstripOptions.SaveImageUserName;

      // On hardware with removable media, the first choice and the USB label are retitled;
      // btnEditUsbLocation_Click makes the same check to pick its caption.
      IHardwareService hwService = TelvarenPlatformServices.GetService<IHardwareService>();
      if (hwService.SupportsRemovableMedia()) {
        selectSaveLocation.Choices[0].Text = Strings.RemovableMedia;
        lblUsbLocation.Text = Strings.MediaLocation;

      }
      // The password is stored before UpdatePasswordDisplay masks it; a null password leaves
      // txtPassword with its designer text.
      _saveImagePassword = _filmstripOptions.SaveImagePassword;
      UpdatePasswordDisplay();
      txtDomain.Text = _filmstripOptions.SaveImageDomain;

      _closePresenter = new Cognex.Telvaren.Controls.TelvarenOKCancelPresenter(this, btnOK, btnCancel, btnOK_Click, null, true);

      // Sets visibility and the OK state for the initial selection; the same method runs again
      // after every edit and selector change.
      UpdateControls();
      _alignmentPresenter = new Cognex.Telvaren.Controls.TelvarenGroupAlignmentPresenter(this, grpNetworkOuter, false);
    }

    protected override void OnResize(EventArgs e) {
      // Below 480 pixels of height, the legend shrinks to 20 pixels and sits just under the outer
      // group, and the title loses 100 pixels of width; taller screens keep the designer layout.
      if (Height < 480) {
        lblLegend.Height = 20;
        lblLegend.Top = grpNetworkOuter.Bottom;
        lblTitle.Width = Width - 100;
      }
      base.OnResize(e);
    }


    public TelvarenFilmstripOptions FilmstripOptions {
      get { return _filmstripOptions; }
    }

    /// <summary>
    /// Copies location into fresh options, then shows the screen. Only on OK are the edited values
    /// written back into the same location object and onClosed called, so other results never reach
    /// onClosed. The screen is disposed whatever the result.
    /// </summary>
    public static void Show(ITelvarenScreenContainer parent, TelvarenFileLocation location, TelvarenScreenClosedHandler onClosed, string screenTittle, ApplyToAllCallBack onApplyToAll)
    {
      TelvarenFilmstripOptions locationOption = default(TelvarenFilmstripOptions);
      if (location != null)
      {
        locationOption = new TelvarenFilmstripOptions();
        locationOption.SaveImageDomain = location.Domain;
        locationOption.SaveImageUserName = location.UserName;
        locationOption.SaveImagePassword = location.Password;
        locationOption.SaveImageNetworkLocation = location.NetworkPath;
        locationOption.SaveImageUsbLocation = location.UsbPath;
        // Any type other than Network selects the USB choice. For example, a Filmstrip location
        // opens at index 0, and after OK its Location becomes Usb.
        locationOption.SaveImagesToUsb = location.Location != TelvarenFileLocation.LocationType.Network;
      }
      TelvarenFileLocationConfigurationScreen sis = new TelvarenFileLocationConfigurationScreen(locationOption);
      sis.lblTitle.Text = screenTittle;
      // The apply-to-all button is visible only when a callback is supplied.
      if (onApplyToAll != null)
      {
          sis._applyToAllCallBack = onApplyToAll;
          sis.btnApplyToAll.Visible = true;
      }
      else
        sis.btnApplyToAll.Visible = false;
      parent.ShowScreen(sis, result =>
      {
        if (result == TelvarenDialogResult.OK)
        {
          location.Domain = sis.FilmstripOptions.SaveImageDomain;
          location.UserName = sis.FilmstripOptions.SaveImageUserName;
          location.Password = sis.FilmstripOptions.SaveImagePassword;
          location.NetworkPath = sis.FilmstripOptions.SaveImageNetworkLocation;
          location.UsbPath = sis.FilmstripOptions.SaveImageUsbLocation;
          location.Location = sis.FilmstripOptions.SaveImagesToUsb ? TelvarenFileLocation.LocationType.Usb : TelvarenFileLocation.LocationType.Network;
          onClosed(result);
        }

        sis.Dispose();
      });
    }

    /// <summary>
    /// UpdatePasswordDisplay
    /// </summary>
    /// <remarks>
    /// Use asterisks instead of the actual password for security
    /// </remarks>
    private void UpdatePasswordDisplay() {
      // Builds one asterisk per character, so "abc" displays as "***", then refreshes the
      // controls.
      if (_saveImagePassword != null) {
        int pwdLen = _saveImagePassword.Length;
        String displayStr = String.Empty;
        while (pwdLen-- > 0)
          displayStr += "*";
        txtPassword.Text = displayStr;
        UpdateControls();
      }
    }


    private void btnOK_Click(object sender, System.ComponentModel.CancelEventArgs e) {
      try {
        // Index 0 means USB, and any other index saves as network; both sets of fields are stored
        // whichever is chosen.
        _filmstripOptions.SaveImagesToUsb = selectSaveLocation.SelectedIndex == 0;
        _filmstripOptions.SaveImageUsbLocation = txtUsbLocation.Text;
        _filmstripOptions.SaveImageNetworkLocation = txtLocation.Text;
        _filmstripOptions.SaveImageUserName = txtUsername.Text;
        _filmstripOptions.SaveImagePassword = _saveImagePassword;
        _filmstripOptions.SaveImageDomain = txtDomain.Text;
      }
      catch (Exception exc) {
        TelvarenApplication.LogCriticalException("btnOK_Click", exc);
      }
    }

    /// <summary>
    /// The validator runs on the entry first. Only trailing dots and backslashes are then removed,
    /// e.g. "\\srv\share\." becomes "\\srv\share". UpdateControls then re-checks whether OK is
    /// enabled and whether this is an FTP location.
    /// </summary>
    private void btnEditLocation_Click(object sender, EventArgs e) {
      try {
        TelvarenTextEntryScreen.Show(ScreenContainer, Strings.SaveImageEnterTheStorageLocationToSaveTheImages, txtLocation.Text, false, 0, LocationScreen_Validator,
          (rslt, text) => {
            if (rslt == TelvarenDialogResult.OK) {
              // Remove trailing period and backslash
              txtLocation.Text = text.TrimEnd('.', '\\');
              UpdateControls();
            }
          }
        );
      }
      catch (Exception exc) {
        TelvarenApplication.LogCriticalException("btnEditLocation_Click", exc);
      }
    }

    private void btnEditUsbLocation_Click(object sender, EventArgs e)
    {
      try {
        string usblocationcaption = TelvarenPlatformServices.GetService<IHardwareService>().SupportsRemovableMedia() ? Strings.EnterTheLocationOnTheMediaToSaveImages : Strings.EnterTheUsbLocationToSaveImages;                
        // Unlike the other editors, the entry starts from the value in the options rather than the
        // label text, and an accepted entry updates both the label and the options.
        TelvarenTextEntryScreen.Show(ScreenContainer, usblocationcaption, _filmstripOptions.SaveImageUsbLocation, false, 0, USBLocationScreen_Validator,
          (rslt, text) => {
            if (rslt == TelvarenDialogResult.OK) {              
              txtUsbLocation.Text = text;
              _filmstripOptions.SaveImageUsbLocation = text;
              UpdateControls();
            }
          }
        );
      }
      catch (Exception exc) {
        TelvarenApplication.LogCriticalException("btnEditLocation_Click", exc);
      }
    }

    /// <summary>
    /// Returns null to accept the entry, or else the message to show. ".." anywhere is rejected
    /// first. Non-empty input made only of dots, slashes, backslashes and spaces, such as "\ .", is
    /// rejected next, while an empty string passes. Any character from Path.GetInvalidPathChars is
    /// rejected last.
    /// </summary>
    private string LocationScreen_Validator(string location) {
      if (location.IndexOf("..") != -1) {
        return Strings.ImageNameReferencesParentFolder;
      }
      else {
        string trimmedLocation = location.TrimEnd(new char[] { '.', '\\', '/', ' ' });
        if ((location.Length > 0) && (trimmedLocation.Length == 0)) {
          return Strings.NotAllowed;
        }
        foreach (char disallowedchar in Path.GetInvalidPathChars()) {
          if (location.IndexOf(disallowedchar) != -1) {
            return Strings.ImageNameContainsInvalidChars;
          }
        }
        return null;
      }
    }

    /// <summary>
    /// Adds two rules to the network checks: any "\\" pair or ':' is rejected, so "E:\images" fails
    /// on its colon. Input longer than 255 characters is also rejected. Unlike the network
    /// validator, a string of only dots or slashes is not rejected.
    /// </summary>
    private string USBLocationScreen_Validator(string location)
    {
      if (location.IndexOf("..") != -1)
      {
        return Strings.ImageNameReferencesParentFolder;
      }
      else
      {
        if ((location.IndexOf(@"\\") != -1) || (location.IndexOf(':') != -1))
        {
          return Strings.ImageNameContainsInvalidChars;
        }
        else
        {
          foreach (char disallowedchar in Path.GetInvalidPathChars())
          {
            if (location.IndexOf(disallowedchar) != -1)
            {
              return Strings.ImageNameContainsInvalidChars;
            }
          }

          //USB DIRECTORY has a max path size of 255.
          if (location.Length > 255)
            return Strings.ThisFeatureIsNotYetSupported;
          
          return null;
        }
      }
    }

    private bool IsFtpLocation {
      get {
        return txtLocation.Text.ToLower().StartsWith("ftp:");
      }
    }

    /// <summary>
    /// The callback changes only the label; the options receive the value when OK copies it.
    /// </summary>
    private void btnEditUsername_Click(object sender, EventArgs e) {
      try {
        TelvarenTextEntryScreen.Show(ScreenContainer,
          Strings.EnterTheNetworkUserName,
          txtUsername.Text, false, 63, null,
          (rslt, text) => {
            if (rslt == TelvarenDialogResult.OK) {
              txtUsername.Text = text;
              UpdateControls();
            }
          }
        );
      }
      catch (Exception exc) {
        TelvarenApplication.LogCriticalException("btnEditUsername_Click", exc);
      }
    }

    /// <summary>
    /// Asks twice, starting empty each time. The stored password changes only when both entries are
    /// accepted and equal; two empty entries therefore set an empty password. A mismatch shows a
    /// message and keeps the old value, and cancelling either entry changes nothing.
    /// </summary>
    private void btnEditPassword_Click(object sender, EventArgs e) {
      try {
        TelvarenTextEntryScreen.Show(ScreenContainer,
          Strings.EnterTheNetworkPassword,
          String.Empty, true, 62, null,
          (rslt, pwd) => {
            if (rslt == TelvarenDialogResult.OK) {
              TelvarenTextEntryScreen.Show(ScreenContainer,
                Strings.ReenterTheNetworkPassword,
                String.Empty,
                true, 62, null,
                (rslt2, verpwd) => {
                  if (rslt2 == TelvarenDialogResult.OK) {
                    if (verpwd == pwd) {
                      _saveImagePassword = pwd;
                      UpdatePasswordDisplay();
                      UpdateControls();
                    }
                    else {
                      TelvarenMessageBox.Show(this,
                        Strings.TheTwoPasswordsDidNotMatch,
                        Strings.NetworkPasswordWasNotChanged,
                        MessageBoxButtons.OK, null
                        );
                    }
                  }
                }
              );
            }
          }
        );
      }
      catch (Exception exc) {
        TelvarenApplication.LogCriticalException("btnEditPassword_Click", exc);
      }
    }

    /// <summary>
    /// The domain label is read back by btnOK_Click and btnApplyToAll_Click; when the location is
    /// FTP, the row is disabled but its text is kept.
    /// </summary>
    private void btnEditDomain_Click(object sender, EventArgs e) {
      try {
        TelvarenTextEntryScreen.Show(ScreenContainer,
          Strings.EnterTheNetworkDomain,
          txtDomain.Text, false, 0, null,
          (rslt, text) => {
            if (rslt == TelvarenDialogResult.OK) {
              txtDomain.Text = text;
              UpdateControls();
            }
          }
        );
      }
      catch (Exception exc) {
        TelvarenApplication.LogCriticalException("btnEditDomain_Click", exc);
      }
    }

    /// <summary>
    /// Index 0 shows only the USB row, hides the legend and always enables OK. Any other index
    /// shows the network rows and the legend, enables OK only when the network location is
    /// non-empty, and disables the domain row for FTP locations.
    /// </summary>
    private void UpdateControls() {
      if (selectSaveLocation.SelectedIndex == 0) {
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
        lblLegend.Visible = false;
        btnOK.Enabled = true;
      }
      else {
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
        btnOK.Enabled = !String.IsNullOrEmpty(txtLocation.Text);
        lblLegend.Visible = true;

        if (IsFtpLocation)
        {
          txtDomain.Enabled = false;
          btnEditDomain.Enabled = false;
        }
        else
        {
          txtDomain.Enabled = true;
          btnEditDomain.Enabled = true;
        }
      }
    }

    /// <summary>
    /// Selector changes only re-run the visibility rules; no stored value changes until OK.
    /// </summary>
    private void OnSelectSaveLocation_Changed(object sender, EventArgs e) {
      UpdateControls();
    }

    /// <summary>
    /// Builds a new TelvarenFileLocation from the displayed fields plus the stored password,
    /// carrying both USB and network values. Index 0 maps to Usb, 1 to Network, and any other index
    /// to Filmstrip.
    /// </summary>
    private void btnApplyToAll_Click(object sender, EventArgs e)
    {
      if (_applyToAllCallBack != null)
      {
        TelvarenFileLocation selectedOption = new TelvarenFileLocation();
        switch (selectSaveLocation.SelectedIndex)
        {
            case 0:
                selectedOption.Location = TelvarenFileLocation.LocationType.Usb;
                 break;
            case 1:
                selectedOption.Location = TelvarenFileLocation.LocationType.Network;
                break;
            default:
               //Filmstrip Location
               selectedOption.Location = TelvarenFileLocation.LocationType.Filmstrip;
               break;
        }        
        selectedOption.Domain = txtDomain.Text;      
        selectedOption.NetworkPath = txtLocation.Text;
        selectedOption.UserName = txtUsername.Text;       
        selectedOption.UsbPath = txtUsbLocation.Text;      
        selectedOption.Password = _saveImagePassword;      
        _applyToAllCallBack(selectedOption);  
      }
    }


  }
}
