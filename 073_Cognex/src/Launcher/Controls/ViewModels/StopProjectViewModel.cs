using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Controls.ViewModels.Extensions;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.InSightController;
using Cognex.Mvvm;
using Cognex.CogNamer.Client;

namespace Cognex.Launcher.Controls.ViewModels {
    /// <summary>
    /// This class provides the model functionality for the Stop Project Control
    /// </summary>
    public class StopProjectViewModel : BaseControllerConfigurationViewModel, INotifyDataErrorInfo {
        private readonly IStateServiceForInSightController _stateService;
        private readonly string _title;

        /// <inheritdoc cref="BaseControllerConfigurationViewModel" />
        /// <summary>
        /// Constructor that takes all of the back-ends that the model can use, plus any other
        /// meta-information such as a title.
        /// </summary>
        /// <param name="networkService">A service to discover devices</param>
        /// <param name="loginService">A service to log into devices</param>
        /// <param name="stateService">A service to read and set project running state</param>
        /// <param name="userCredentials">Credentials of the current user, in case we need
        ///  to communicate with a device authentication service</param>
        /// <param name="model">The device to configure</param>
        /// <param name="nameServiceUrl">URL string of the Name Service URL
		/// which allows devices to resolve names in the current subnet</param>
        public StopProjectViewModel(DeviceModel device, Cognex.CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, IFactoryForInSightController factory)
            : base(device, type, options, factory) {
            _stateService = factory.CreateStateServiceForInSightController();
            _title = Properties.Resources.StopProject;
        }

        /// <inheritdoc />
        public override async Task Initialize() {
            await base.Initialize();
            OnPrimaryOperation();
        }

        /// <summary>
        /// Started from Initialize without being awaited, so Initialize returns before discovery
        /// and state reading finish; exceptions thrown here are not observed by the caller of
        /// Initialize.
        /// </summary>
        private async void OnPrimaryOperation() {
            Message = Properties.Resources.DiscoveringDevices;
            var devicesProgrammingInformation = string.Empty;
            using (OperationsInProgressIndicator.CreateOperation()) {
                await BaseInitialization();
                // A cancellation requested during base initialization ends the operation as
                // unsuccessful before the device is queried.
                if (_cancelSrc.IsCancellationRequested) {
                    Complete(false);
                    return;
                }

                Message = Properties.Resources.ReadingDeviceInformation;
                // Task.WhenAll over a single task yields a one-element array, which is why every
                // later check reads the first element.
                var states = await Task.WhenAll(
                    _stateService.ReadState(
                        new List<InSightControllerState>() {
                            new InSightControllerState() {
                                Device = _loggedInController.Device,
                            },
                        },
                        UserCredentials,
                        new Progress<InSightController>(OnDeviceProgrammingUpdateMessage),
                        _cancelSrc.Token,
                        false)).ConfigureAwait(true);

                // A null first state or one carrying an error ends the flow here; only a
                // cancellation error closes silently, any other failure is reported to the user
                // first.
                if ((states.FirstOrDefault() == null) || (states.FirstOrDefault().Status.Error != null)) {
                    if ((states.FirstOrDefault() != null)
                        && states.FirstOrDefault().Status.Error.IsTaskCancelError()) {
                        Complete(false);
                    }
                    else {
                        await Broadcast(new Common.InformationalMessageViewModel() {
                            Message = Properties.Resources.ErrorReadingTheDeviceState,
                            Heading = Heading,
                        }).ConfigureAwait(true);
                        Complete(false);
                    }

                    return;
                }

                // Reached only when the first state is non-null and error-free, so the repeated
                // FirstOrDefault calls below cannot return null.
                var state = states.FirstOrDefault().Device.CurrentState;
                if (states.FirstOrDefault().OtherWebHmiUserConnected) {
                    devicesProgrammingInformation = Properties.Resources.WarningAnotherUserIsMonitoring;
                }

                // An empty project path is stored as null so the confirmation text and bindings
                // see no project rather than a blank name.
                CurrentProject = !string.IsNullOrEmpty(states.FirstOrDefault().CurrentProjectPath) ? states.FirstOrDefault().CurrentProjectPath : null;
                // Only an Online controller is treated as running a project; ConfiguringForRun
                // means nothing to stop, and any other state is reported by name and ends the
                // flow.
                switch (state) {
                    case Sdk.DeviceModel.State.ConfiguringForRun:
                        await Broadcast(new Common.InformationalMessageViewModel() {
                            Message = Properties.Resources.TheDeviceIsNotRunningAProject,
                            Heading = Heading,
                        }).ConfigureAwait(true);
                        Complete(false);
                        return;
                    case Sdk.DeviceModel.State.Online:
                        break;
                    default:
                        await Broadcast(new Common.InformationalMessageViewModel() {
                            Message = string.Format(
                                Properties.Resources.ControllerIsInXMode, state),
                            Heading = Heading,
                        }).ConfigureAwait(true);
                        Complete(false);
                        return;
                }
            }

            // Built after the operation indicator is disposed, so the confirmation prompt is shown
            // once the busy state has ended.
            Message = string.Format(
                Properties.Resources.StopTheRunningProjectMessage,
                CurrentProject,
                Device.HostName);
            // The warning about another monitoring user is appended on its own line only when one
            // was detected.
            if (!string.IsNullOrEmpty(devicesProgrammingInformation)) {
                Message = Message + Environment.NewLine + devicesProgrammingInformation;
            }

            // Marking a change and re-evaluating the command is what lets the user confirm the
            // stop; every early return above leaves the command in its prior state.
            UserHasMadeChange = true;
            PrimaryOperationCommand.RaiseCanExecuteChanged();
        }

        /// <inheritdoc />
        protected override async Task OperationImplementation(INetworkService service) {
            Message = Properties.Resources.SettingTheMode;
            // Requests the switch to ConfiguringForRun, which stops the running project.
            var states = await Task.WhenAll(
                _stateService.PutState(
                    new List<InSightControllerState>() {
                            new InSightControllerState() {
                                Device = _loggedInController.Device,
                            },
                    },
                    Sdk.DeviceModel.State.ConfiguringForRun,
                    UserCredentials,
                    new Progress<InSightController>(OnDeviceProgrammingUpdateMessage),
                    _cancelSrc.Token)).ConfigureAwait(true);
            // First throws rather than returning null, relying on PutState always producing one
            // result for the one controller sent.
            if (states.First().Status.Error != null) {
                await Broadcast(new Common.InformationalMessageViewModel() {
                    Message = Properties.Resources.FailureToStopTheProject,
                    Heading = Heading,
                }).ConfigureAwait(true);
                Complete(false);
                return;
            }

            // Completes as successful only when no failure was reported for the stop.
            Complete(true);
        }

        /// <summary>
        /// Output text to the user interface when we receive an update  
        /// on programming a device.
        /// 
        /// This method runs on the UI thread.
        /// </summary>
        /// <param name="controller">The InSightController whose status changed</param>
        private void OnDeviceProgrammingUpdateMessage(InSightController controller) {
            // An error message takes precedence over the normal status text.
            ProgressStatus = (controller.Status.Error != null) ? controller.Status.Error.Message : controller.Status.Status;
        }

        /// <summary>
        /// Provide a user readable heading to show in the GUI
        /// </summary>
        public override string Heading {
            get => _title;
        }

        private string _currentProject;
        public string CurrentProject {
            get => _currentProject;
            private set => SetField(ref _currentProject, value);
        }

        protected override ILoginServiceForInSightController LoginService {
            // The state service also serves as the login service, so logging in and state changes
            // share one back-end.
            get => _stateService;
        }

        #region IDataErrorInfo support

        /// <summary>
        /// Event fired when the validation logic detects a change in the status of
        /// the validation logic.
        /// 
        /// Note the this event is owned by the INotifyDataErrorInfo interface.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Helper method to fire the errors changed event
        /// </summary>
        /// <param name="property">which property is changing</param>
        private void OnValidationChanged(string property) {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(property));
        }

        private readonly Dictionary<string, ICollection<string>> _validationErrors =
            new Dictionary<string, ICollection<string>>();


        /// <inheritdoc />
        /// <summary>
        /// This method indicates to the View that the validation routine has 
        /// detected an error in the named property.
        /// 
        /// Note the this method is owned by the INotifyDataErrorInfo interface.
        /// </summary>
        /// <param name="propertyName">Name of the property under validation</param>
        /// <returns>IEnumerable of errors in the form of strings to display to the user (one per error)
        /// or null if there is no error</returns>
        public IEnumerable GetErrors(string propertyName) {
            // Null or empty names and properties without entries both return null, which the
            // interface treats as no errors.
            if (string.IsNullOrEmpty(propertyName) || !_validationErrors.ContainsKey(propertyName)) {
                return null;
            }

            return _validationErrors[propertyName];
        }

        /// <summary>
        /// Derived property to provide the state indicated by the INotifyDataErrorInfo
        /// interface
        /// </summary>
        public bool HasErrors {
            // Nothing in this class adds entries, so this stays false unless the dictionary is
            // filled elsewhere.
            get => _validationErrors.Count > 0;
        }

        #endregion IDataErrorInfo support
    }
}
