/*
 * Drives the screen that configures a controller's factory protocol. Initialization runs the base
 * login, reads the device's current settings, offers the None, EtherNet/IP and PROFINET view
 * models (plus SLMP when the device reports SLMP settings), and selects the one that matches the
 * device. Changing the selection or a protocol field triggers a validation round-trip to the
 * device. The result of that round-trip feeds the error state exposed through INotifyDataErrorInfo
 * and sets the restart requirement. The primary operation validates again, writes the settings
 * with the user's credentials and, if a restart is both needed and wanted, logs out and hands over
 * to a restart view model.
 */
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Controls.ViewModels.Extensions;
using Cognex.Launcher.Controls.ViewModels.Properties;
using Cognex.Launcher.Controls.ViewModels.SLMP;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.InSightController;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Launcher.Controls.ViewModels
{
  /// <summary>
  /// View model to handle all the logic for the factory protocol configuration view
  /// </summary>
  public class FactoryProtocolsViewModel : BaseControllerConfigurationViewModel, INotifyDataErrorInfo
  {
    /// <summary>
    /// True while a ValidateSettings call is running. A call that arrives meanwhile only sets
    /// duringChangesOperation, so validations never overlap.
    /// </summary>
    private bool binChanges;
    /// <summary>
    /// Consumed at the end of ValidateSettings, which then schedules exactly one more validation
    /// for all requests that arrived while it ran.
    /// </summary>
    private bool duringChangesOperation;
    private IFfpConfigurationService ffpService;
    private readonly ErrorValidation _errorValidation;
    private readonly Action onFieldChanged;
    /// <summary>
    /// Settings as read from the device; every settings object sent back starts as a copy of it, so
    /// fields the protocol view models don't write keep the device's values. Stays null if the read
    /// failed.
    /// </summary>
    private FfpSettings originalFfpSettings;
    private readonly string heading;
    private bool _needsRestart;
    private bool shouldRestart;
    /// <summary>
    /// Last validation result the device returned successfully. It is reused when a new round-trip
    /// fails or is skipped, so protocol errors and NeedsRestart still reflect a real answer.
    /// </summary>
    private FfpValidation _ffpValidation;
    private BaseFactoryProtocolViewModel _selectedProtocol;

    /// <summary>
    /// Each protocol view model is created once here and lives as long as this view model;
    /// AvailableProtocols only decides which of them are offered.
    /// </summary>
    public FactoryProtocolsViewModel(DeviceModel device, CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, IFactoryForInSightController factory)
      : base(device, type, options, factory)
    {
      heading = ViewModelSpecialStrings.FactoryProtocols;
      ffpService = Factory.CreateFfpConfigurationServiceForInSightController();
      _errorValidation = new ErrorValidation(this);
      // Debounced, so a burst of edits produces a single device validation 500 ms after the last
      // edit.
      onFieldChanged = CreateDelayedAction(ValidateSettings);
      NoneProtocolVM = new SimpleProtocolViewModel(this, FfpSettings.FfpType.None);
      EtherNetIpSettingsVm = new SimpleProtocolViewModel(this, FfpSettings.FfpType.EtherNetIp);
      ProfinetSettingsVm = new ProfinetViewModel(this);
      SlmpSettingsVm = new SlmpSettingsViewModel(this);
      // An edit in any protocol's fields marks a change and asks for validation.
      foreach (BaseFactoryProtocolViewModel protocol in new BaseFactoryProtocolViewModel[] { NoneProtocolVM, EtherNetIpSettingsVm, ProfinetSettingsVm, SlmpSettingsVm })
        protocol.ValidationNeeded += OnProtocolSettingsChanged;
    }

    /// <summary>
    /// Initialize
    /// </summary>
    /// <returns></returns>
    public async override Task Initialize()
    {
      await base.Initialize();
      // LoadFactoryProtocolSettings is async void, so Initialize completes at its first await
      // rather than when the settings have been read.
      LoadFactoryProtocolSettings();
    }

    private async void LoadFactoryProtocolSettings()
    {
      Message = Resources.DiscoveringDevices;
      using (OperationsInProgressIndicator.CreateOperation())
      {
        AvailableProtocols.Clear();
        AvailableProtocols.Add(NoneProtocolVM);
        AvailableProtocols.Add(EtherNetIpSettingsVm);
        AvailableProtocols.Add(ProfinetSettingsVm);
        // Assigned to the field, not the property, so no change is flagged and no validation
        // starts before the device has been read.
        _selectedProtocol = NoneProtocolVM;

        await BaseInitialization();
        // A cancellation during base initialization closes the screen as unsuccessful without
        // reading the device.
        if (_cancelSrc.IsCancellationRequested)
        {
          Complete(false);
          return;
        }

        Message = Resources.ReadingDeviceFactoryProtocolSettings;
        // The service returns one task per listed entry and they are awaited together; with a
        // single entry the array holds at most one result.
        InSightControllerFfpSettings[] readFfpStates = await Task.WhenAll(ffpService.ReadFfpState(
          new List<InSightControllerFfpSettings> { new InSightControllerFfpSettings { Device = _loggedInController.Device } },
          new Progress<InSightController>(PollProgress), _cancelSrc.Token));

        InSightControllerFfpSettings factoryProtocolStatus = (readFfpStates.FirstOrDefault());
        if ((factoryProtocolStatus == null) ||
            (factoryProtocolStatus.Status.Error != null))
        {
          // A cancelled read closes silently, while a missing result or any other error shows a
          // message before closing.
          if (factoryProtocolStatus != null && ExceptionUtils.IsTaskCancelError(factoryProtocolStatus.Status.Error))
          {
            Complete(false);
            return;
          }

          await Broadcast(new InformationalMessageViewModel()
          {
            Message = Resources.ErrorReadingTheFactoryProtocolConfiguration,
            Heading = Heading
          });

          Complete(false);
          return;
        }

        var settings = readFfpStates.FirstOrDefault()?.CurrentFfpSettings;
        if (settings != null)
        {
          originalFfpSettings = settings.Copy();
          // SLMP is offered, and its view model loaded, only when the device's settings contain an
          // SLMP section.
          if (settings.SlmpSettings != null)
          {
            AvailableProtocols.Add(SlmpSettingsVm);
            SlmpSettingsVm.LoadSettings(settings);
          }
          // The field is set directly after all protocol settings are loaded, so a single
          // validation runs on loaded values and no user change is marked.
          ProfinetSettingsVm.LoadSettings(settings);
          _selectedProtocol = GetProtocolFromSettings(settings);
          ValidateSettings();
        }
        else
        {
          await Broadcast(new InformationalMessageViewModel()
          {
            Message = Resources.ErrorReadingTheFactoryProtocolConfiguration,
            Heading = Heading
          });

          Complete(false);
        }
      }
      Message = string.Format(Resources.ConfigureTheFactoryProtocolSettingsFor0, Device.HostName);
      // The protocol selected from the device's own settings is not a user edit, so any flag set
      // while loading is cleared.
      UserHasMadeChange = false;
      // _selectedProtocol was set without notification while loading, so the view is told
      // explicitly to show the device's protocol.
      FirePropertyChangedExplicit(nameof(SelectedProtocol));
      PrimaryOperationCommand.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// Heading
    /// </summary>
    public override string Heading => heading;

    /// <summary>
    /// List of available protocols
    /// </summary>
    public ObservableCollection<BaseFactoryProtocolViewModel> AvailableProtocols { get; } = new ObservableCollection<BaseFactoryProtocolViewModel>();

    /// <summary>
    /// What is the selected protocol
    /// </summary>
    public BaseFactoryProtocolViewModel SelectedProtocol
    {
      get => _selectedProtocol;
      set
      {
        // SetField reports a change only for a different value, so reselecting the current
        // protocol neither flags an edit nor validates. A real change validates at once, not
        // through the debounce.
        if (SetField(ref _selectedProtocol, value, nameof(SelectedProtocol)))
        {
          UserHasMadeChange = true;
          ValidateSettings();
        }
      }
    }

    /// <summary>
    /// Does the device need to be rebooted
    /// </summary>
    public bool NeedsRestart
    {
      get => _needsRestart;
      set
      {
        // WillRestartWhenProtocolChanges depends on both restart flags, so either setter notifies
        // it too.
        if (!SetField(ref _needsRestart, value, nameof(NeedsRestart)))
          return;
        FirePropertyChangedExplicit(nameof(WillRestartWhenProtocolChanges));
      }
    }

    /// <summary>
    /// Determines whether to restart the device after the protocol is set
    /// </summary>
    public bool ShouldRestartWhenProtocolChanges
    {
      get => shouldRestart;
      set
      {
        if (!SetField(ref shouldRestart, value, nameof(ShouldRestartWhenProtocolChanges)))
          return;
        FirePropertyChangedExplicit(nameof(WillRestartWhenProtocolChanges));
      }
    }

    /// <summary>
    /// login service
    /// </summary>
    protected override ILoginServiceForInSightController LoginService => ffpService;

    /// <summary>
    /// ProfintContoller settings vm
    /// </summary>
    public ProfinetViewModel ProfinetSettingsVm { get; }

    /// <summary>
    /// Slmp setting vm
    /// </summary>
    public SlmpSettingsViewModel SlmpSettingsVm { get; }

    /// <summary>
    /// None protocol vm
    /// </summary>
    public SimpleProtocolViewModel NoneProtocolVM { get; }

    /// <summary>
    /// Ethernet ip settings vm
    /// </summary>
    public SimpleProtocolViewModel EtherNetIpSettingsVm { get; }

    /// <summary>
    /// Whether or not restart will happen when protocol changes
    /// </summary>
    public bool WillRestartWhenProtocolChanges => NeedsRestart && ShouldRestartWhenProtocolChanges;


    private void PollProgress(InSightController controller)
    {
      // Shows the controller's error message when it reports one, otherwise its status text.
      ProgressStatus = controller.Status.Error != null ? controller.Status.Error.Message : controller.Status.Status;
    }

    private async void ValidateSettings()
    {
      if (binChanges)
      {
        duringChangesOperation = true;
        return;
      }
      binChanges = true;
      using (OperationsInProgressIndicator.CreateOperation())
      {
        PrimaryOperationCommand.RaiseCanExecuteChanged();
        FfpValidation validation = null;
        // Captured before clearing, so ErrorsChanged is raised only when the overall error state
        // flips, such as from errors to none.
        bool hadErrors = HasErrors;
        _errorValidation.ClearErrors();
        SdkException error = null;
        // Built once here for the local PROFINET check; ValidateNewSettings builds its own copy to
        // send.
        FfpSettings newSettings = VMwfLVqaiq();

        // A PROFINET setup that uses a station name but leaves it blank is not sent to the device;
        // the previous result is reused instead.
        if (newSettings.ProtocolType == FfpSettings.FfpType.ProfiNet &&
            newSettings.ProfinetSettings.UseStationName &&
            string.IsNullOrWhiteSpace(newSettings.ProfinetSettings.StationName))
        {
          validation = _ffpValidation;
        }
        else
        {
          InSightControllerFfpSettings result = await ValidateNewSettings();
          if (result.Status.Error == null)
            validation = result.FfpValidation;
          else
            error = result.Status.Error as SdkException ?? new SdkException(0, Resources.UnexpectedError, result.Status.Error);
        }

        // Three outcomes: a device error or an empty answer adds a general error and falls back to
        // the last good result, while a good answer replaces it. On a first failure _ffpValidation
        // can still be null, and then the next block is skipped.
        if (error != null)
        {
          _errorValidation.AddGeneralError(error.Message);
          validation = _ffpValidation;
        }
        else if (validation == null)
        {
          _errorValidation.AddGeneralError(Resources.InvalidResponseFromController);
          validation = _ffpValidation;
        }
        else
          _ffpValidation = validation;

        if (validation != null)
        {
          if (validation.InvalidParams)
            _errorValidation.AddGeneralError(Resources.SettingsNotValid);

          // Only the selected protocol receives the result; the other protocol view models keep
          // whatever state they had.
          SelectedProtocol.Validate(validation);
          NeedsRestart = validation.RestartRequired;
        }
        if (hadErrors != HasErrors)
          _errorValidation.RaiseErrorChanged(new string[] { string.Empty });

        PrimaryOperationCommand.RaiseCanExecuteChanged();
      }
      binChanges = false;
      // Requests that arrived during this run become one rerun through HandleFieldChanged, which
      // marks a user change and goes through the debounce.
      if (duringChangesOperation)
      {
        duringChangesOperation = false;
        HandleFieldChanged();
      }
    }

    private async Task<InSightControllerFfpSettings> ValidateNewSettings()
    {
      InSightControllerFfpSettings settings = new InSightControllerFfpSettings { Device = _loggedInController.Device };
      settings.NewFfpSettings = VMwfLVqaiq();

      InSightControllerFfpSettings[] results = await Task.WhenAll(ffpService.ValidateFfpState(
        new List<InSightControllerFfpSettings> { settings },
        new Progress<InSightController>(PollProgress), _cancelSrc.Token));

      return results.First();
    }

    /// <summary>
    /// Builds the settings to send: a copy of the device's original settings, or a fresh
    /// FfpSettings if none were read, into which the selected protocol writes its values. Anything
    /// StoreSettings does not set keeps the device's value.
    /// </summary>
    private FfpSettings VMwfLVqaiq()
    {
      var result = new FfpSettings();
      // The field is read once into a local so the null check and the copy use the same reference.
      var originalFfpSettings = this.originalFfpSettings;

      if (originalFfpSettings != null)
      {
        result = originalFfpSettings.Copy();
      }
      SelectedProtocol.StoreSettings(result);
      return result;
    }

    private void HandleFieldChanged()
    {
      UserHasMadeChange = true;
      // While OperationsInProgressIndicator is busy, the edit is only marked and no validation is
      // scheduled for it here.
      if (OperationsInProgressIndicator.IsBusy == false)
      {
        onFieldChanged.Invoke();
      }
    }

    private Action CreateDelayedAction(Action changeFunc)
    {
      // Each delayed action owns its own counter. Every call increments it, waits 500 ms and
      // proceeds only if no later call has incremented it since. For example, calls at 0, 200 and
      // 400 ms get 1, 2 and 3, and only the third runs, at about 900 ms.
      int last = 0;
      return async () =>
      {
        int current = Interlocked.Increment(ref last);
        await Task.Delay(500);
        if (current != last)
          return;
        if (ffpService == null)
          return;
        changeFunc();
      };
    }

    private BaseFactoryProtocolViewModel GetProtocolFromSettings(FfpSettings settings)
    {
      // Falls back to None when no offered view model has the device's protocol type.
      return AvailableProtocols.FirstOrDefault(vm => vm.ProtocolType == settings.ProtocolType) ?? NoneProtocolVM;
    }

    /// <summary>
    /// Tells you the errors associated with the given property name
    /// </summary>
    /// <param name="propertyName">what property to look for</param>
    /// <returns>returns the list of errors for the Contoller configuration view model</returns>
    public IEnumerable GetErrors(string propertyName)
    {
      // A null or empty name returns this view model's general errors followed by the selected
      // protocol's errors. Any other name returns only this view model's errors for that property.
      if (string.IsNullOrEmpty(propertyName))
      {
        return GetContollerConfigurationErrors();
      }

      return _errorValidation.GetErrors(propertyName);
    }

    private IEnumerable<object> GetContollerConfigurationErrors()
    {
      IEnumerable currentPropertyErrors = _errorValidation.GetErrors(string.Empty);
      if (currentPropertyErrors != null)
      {
        foreach (object error in currentPropertyErrors)
          yield return error;
      }

      IEnumerable sdkErrors = SelectedProtocol.GetErrors(string.Empty);
      if (sdkErrors != null)
      {
        foreach (object error in sdkErrors)
          yield return error;
      }
    }

    /// <summary>
    /// Tells you whether or not the specified task has any associated errors.
    /// </summary>
    public bool HasErrors => _errorValidation.HasErrors || SelectedProtocol.HasErrors;

    /// <summary>
    /// Allows you to listen to any errors that change
    /// </summary>
    public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
    {
      // Subscribers are attached directly to _errorValidation, which is what raises the events.
      add => _errorValidation.ErrorsChanged += value;
      remove => _errorValidation.ErrorsChanged -= value;
    }

    private void OnProtocolSettingsChanged(object sender, EventArgs e)
    {
      HandleFieldChanged();
    }

    // overrides
    /// <summary>
    /// Can do operation
    /// </summary>
    /// <returns></returns>
    protected override bool CanDoOperation()
    {
      // Any error disables the primary operation; the RaiseCanExecuteChanged calls around
      // validation refresh this check.
      return !HasErrors && base.CanDoOperation();
    }

    /// <summary>
    /// OperationImplementation
    /// </summary>
    /// <param name="service"></param>
    /// <returns></returns>
    protected async override Task OperationImplementation(INetworkService service)
    {
      Message = Resources.DeviceIsValidatingTheFactoryProtocolSettings;
      // The same settings object is validated and then written, so the device stores exactly what
      // it accepted.
      InSightControllerFfpSettings settings = new InSightControllerFfpSettings { Device = _loggedInController.Device, NewFfpSettings = VMwfLVqaiq() };

      InSightControllerFfpSettings[] validationResults = await Task.WhenAll(ffpService.ValidateFfpState(
        new List<InSightControllerFfpSettings> { settings },
        new Progress<InSightController>(PollProgress), _cancelSrc.Token));

      // A rejection at validation shows an informational message, while a failure while writing
      // shows an error carrying the exception.
      if (validationResults.First().Status.Error != null)
      {
        await Broadcast(new InformationalMessageViewModel()
        {
          Message = Resources.TheDeviceRejectedThisFactoryProtocolConfiguration,
          Heading = Heading
        });
      }
      else
      {
        Message = Resources.SettingTheFactoryProtocolConfiguration;
        InSightControllerFfpSettings[] setResults = await Task.WhenAll(ffpService.SetFfpState(
          new List<InSightControllerFfpSettings> { settings },
          UserCredentials, new Progress<InSightController>(PollProgress), _cancelSrc.Token));

        InSightControllerFfpSettings factoryProtocolStatus = setResults.First();
        if (factoryProtocolStatus.Status.Error != null)
        {
          await Broadcast(new ErrorMessageViewModel()
          {
            Message = Resources.TheDeviceRejectedThisFactoryProtocolConfiguration,
            Exception = factoryProtocolStatus.Status.Error,
            Heading = Heading
          });
        }
        else if (WillRestartWhenProtocolChanges)
        {
          // The session is closed and its reference cleared before the restart view model takes
          // over the device.
          await Logout();
          _loggedInController = null;
          await Restart();
        }
      }

      // Reached on every path through the method, including after either rejection message.
      Complete(true);
    }

    /// <summary>
    /// Restarts the device
    /// </summary>
    /// <returns></returns>
    private async Task<bool> Restart()
    {
      // A separate restart view model for just this device, built with the same device type,
      // options and factory.
      RestartViewModel restartViewModel = new RestartViewModel(new Cognex.Launcher.Sdk.DeviceModel[] { Device.CreateModel() }, _deviceType, _options, _factory);

      await restartViewModel.Initialize();
      // Not awaited: it waits until the restart view model's pending operations finish, then runs
      // its primary command while Broadcast shows it.
      StartRestartWhenReady(restartViewModel);

      return await Broadcast(restartViewModel);
    }

    async static void StartRestartWhenReady(RestartViewModel restartViewModel)
    {
      await restartViewModel.OperationsInProgressIndicator.WaitForComplete();
      await restartViewModel.PrimaryOperationCommand.Invoke();
    }
  }
}
