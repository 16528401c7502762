/*
 * Restores a backup onto several devices at once. Initialize starts a background run that finds
 * the devices, checks credentials and permissions, then reads the backup folder and matches a
 * backup to each usable device. When the deploy command is allowed, OperationImplementation pushes
 * the backups through the backup service, and streamed progress and results update the matching
 * device view models. Failures lead to a credential prompt or a yes/no retry, and each retry calls
 * OperationImplementation again. All steps share the Devices collection, the cancellation source,
 * the user credentials and the Message text.
 */
using System;
using System.Collections.Generic;
using Cognex.Mvvm;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex;
using Cognex.Extensions;
using Cognex.Launcher.Controls.ViewModels.Properties;
using IProgress = System.IProgress<Cognex.Launcher.Sdk.DeviceModel>;
 
namespace Cognex.Launcher.Controls.ViewModels
{
    /// <summary>    
    ///    
    /// The deploy view model is the primary view model for restoring a backup to one or more devices.
    ///    
    /// </summary>      
    public class DeployViewModel : BaseMultiDeviceActionViewModel<BackupRestoreDeviceViewModel>
    {
        /// <summary>
        /// Every backup file found in the options backup folder, read once during
        /// ResolveDevicesAndBackups and then matched to each usable device.
        /// </summary>
        private List<BackupFileModel> _backups;
        /// <summary>
        /// Created for the device type in the constructor and also returned by GetNetworkService,
        /// so the base class and this class use the same service.
        /// </summary>
        private readonly IBackupRestoreService _backupRestoreService;

        /// <summary>
        /// Each device model is wrapped in a BackupRestoreDeviceViewModel before reaching the base,
        /// and the service comes from the base's _factory rather than the factory parameter, which
        /// may be null.
        /// </summary>
        public DeployViewModel(IEnumerable<DeviceModel> devices, Cognex.CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, Cognex.Launcher.Sdk.IFactory factory = null)
            : base(devices.Select(device => new BackupRestoreDeviceViewModel(device)), type, options, factory)
        {
            _backupRestoreService = _factory.CreateBackupRestoreService(type);
        }
        private readonly string _heading = Cognex.Launcher.Controls.ViewModels.Properties.Resources.Deploy;
        private string _baseName;
        private bool _renameAll;
        private bool _setAllToDhcp;
        private BackupFileViewModel _selectedBackup;
        private string _progressStatus;

        /// <summary>
        /// This initializes the deployment by resolving each requested device.  After all 
        /// the devices are found, it asks for the user credentials (if neccessary) and rolls up all the 
        /// backups in the save folder.
        /// </summary>
        public async override Task Initialize()
        {
            await base.Initialize();
            // ResolveDevicesAndBackups is async void and not awaited, so Initialize returns before
            // discovery, credential checks and the backup lookup finish.
            ResolveDevicesAndBackups();
        }

        /// <summary>
        /// Keeps the operations indicator busy for the whole run, so CanDoOperation stays false
        /// until it ends; the early returns skip the final RaiseCanExecuteChanged.
        /// </summary>
        private async void ResolveDevicesAndBackups()
        {
            Message = Resources.DiscoveringDevice;
            using (OperationsInProgressIndicator.CreateOperation())
            {
                Devices.ForEach(device => device.ViewModelStatus = Cognex.Launcher.Controls.ViewModels.Properties.Resources.Searching);
                // The progress object has no handler, so intermediate discovery results are
                // dropped and only the final list is applied through ResolveProgress.
                var deviceTask = ResolveDevices(Devices.Select(dev => dev.CreateModel()), new Progress<List<DeviceModel>>());
                var devices = await deviceTask;
                ResolveProgress(devices);
                if (_cancelSrc.Token.IsCancellationRequested)
                {
                    Complete(false);
                    return;
                }
                // With three devices where one lacks upgrade support, only the last branch
                // matches: DevicesNotFound becomes true and NoDevicesFound stays false. If all
                // three fail, the second branch sets NoDevicesFound instead.
                if (!devices.Any())
                {
                    Message = Resources.NoneOfTheSelectedDevicesWhereFoundPleaseCheck;
                    NoDevicesFound = true;
                }
                else if (devices.All(device => device.OperationError != null || !device.UpgradeSupported))
                {
                    Message = Resources.RestoreNotAvailable;
                    NoDevicesFound = true;
                }
                else if (devices.Any(device => device.OperationError != null || !device.UpgradeSupported))
                {
                    DevicesNotFound = true;
                }

                // the intent of these lines is to reset the state of the VM to allow retries.
                Devices.ForEach(dev =>
                {
                    if (dev.Discovered)
                    {
                        dev.ViewModelStatus = string.Empty;
                    }
                    else
                    {
                        // A device that was never discovered keeps this message; discovered
                        // devices have their searching status cleared.
                        dev.ViewModelStatus = Resources.UnableToFindTheControllerOnTheNetwork;
                    }
                });
                Message = Resources.CheckingTheStateOfTheDevices;
                // Credentials are only checked when at least one device can still be used;
                // otherwise the run falls through to the backup lookup with a "cannot be updated"
                // message.
                if (!NoDevicesFound)
                {
                    var result = await CheckCredentialsAndPermissions(Devices.ToList());
                    if (result)
                    {
                        Message = Resources.ReadyToUpdateDevicesPressUpdateToBeginCancelTo;
                        // The ready message is replaced when no device can be restored, and the
                        // partial-restore note is appended to it when some are missing or lack
                        // firmware update support.
                        if (Devices.All(dev => dev.HasError || !dev.BackupRestoreSupported))
                        {
                            Message = Resources.NoneCanBeRestored;
                            NoDevicesFound = true;
                        }
                        else if (DevicesNotFound || Devices.Any(dev => dev.HasError || !dev.FirmwareUpdateSupported))
                        {
                            Message += Resources.NotAllCanBeRestored;
                        }
                        Devices.Where(dev => !dev.HasError).ForEach(dev => dev.ShowAllBackups = true);
                    }
                    else
                    {
                        var message = new InformationalMessageViewModel
                        {
                            Heading = Heading,
                            Message = Resources.UpdatesAreNotAllowedWithoutValidCredentials
                        };
                        var result2 = await Broadcast(message);
                        // The run ends only when the broadcast returns true; otherwise it
                        // continues to the backup lookup without valid credentials.
                        if (result2)
                        {
                            Complete(false);
                            return;
                        }
                    }
                }
                else
                {
                    Message = Resources.NoDevicesCanBeUpdated;
                }

                // The backup lookup runs on every path that reaches here, including when no device
                // can be updated.
                Message = Resources.LookingForAvailableBackups;
                try
                {
                    _backups = await _backupRestoreService.GetAllBackupFiles(_options.BackupFolder, _cancelSrc.Token);

                    if (!_cancelSrc.IsCancellationRequested)
                    {
                        foreach (var device in Devices.Where(dev => !dev.HasError))
                        {
                            // Each error-free device gets its own matching backup, and
                            // OperationStarted is reset so the device is back in its pre-deploy
                            // state.
                            var backup = _backupRestoreService.GetDeviceBackup(device.CreateModel(), _backups);
                            device.Update(backup);
                            device.OperationStarted = false;
                        }
                        // AvailableBackups is computed rather than stored, so its change must be
                        // raised by hand after the devices' backups change. SelectedBackup then
                        // becomes the first common backup, or null when there is none.
                        FirePropertyChangedExplicit(nameof(AvailableBackups));
                        SelectedBackup = AvailableBackups.FirstOrDefault();
                        Message = Resources.ReadyToDeployBackupToSelectedDevices;
                    }
                    else
                    {
                        Complete(false);
                        return;
                    }
                }
                catch (Exception)
                {
                    var message = new InformationalMessageViewModel
                    {
                        Heading = Heading,
                        Message = Resources.AnUnexpectedErrorOccurredReadingBackups
                    };
                    await Broadcast(message);
                    Complete(false);
                    return;
                }
            }
            PrimaryOperationCommand.RaiseCanExecuteChanged();
        }

        public override string Heading
        {
            get { return _heading; }
        }

        public string BaseName
        {
            get { return _baseName; }
            set { SetField(ref _baseName, value, nameof(BaseName)); }
        }

        public bool RenameAll
        {
            get { return _renameAll; }
            set { SetField(ref _renameAll, value, nameof(RenameAll)); }
        }

        public bool SetAllToDhcp
        {
            get { return _setAllToDhcp; }
            set { SetField(ref _setAllToDhcp, value, nameof(SetAllToDhcp)); }
        }

        public IEnumerable<BackupFileViewModel> AvailableBackups
        {
            // Recomputed on each read from every device's SortedAvailableBackupFiles, so it has no
            // backing field.
            get { return Extensions.Collections.IntersectMany(Devices, device => device.SortedAvailableBackupFiles); }
        }

        public BackupFileViewModel SelectedBackup
        {
            get { return _selectedBackup; }
            set { SetField(ref _selectedBackup, value, nameof(SelectedBackup)); }
        }

        public string ProgressStatus
        {
            get { return _progressStatus; }
            set { SetField(ref _progressStatus, value, nameof(ProgressStatus)); }
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the filter picks devices with an authorization
        /// error, plus any errored device when retryAllThatAreErrors is true. On success their
        /// errors are cleared so CanDeploy includes them again; on failure the final failure
        /// message is set.
        /// </summary>
        private async Task<bool> DecideWhetherToResolveDevices(bool retryAllThatAreErrors)
        {
            var devices = Devices.Where(device => device.HasAuthorizationError || device.HasError && retryAllThatAreErrors).ToList();
            var result = await CheckCredentialsAndPermissions(devices);
            if (result)
            {
                devices.ForEach(device => device.ClearError());
                return true;
            }
            Message = Devices.All(device => device.HasError || device.InFailSafe)
                ? Resources.FirmwareUpdateFailure
                : Resources.SomeFirmwareUpdatesFailed;
            return false;
        }

        /// <summary>
        /// If the device needs credentials it prompts for credentials.
        /// </summary>
        /// <returns>false if the user declined to provide valid credentials</returns>
        private async Task<bool> CheckCredentialsAndPermissions(List<BackupRestoreDeviceViewModel> devices)
        {
            bool hasErrors = false;

            while (true)
            {
                Message = Resources.CheckingPermissions;
                // ensure that there is no operation authorization error
                // because someone might have put an error into the state 
                // while we are negotiating the user credentials.
                devices.Where(device => device.HasAuthorizationError).ForEach(device => device.ClearError());

                var models = Devices.Where(CanCheckState).Select(bkVm => bkVm.CreateModel());
                await TaskExtentions.ForEachAsync<DeviceModel>(
                    _backupRestoreService.CheckState(models, new Progress<DeviceModel>(), _cancelSrc.Token, UserCredentials),
                    UpdateDeviceState);

                if (devices.All(dev => dev.HasError) && devices.Any(dev => dev.HasAuthorizationError))
                {
                    // Declining the prompt is the only way this method returns false.
                    var show = await PromptForCredentials(Resources.TheCurrentUserCredentialsInvalidForUpdating, null);
                    if (!show)
                    {
                        hasErrors = true;
                        break;
                    }
                    foreach (var device in devices)
                        if (!device.OperationAuthorized)
                            device.ClearError();
                }
                else
                {
                    break;
                }

            }
            return !hasErrors;
        }

        /// <summary>
        /// This enables the deploy button.
        /// </summary>
        /// <returns>TRUE is devices are ready</returns>
        protected override bool CanDoOperation()
        {
            // Not possible when no device can be restored, while an operation is busy, or
            // once the primary operation has started.
            return !NoDevicesFound && !OperationsInProgressIndicator.IsBusy
                && PrimaryOperationStatus == SingleOperationStatus.OperationNotStarted;
        }

        /// <summary>
        /// Limits the state check to devices with no error, no finished restore and firmware update
        /// support.
        /// </summary>
        private bool CanCheckState(BackupRestoreDeviceViewModel device)
        {
            return !device.HasError && !device.OperationComplete && device.FirmwareUpdateSupported;
        }

        /// <summary>
        /// A device is deployed to only when it has at least one backup and its own selected
        /// backup, besides the state-check conditions.
        /// </summary>
        private bool CanDeploy(BackupRestoreDeviceViewModel device)
        {
            return !device.HasError
                && !device.OperationComplete
                && device.FirmwareUpdateSupported
                && device.SortedAvailableBackupFiles.Any()
                && device.SelectedBackup != null;
        }

        /// <summary>
        /// This is the main entry into the process.  It uses the backup service to deploy the 
        /// selected backups to each device and reports the status.
        /// </summary>
        /// <param name="service"></param>
        /// <returns>Task</returns>
        protected async override Task OperationImplementation(INetworkService service)
        {
            Message = Resources.RestoringTheBackupOnToThisDevice;
            // Every device is flagged as started, including ones CanDeploy will skip.
            Devices.ForEach(d => d.OperationStarted = true);
            try
            {
                await DeployBackups(_backupRestoreService);
                if (Devices.Any(dev => dev.HasError || dev.InFailSafe))
                {
                    // Authorization failures retry only the devices with authorization errors,
                    // after new credentials, without asking whether to retry.
                    if (Devices.Any(dev => dev.HasAuthorizationError))
                    {
                        Message = Resources.SomeOfTheUpdatesFailedBecauseOfInvalidUser;
                        if (await DecideWhetherToResolveDevices(retryAllThatAreErrors: false))
                        {
                            await OperationImplementation(service);
                        }
                    }
                    else
                    {
                        Message = Resources.SomeOfTheFirmwareUpdatesFailed;
                        var result = await Broadcast(new YesNoPromptViewModel
                        {
                            Heading = Heading,
                            Message = Resources.SomeOfTheFirmwareUpdatesFailedWouldYouLikeTo
                        });
                        if (result)
                        {
                            Message = Resources.RetryingToUpdateTheFirmwareOnFailedDevices;
                            // With the user's consent, every errored device is cleared and
                            // retried, not only those with authorization errors.
                            if (await DecideWhetherToResolveDevices(retryAllThatAreErrors: true))
                            {
                                await OperationImplementation(service);
                            }
                        }
                        else
                        {
                            // Declining leaves the errors in place and reports either total or
                            // partial failure.
                            Message = Devices.All(dev => dev.HasError || dev.InFailSafe)
                                ? Resources.FirmwareUpdateFailure
                                : Resources.SomeFirmwareUpdatesFailed;
                        }
                    }
                }
                else if (DevicesHaveWarnings)
                {
                    Message = Resources.RestoreParitiallyComplete;
                }
                else
                {
                    Message = Resources.RestoreComplete;
                }
            }
            catch (Exception ex)
            {
                // Any exception in this call shows an error message and ends the operation as
                // unsuccessful.
                await Broadcast(new ErrorMessageViewModel
                {
                    Message = Cognex.Launcher.Controls.ViewModels.Properties.Resources.ExpectedErrorOccurred,
                    Heading = Heading,
                    Exception = ex
                });
                Complete(false);
            }
        }

        private async Task DeployBackups(IBackupRestoreService service)
        {
            // The Select is deferred, so restore models are built as the service enumerates them.
            // Each has RestoreIdentity set to false.
            var backups = Devices.Where(CanDeploy).Select(dev =>
            {
                var model = dev.CreateBackupRestoreModel();
                model.RestoreIdentity = false;
                return model;
            });
            // Streamed progress goes to UpdateViewModel and each finished restore goes to
            // OnBackupRestored.
            await TaskExtentions.ForEachAsync<BackupRestoreModel>(
                service.PutBackup(backups, new Progress<DeviceModel>(UpdateViewModel), _cancelSrc.Token, UserCredentials),
                OnBackupRestored);
        }

        /// <summary>
        /// Asks the user to confirm before the restore is cancelled.
        /// </summary>
        /// <returns>A Task</returns>
        protected async override Task DoReject()
        {
            await PromptOnReject(Properties.Resources.CancellingTheRestoreMayPlaceTheControllerInA);
        }

        /// <summary>
        /// Hands the state-check result to the first device whose Update accepts it and stops
        /// there; a result no device accepts is dropped.
        /// </summary>
        private void UpdateDeviceState(DeviceModel update)
        {
            foreach (var dev in Devices)
                if (dev.Update(update))
                    return;
        }

        /// <summary>
        /// <see cref="ViewModel.GetNetworkService"/>
        /// </summary>
        /// <returns></returns>
        protected override INetworkService GetNetworkService()
        {
            return _backupRestoreService;
        }

        /// <summary>
        /// Same routing as UpdateDeviceState, used for progress reported during PutBackup.
        /// </summary>
        private void UpdateViewModel(DeviceModel update)
        {
            foreach (var dev in Devices)
                if (dev.Update(update))
                    return;
        }

        private void OnBackupRestored(BackupRestoreModel model)
        {
            // A device whose restore succeeded is marked complete, so a retry leaves it out.
            foreach (var dev in Devices)
                if (dev.Update(model.Device))
                {
                    // A failed device keeps OperationComplete false, so once its error is cleared,
                    // CanDeploy lets a retry include it.
                    dev.OperationComplete = !dev.HasError;
                    return;
                }
        }
    }
}
