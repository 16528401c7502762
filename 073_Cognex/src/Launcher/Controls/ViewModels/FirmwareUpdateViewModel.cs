/*
 * Runs a firmware update over several network devices. After base initialization it finds the
 * devices, loads the firmware files from the configured folder, runs per-device firmware and state
 * checks, and settles credentials before the user starts. The update runs in
 * OperationImplementation, which picks devices through GetDevicesToUpdate and CanUpdate, sends
 * them to the firmware service and loops through retries for failed or unauthorized devices.
 * Results of the service tasks are handed back to the device view models through UpdateCompletion
 * and UpdateDeviceState. The service is created once in the constructor and used for discovery,
 * checks and the update.
 */
using Cognex.Extensions;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Sdk;
using Cognex.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Cognex.Launcher.Controls.ViewModels
{
    /// <summary>
    /// Holds one FirmwareUpdateDeviceViewModel per device plus the user's update options; the
    /// filters here read those view models' errors, available files and completion flags.
    /// </summary>
    public class FirmwareUpdateViewModel : BaseMultiDeviceActionViewModel<FirmwareUpdateDeviceViewModel>
    {
        /// <summary>
        /// Read from the options once at construction and passed to the service when firmware files
        /// are searched.
        /// </summary>
        private readonly string _pathToFirmware;
        /// <summary>
        /// Set by the firmware lookup in LoadDevicesAndFirmware; if that lookup throws it keeps its
        /// previous value, which is then passed on to the per-device checks as it is.
        /// </summary>
        private IEnumerable<FirmwareFileModel> _updateFiles;
        /// <summary>
        /// Created in the constructor from the network device type and returned by
        /// GetNetworkService, so the operation is given this same service instance.
        /// </summary>
        private IFirmwareUpdateService _fwSvc;
        private readonly string _heading;

        #region INPC properties

        /// <summary>
        /// Each DeviceModel is wrapped in a new FirmwareUpdateDeviceViewModel before the base sees
        /// it; _factory is read only after the base constructor has run, so the service comes from
        /// whatever factory the base holds at that point.
        /// </summary>
        public FirmwareUpdateViewModel(IEnumerable<DeviceModel> devices, Cognex.CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, Cognex.Launcher.Sdk.IFactory factory = null)
            : base(devices.Select(device => new FirmwareUpdateDeviceViewModel(device)), type, options, factory)
        {
            _heading = ViewModelSpecialStrings.FirmwareUpdate;
            _pathToFirmware = options.FirmwareFolder;
            _fwSvc = _factory.CreateFirmwareUpdateService(type);
        }

        public override string Heading => _heading;

        private bool _backupDevice;
        /// <summary>
        /// Passed, together with AllowStateChange and IgnoreErrors, into each FirmwareUpdateModel
        /// that CreateUpdateModel builds, so a change applies to every device sent after it,
        /// retries included.
        /// </summary>
        public bool BackupDevice
        {
            get => _backupDevice;
            set => SetField(ref _backupDevice, value, nameof(BackupDevice));
        }

        private bool _allowStateChange;
        public bool AllowStateChange
        {
            get => _allowStateChange;
            set => SetField(ref _allowStateChange, value, nameof(AllowStateChange));
        }

        private bool _ignoreErrors;
        public bool IgnoreErrors
        {
            get => _ignoreErrors;
            set => SetField(ref _ignoreErrors, value, nameof(IgnoreErrors));
        }

        private string _errorToolTip;
        public string ErrorToolTip
        {
            get => _errorToolTip;
            set => SetField(ref _errorToolTip, value);
        }

        private string _firmwareAvailablityStatus;
        public string FirmwareAvailablityStatus
        {
            get => _firmwareAvailablityStatus;
            set => SetField(ref _firmwareAvailablityStatus, value, nameof(FirmwareAvailablityStatus));
        }
        #endregion

        /// <summary>
        /// Recomputed on each read: it gathers the available updates of every device, drops
        /// duplicates with FirmwareFileViewModelComparer and sorts the rest. Two devices that offer
        /// the same file therefore give a single entry.
        /// </summary>
        public IEnumerable<FirmwareFileViewModel> AllPossibleVersions
        {
            get
            {
                var versions = Devices
                    .SelectMany(fwUp => fwUp.AvailableUpdates)
                    .Distinct(new FirmwareFileViewModelComparer()).ToList();

                versions.Sort();

                return versions;
            }
        }

        private FirmwareFileViewModel _selectedVersion;
        /// <summary>
        /// The one version chosen for all devices; GetDevicesToUpdate copies it into each device
        /// that supports it.
        /// </summary>
        public FirmwareFileViewModel SelectedVersion
        {
            get => _selectedVersion;
            set => SetField(ref _selectedVersion, value, nameof(SelectedVersion));
        }

        // Resolves the devices and the available firmware once the base initialization is done.
        public override async Task Initialize()
        {
            await base.Initialize();

            // LoadDevicesAndFirmware is async void, so Initialize returns before discovery and the
            // checks finish; their progress is seen only through Message,
            // FirmwareAvailablityStatus and the device statuses.
            LoadDevicesAndFirmware();
        }

        // Discovers the devices, locates the available firmware and determines which devices can be updated.
        private async void LoadDevicesAndFirmware()
        {
            Message = Cognex.Launcher.Controls.ViewModels.Properties.Resources.DiscoveringDevices;
            FirmwareAvailablityStatus = Cognex.Launcher.Controls.ViewModels.Properties.Resources.Pending;
            // The operation stays open for the whole of discovery and the checks; the early
            // returns inside the block also dispose it.
            using (OperationsInProgressIndicator.CreateOperation())
            {
                Devices.ForEach(device => device.ViewModelStatus = Cognex.Launcher.Controls.ViewModels.Properties.Resources.Searching);
                // The Progress instance has no handler, so only the final list of resolved devices
                // is used.
                List<DeviceModel> devices = await ResolveDevices(Devices.Select(dev => dev.CreateModel()), new Progress<List<DeviceModel>>());
                ResolveProgress(devices);
                await WarnMisconfiguredNotSupportedForOperation(devices);

                // Three outcomes: nothing found, or found but each device has an error or lacks
                // upgrade support, sets NoDevicesFound; only some unusable sets DevicesNotFound.
                // Example: three found, one with an OperationError, gives DevicesNotFound, which
                // later appends the not-all-devices warning.
                if (!devices.Any())
                {
                    Message = Cognex.Launcher.Controls.ViewModels.Properties.Resources.NoneOfTheSelectedDevicesWhereFoundPleaseCheck;
                    NoDevicesFound = true;
                }
                else if (devices.All(device => device.OperationError != null || !device.UpgradeSupported))
                {
                    Message = Cognex.Launcher.Controls.ViewModels.Properties.Resources.DevicesWereFoundButNoneCanBeUpdated;
                    NoDevicesFound = true;
                }
                else if (devices.Any(device => device.OperationError != null || !device.UpgradeSupported))
                {
                    DevicesNotFound = true;
                }

                // Clears the searching status of discovered devices and gives the others a
                // not-found status.
                Devices.ForEach(device => device.ViewModelStatus = device.Discovered
                    ? string.Empty
                    : Cognex.Launcher.Controls.ViewModels.Properties.Resources.UnableToFindTheControllerOnTheNetwork);
                Message = Cognex.Launcher.Controls.ViewModels.Properties.Resources.LocatingAvailableFirmware;

                bool lookupFailed = false;
                try
                {
                    // Progress reports go to ReportLocatingProgress, which rewrites Message with
                    // the percentage; the token lets a cancel stop the search.
                    _updateFiles = await _fwSvc.GetAllFirmwareFiles(_pathToFirmware, new Progress<double>(ReportLocatingProgress), _cancelSrc.Token);
                }
                catch (Exception)
                {
                    lookupFailed = true;
                }

                if (lookupFailed)
                {
                    // The action ends with Complete(false) only when Broadcast returns true;
                    // otherwise processing goes on to the per-device checks.
                    if (await Broadcast(new InformationalMessageViewModel
                    {
                        Heading = Heading,
                        Message = Cognex.Launcher.Controls.ViewModels.Properties.Resources.AnErrorOccurredLookingForTheAvailableFirmware
                    }))
                    {
                        Complete(false);
                        return;
                    }
                }

                Message = Cognex.Launcher.Controls.ViewModels.Properties.Resources.DeterminingTheValidFirmware;
                FirmwareAvailablityStatus = Cognex.Launcher.Controls.ViewModels.Properties.Resources.LookingForAvailableUpdates;

                // One task per device that still needs a check (no error, not complete, update
                // supported), each matching that device against the located files.
                List<Task<FirmwareUpdateModel>> firmwareChecks = _fwSvc.GetDeviceFirmware(
                        Devices.Where(NeedsFirmwareCheck).Select(fwDev => fwDev.CreateModel()),
                        new Progress<DeviceModel>(),
                        _cancelSrc.Token,
                        _updateFiles,
                        UserCredentials)
                    .ToList();

                // Results are applied in the order the checks finish; false keeps
                // OperationComplete false because nothing has been updated yet.
                while (firmwareChecks.Any())
                {
                    // Task.WhenAny only returns a finished task, so Result does not block here; a
                    // faulted or cancelled check is skipped.
                    Task<FirmwareUpdateModel> completed = await Task.WhenAny(firmwareChecks);
                    firmwareChecks.Remove(completed);
                    if (completed.Status == TaskStatus.RanToCompletion)
                        UpdateCompletion(completed.Result, false);
                }

                // Rechecks the state of the devices that at discovery had an error or no upgrade
                // support.
                IEnumerable<DeviceModel> devicesToCheck = devices.Where(device => device.OperationError != null || !device.UpgradeSupported);
                await RefreshDeviceStates(devicesToCheck);
                Message = Cognex.Launcher.Controls.ViewModels.Properties.Resources.CheckingTheStateOfTheDevices;

                // NoDevicesFound can only have been set by the discovery branches here, so no
                // credential prompt is shown when nothing was usable.
                if (NoDevicesFound)
                {
                    SelectedVersion = null;
                    FirmwareAvailablityStatus = Cognex.Launcher.Controls.ViewModels.Properties.Resources.NoUpdatesAvailable;
                    Message = Cognex.Launcher.Controls.ViewModels.Properties.Resources.NoDevicesCanBeUpdated;
                }
                else if (await EnsureCredentials(Devices.ToList()))
                {
                    Message = Cognex.Launcher.Controls.ViewModels.Properties.Resources.ReadyToUpdateDevicesPressUpdateToBeginCancelTo;
                    // A device counts as not updatable when it has an error, lacks update support
                    // or has no available file; all such gives the no-updates state, only some
                    // appends the warning to the ready message.
                    if (Devices.All(device => device.HasError || !device.FirmwareUpdateSupported || !device.AvailableUpdates.Any()))
                    {
                        Message = Cognex.Launcher.Controls.ViewModels.Properties.Resources.NoneOfTheDevicesCanBeUpdated;
                        FirmwareAvailablityStatus = Cognex.Launcher.Controls.ViewModels.Properties.Resources.NoUpdatesAvailable;
                        NoDevicesFound = true;
                    }
                    else if (DevicesNotFound || Devices.Any(device => device.HasError || !device.FirmwareUpdateSupported || !device.AvailableUpdates.Any()))
                    {
                        Message = Message + Cognex.Launcher.Controls.ViewModels.Properties.Resources.NotAllDevicesCanBeUpdated;
                        DevicesHaveWarnings = true;
                    }
                }
                else if (await Broadcast(new InformationalMessageViewModel
                {
                    Heading = Heading,
                    Message = Cognex.Launcher.Controls.ViewModels.Properties.Resources.UpdatesAreNotAllowedWithoutValidCredentials
                }))
                {
                    Complete(false);
                    return;
                }
            }
            FirePropertyChangedExplicit("prQ76kiEWlVLNGSgckB");
            // Raised after the flags and device lists are settled; the preselected version is the
            // first sorted one, or null when no device offers any.
            PrimaryOperationCommand.RaiseCanExecuteChanged();
            SelectedVersion = AllPossibleVersions.FirstOrDefault();
        }

        // Refreshes the state of the devices and prompts the user for credentials as long as authorization errors remain.
        private async Task<bool> EnsureCredentials(List<FirmwareUpdateDeviceViewModel> devices)
        {
            var ok = true;
            while (true)
            {
                Message = Cognex.Launcher.Controls.ViewModels.Properties.Resources.CheckingPermissions;
                devices.Where(device => device.HasAuthorizationError).ForEach(device => device.ClearError());
                // The refresh covers every device that still needs a check, while the decision
                // below reads only the passed list.
                await RefreshDeviceStates(Devices
                    .Where(NeedsFirmwareCheck)
                    .Select(bkVm => bkVm.CreateModel()));

                // Credentials are only requested when the errors are caused by missing authorization.
                if (!(devices.All(device => device.HasError && device.HasAuthorizationError) ||
                    (devices.All(device => device.HasError) && devices.Any(device => device.HasAuthorizationError))))
                {
                    break;
                }

                // The prompt names the first device with an authorization error; a false answer
                // ends the loop and makes the method return false.
                if (!await PromptForCredentials(Cognex.Launcher.Controls.ViewModels.Properties.Resources.TheCurrentUserCredentialsInvalidForUpdating,
                    devices.First(fw => fw.HasAuthorizationError)))
                {
                    ok = false;
                    break;
                }

                // New credentials were given, so clear the errors of the devices that are not yet authorized and check again.
                foreach (var device in devices)
                {
                    if (!device.OperationAuthorized)
                    {
                        device.ClearError();
                    }
                }
            }
            return ok;
        }

        // Ensures that the device state is resolved for all devices.
        private async Task RefreshDeviceStates(IEnumerable<DeviceModel> toCheck)
        {
            var stateChecks = _fwSvc.CheckState(
                                            toCheck,
                                            new Progress<DeviceModel>(),
                                            _cancelSrc.Token,
                                            UserCredentials).ToList();
            while (stateChecks.Any())
            {
                var fwModel = await Task.WhenAny(stateChecks);
                stateChecks.Remove(fwModel);
                if (fwModel.Status == TaskStatus.RanToCompletion)
                    UpdateDeviceState(fwModel.Result);
            }
        }

        /// <summary>
        /// Takes a device state model and updates the first <see cref="DeviceViewModel"/> that accepts it.
        /// </summary>
        /// <param name="model">The <see cref="DeviceModel"/> holding the new state of the device.</param>
        private void UpdateDeviceState(DeviceModel model) => Devices.Any(device => device.Update(model));

        protected override INetworkService GetNetworkService() => _fwSvc;

        /// <summary>
        /// Each pass sends only the devices that still pass CanUpdate, so completed devices and
        /// those still in error are left out. The loop ends on success, on a declined retry, on
        /// failed credentials or on an exception.
        /// </summary>
        protected async override Task OperationImplementation(INetworkService service)
        {
            var fwService = service as IFirmwareUpdateService;
            List<FirmwareUpdateDeviceViewModel> toUpdate = GetDevicesToUpdate();
            // Only the devices chosen here are marked as started; skipped devices never are.
            toUpdate.ForEach(dev => dev.OperationStarted = true);

            while (true)
            {
                Message = Cognex.Launcher.Controls.ViewModels.Properties.Resources.UpdatingTheFirmwareOnTheseDevices;
                try
                {
                    // The query is lazy: CanUpdate and CreateUpdateModel run when UpdateFirmware
                    // enumerates it, so each pass sees the errors cleared by a retry and the
                    // current option values.
                    IEnumerable<FirmwareUpdateModel> updates = toUpdate
                        .Where(CanUpdate)
                        .Select(CreateUpdateModel);
                    // Intermediate progress goes through UpdateDeviceState, so device statuses
                    // change while the updates run.
                    List<Task<FirmwareUpdateModel>> incompleteUpdates = fwService.UpdateFirmware(updates, new Progress<DeviceModel>(UpdateDeviceState), _cancelSrc.Token, UserCredentials, false).ToList();

                    // Handle each update as soon as it completes
                    while (incompleteUpdates.Any())
                    {
                        Task<FirmwareUpdateModel> completed = await Task.WhenAny(incompleteUpdates);
                        incompleteUpdates.Remove(completed);
                        // true marks the device complete unless the update left it with an error,
                        // which keeps failed devices eligible for a retry.
                        UpdateCompletion(completed.Result, true);
                    }

                    // If no supported device failed, we are done
                    if (!toUpdate.Where(device => device.FirmwareUpdateSupported).Any(device => device.HasError || device.InFailSafe))
                    {
                        Message = !DevicesHaveWarnings ?
                            Cognex.Launcher.Controls.ViewModels.Properties.Resources.FirmwareUpdateComplete :
                            Cognex.Launcher.Controls.ViewModels.Properties.Resources.TheUpdatesAreCompleteOnDevicesOnWhichItWasAllowed;
                        break;
                    }

                    // Authorization failures come first: only those devices are cleared and
                    // credentials are asked for again, with no yes/no prompt.
                    if (toUpdate.Any(device => device.HasAuthorizationError))
                    {
                        // There was some failures due to permissions, so prompt for credentials and try again.
                        Message = Cognex.Launcher.Controls.ViewModels.Properties.Resources.SomeOfTheUpdatesFailedBecauseOfInvalidUser;
                        if (!await RetryFailedDevices(false))
                            break;
                    }
                    else
                    {
                        Message = Cognex.Launcher.Controls.ViewModels.Properties.Resources.SomeOfTheFirmwareUpdatesFailed;

                        var retry = await Broadcast(new YesNoPromptViewModel
                        {
                            Heading = Heading,
                            Message = Cognex.Launcher.Controls.ViewModels.Properties.Resources.SomeOfTheFirmwareUpdatesFailedWouldYouLikeTo
                        });
                        if (!retry)
                        {
                            // The total-failure text is used only when every chosen device has an
                            // error or is in fail-safe.
                            Message = toUpdate.All(device => device.HasError || device.InFailSafe) ?
                                Cognex.Launcher.Controls.ViewModels.Properties.Resources.FirmwareUpdateFailure :
                                Cognex.Launcher.Controls.ViewModels.Properties.Resources.SomeFirmwareUpdatesFailed;
                            break;
                        }

                        Message = Cognex.Launcher.Controls.ViewModels.Properties.Resources.RetryingToUpdateTheFirmwareOnFailedDevices;
                        // true also clears devices with other errors or in fail-safe before the
                        // credentials are checked again.
                        if (!await RetryFailedDevices(true))
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the service or from reading a task result ends the whole
                    // operation after the error dialog.
                    await Broadcast(new ErrorMessageViewModel
                    {
                        Message = Cognex.Launcher.Controls.ViewModels.Properties.Resources.ExpectedErrorOccurred,
                        Heading = Heading,
                        Exception = ex
                    });
                    Complete(false);
                    break;
                }
            }

            // Set on every exit from the loop, whether it ended in success or failure.
            RefreshRequired = true;
        }

        /// <summary>
        /// Clears the errors of the devices to retry and checks their state and credentials again.
        /// </summary>
        /// <param name="retryAllThatAreErrors">Whether devices with any error are retried, not only those with authorization errors.</param>
        /// <returns><see langword="true"/> if the devices may be updated again; otherwise, <see langword="false"/>.</returns>
        private async Task<bool> RetryFailedDevices(bool retryAllThatAreErrors)
        {
            // Authorization failures are always retried; other errors and fail-safe devices only
            // when the flag is set. Clearing them lets CanUpdate accept them on the next pass,
            // since UpdateCompletion left devices with errors not complete.
            List<FirmwareUpdateDeviceViewModel> toRetry = Devices
                .Where(device => device.HasAuthorizationError || ((device.HasError || device.InFailSafe) && retryAllThatAreErrors))
                .ToList();
            toRetry.ForEach(device => device.ClearError());

            if (await EnsureCredentials(toRetry))
                return true;

            // When credentials are declined, the failure text is chosen over all devices, not only
            // those retried.
            Message = Devices.All(device => device.HasError || device.InFailSafe) ?
                Cognex.Launcher.Controls.ViewModels.Properties.Resources.FirmwareUpdateFailure :
                Cognex.Launcher.Controls.ViewModels.Properties.Resources.SomeFirmwareUpdatesFailed;
            return false;
        }

        /// <summary>
        /// The same first three conditions as CanUpdate; it selects the devices for the firmware
        /// and state checks.
        /// </summary>
        private bool NeedsFirmwareCheck(FirmwareUpdateDeviceViewModel a) => !a.HasError && !a.OperationComplete && a.FirmwareUpdateSupported;

        /// <summary>
        /// Determines whether the specified device can be updated: it has no error, is not yet complete, supports firmware updates,
        /// has at least one available <see cref="FirmwareFileViewModel"/> and a selected file.
        /// </summary>
        /// <param name="a">The device to check.</param>
        /// <returns><see langword="true"/> if the device can be updated; otherwise, <see langword="false"/>.</returns>
        private bool CanUpdate(FirmwareUpdateDeviceViewModel a)
        {
            if (a.HasError) return false;
            if (a.OperationComplete) return false;
            if (a.FirmwareUpdateSupported == false) return false;
            if (!a.AvailableUpdates.Any()) return false;
            return a.SelectedFile != null;
        }

        /// <summary>
        /// The three options are read when each model is built, not when the operation starts.
        /// </summary>
        private FirmwareUpdateModel CreateUpdateModel(FirmwareUpdateDeviceViewModel a) => a.GetFirmwareUpdateModel(BackupDevice, AllowStateChange, IgnoreErrors);

        private void ReportLocatingProgress(double progress)
        {
            // The progress value reported by the service fills the placeholder in the resource
            // text.
            Message = string.Format(Cognex.Launcher.Controls.ViewModels.Properties.Resources.LocatingAvailableFirmware0Complete, progress);
        }

        // Warns the user before the operation is cancelled.
        protected override async Task DoReject()
        {
            // Cancelling goes through the base prompt with a warning about the controller state.
            await PromptOnReject(Cognex.Launcher.Controls.ViewModels.Properties.Resources.CancellingAFirmwareUpdateMayPlaceTheControllerInA);
        }

        // Handles ensuring the complete state is accurately represented over the UI.
        private void UpdateCompletion(FirmwareUpdateModel fwModel, bool complete)
        {
            foreach (FirmwareUpdateDeviceViewModel device in Devices)
            {
                if (device.Update(fwModel))
                {
                    bool value = complete && !device.HasError;

                    device.OperationComplete = value;
                    break;
                }
            }
        }

        // Gets the devices that can take the selected firmware and marks the others with the reason they are skipped.
        private List<FirmwareUpdateDeviceViewModel> GetDevicesToUpdate()
        {
            var result = new List<FirmwareUpdateDeviceViewModel>();

            foreach (FirmwareUpdateDeviceViewModel fwDeviceVm in Devices)
            {
                if (!CanUpdate(fwDeviceVm))
                    fwDeviceVm.AppendedErrorMessage = Cognex.Launcher.Controls.ViewModels.Properties.Resources.UnableToUpdate;
                else if (!fwDeviceVm.IsFirmwareIsSupported(SelectedVersion))
                    fwDeviceVm.AppendedErrorMessage = Cognex.Launcher.Controls.ViewModels.Properties.Resources.FirmwareFileWasNotFoundForThisController;
                else
                {
                    fwDeviceVm.SelectedFile = SelectedVersion;
                    result.Add(fwDeviceVm);
                }
            }

            return result;
        }
    }
}
