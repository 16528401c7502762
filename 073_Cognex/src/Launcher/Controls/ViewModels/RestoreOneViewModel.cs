/*
 * Restores a backup onto a single device. Initialize runs the base setup and then starts
 * FindBackup, which finds the device on the network and checks its state and authorization,
 * prompting for credentials and checking again when new ones are given. It then loads the backup
 * files from the options' backup folder and matches them to the device. Any failure broadcasts a
 * message and calls Complete(false). The restore command is enabled only once backups exist, and
 * OperationImplementation then calls PutBackup, retrying while the user agrees or supplies
 * credentials. ProgressUpdated is the shared sink that merges progress reports into Device and
 * ProgressStatus.
 */
namespace Cognex.Launcher.Controls.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Authentication;
    using System.Threading.Tasks;
    using Cognex.Launcher.Controls.ViewModels.Common;
    using Cognex.Launcher.Controls.ViewModels.Properties;
    using Cognex.Launcher.Sdk;

    public class RestoreOneViewModel : BaseSingleDeviceActionViewModel<BackupRestoreDeviceViewModel>
    {
        /// <summary>
        /// Every backup file found in the backup folder; GetDeviceBackup picks this device's
        /// backups from this list.
        /// </summary>
        private List<BackupFileModel> _backupList;
        private readonly IBackupRestoreService _backupRestoreService;
        private bool _restoreNetworkSettings;
        private readonly string _heading;
        private bool _showAllBackups;
        private string _progressStatus;

        public RestoreOneViewModel(DeviceModel device, Cognex.CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, Cognex.Launcher.Sdk.IFactory factory = null)
            : base(new BackupRestoreDeviceViewModel(device), type, options, factory)
        {
            _heading = string.Format(Resources.Restore0, device.HostName);
            // GetNetworkService returns this same instance, so discovery and the restore operation
            // use one service.
            _backupRestoreService = _factory.CreateBackupRestoreService(type);
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            // FindBackup is async void and is not awaited, so Initialize returns before discovery
            // finishes; FindBackup re-queries the command state itself when it ends.
            FindBackup();
        }

        private async void FindBackup()
        {
            Message = Resources.DiscoveringDevice;

            // The operation keeps the busy indicator set, and CanDoOperation checks it, so the
            // restore command stays disabled until this block is left.
            using (OperationsInProgressIndicator.CreateOperation())
            {
                await WarnMisconfiguredNotSupportedForOperation();

                var devices = await ResolveDevices(new[] { Device.CreateModel() },
                    new Progress<List<DeviceModel>>(ResolveProgress));

                // An empty result means the device wasn't found, which ends the action as
                // unsuccessful.
                if (!devices.Any())
                {
                    await Broadcast(new InformationalMessageViewModel
                    {
                        Message = Resources.DeviceWasntFoundPleaseCheckYourNetwork,
                        Heading = Heading
                    });
                    Complete(false);
                    return;
                }

                // Applies the final resolved list once more, so the view model reflects the
                // devices actually returned.
                ResolveProgress(devices);

                if (_cancelSrc.Token.IsCancellationRequested)
                {
                    Complete(false);
                    return;
                }

                Device.OperationStarted = false;
                Message = Resources.CheckingTheStateOfTheDevices;

                // Repeats the state check after each accepted credential prompt, so the new
                // credentials are tried against the device.
                while (true)
                {
                    await _backupRestoreService.CheckState(new List<DeviceModel> { Device.CreateModel() },
                            new Progress<DeviceModel>(ProgressUpdated), _cancelSrc.Token, UserCredentials)
                        .ForEachAsync(ProgressUpdated);

                    // Because && binds tighter than ||, this reads as: authorized, or failed for a
                    // reason other than authorization. For example, an authorization error with no
                    // authorization goes to the credential prompt, while a network error ends
                    // discovery.
                    if (Device.OperationAuthorized || Device.HasError && !Device.HasAuthorizationError)
                    {
                        if (Device.HasError)
                        {
                            await Broadcast(new ErrorMessageViewModel
                            {
                                Message = Device.ErrorMessage,
                                Heading = Heading
                            });
                            Complete(false);
                            return;
                        }
                    }
                    else if (await PromptForCredentials(Resources
                        .TheCurrentUserCredentialsInvalidForRestoring, Device))
                    {
                        // Clears the stale authorization error so the repeated check is judged
                        // only on its own result.
                        Device.ClearError();
                        continue;
                    }

                    break;
                }

                Message = Resources.LookingForAvailableBackups;

                try
                {
                    _backupList = await _backupRestoreService.GetAllBackupFiles(_options.BackupFolder,
                        _cancelSrc.Token);

                    // The search can return normally after cancellation, so the token is checked
                    // again before matching.
                    if (_cancelSrc.IsCancellationRequested)
                    {
                        Complete(false);
                        return;
                    }

                    var restoreModel = _backupRestoreService.GetDeviceBackup(Device.CreateModel(), _backupList);
                    Device.Update(restoreModel);

                    // With no backups for this device, the full list is shown so the user can
                    // still pick a file.
                    if (!Device.SortedAvailableBackupFiles.Any())
                    {
                        ShowAllBackups = true;
                    }

                    Device.OperationStarted = false;
                }
                catch (OperationCanceledException)
                {
                    // User cancelled - normal error handling will take care of updating the child's
                    // UI status
                }
                catch (Exception exception)
                {
                    await Broadcast(new ErrorMessageViewModel
                    {
                        Message = Resources.ThereWasAnErrorFindingTheBackupForTheDevice,
                        Heading = Heading,
                        Exception = exception
                    });
                    Complete(false);
                    return;
                }

                // Errors recorded on Device during the search still end the action, but a
                // cancellation error ends it without a message.
                if (Device.HasError)
                {
                    if (!Device.HasCancelError)
                    {
                        await Broadcast(new ErrorMessageViewModel
                        {
                            Message = Resources.ThereWasAnErrorFindingTheBackupForTheDevice,
                            Heading = Heading
                        });
                    }

                    Complete(false);
                    return;
                }

                Device.ClearStatus();
            }

            // The busy scope is disposed by now, so re-raising CanExecuteChanged lets
            // CanDoOperation enable the restore command.
            Message = string.Format(Resources.Restore0,
                Device.HostName);
            PrimaryOperationCommand.RaiseCanExecuteChanged();
        }

        public override string Heading
        {
            get { return _heading; }
        }

        public bool RestoreNetworkSettings
        {
            get { return _restoreNetworkSettings; }
            set { SetField(ref _restoreNetworkSettings, value, ""); }
        }

        public bool ShowAllBackups
        {
            get { return _showAllBackups; }
            set
            {
                // Device is told only when SetField reports an actual change.
                if (SetField(ref _showAllBackups, value, ""))
                {
                    Device.ShowAllBackups = value;
                }
            }
        }

        public string ProgressStatus
        {
            get { return _progressStatus; }
            set { SetField(ref _progressStatus, value, ""); }
        }

        protected override bool CanDoOperation()
        {
            // Restore is allowed only for a found device that has at least one backup, while
            // nothing is busy and before any restore has started.
            return !DevicesNotFound && Device.SortedAvailableBackupFiles.Any() && !OperationsInProgressIndicator.IsBusy &&
                   PrimaryOperationStatus == SingleOperationStatus.OperationNotStarted;
        }

        protected override async Task OperationImplementation(INetworkService service)
        {
            var backupRestoreService = service as IBackupRestoreService;
            // The invalid-credentials notice is shown once. Later credential failures go straight
            // to the prompt.
            var useDefaultCredentials = true;

            Message = Resources.RestoringTheBackupOnToThisDevice;
            Device.OperationStarted = true;

            // Each pass tries the restore once. It repeats after an accepted retry prompt or after
            // new credentials, and any other exception ends the action unsuccessfully.
            while (true)
            {
                try
                {
                    await PutBackup(backupRestoreService);

                    bool retry;
                    if (Device.HasError)
                    {
                        retry = await PromptOnFailure();
                    }
                    else
                    {
                        Message = Resources.RestoreComplete;
                        retry = false;
                    }

                    if (!retry) break;

                    // Clears the failed attempt's error so the next pass's HasError reflects only
                    // that pass.
                    Device.ClearError();
                    continue;
                }
                catch (InvalidCredentialException)
                {
                    if (useDefaultCredentials)
                    {
                        await Broadcast(new InformationalMessageViewModel
                        {
                            Message = Resources.InvalidUserCredentials__2,
                            Heading = Heading
                        });
                        useDefaultCredentials = false;
                    }

                    var success =
                        await PromptForCredentials(Resources.InvalidCredentialsToRestore, Device);

                    // A declined credential prompt falls through to the break and leaves the loop.
                    if (success) continue;
                }
                catch (Exception exception)
                {
                    await Broadcast(new ErrorMessageViewModel
                    {
                        Message = Resources.ExpectedErrorOccurred,
                        Heading = Heading,
                        Exception = exception
                    });

                    Complete(false);
                }

                break;
            }
        }

        private async Task PutBackup(IBackupRestoreService service)
        {
            var restoreModel = Device.CreateBackupRestoreModel();
            // Device identity is restored only when the user chose to restore network settings.
            restoreModel.RestoreIdentity = RestoreNetworkSettings;

            var tasks = service.PutBackup(new List<BackupRestoreModel> { restoreModel },
                    new Progress<DeviceModel>(ProgressUpdated), _cancelSrc.Token, UserCredentials)
                .ToList();

            // Results are handled in completion order. Task.Result is read only after WhenAny
            // returns the finished task, so it does not block.
            while (tasks.Any())
            {
                var task = await Task.WhenAny(tasks);
                tasks.Remove(task);
                ProgressUpdated(task.Result.Device);
            }

            if (RestoreNetworkSettings)
            {
                // Restoring network settings can change how the device is reached, so a refresh is
                // requested.
                RefreshRequired = true;
            }
        }

        protected override async Task DoReject()
        {
            await PromptOnReject(Resources.CancellingTheRestoreMayPlaceTheControllerInA);
        }

        private async Task<bool> PromptOnFailure()
        {
            bool result;

            // An authorization failure asks for new credentials. Any other failure asks a yes/no
            // retry question. Either way, true means retry.
            if (Device.HasAuthorizationError)
            {
                result = await PromptForCredentials(Resources.TheRestoreFailedBecauseOfInvalidUserCredentials,
                    Device);
            }
            else
            {
                Message = Resources.RestoreFailedOkToRetry;
                var prompt = new YesNoPromptViewModel() { Heading = Heading };
                prompt.Message = Message;

                result = await Broadcast(prompt);
            }

            return result;
        }

        protected override INetworkService GetNetworkService()
        {
            return _backupRestoreService;
        }

        private void ProgressUpdated(DeviceModel model)
        {
            // ProgressStatus changes only when Device.Update reports a change. An operation
            // error's message takes precedence over the plain status text.
            if (Device.Update(model))
            {
                ProgressStatus = model.OperationError?.Message ?? model.OperationStatus;
            }
        }
    }
}
