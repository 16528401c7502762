using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Explorer.Framework;
using Cognex.Explorer.InSight.Internal;
using Cognex.Extensions;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.ExplorerPlugin.Resources;

namespace Cognex.Explorer.InSight
{
  /// <summary>
  /// The emulation options behind the options page and the emulator options dialog: whether the
  /// emulator starts, its model and settings, its FTP logins and authorized FTP folder, the custom
  /// emulator argument and the emulator's programming key. The views follow it through
  /// PropertyChanged; Apply writes it to the In-Sight options and restarts the emulator.
  /// </summary>
  public class OptionsEmulationController : INotifyPropertyChanged
  {
    private readonly IOptionsEmulationView mView;
    private readonly SecurityKey mSecurityKey = new SecurityKey();

    private bool mUseEmulator;
    private EmulatorMode mEmulatorMode;
    private EmulatorSettings mEmulatorSettings;
    private int mFtpServerLogins;
    private string mAuthorizedFtpDirectory = "";
    private string mAuthorizedFtpDirectoryErrorString = "";
    private string mProgrammingReference = "";
    private string mProgrammingKey = "";
    private string mProgrammingKeyErrorInfo = "";
    private bool mUseCustomEmulator;
    private string mCustomEmulatorArgument = "";
    private Dictionary<OptionsEmulationErrorContextType, string> mValidationErrors = new Dictionary<OptionsEmulationErrorContextType, string>();

    public OptionsEmulationController(IOptionsEmulationView view)
    {
      mView = view;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The explorer the options belong to.
    /// </summary>
    public ISolmetorExplorer Explorer { get; set; }

    /// <summary>
    /// The In-Sight options that Init reads and Apply writes.
    /// </summary>
    public InSightOptions Options { get; set; }

    /// <summary>
    /// The kind of job the chosen emulator must run (none: any).
    /// </summary>
    public EmulatorOptionsValidationType ValidationType { get; set; }

    /// <summary>
    /// The emulator models offered: the visible ones (and the debug ones when the configuration
    /// includes all emulators), ordered by their display text.
    /// </summary>
    public static IEnumerable<EmulatorMode> GetSortedEmulators()
    {
      return Enums<EmulatorMode>.Values
        .Where(m =>
        {
          var info = m.GetAttribute<Internal.EmulatorInfoAttribute>();
          return info != null && (info.Visibility == EmulatorVisibility.Visible ||
            (info.Visibility == EmulatorVisibility.DebugVisibility && AppConfigSettings.IncludeAllEmulators));
        })
        .OrderBy(m => m != EmulatorMode.Standard)
        .ThenBy(m => new EmulatorModeItem(m).Text, StringComparer.CurrentCultureIgnoreCase)
        .ToArray();
    }

    public bool UseEmulator
    {
      get { return mUseEmulator; }
      set { Set(ref mUseEmulator, value, nameof(UseEmulator)); }
    }

    public EmulatorMode EmulatorMode
    {
      get { return mEmulatorMode; }
      set
      {
        bool wasVisionController = IsVisionController;
        if (Set(ref mEmulatorMode, value, nameof(EmulatorMode)))
        {
          if (wasVisionController != IsVisionController)
            OnPropertyChanged(nameof(IsVisionController));
          Validate();
        }
      }
    }

    /// <summary>
    /// True when the chosen model is a vision controller (its cameras are set in the emulator settings).
    /// </summary>
    public bool IsVisionController
    {
      get { return EmulatorModeItem.GetEmulatorType(mEmulatorMode) == Internal.EmulatorType.VisionController; }
    }

    public EmulatorSettings EmulatorSettings
    {
      get { return mEmulatorSettings; }
      set
      {
        if (Set(ref mEmulatorSettings, value, nameof(EmulatorSettings)))
          Validate();
      }
    }

    /// <summary>
    /// The errors of the current choice, by the part of the view they belong to.
    /// </summary>
    public Dictionary<OptionsEmulationErrorContextType, string> ValidationErrors
    {
      get { return mValidationErrors; }
    }

    public int FtpServerLogins
    {
      get { return mFtpServerLogins; }
      set { Set(ref mFtpServerLogins, value, nameof(FtpServerLogins)); }
    }

    public string AuthorizedFtpDirectory
    {
      get { return mAuthorizedFtpDirectory; }
      set
      {
        if (Set(ref mAuthorizedFtpDirectory, value ?? "", nameof(AuthorizedFtpDirectory)))
          AuthorizedFtpDirectoryErrorString = ValidateAuthorizedFtpDirectory(mAuthorizedFtpDirectory);
      }
    }

    public string AuthorizedFtpDirectoryErrorString
    {
      get { return mAuthorizedFtpDirectoryErrorString; }
      private set { Set(ref mAuthorizedFtpDirectoryErrorString, value ?? "", nameof(AuthorizedFtpDirectoryErrorString)); }
    }

    /// <summary>
    /// The computer's programming reference, which the emulator's key is issued for.
    /// </summary>
    public string ProgrammingReference
    {
      get { return mProgrammingReference; }
      private set { Set(ref mProgrammingReference, value, nameof(ProgrammingReference)); }
    }

    /// <summary>
    /// The emulator's programming key; an entered key is checked against the reference.
    /// </summary>
    public string ProgrammingKey
    {
      get { return mProgrammingKey; }
      set
      {
        if (Set(ref mProgrammingKey, value ?? "", nameof(ProgrammingKey)))
        {
          bool valid = mProgrammingKey.Length == 0 || mSecurityKey.SetKey(mProgrammingKey).IsValidCombination();
          ProgrammingKeyErrorInfo = valid ? "" : InSightPlugin.OptionsEmulation_KeyCodeValidationError;
        }
      }
    }

    public string ProgrammingKeyErrorInfo
    {
      get { return mProgrammingKeyErrorInfo; }
      private set { Set(ref mProgrammingKeyErrorInfo, value ?? "", nameof(ProgrammingKeyErrorInfo)); }
    }

    /// <summary>
    /// The custom emulator argument is offered only when the configuration debugs the emulator.
    /// </summary>
    public bool IsCustomEmulatorVisible
    {
      get { return AppConfigSettings.DebugEmulator; }
    }

    public bool UseCustomEmulator
    {
      get { return mUseCustomEmulator; }
      set { Set(ref mUseCustomEmulator, value, nameof(UseCustomEmulator)); }
    }

    public string CustomEmulatorArgument
    {
      get { return mCustomEmulatorArgument; }
      set { Set(ref mCustomEmulatorArgument, value ?? "", nameof(CustomEmulatorArgument)); }
    }

    /// <summary>
    /// Fills the controller from the options and the stored key, and tells the views.
    /// </summary>
    public void Init()
    {
      mSecurityKey.LoadFromRegistry();
      Load(Options);
      ProgrammingReference = mSecurityKey.Reference.ToString(CultureInfo.InvariantCulture);
      ProgrammingKey = mSecurityKey.EmulatorLicensed ? mSecurityKey.Key : "";
      OnPropertyChanged(nameof(IsCustomEmulatorVisible));
      OnPropertyChanged(nameof(IsVisionController));
      Validate();
    }

    /// <summary>
    /// Puts back the default emulation options (the key is kept).
    /// </summary>
    public void RestoreDefaults()
    {
      Load(new InSightOptions());
      Validate();
    }

    /// <summary>
    /// Cancels the apply while the choice has errors; asks before the emulator model changes.
    /// </summary>
    public void BeforeApply(CancelEventArgs e)
    {
      if (mValidationErrors.Count > 0 || mAuthorizedFtpDirectoryErrorString.Length > 0 || mProgrammingKeyErrorInfo.Length > 0)
      {
        e.Cancel = true;
        return;
      }
      if (Options != null && Options.StartEmulator && Options.EmulatorStartupMode != mEmulatorMode && mUseEmulator && SolmetorInSightPlugin.IsRunning)
      {
        SolmetorDialogResult result = mView.ShowMessageBox(InSightPlugin.ChangingEmulationModesMessage, InSightPlugin.ChangingEmulationModesCaption,
          SolmetorMessageBoxButtons.OKCancel, SolmetorMessageBoxIcons.Warning);
        if (result != SolmetorDialogResult.OK)
          e.Cancel = true;
      }
    }

    /// <summary>
    /// Writes the choice to the options, the key to the registry and the authorized FTP folder to
    /// the emulator's settings file; restarts the emulator when what it runs changed.
    /// </summary>
    public void Apply()
    {
      if (mProgrammingKey.Length > 0 && mSecurityKey.IsValidCombination())
      {
        Exception exception;
        if (!mSecurityKey.SaveToRegistry(out exception) && exception != null)
          mView.ShowMessageBox(InSightPlugin.InSightAdminUtilityNotFoundMessage, InSightPlugin.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
      }

      bool restart = Options.StartEmulator != mUseEmulator || Options.EmulatorStartupMode != mEmulatorMode ||
        Options.EmulatorSettings != mEmulatorSettings || Options.FtpLogins != mFtpServerLogins ||
        Options.UseCustomEmulator != mUseCustomEmulator || Options.CustomEmulatorArgument != mCustomEmulatorArgument;

      Options.UseCustomEmulator = mUseCustomEmulator;
      Options.CustomEmulatorArgument = mCustomEmulatorArgument;
      if (mAuthorizedFtpDirectory != Options.GetAuthorizedFtpDirectory(mEmulatorMode))
      {
        string emulatorPath = Options.GetEmulatorPath(mEmulatorMode);
        if (!new EmulatorSettingsFile(emulatorPath, false).WriteKey(EmulatorSettingsFile.AuthorizedFtpDirectoryKey, mAuthorizedFtpDirectory))
          mView.ShowMessageBox(InSightPlugin.EmulatorSettingsWriteError, InSightPlugin.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
        restart = true;
      }
      Options.SetEmulator(mUseEmulator, mEmulatorMode, mEmulatorSettings, mFtpServerLogins, false);

      if (restart)
        SolmetorInSightPlugin.RestartEmulator(true);
    }

    /// <summary>
    /// Enter in the folder box takes the folder as typed.
    /// </summary>
    public void OnAuthorizedFtpDirectoryKeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
      {
        AuthorizedFtpDirectory = ((Control)sender).Text;
        e.SuppressKeyPress = true;
      }
    }

    /// <summary>
    /// Characters a folder name cannot hold are not typed.
    /// </summary>
    public void OnAuthorizedFtpDirectoryKeyPress(object sender, KeyPressEventArgs e)
    {
      if (!char.IsControl(e.KeyChar) && Path.GetInvalidPathChars().Contains(e.KeyChar))
        e.Handled = true;
    }

    public void OnAuthorizedFtpDirectoryChanged(string text)
    {
      AuthorizedFtpDirectory = text;
    }

    private void Load(InSightOptions options)
    {
      UseEmulator = options.StartEmulator;
      EmulatorMode = options.EmulatorStartupMode;
      EmulatorSettings = options.EmulatorSettings;
      FtpServerLogins = options.FtpLogins;
      UseCustomEmulator = options.UseCustomEmulator;
      CustomEmulatorArgument = options.CustomEmulatorArgument;
      AuthorizedFtpDirectory = Options != null ? Options.GetAuthorizedFtpDirectory(options.EmulatorStartupMode) : "";
    }

    /// <summary>
    /// Empty is allowed (no folder); otherwise an existing folder whose ASCII path is not too long.
    /// </summary>
    private static string ValidateAuthorizedFtpDirectory(string directory)
    {
      if (directory.Length == 0)
        return "";
      if (directory.Any(c => c > 127))
        return InSightPlugin.OptionsAuthorizedFtpDirectoryFolderOnlySupportsAscii;
      if (directory.IndexOfAny(Path.GetInvalidPathChars()) >= 0 || !Path.IsPathRooted(directory))
        return InSightPlugin.OptionsAuthorizedFtpDirectoryFolderInvalidFormatError;
      if (directory.Length >= 248)
        return InSightPlugin.OptionsAuthorizedFtpDirectoryFolderNameTooLongError;
      if (!Directory.Exists(directory))
        return InSightPlugin.OptionsAuthorizedFtpDirectoryFolderDoesNotExist;
      return "";
    }

    /// <summary>
    /// Checks the model against the job kind and a vision controller's settings.
    /// </summary>
    private void Validate()
    {
      var errors = new Dictionary<OptionsEmulationErrorContextType, string>();
      var type = EmulatorModeItem.GetEmulatorType(mEmulatorMode);
      if (ValidationType == EmulatorOptionsValidationType.Spreadsheet && type == Internal.EmulatorType.EZ)
        errors.Add(OptionsEmulationErrorContextType.EmulatorMode, InSightPlugin.EmulatorNotSupportedSpreadsheet);
      else if (ValidationType == EmulatorOptionsValidationType.EasyBuilder && type == Internal.EmulatorType.Standard)
        errors.Add(OptionsEmulationErrorContextType.EmulatorMode, InSightPlugin.EmulatorNotSupportedEasybuilder);
      if (type == Internal.EmulatorType.VisionController && (mEmulatorSettings == null || !mEmulatorSettings.IsValid))
        errors.Add(OptionsEmulationErrorContextType.EmulatorSettings, InSightPlugin.VCConfigureWarning);
      mValidationErrors = errors;
      OnPropertyChanged(nameof(ValidationErrors));
    }

    private bool Set<T>(ref T field, T value, string propertyName)
    {
      if (EqualityComparer<T>.Default.Equals(field, value))
        return false;
      field = value;
      OnPropertyChanged(propertyName);
      return true;
    }

    private void OnPropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
