/*
 * Holds editable copies of the general project settings (name, project password, test mode
 * password and version) for a settings page, loading them from the model in RefreshFromModel and
 * writing them back in UpdateModel. The test mode password is kept encrypted on the model, so it
 * is decrypted on load and encrypted on write. Each password has a confirmation value that is
 * checked against it during validation but is never written to the model. Apply is enabled only
 * while the base reports no errors, and Cancel throws away edits by reloading from the model.
 */
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Text;
using System.Windows.Input;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources; // a namespace Resources would hide it
  /// <summary>
  /// Represents the view model for the general VisionPro application settings page
  /// </summary>
  [Export(typeof(VproGeneralSettingsViewModel))]
  internal class VproGeneralSettingsViewModel : ViewModelBase<VproGeneralSettings>, IApplyCancelCommands
  {
    /// <inheritdoc />
    public ICommand ApplyCommand => _applyCommand ?? (_applyCommand = new RelayCommand(ExecuteApply, CanExecuteApply));

    /// <inheritdoc />
    public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(ExecuteCancel));

    /// <summary>
    /// Gets or sets the project name.
    /// </summary>
    public string ProjectName
    {
      get => _projectName;
      set
      {
        _projectName = value;
        OnPropertyChanged(nameof(ProjectName));
        OnPropertyChanged(nameof(ProjectPassword));
      }
    }

    /// <summary>
    /// Gets or sets the project password.
    /// </summary>
    public string ProjectPassword
    {
      get => _projectPassword;
      set
      {
        _projectPassword = value;
        // The confirmation is notified too, because whether the pair matches depends on both
        // values.
        OnPropertyChanged(nameof(ProjectPasswordConfirmation));
        OnPropertyChanged(nameof(ProjectPassword));
        OnPropertyChanged(nameof(ProjectPassword));
      }
    }

    /// <summary>
    /// Gets or sets the project password confirmation value.
    /// </summary>
    public string ProjectPasswordConfirmation
    {
      get => _projectPasswordConfirmation;
      set
      {
        // Changing the confirmation also notifies its password, since the match result that
        // validation reports depends on both.
        _projectPasswordConfirmation = value;
        OnPropertyChanged(nameof(ProjectPassword));
        OnPropertyChanged(nameof(ProjectPasswordConfirmation));
        OnPropertyChanged(nameof(ProjectPassword));
      }
    }

    /// <summary>
    /// Gets or sets the default test mode password for the project.
    /// </summary>
    public string TestModePassword
    {
      get => _testModePassword;
      set
      {
        _testModePassword = value;
        OnPropertyChanged(nameof(TestModePasswordConfirmation));
        OnPropertyChanged(nameof(TestModePassword));
        OnPropertyChanged(nameof(ProjectPassword));
      }
    }

    /// <summary>
    /// Gets or sets the test mode password confirmation value.
    /// </summary>
    public string TestModePasswordConfirmation
    {
      get => _testModePasswordConfirmation;
      set
      {
        _testModePasswordConfirmation = value;
        OnPropertyChanged(nameof(TestModePassword));
        OnPropertyChanged(nameof(TestModePasswordConfirmation));
        OnPropertyChanged(nameof(ProjectPassword));
      }
    }

    /// <summary>
    /// Gets or sets the version string for the project
    /// </summary>
    public string VersionString
    {
      get => _versionString;
      set
      {
        _versionString = value;
        OnPropertyChanged(nameof(VersionString));
        OnPropertyChanged(nameof(ProjectPassword));
      }
    }

    /// <inheritdoc />
    public override void RefreshFromModel()
    {
      // Model must already be set, because it is read without a null check; each assignment goes
      // through a setter and raises change notifications.
      ProjectName = Model.ProjectName;
      ProjectPassword = Model.ProjectPassword;
      // When the stored value is null or empty, nothing is decrypted and the current
      // TestModePassword is left as it was.
      if (!string.IsNullOrEmpty(Model.TestModePassword))
      {
        // It uses the same key and IV bytes that UpdateModel uses to encrypt, so both calls must
        // be changed together or stored passwords can no longer be read.
        TestModePassword = ProtectionHelper.DecryptString(Model.TestModePassword, Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_0000000000000000"), new byte[16]);
      }

      VersionString = Model.VersionStr;
    }

    /// <inheritdoc />
    public override VproGeneralSettings UpdateModel(bool updateOrCreate = true)
    {
      if (Model == null)
      {
        // With updateOrCreate false, a missing model is reported using the ModelWasNull resource
        // message.
        if (!updateOrCreate)
        {
          throw new NullReferenceException(Resources.ModelWasNull);
        }

        throw new NotImplementedException();
      }

      // Only the main values are copied here; the confirmation fields stay in the view model.
      Model.ProjectName = ProjectName;
      Model.ProjectPassword = ProjectPassword;
      // An empty or null password is stored as string.Empty instead of being encrypted, which
      // matches the empty check in RefreshFromModel.
      if (!string.IsNullOrEmpty(TestModePassword))
      {
        Model.TestModePassword = ProtectionHelper.EncryptString(TestModePassword, Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_0000000000000000"), new byte[16]);
      }
      else
      {
        Model.TestModePassword = string.Empty;
      }

      Model.VersionStr = VersionString;
      return Model;
    }

    /// <inheritdoc />
    protected override IEnumerable<string> GetPropertiesToValidate() => new[] { nameof(ProjectName), nameof(ProjectPassword), nameof(TestModePassword), nameof(VersionString) };

    /// <inheritdoc />
    protected override bool ValidateProperty(string propertyName, out string errorMessage)
    {
      // A property name not handled below leaves the message empty and is reported valid. The
      // validators return null on success, and IsNullOrEmpty treats both null and empty as valid.
      // For example, a password of "abc" with a confirmation of "abd" returns the mismatch
      // message, so the result is false.
      errorMessage = string.Empty;
      if (propertyName == nameof(ProjectName))
      {
        errorMessage = ValidateProjectName();
      }
      else if (propertyName == nameof(ProjectPassword))
      {
        errorMessage = ValidateProjectPassword();
      }
      else if (propertyName == nameof(TestModePassword))
      {
        errorMessage = ValidateTestModePassword();
      }
      else if (propertyName == nameof(VersionString))
      {
        errorMessage = ValidateVersionString();
      }

      return string.IsNullOrEmpty(errorMessage);
    }

    private string ValidateProjectPassword()
    {
      // If both values are null or empty, they count as no password and pass. A value of "a" with
      // a null confirmation fails, because Equals finds them different.
      if (!string.IsNullOrEmpty(ProjectPassword) || !string.IsNullOrEmpty(ProjectPasswordConfirmation))
      {
        if (!Equals(ProjectPassword, ProjectPasswordConfirmation))
        {
          return Resources.ProjectPasswordsMustMatch;
        }
      }

      return null;
    }

    private string ValidateTestModePassword()
    {
      // Null and empty are treated alike, so a null password with an empty confirmation passes.
      if (string.IsNullOrEmpty(TestModePassword) && string.IsNullOrEmpty(TestModePasswordConfirmation))
      {
        return null;
      }

      if (!Equals(TestModePassword, TestModePasswordConfirmation))
      {
        return Resources.TestModePasswordsMustMatch;
      }

      return null;
    }

    private string ValidateProjectName()
    {
      // Names that are blank or only whitespace are rejected before the filename check runs.
      if (string.IsNullOrWhiteSpace(ProjectName))
      {
        return Designer.IDE.Properties.Resources.YouMustEnterANameForTheProject;
      }

      // When the helper rejects the name, its own message is returned.
      if (!ValidationHelper.ValidateFilename(ProjectName, out var errormsg))
      {
        return errormsg;
      }

      return null;
    }

    private string ValidateVersionString()
    {
      string errorMsg = null;
      // errorMsg starts as null and is filled in by the helper through ref only when validation
      // fails.
      if (ValidationHelper.ValidateFileVersion(VersionString, ref errorMsg, true))
      {
        return null;
      }

      return errorMsg;
    }

    /// <summary>
    /// Both commands are created the first time their property is read and are reused after that.
    /// </summary>
    private ICommand _applyCommand;

    private ICommand _cancelCommand;

    private string _projectName;

    private string _projectPassword;

    private string _projectPasswordConfirmation;

    private string _testModePassword;

    private string _testModePasswordConfirmation;

    private string _versionString;

    private void ExecuteApply(object obj)
    {
      // The edits are written into the existing model with the default updateOrCreate of true.
      UpdateModel();
    }

    private bool CanExecuteApply(object obj)
    {
      // Apply stays disabled while any validated property has an error.
      return !HasError;
    }

    private void ExecuteCancel(object obj)
    {
      // Every edited value is overwritten with the model's state.
      RefreshFromModel();
    }
  }
}
