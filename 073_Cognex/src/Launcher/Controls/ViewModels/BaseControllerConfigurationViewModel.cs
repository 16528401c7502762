using System;
using System.Threading.Tasks;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Controls.ViewModels.Extensions;
using Cognex.Launcher.Controls.ViewModels.Properties;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.InSightController;

namespace Cognex.Launcher.Controls.ViewModels
{
    public abstract class BaseControllerConfigurationViewModel : BaseSingleDeviceActionViewModel<DeviceViewModel>
    {
        /// <summary>
        /// This holds the latest result from LoginService.Login, whether or not that login
        /// succeeded.
        /// </summary>
        protected InSightController _loggedInController;
        private bool _loggingIn;
        private string _progressStatus;

        protected abstract ILoginServiceForInSightController LoginService { get; }

        /// <summary>The factory of the controller's services (the one given to the constructor).</summary>
        protected IFactoryForInSightController Factory => (IFactoryForInSightController)_factory;

        protected BaseControllerConfigurationViewModel(DeviceModel device, CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, IFactoryForInSightController factory)
            : base(new DeviceViewModel(device), type, options, factory)
        {
        }

        /// <summary>
        /// Indicates that a Login attempt is in progress
        /// </summary>
        public bool LoggingIn
        {
            get { return _loggingIn; }
            private set { SetField(ref _loggingIn, value, nameof(LoggingIn)); }
        }

        /// <summary>
        /// Current Status from the <see cref="InSightController"/> device service
        /// </summary>
        public string ProgressStatus
        {
            get { return _progressStatus; }
            set { SetField(ref _progressStatus, value, nameof(ProgressStatus)); }
        }

        public override async Task CleanUp()
        {
            // Logout runs only after a login has stored a controller. The field is cleared
            // afterwards so a second CleanUp does not log out again.
            if (_loggedInController != null)
            {
                await Logout();
                _loggedInController = null;
            }

            await base.CleanUp();
        }

        /// <summary>
        /// Initializes the BaseControllerConfigurationViewModel for a specific device. 
        /// </summary>
        protected async Task BaseInitialization()
        {
            await WarnMisconfiguredNotSupportedForOperation();

            var device = await ResolveDevice();
            if (device == null || device.OperationError != null)
            {
                await Broadcast(new InformationalMessageViewModel
                {
                    Message = device?.OperationErrorMessage ?? Resources.DeviceWasntFoundPleaseCheckYourNetwork,
                    Heading = Heading
                });
                // Cancelling the shared token here keeps later steps from running against a device
                // that could not be resolved or that reported an error.
                _cancelSrc.Cancel();
                return;
            }

            // A device in use by another user is rejected before any login attempt, and the
            // message names that user and their location.
            if (device.CurrentUserUse == DeviceModel.UsageType.InUseByOther)
            {
                await Broadcast(new InformationalMessageViewModel
                {
                    Message = string.Format(Resources.LoginFailure0From1IsCurrentlyLoggedOnToThis, device.User, device.UserLocation),
                    Heading = Heading
                });
                _cancelSrc.Cancel();
                return;
            }

            var controller = new InSightController
            {
                Device = device
            };
            Message = Resources.LoggingOntoTheDevice;

            await Login(controller);
        }

        /// <summary>
        /// Logs into the given controller device. 
        /// </summary>
        /// <param name="controller">The device you wish to login to.</param>
        protected async Task Login(InSightController controller)
        {
            var loggedIn = false;
            LoggingIn = true;

            while (true)
            {
                var login = await LoginService.Login(controller, InSightController.UserClass.Full, UserCredentials, new Progress<InSightController>(this.UpdateProgress), _cancelSrc.Token);
                _loggedInController = login;

                // Success (or any status ordered after it) counts as a successful login, as the SDK's
                // services read it; everything before it falls through to the failure handling below.
                if (_loggedInController.Status.Type >= InSightController.StatusType.Success)
                {
                    loggedIn = true;
                    break;
                }

                // An authorization failure re-prompts for credentials and retries the login with
                // them. Declining the prompt stops the loop without broadcasting a message.
                if (HasAuthorizationError(_loggedInController.Status.Error))
                {
                    var credentials = await PromptForCredentials(Resources.InvalidUserCredentials, Device);
                    if (credentials)
                        continue;
                    break;
                }

                // A failure caused by cancellation is not reported, so cancelling does not raise
                // an error message; any other failure is broadcast once and ends the loop.
                if (!_loggedInController.Status.Error.IsTaskCancelError())
                {
                    await Broadcast(new InformationalMessageViewModel
                    {
                        Message = _loggedInController.Device?.OperationError?.Message ?? string.Format(Resources.FailureToLogInto0, Device.HostName),
                        Heading = Heading
                    });
                }
                break;
            }

            LoggingIn = false;

            // Any outcome other than a successful login cancels the shared token, which stops the
            // rest of the screen's work.
            if (!loggedIn)
                _cancelSrc.Cancel();
        }

        /// <summary>
        /// Tests whether an operation failed due to an authorization error
        /// </summary>
        /// <param name="ex">the exception to test (can be null)</param>
        /// <returns>True when the exception indicated a login problem</returns>
        public bool HasAuthorizationError(Exception ex)
        {
            // A null exception, or one that is not an SdkException, maps to 0 and so never counts
            // as an authorization error.
            return ((ex as SdkException)?.ErrorCode ?? 0) == 3;
        }
        
        /// <summary>
        /// Perform the appropriate logout operation based on this view models' properties
        /// </summary>
        protected Task<InSightController> Logout()
        {
            return LoginService.Logout(_loggedInController, new Progress<InSightController>(UpdateProgress), _cancelSrc.Token);
        }

        private void UpdateProgress(InSightController obj)
        {
            // An error message, when present, takes precedence over the plain status text.
            ProgressStatus = obj.Status.Error != null ? obj.Status.Error.Message : obj.Status.Status;
        }
    }
}
