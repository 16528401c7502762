/*
 * Reads a controller's secure-connection settings (HTTPS for the web HMI), lets the user pick one
 * of three modes: disabled, a CNS-issued certificate or their own certificate. It then writes the
 * choice back, restarts the device and reports the outcome. Initialize skips loopback addresses.
 * Otherwise it runs base initialization and then DiscoverController, which loads the current
 * settings into the two sub-form view models and only then subscribes to their change streams.
 * OperationImplementation picks one of three service calls from IsSecureHmiEnabled and
 * UseCustomCertificate, can offer to install the CNS CA, restarts the device and broadcasts
 * message view models with the result. The same two flags choose which validity check and which
 * start condition CanDoOperation applies.
 */
using System;
using System.Net;
using System.Reactive;
using System.Reactive.Linq;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Mvvm;
using Cognex.Utilities.Controls.ViewModels.Common;
using Cognex.Launcher.Controls.ViewModels;
using Cognex.Utilities.Controls.ViewModels.Interfaces;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.InSightController;
using Cognex.Utilities.Sdk.API.Controller.SecureConnectionConfiguration;
using Cognex.Utilities.Sdk.InSightController;
using InSightController = Cognex.Launcher.Sdk.InSightController.InSightController;

namespace Cognex.Utilities.Controls.ViewModels
{
    /// <summary>
    /// Overrides LoginService so the base class's login runs through the secure-connection service.
    /// </summary>
    public class ConfigureSecureConnectionViewModel : BaseControllerConfigurationViewModel
    {
        private readonly ISecureConnectionConfigurationService _secureConnectionConfigurationService;
        private readonly ICnsUtilities _cnsUtilities;
        /// <summary>
        /// Set only at the end of DiscoverController, so it is null until discovery has finished.
        /// </summary>
        private IDisposable _subscriptions;
        /// <summary>
        /// Together with _useCustomCertificate this picks the mode: secure HMI off (the custom flag
        /// is then ignored), on with CNS, or on with a custom certificate.
        /// </summary>
        private bool _isSecureHmiEnabled;
        private bool _useCustomCertificate;
        private ICertificateUtiltities _utiltities;
        private readonly CnsSettingsViewModel _cnsSettingsViewModel;
        private readonly CustomCertificateSettingsViewModel _customCertificateSettingsViewModel;
        private readonly AsyncDelegateCommand _useMyOwnCertificateCommand;
        private readonly DelegateCommand _useCnsCommand;
        private readonly DelegateCommand _disposeSubscriptionsCommand;

        public ConfigureSecureConnectionViewModel(DeviceModel device, CogNamer.Client.Attributes.CogNamerNetworkDeviceType type,
            OptionsViewModel options, IFactoryForInSightController factory,
            ISecureConnectionConfigurationService secureConnectionConfigurationService, ICnsUtilities cnsUtilities,
            ICertificateUtiltities utiltities, IWebPageOpener webPageOpener)
            : base(device, type, options, factory)
        {
            _secureConnectionConfigurationService = secureConnectionConfigurationService;
            _cnsUtilities = cnsUtilities;
            _utiltities = utiltities;
            // The CNS sub-form gets the same ICnsUtilities instance that checkForCnsCa uses later.
            _cnsSettingsViewModel = new CnsSettingsViewModel(webPageOpener, cnsUtilities);
            _customCertificateSettingsViewModel = new CustomCertificateSettingsViewModel();
            // Switching to your own certificate is asynchronous because it first asks for
            // confirmation; switching back to CNS needs no prompt.
            _useMyOwnCertificateCommand = new AsyncDelegateCommand(UseMyOwnCertificateIfConfirmed);
            _useCnsCommand = new DelegateCommand(UseCnsIfNeeded);
            _disposeSubscriptionsCommand = new DelegateCommand(DisposeSubscriptions);
        }

        /// <summary>
        /// Clears only the custom flag; IsSecureHmiEnabled keeps its value.
        /// </summary>
        private void UseCnsIfNeeded() => UseCustomCertificate = false;

        private async Task UseMyOwnCertificateIfConfirmed()
        {
            // If the user answers no, UseCustomCertificate keeps its previous value.
            if (await askToProceed(Properties.Resources.CustomCertificateAdvancedWarning,
                    Properties.Resources.UseMyOwnCertificate))
            {
                UseCustomCertificate = true;
            }
        }

        public override string Heading => Properties.Resources.ConfigureSecureConnection;

        /// <summary>
        /// The null check covers calls made before DiscoverController has created the subscription;
        /// disposing it stops further RefreshViews calls.
        /// </summary>
        public void DisposeSubscriptions() => _subscriptions?.Dispose();

        public bool IsSecureHmiEnabled
        {
            get => _isSecureHmiEnabled;
            // DiscoverController watches this property's name through OnPropertiesChange, so after
            // discovery a change here calls RefreshViews.
            set => SetField(ref _isSecureHmiEnabled, value);
        }

        public bool UseCustomCertificate
        {
            get => _useCustomCertificate;
            set => SetField(ref _useCustomCertificate, value);
        }

        public CnsSettingsViewModel CnsSettingsViewModel => _cnsSettingsViewModel;

        public CustomCertificateSettingsViewModel CustomCertificateSettingsViewModel => 
            _customCertificateSettingsViewModel;

        public AsyncDelegateCommand UseMyOwnCertificateCommand => _useMyOwnCertificateCommand;

        public DelegateCommand UseCnsCommand => _useCnsCommand;

        public DelegateCommand DisposeSubscriptionsCommand => _disposeSubscriptionsCommand;

        protected override ILoginServiceForInSightController LoginService => 
            _secureConnectionConfigurationService;

        public override async Task Initialize()
        {
            // IPAddress.TryParse fails when Device.Address is a host name rather than a literal
            // address, and such an address is queried normally. On a loopback address the screen
            // reports that secure settings are unavailable and completes with false, so the
            // device is never queried.
            if (IPAddress.TryParse(Device.Address, out var parsedAddress) &&
                IPAddress.IsLoopback(parsedAddress))
            {
                var messageEvent = new InformationalMessageViewModel {Message = Properties.Resources
                    .SecureConnectionSettingsAreNotAvailableDueToNetworkSettings};
                messageEvent.Heading = Heading;
                await Broadcast(messageEvent);
                Complete(false);
            }
            else
            {
                // DiscoverController is started without being awaited, so Initialize returns while
                // the device is still being read.
                await base.Initialize();
                DiscoverController();
            }
        }

        /// <summary>
        /// Example: with secure HMI off this is true whatever the sub-forms hold; with it on and a
        /// custom certificate, only the custom form's IsValid counts; with CNS, only the CNS
        /// form's.
        /// </summary>
        private bool AreSecuritySettingsValid
        {
            get
            {
                if (!IsSecureHmiEnabled)
                    return true;
                if (UseCustomCertificate)
                    return _customCertificateSettingsViewModel.IsValid;
                return _cnsSettingsViewModel.IsValid;
            }
        }

        /// <summary>
        /// In CNS mode the start condition comes from OperationCanStartOnDevice, and in the other
        /// two modes from the base CanDoOperation; in every mode the device must show no error and
        /// the active settings must be valid.
        /// </summary>
        protected override bool CanDoOperation() => 
            ((IsSecureHmiEnabled && !UseCustomCertificate 
                     ? OperationCanStartOnDevice() 
                     : base.CanDoOperation()) &&
             !Device.HasError && AreSecuritySettingsValid);

        /// <summary>
        /// Returns null without writing anything when reading the certificate throws or when the
        /// user rejects a warning about it.
        /// </summary>
        private async Task<InSightControllerSecureConnectionSettings> setCustomCertificate(
            InSightControllerSecureConnectionSettings controller)
        {
            try
            {
                // If GetCertificate or GetIssuedTo throws, the catch below broadcasts the
                // exception message instead.
                var certificate = _customCertificateSettingsViewModel.GetCertificate();
                controller.CustomCertificate = certificate;
                controller.CustomCertificateIssuedTo = _utiltities.GetIssuedTo(certificate.Cert);

                // The secure address is set before the user is asked, so it is already on the
                // settings object even when they decline.
                var error = selectError(controller);
                proceedWithErrorHandling(controller, error);

                // NoErrors passes without a prompt; the two warnings stop the write only if the
                // user answers no.
                if (!await isCertificateAccepted(error, controller.CustomCertificateIssuedTo))
                    return null;
            }
            catch (Exception e)
            {
                var messageEvent = new ErrorMessageViewModel {Message = e.Message};
                messageEvent.Heading = Heading;
                await Broadcast(messageEvent);
                return null;
            }

            // The service call sits outside the try, so its exceptions are not turned into an
            // error message here.
            return await _secureConnectionConfigurationService.SetCustomCertificate(
                controller,
                UserCredentials,
                new Progress<InSightController>(UpdateSecurityOperationStatus),
                _cancelSrc.Token);
        }

        /// <summary>
        /// The secure address is the certificate's issued-to name when it matched the device. When
        /// it did not match, the device IP is used instead.
        /// </summary>
        private void proceedWithErrorHandling(InSightControllerSecureConnectionSettings controller, 
            ConvertWarnings error)
        {
            var customCertificateAdvancedIssuedTo = $"{(error == ConvertWarnings.NoErrors ? (controller.CustomCertificateIssuedTo) : controller.Device.IPAddress.ToString())}";
            controller.SecureAddressForCustomCertificate = customCertificateAdvancedIssuedTo;
        }

        private async Task<bool> isCertificateAccepted(ConvertWarnings issuedToStatus, 
            string issuedTo)
        {
            // NoErrors matches no case and falls through to return true.
            switch (issuedToStatus)
            {
                case ConvertWarnings.CertIsIssuedToAnotherAddress:
                    return await askToProceed(
                        string.Format(Properties.
                                Resources.ConfirmUsingCertificateIssueToAnotherAddress,
                            issuedTo), Properties.Resources.InvalidCertificate);
                case ConvertWarnings.CertIsNullOrEmpty:
                    return await askToProceed(
                        Properties.Resources.ConfirmUsingInvalidCustomCertificate, 
                        Properties.Resources.InvalidCertificate);
            }

            return true;
        }

        /// <summary>
        /// Checks run in order, so an empty or whitespace issued-to name is reported before any
        /// address mismatch.
        /// </summary>
        private ConvertWarnings selectError(InSightControllerSecureConnectionSettings controller)
        {
            if (string.IsNullOrWhiteSpace(controller.CustomCertificateIssuedTo))
                return ConvertWarnings.CertIsNullOrEmpty;
            if (!isCertToMatchDeviceIp(controller.CustomCertificateIssuedTo, controller.Device))
            {
                return ConvertWarnings.CertIsIssuedToAnotherAddress;
            }
            return ConvertWarnings.NoErrors;
        }

        private bool isCertToMatchDeviceIp(string certIssuedTo, DeviceModel device)
        {
            return certIssuedTo.Contains(device.HostName,
                StringComparison.InvariantCultureIgnoreCase) ||
                   certIssuedTo == device.IPAddress.ToString();
        }

        private async Task<InSightControllerSecureConnectionSettings> setCnsCertificate(
            InSightControllerSecureConnectionSettings controller)
        {
            // Cns is built from a plain string, so the password is taken out of its SecureString
            // first.
            controller.Cns = new Cns(CnsSettingsViewModel.Address,
                convertToPlainText(CnsSettingsViewModel.Password));
            // The IP comes from the logged-in controller's network settings, while the host name
            // is whatever the CNS form currently holds.
            controller.SecureDevice = new SecureDevice(
                _loggedInController.Device.NetworkSettings.IPAddress.ToString(),
                CnsSettingsViewModel.HostName);

            return await _secureConnectionConfigurationService.SetCnsCertificate(
                controller,
                UserCredentials,
                new Progress<InSightController>(UpdateSecurityOperationStatus),
                _cancelSrc.Token);
        }

        private async Task<InSightControllerSecureConnectionSettings> disableSecurity(
            InSightControllerSecureConnectionSettings controller)
        {
            return await _secureConnectionConfigurationService
                .DisableSecurity(
                    controller,
                    UserCredentials,
                    new Progress<InSightController>(UpdateSecurityOperationStatus),
                    _cancelSrc.Token);
        }

        private async Task<DeviceModel> restartDevice(INetworkService service,
            InSightControllerSecureConnectionSettings controller)
        {
            // Restart progress goes to Message, unlike the security service calls, which update
            // ProgressStatus.
            return await service.Restart(controller.Device, 
                UserCredentials, new Progress<DeviceModel>(
                (d) => Message = d.OperationStatus), _cancelSrc.Token, false);
        }

        private async Task showError(string error)
        {
            var eventMessage = new ErrorMessageViewModel();
            eventMessage.Message = error;
            eventMessage.Heading = Heading;
            await Broadcast(eventMessage);
        }

        /// <summary>
        /// Same three-way choice as AreSecuritySettingsValid: disabled first, then CNS, then custom
        /// certificate.
        /// </summary>
        private async Task<InSightControllerSecureConnectionSettings> updateSecuritySettings(
            InSightControllerSecureConnectionSettings controller)
        {
            if (!IsSecureHmiEnabled)
                return await disableSecurity(controller);

            if (!UseCustomCertificate)
                return await setCnsCertificate(controller);

            return await setCustomCertificate(controller);
        }

        /// <summary>
        /// Returns the display text of the chosen mode for the completion popup, not an address.
        /// </summary>
        private string setAddressForMessage()
        {
            if (IsSecureHmiEnabled)
            {
                if (!UseCustomCertificate)
                {
                    return Properties.Resources.CNSCertificate;
                }
                return Properties.Resources.CustomCertificate;

            }
            return Properties.Resources.Disabled;
        }

        protected override async Task OperationImplementation(INetworkService service)
        {
            Message = Properties.Resources.SettingTheSecureConnectionConfiguration;

            // The same object is later passed to restartDevice, so the restart targets
            // securitySettings.Device and not the returned settings.
            var securitySettings = new InSightControllerSecureConnectionSettings();
            securitySettings.Device = _loggedInController.Device;
            var updatedSettings = await updateSecuritySettings(securitySettings);

            // A null result, such as the custom path after the user declined or after an error was
            // already broadcast, ends the run without restart or Complete.
            if (updatedSettings == null)
                return;

            if (updatedSettings.Device.OperationError != null)
            {
                await showError(updatedSettings.Device.OperationErrorMessage);
                return;
            }

            // Only in CNS mode; the CA result is reported, but the restart goes ahead whatever it
            // is.
            if (IsSecureHmiEnabled && !UseCustomCertificate)
            {
                var status = await checkForCnsCa();
                await reportError(status);
            }

            var restartedDevice = await restartDevice(service, securitySettings);

            if (restartedDevice.OperationError != null)
            {
                await showError(Properties.Resources.RestartFailedPleaseRestartToCompleteConfiguration);
                return;
            }

            // After a cancelled run the token source is replaced so later operations start
            // uncancelled; Complete is not called.
            if (_cancelSrc.IsCancellationRequested)
            {
                _cancelSrc?.Dispose();
                _cancelSrc = new CancellationTokenSource();
                return;
            }

            // The popup is broadcast on every successful run; setAddressForMessage supplies the
            // mode text.
            await showPopupIfNeeded();
            Complete(true);
        }

        private async Task<WarningOnSettingsUpdate> checkForCnsCa()
        {
            // Outcomes: no download gives CnsCaDownloadFailed, already installed gives None, a
            // declined prompt gives CertIsNotInstalled, and otherwise the registration result
            // picks CnsCaInstalled or CnsCaInstallationFailed.
            var cnsCert = await _cnsUtilities.TryDownloadCnsCaAsync(CnsSettingsViewModel.Address);

            if (cnsCert != null)
            {
                if (_cnsUtilities.CheckCertificateInstalled(cnsCert))
                    return WarningOnSettingsUpdate.None;

                if (await askToProceed(
                    Properties.Resources.ConfirmInstallCnsCa,
                    Properties.Resources.InstallCaTitle))
                {
                    return _cnsUtilities.TryRegisterCertificate(cnsCert)
                        ? WarningOnSettingsUpdate.CnsCaInstalled
                        : WarningOnSettingsUpdate.CnsCaInstallationFailed;
                }
                return WarningOnSettingsUpdate.CertIsNotInstalled;
            }
            return WarningOnSettingsUpdate.CnsCaDownloadFailed;
        }

        private async Task reportError(WarningOnSettingsUpdate status)
        {
            // Only the two failure states show a message; None, CertIsNotInstalled and
            // CnsCaInstalled pass silently.
            switch (status)
            {
                case WarningOnSettingsUpdate.CnsCaDownloadFailed:
                    await showError(Properties.Resources.FailedToDownloadCnsCa);
                    break;
                case WarningOnSettingsUpdate.CnsCaInstallationFailed:
                    await showError(Properties.Resources.FailedToInstallCnsCa);
                    break;
            }
        }

        private async Task showPopupIfNeeded()
        {
                var eventMessage = new InformationalMessageViewModel();
                eventMessage.Message = string.Format(Properties.
                    Resources.DeviceRestartedConnectionSecurityIsSetTo0, setAddressForMessage());
                eventMessage.Heading = Properties.Resources.SecuritySetupComplete;
                await Broadcast(eventMessage);
        }

        /// <summary>
        /// For a yes/no prompt, the Broadcast result is the user's answer.
        /// </summary>
        private async Task<bool> askToProceed(string question, string title)
        {
            var eventMessage = new YesNoPromptViewModel();
            eventMessage.Heading = title;
            eventMessage.Message = question;
            return await Broadcast(eventMessage);
        }

        private async Task<InSightControllerSecureConnectionSettings> readSecuritySettings()
        {
            // Skips the read entirely if a cancellation is already pending.
            if (_cancelSrc.IsCancellationRequested)
                return null;

            Message = Properties.Resources.ReadingDeviceSecuritySettings;
            // The read uses a fresh model from Device.CreateModel rather than the logged-in
            // controller's device, and passes no user credentials.
            var settings = await _secureConnectionConfigurationService.GetSettings(
                new InSightControllerSecureConnectionSettings {Device = Device.CreateModel()},
                new Progress<InSightController>(UpdateSecurityOperationStatus),
                _cancelSrc.Token);

            // A null result and any error other than cancellation both reach the failure message
            // below; a cancellation error returns null without a message.
            if (settings != null && settings.Status.Error == null)
                return settings;

            if (settings != null && ExceptionUtils.IsTaskCancelError(settings.Status.Error))
                return null;

            await showError(string.Format(Properties.Resources.FailedToReadDeviceSecuritySettingsOf0,
                Device.Address));
            return null;
        }

        /// <summary>
        /// The busy indicator covers base initialization and the settings read; a null read
        /// completes the screen with false.
        /// </summary>
        private async void DiscoverController()
        {
            Message = Properties.Resources.DiscoveringDevice;
            using (OperationsInProgressIndicator.CreateOperation())
            {
                await BaseInitialization();
                var controller = await readSecuritySettings();

                if (controller == null)
                {
                    Complete(false);
                }
                else
                {
                    // These assignments happen before the subscription below exists, so loading
                    // the device's values does not count as a user change.
                    IsSecureHmiEnabled = controller.HttpsForWebHmi;
                    UseCustomCertificate = controller.UseCustomCertificate;

                    CnsSettingsViewModel.Initialize(controller.Cns,
                        _loggedInController.Device.NetworkSettings.HostName.ToString());
                    _customCertificateSettingsViewModel.Initialize(controller.CustomCertificate);
                    // CanDoOperation depends on the values just loaded, so the primary command
                    // re-evaluates its state.
                    PrimaryOperationCommand.RaiseCanExecuteChanged();
                }
            }

            // Changes to either mode flag, to either sub-form or to the busy state merge into one
            // Unit stream, and each event calls RefreshViews; the subscription is created even
            // when the read failed.
            _subscriptions = this
                .OnPropertiesChange(nameof(IsSecureHmiEnabled), nameof(UseCustomCertificate))
                .Select(_ => Unit.Default)
                .Merge(_cnsSettingsViewModel.HasChangedStream)
                .Merge(_customCertificateSettingsViewModel.HasChangedStream)
                .Merge(OperationsInProgressIndicator
                    .OnPropertyChanges(nameof(OperationsInProgressIndicator.IsBusy)).
                    Select(_ => Unit.Default))
                .Subscribe(x => RefreshViews());
        }

        /// <summary>
        /// NetworkCredential's Password property returns the SecureString's contents as an ordinary
        /// string; the empty user name plays no part.
        /// </summary>
        private string convertToPlainText(SecureString secureString) =>
            new NetworkCredential(string.Empty, secureString).Password;

        private void RefreshViews()
        {
            // Each change also resets PrimaryOperationStatus to its default, clearing the shown
            // outcome of an earlier run.
            UserHasMadeChange = true;
            PrimaryOperationStatus = default(SingleOperationStatus);
        }

        private void UpdateSecurityOperationStatus(InSightController controller)
        {
            // An error message takes precedence over the normal status text.
            ProgressStatus = controller.Status.Error != null
                ? controller.Status.Error.Message
                : controller.Status.Status;
        }

        /// <summary>
        /// Result of checkForCnsCa, consumed only by reportError.
        /// </summary>
        private enum WarningOnSettingsUpdate
        {
            None,
            CertIsNotInstalled,
            CnsCaDownloadFailed,
            CnsCaInstallationFailed,
            CnsCaInstalled
        }

        /// <summary>
        /// Result of selectError; it decides the secure address and which confirmation
        /// isCertificateAccepted asks for.
        /// </summary>
        private enum ConvertWarnings
        {
            NoErrors,
            CertIsIssuedToAnotherAddress,
            CertIsNullOrEmpty
        }
    }
}
