using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Controls.ViewModels.Extensions;
using Cognex.Launcher.Controls.ViewModels.Properties;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.InSightController;
using Cognex.Mvvm;

namespace Cognex.Launcher.Controls.ViewModels
{
    /// <summary>
    /// Represents the view model of the current project and the run and program
    /// mode settings.
    /// </summary>
    public class ChangeRunningModeViewModel : BaseControllerConfigurationViewModel, INotifyDataErrorInfo
    {
        public ChangeRunningModeViewModel(DeviceModel device, Cognex.CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, IFactoryForInSightController factory)
            : base(device, type, options, factory)
        {
            _heading = string.Format(Resources.ChangeTheModeMessage, device.HostName);
            _errorsByPropertyName = new Dictionary<string, ICollection<string>>();
            _sCIService = factory.CreateStateServiceForInSightController();
        }

        private bool _runModeInitialValue;

        private IStateServiceForInSightController _sCIService;

        private readonly string _heading;

        private string _currentProject;

        private bool _runMode;

        private bool _programMode;

        private readonly Dictionary<string, ICollection<string>> _errorsByPropertyName;

        // Private field to hold the ErrorsChanged event.
        private EventHandler<DataErrorsChangedEventArgs> _errorsChanged;

        /// <summary>
        /// This method will perform initialization of the View Model using the device specified
        /// in the device property. It returns an awaitable task.
        /// </summary>
        /// <returns>A task which completes when the view model initialization is completed or returns error.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override async Task Initialize()
        {
            await base.Initialize();
            // ReadDeviceState returns void and is not awaited, so Initialize can complete while
            // the state read is still running.
            ReadDeviceState();
        }

        /// <summary>
        /// This method will read the state of the controller and display
        /// the current mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void ReadDeviceState()
        {
            Message = Resources.DiscoveringDevices;
            var project = string.Empty;
            var projectToStartMessage = string.Empty;

            using (OperationsInProgressIndicator.CreateOperation())
            {
                await BaseInitialization();

                // A cancel during base initialization ends the dialog unsuccessfully before any
                // controller request is sent.
                if (_cancelSrc.IsCancellationRequested)
                {
                    Complete(false);
                    return;
                }

                // Read the controller's current operational state
                Message = Resources.ReadingTheDeviceState;
                var readState = await Task.WhenAll(_sCIService.ReadState(
                   new List<InSightControllerState> { new InSightControllerState { Device = _loggedInController.Device } },
                   UserCredentials,
                   new Progress<InSightController>(OnOperationProgressChanged),
                   _cancelSrc.Token,
                   false));

                var currentControllerState = readState.FirstOrDefault();

                // Treat a missing result the same as a failed read: the dialog always ends
                // unsuccessfully.
                if (currentControllerState == null || currentControllerState.Status.Error != null)
                {
                    // A cancellation error ends the dialog without a message. Any other error, or
                    // no result at all, is reported first.
                    if (currentControllerState == null || !currentControllerState.Status.Error.IsTaskCancelError())
                    {
                        await Broadcast(new InformationalMessageViewModel
                        {
                            Message = Launcher.Controls.ViewModels.Properties.Resources.ErrorReadingTheDeviceState,
                            Heading = Heading
                        });
                    }

                    Complete(false);
                    return;
                }

                var currentState = currentControllerState.Device.CurrentState;

                // Show a warning if another viewer is monitoring the device
                if (currentControllerState.OtherWebHmiUserConnected)
                {
                    // This local holds the monitoring warning, not a project name. It is appended
                    // to the message last.
                    project = Launcher.Controls.ViewModels.Properties.Resources.WarningAnotherUserIsMonitoring;
                }

                // Get the project name if any
                CurrentProject = !string.IsNullOrEmpty(readState.FirstOrDefault()?.CurrentProjectPath) ? readState.FirstOrDefault()?.CurrentProjectPath : null;

                // Set the mode from the current state of the controller.
                if (currentState == Launcher.Sdk.DeviceModel.State.Program)
                {
                    // _runModeInitialValue is assigned before the ProgramMode setter runs, so that
                    // setter compares against the value for this state.
                    _runModeInitialValue = true;
                    ProgramMode = true;

                    // If there is a project, tell the user that run mode will start
                    // the selected project.
                    projectToStartMessage = string.IsNullOrEmpty(CurrentProject) ? Resources.ThereIsNoProjectToRun : string.Format(Launcher.Controls.ViewModels.Properties.Resources.SwitchingToRunModeWillStartX, CurrentProject);
                }
                else if (currentState == Launcher.Sdk.DeviceModel.State.Run)
                {
                    RunMode = true;
                }
                else
                {
                    // Any state other than Program or Run, for example Offline, cannot be changed
                    // here. The user is told which mode the controller is in, and the dialog ends.
                    await Broadcast(new InformationalMessageViewModel { Message = string.Format(Launcher.Controls.ViewModels.Properties.Resources.ControllerIsInXMode, currentState), Heading = Heading });
                    Complete(false);
                    return;
                }
            }

            // The message is built in a fixed order: the host line, then the project-to-run note
            // (only when starting in Program), then the monitoring warning. Each part goes on its
            // own line.
            Message = string.Format(Launcher.Controls.ViewModels.Properties.Resources.ChangeTheModeMessage, Device.HostName);

            if (!string.IsNullOrEmpty(projectToStartMessage))
            {
                Message = Message + Environment.NewLine + projectToStartMessage;
            }

            if (!string.IsNullOrEmpty(project))
            {
                Message = Message + Environment.NewLine + project;
            }

            // ReadDeviceState runs asynchronously, so the Ok button's enabled state must be
            // re-queried once the modes are known.
            PrimaryOperationCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// This implementation of the base operation is called when the user clicks the Ok button
        /// to complete the operation.  Derived types should implement this method to perform the operation.
        /// </summary>
        /// <param name="service">The service to use to perform network communication
        /// necessary to perform the operation.</param>
        /// <returns>An awaitable task that completes when the operation is finished.</returns>
        /// <remarks>This implementation sends the selected mode to the controller, waits for the
        /// response, and informs the user if the mode could not be set.</remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task OperationImplementation(INetworkService service)
        {
            Message = Resources.SettingTheMode;

            var controllerState = new InSightControllerState { Device = _loggedInController.Device };

            var state = new List<InSightControllerState> { controllerState };

            // Only ProgramMode decides the target. When it is false, Run is sent, whatever RunMode
            // holds.
            var controllerStates = await Task.WhenAll(
                _sCIService.PutState(
                    state,
                    ProgramMode ?
                        Launcher.Sdk.DeviceModel.State.Program :
                        Launcher.Sdk.DeviceModel.State.Run,
                    UserCredentials,
                    new Progress<InSightController>(OnOperationProgressChanged),
                    _cancelSrc.Token));

            // First throws if the service returns no states. A single device was sent, so exactly
            // one result is expected.
            var currentControllerState = controllerStates.First();

            // If there is a failure, inform the user.
            if (currentControllerState.Status.Error != null)
            {
                await Broadcast(
                    new ErrorMessageViewModel
                    {
                        Message = Resources.FailureToSetTheMode,
                        Exception = currentControllerState.Status.Error,
                        Heading = Heading,
                    });
            }

            // The dialog is completed as done even when setting the mode failed; the failure was
            // already shown above.
            Complete(true);
        }

        /// <summary>
        /// Gets the heading of the view.
        /// </summary>
        public override string Heading
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _heading;
            }
        }

        /// <summary>
        /// Gets the current project on the controller.
        /// </summary>
        public string CurrentProject
        {
            get
            {
                return _currentProject;
            }

            private set
            {
                SetField(ref _currentProject, value, nameof(CurrentProject));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the controller is in run mode.
        /// </summary>
        public bool RunMode
        {
            get
            {
                return _runMode;
            }

            set
            {
                if (SetField(ref _runMode, value, nameof(RunMode)))
                {
                    UserHasMadeChange = _runModeInitialValue == _runMode;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the controller is in program mode.
        /// </summary>
        public bool ProgramMode
        {
            get
            {
                return _programMode;
            }

            set
            {
                if (SetField(ref _programMode, value, nameof(ProgramMode)))
                {
                    UserHasMadeChange = _runModeInitialValue == !ProgramMode;
                }
            }
        }

        /// <summary>
        /// Gets an instance of ILoginServiceForInSightController for the current InSight Controller
        /// </summary>
        protected override ILoginServiceForInSightController LoginService
        {
            get { return _sCIService; }
        }

        /// <summary>
        /// This method is called when the progress of a controller operation changes.
        /// </summary>
        /// <param name="operation">The operation which is being updated.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOperationProgressChanged(InSightController operation)
        {
            // An error message takes priority over the plain status text while an operation runs.
            ProgressStatus = operation.Status.Error != null ? operation.Status.Error.Message : operation.Status.Status;
        }

        /// <summary>
        /// Adds an event handler for the ErrorsChanged event.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                var handler = _errorsChanged;

                EventHandler<DataErrorsChangedEventArgs> updated, snapshot;

                // Lock-free add. Retry until CompareExchange finds the field still equal to the
                // snapshot, so a concurrent add or remove is never overwritten and no handler is
                // lost.
                do
                {
                    snapshot = handler;
                    updated = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(snapshot, value);
                }
                while ((handler = Interlocked.CompareExchange(ref _errorsChanged, updated, snapshot)) != snapshot);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                var handler = _errorsChanged;

                EventHandler<DataErrorsChangedEventArgs> updated, snapshot;

                // Same retry loop as add. Delegate.Remove returns null when the last handler goes,
                // which leaves the field null again.
                do
                {
                    snapshot = handler;
                    updated = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(snapshot, value);
                }
                while ((handler = Interlocked.CompareExchange(ref _errorsChanged, updated, snapshot)) != snapshot);
            }
        }

        /// <summary>
        /// This method raises the ErrorsChanged event for the given property.  The purpose of this event
        /// is to trigger validation of data for the specified property.  This method only needs to be
        /// called if data has been added to the ErrorsByPropertyName dictionary for the specified
        /// property name.
        /// </summary>
        /// <param name="propertyName">The property to raise the ErrorsChanged event for.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RaiseErrorsChanged(string propertyName)
        {
            _errorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Gets all validation errors for a given property. If the specified property has no errors, the method returns null.
        /// </summary>
        /// <param name="propertyName">Name of the property whose errors is to be retrieved.</param>
        /// <returns>A list of errors for the partiular property or null.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable GetErrors(string propertyName)
        {
            // Returning null rather than an empty sequence means "no errors" for this property,
            // including a null or empty name.
            if (string.IsNullOrEmpty(propertyName) ||
                !_errorsByPropertyName.ContainsKey(propertyName))
            {
                return null;
            }

            return _errorsByPropertyName[propertyName];
        }

        /// <summary>
        /// Gets a value indicating whether the entity has validation errors
        /// </summary>
        public bool HasErrors
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Any key counts as an error, even one whose collection is empty.
                return _errorsByPropertyName.Count > 0;
            }
        }
    }
}
