/*
 * Drives the dialog that edits the emulator's camera settings for one platform mode. Initialize
 * checks that the platform services are running, then reads every configured mode plus the current
 * one from the service. It picks the mode named by the constructor argument, clones it as a
 * baseline, and builds one camera view model per emulation setting. Those view models write
 * directly into the chosen configuration, so DoOperation compares it with the clone to decide
 * whether anything must be sent to the service. Initialize must finish before DoOperation, which
 * dereferences the configuration. The busy indicator and PrimaryOperationStatus together gate the
 * OK command and what rejecting the dialog does.
 */
using Cognex.Extensions;
using Cognex.Foundations.Mvvm.Common;
using Cognex.Mvvm;
using Cognex.Platform;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.InSight.ViDi.PC.Emulator
{
    public class ConfigurationViewModel : StandaloneViewModel
    {
        /// <summary>
        /// It is cancelled by DoReject when rejection happens during a busy operation.
        /// </summary>
        protected CancellationTokenSource _cancelSrc = new CancellationTokenSource();
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly PlatformMode _configurationToEdit;
        readonly ViDiPcEmulatorService _service;

        private List<ConfiguredOperationalMode> _modes;
        private PlatformMode _currentOperationalMode;
        private ConfiguredOperationalMode _configuration;
        private ConfiguredOperationalMode _initialConfiguration;
        private bool _areCamerasSelectable;
        private SingleOperationStatus _primaryOperationStatus;

        public ConfigurationViewModel(ViDiPcEmulatorService service, string configurationToEdit)
        {
            _service = service;
            _modes = new List<ConfiguredOperationalMode>();
            _currentOperationalMode = PlatformMode.None;
            // A string that does not parse falls back to the enum's default value. A later lookup
            // then has to find a mode with that value.
            _configurationToEdit = configurationToEdit.TryParse<PlatformMode>().GetValueOrDefault();
            CameraInfoList = new ObservableCollection<AcquisionUnitViewModel>();

            PrimaryOperationCommand = new AsyncDelegateCommand(DoOperation, CanDoOperation);
            PrimaryOperationStatus = SingleOperationStatus.NotDone;
            OperationsInProgressIndicator = new LauncherBusyOperationIndicator(RejectCommand);
            OperationsInProgressIndicator.CancelButtonText = Properties.Resources.Cancel;
        }

        public AsyncDelegateCommand PrimaryOperationCommand { get; }

        public PlatformMode CurrentOperationalMode => _currentOperationalMode;

        public string Configuration => _configuration?.Name ?? "";

        public ObservableCollection<AcquisionUnitViewModel> CameraInfoList { get; }

        public LauncherBusyOperationIndicator OperationsInProgressIndicator { get; }

        public bool AreCamerasSelectable
        {
            get { return _areCamerasSelectable; }
            set { SetField(ref _areCamerasSelectable, value, nameof(AreCamerasSelectable)); }
        }

        public SingleOperationStatus PrimaryOperationStatus
        {
            get { return _primaryOperationStatus; }
            set
            {
                SetField(ref _primaryOperationStatus, value, nameof(PrimaryOperationStatus));

                // Both commands are re-queried on every status change because their availability
                // depends on the status.
                PrimaryOperationCommand.RaiseCanExecuteChanged();
                RejectCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// OK is available only while idle and before any attempt. WorkInProgress and Succeeded
        /// disable it.
        /// </summary>
        protected virtual bool CanDoOperation() => !OperationsInProgressIndicator.IsBusy && PrimaryOperationStatus == SingleOperationStatus.NotDone;

        public override async Task Initialize()
        {
            await base.Initialize();

            using (OperationsInProgressIndicator.CreateOperation())
            {
                try
                {
                    // Both the platform service and the In-Sight ViDi PC service must be running.
                    // Otherwise the dialog shows an error and closes with a false result.
                    if (Cognex.Platform.Services.IsPlatformServiceRunning() == false ||
                        !Cognex.Platform.Services.IsInSightViDiPcRunning())
                    {
                        var errorMessage = new ErrorMessageViewModel
                        {
                            Message = Properties.Resources.PlatformServiceIsNotRunning,
                            Heading = Properties.Resources.Emulator
                        };

                        await Broadcast(errorMessage);
                        Logger.Error("Unable to configure emulator because the service isn't running.");
                        this.Complete(false);
                        return;
                    }

                    _modes = await _service.ReadConfiguredOperationalModes();
                    _currentOperationalMode = await _service.ReadCurrentOperationalMode();

                    // First throws when no mode matches, including when the list is empty. The
                    // catch below turns that into the error dialog.
                    _configuration = _modes.First(m => m.PlatformMode == _configurationToEdit);
                    // The clone is the untouched baseline. Edits made through the camera view
                    // models change only the original.
                    _initialConfiguration = _configuration.Clone();

                    IEnumerable<AcquisionUnitViewModel> units = _configuration.EmulationSettings.Select((cam) => new AcquisionUnitViewModel(cam));
                    CameraInfoList.AddRange(units);
                    // With a single camera this is false.
                    AreCamerasSelectable = _configuration.EmulationSettings.Count > 1;

                    FirePropertyChanged(nameof(Configuration));
                    FirePropertyChanged(nameof(CameraInfoList));
                }
                catch (Exception ex)
                {
                    var errorMessage = new ErrorMessageViewModel
                    {
                        Message = Properties.Resources.ErrorReadingEmulatorSettings,
                        Heading = Properties.Resources.Emulator
                    };

                    await Broadcast(errorMessage);
                    Logger.Error($"Failure when reading configuration for emulator configuration {ex}");
                    this.Complete(false);
                    return;
                }
            }

            // This refresh runs only on success, because both failure paths return before reaching
            // it.
            RejectCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Occurs when the user clicked on the OK button. This method implements that action.
        /// </summary>
        private async Task DoOperation()
        {
            // finalStatus stays Succeeded when nothing changed or the change was applied. A
            // declined prompt or a caught error resets it to NotDone and completes with false.
            var finalStatus = SingleOperationStatus.Succeeded;
            using (OperationsInProgressIndicator.CreateOperation())
            {
                try
                {
                    PrimaryOperationStatus = SingleOperationStatus.WorkInProgress;

                    // This return still runs the finally block. With nothing changed, the dialog
                    // completes as succeeded without calling the service.
                    if (_configuration.HasSameEmulationSettingsAs(_initialConfiguration))
                        return;

                    // This is not likely the same as the previous, so it will change, possibly restarting the service.
                    if (_service.IsRunning && _configuration.PlatformMode == _currentOperationalMode)
                    {
                        var yesNoPromptViewModel = new YesNoPromptViewModel
                        {
                            Message = Properties.Resources.ConfigureCausesRestart,
                            Heading = Properties.Resources.UtilityAppTitle
                        };
                        var wantsToChange = await Broadcast(yesNoPromptViewModel);
                        if (!wantsToChange)
                        {
                            finalStatus = SingleOperationStatus.NotDone;
                            return;
                        }
                    }

                    Logger.Info($"Changing configuration {_configuration}");
                    // A false result is turned into an exception so it reaches the same error
                    // dialog and NotDone status as any other failure.
                    var changed = await _service.ChangeConfiguration(_configuration.CreateOperationalMode());
                    if (!changed)
                        throw new Exception("ChangeMode failed on the running controller");
                }
                catch (Exception ex)
                {
                    finalStatus = SingleOperationStatus.NotDone;
                    var errorMessage = new ErrorMessageViewModel
                    {
                        Message = Properties.Resources.ErrorConfiguringTheEmulator,
                        Heading = Properties.Resources.Emulator
                    };

                    await Broadcast(errorMessage);
                    Logger.Error($"Failure to configure the emulator {ex}");
                }
                finally
                {
                    // The finally block runs on every exit, including both early returns, so the
                    // dialog is always completed here with true only for Succeeded.
                    PrimaryOperationStatus = finalStatus;
                    this.Complete(finalStatus == SingleOperationStatus.Succeeded);
                }
            }
        }

        protected override async Task DoReject()
        {
            if (OperationsInProgressIndicator.IsBusy)
            {
                _cancelSrc.Cancel();
                // The decision is captured before awaiting, because the status changes once the
                // running operation finishes. If DoOperation was in progress, its own finally
                // block completes the dialog, so it is not completed twice here. Any other busy
                // work, such as Initialize, closes with false.
                bool close = PrimaryOperationStatus != SingleOperationStatus.WorkInProgress;

                await OperationsInProgressIndicator.WaitForComplete();
                if (close)
                    this.Complete(false);
                else
                {
                    // The dialog stays open until DoOperation completes it, and rejection
                    // availability is refreshed.
                    RejectCommand.RaiseCanExecuteChanged();
                }
            }
            else
            {
                // When idle, rejecting reports true only if the last OK attempt succeeded.
                bool isOkStatus = PrimaryOperationStatus == SingleOperationStatus.Succeeded;
                this.Complete(isOkStatus);
            }
        }
    }
}
