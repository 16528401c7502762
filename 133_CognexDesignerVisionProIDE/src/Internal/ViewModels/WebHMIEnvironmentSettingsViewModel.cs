/*
 * Exposes one setting for a settings page: whether a browser opens when a project is run or
 * tested. RefreshFromModel copies it from WebHmiEnvironmentSettings and UpdateModel copies it
 * back. Apply writes the value and is enabled only while the base reports no errors, and Cancel
 * reloads the saved value.
 */
using System.Composition;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
  /// <summary>
  /// ViewModel for WebHMI environment settings page
  /// </summary>
  [Export(typeof(WebHmiEnvironmentSettingsViewModel))]
  public class WebHmiEnvironmentSettingsViewModel : ViewModelBase<WebHmiEnvironmentSettings>, IApplyCancelCommands
  {
    /// <summary>
    /// Gets or sets whether a web browser client will automatically be launched when running or testing a project.
    /// </summary>
    public bool EnableOpenBrowserWithTestMode
    {
      get => _enableOpenBrowserWithTestMode;
      // SetBackingField from the base class stores the value and raises the change notification.
      set => SetBackingField(ref _enableOpenBrowserWithTestMode, value, nameof(EnableOpenBrowserWithTestMode));
    }

    /// <inheritdoc />
    public override WebHmiEnvironmentSettings UpdateModel(bool updateOrCreate = true)
    {
      if (Model == null)
      {
        if (!updateOrCreate)
        {
          // With updateOrCreate false, a missing model is reported using the ModelWasNull resource
          // message.
          throw new System.NullReferenceException(Properties.Resources.ModelWasNull);
        }

        throw new System.NotImplementedException();
      }

      Model.EnableOpenBrowserWithTestMode = EnableOpenBrowserWithTestMode;
      return Model;
    }

    /// <inheritdoc />
    public override void RefreshFromModel()
    {
      // Model must be set before this is called, because it is read without a null check.
      EnableOpenBrowserWithTestMode = Model.EnableOpenBrowserWithTestMode;
    }

    /// <inheritdoc />
    public ICommand ApplyCommand => _applyCommand ?? (_applyCommand = new RelayCommand(ExecuteApply, CanExecuteApply));

    /// <inheritdoc />
    public ICommand CancelCommand => _revertCommand ?? (_revertCommand = new RelayCommand(ExecuteCancel));

    private bool _enableOpenBrowserWithTestMode;
    /// <summary>
    /// Both commands are created the first time ApplyCommand or CancelCommand is read and are
    /// reused after that.
    /// </summary>
    private ICommand _applyCommand;
    private ICommand _revertCommand;

    private void ExecuteApply(object obj)
    {
      UpdateModel();
    }

    private bool CanExecuteApply(object arg)
    {
      // Apply is disabled while the base reports a validation error.
      return !HasError;
    }

    private void ExecuteCancel(object obj)
    {
      // An unapplied change to the checkbox is undone by reloading the model's value.
      RefreshFromModel();
    }
  }
}
