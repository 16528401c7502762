/*
 * Reads and writes a controller's secure-connection configuration through the controller's socket,
 * using GET and POST requests on fixed paths. Every public operation works on a copy of the
 * caller's settings object, checks its state, opens a session, runs its request inside an
 * error-handling operation that turns exceptions into status errors, closes the session and
 * returns another copy. The read path connects, copies the returned fields, decrypts the password
 * and RSA values and records a secure-mode capability on the device. The three write paths share
 * SetDepsTask, which logs in with the Full user class, and differ only in the delegate that posts
 * the request; PostDeps then interprets the SetSecurityResponse.
 */
using Cognex.CogNamer.Client.Attributes;
using Cognex.Remoting.CogSocket;
using Cognex.Utilities.Sdk.API.Controller.SecureConnectionConfiguration;
using Cognex.Utilities.Sdk.Internal.Encryption.Interfaces;
using Cognex.Utilities.Sdk.Properties;
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Utilities.Sdk.InSightController
{
    /// <summary>
    /// This service provides all methods to manage the security of an InSightController.
    /// </summary>
    public class SecureConnectionConfigurationService : ControllerServicesBase, ISecureConnectionConfigurationService, ILoginServiceForInSightController, IDisposable
    {
        /// <summary>
        /// Secure mode is enabled if the Secure Mode is on.
        /// </summary>
        public const string SecureModeIsEnabledCapabilityId = "SecureModeIsEnabled";
        /// <summary>
        /// The minimum required version of a controller to support secure connection and custom certificate
        /// </summary>
        static readonly Version MinVersionControllerSupport = new Version(2, 1);
        /// <summary>
        /// Each endpoint path is BasePath followed by its own suffix, so changing BasePath moves
        /// all five endpoints together.
        /// </summary>
        private static readonly string BasePath = "<base path>";
        private static readonly string SettingsPath = BasePath + "<settings>";
        private static readonly string SetCustomCertificatePath = BasePath + "<custom certificate>";
        private static readonly string SetCnsAuthPath = BasePath + "<cns authentication>";
        private static readonly string RemoveSecurityPath = BasePath + "<remove security>";
        /// <summary>
        /// Encrypts the RSA key and CNS password before they are posted, and decrypts the same two
        /// fields after a read.
        /// </summary>
        private readonly IEncryptionProvider _defaultEncryption;

        /// <summary>
        /// Gets the secure connection settings from the controller
        /// </summary>
        /// <param name="controller">The controller to retrieve the settings from</param>
        /// <param name="progress">A progress object to report the progress</param>
        /// <param name="cancel">The cancel token</param>
        /// <returns></returns>
        public async Task<InSightControllerSecureConnectionSettings> GetSettings(
            InSightControllerSecureConnectionSettings controller,
            IProgress<InSightController> progress,
            CancellationToken cancel)
        {
            // Working on a copy leaves the caller's object untouched; status and errors from this
            // call build up only on the copy.
            InSightControllerSecureConnectionSettings workingController = controller.Copy() as InSightControllerSecureConnectionSettings;
            controller.Device.UseLogger(Factory);
            // Any error recorded here makes the check below skip the whole read.
            CheckState(workingController);

            // StatusType values are compared by order, so any status at or past Ready allows the
            // read; otherwise the copy is returned with its current status and no request is sent.
            if (workingController.Status.Error is null && workingController.Status.Type >= InSightController.StatusType.Ready)
            {
                await DoConnect(workingController, progress, cancel, true);

                // Connecting can fail without throwing, so the status is checked again before the
                // read is attempted.
                if (workingController.Status.Type >= InSightController.StatusType.Connected)
                {
                    // The handlers run from the socket-specific exception types down to the
                    // catch-all Exception, and each maps to its own read-error message.
                    await CreateOperationWithErrorHandling<InSightControllerSecureConnectionSettings>(workingController, async () =>
                    {
                        await SetDeps(controller, workingController);
                    }).SetErrorOnException<CogSocketErrorResponseReceivedException>(Resources.ErrorReadingTheSecureConnectionConfiguration)
                        .SetErrorOnException<CogSocketSendException>(Resources.UnableToSendRequestToTheDeviceWhileReadingTheSecureConnectionConfiguration)
                        .SetErrorOnException<CogSocketMessageTimeoutException>(Resources.DeviceFailedToRespondWhileReadingTheSecureConnectionConfiguration)
                        .SetErrorOnException<OperationCanceledException>(Resources.ReadingTheSecureConnectionConfigurationWasCancelled)
                        .SetErrorOnException<CogSocketException>(Resources.CommunicationErrorWhileReadingTheSecureConnectionConfiguration)
                        .SetErrorOnException<Exception>(Resources.UnexpectedErrorWhileReadingTheSecureConnectionConfiguration)
                        .ExecuteAndHandleErrorsAsync();
                    // The session is closed only when it reached Connected.
                    await DoClose(workingController, progress, cancel);
                }
            }

            // A second copy is returned, so the caller never holds a reference to the working
            // object.
            return workingController.Copy() as InSightControllerSecureConnectionSettings;
        }

        /// <summary>
        /// Sets the <see cref="InSightControllerSecureConnectionSettings.CustomCertificate" /> into the controller.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="userCredentials">The user credentials.</param>
        /// <param name="progress">A progress object to report the progress.</param>
        /// <param name="cancel">The cancel token.</param>
        /// <returns></returns>
        public async Task<InSightControllerSecureConnectionSettings> SetCustomCertificate(InSightControllerSecureConnectionSettings controller, NetworkCredential userCredentials, IProgress<InSightController> progress, CancellationToken cancel)
        {
            // Builds the request body at call time from the working copy; the certificate and
            // address are sent as they are, while the RSA key is encrypted first.
            Task<object> DepsSetter(InSightControllerSecureConnectionSettings workingController)
            {
                return workingController.Socket.Post(SetCustomCertificatePath, new
                {
                    Certificate = workingController.CustomCertificate.Cert,
                    Rsa = _defaultEncryption.Encrypt(workingController.CustomCertificate.Rsa),
                    Address = workingController.SecureAddressForCustomCertificate
                });
            }

            // Login, error handling, logout and copying are shared with the other write operations
            // through SetDepsTask.
            return await SetDepsTask(controller, userCredentials, progress, cancel, DepsSetter);
        }

        /// <summary>
        /// Sets the Cns authentication.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="userCredentials">The user credentials.</param>
        /// <param name="progress">The progress.</param>
        /// <param name="cancel">The cancel.</param>
        /// <returns></returns>
        public async Task<InSightControllerSecureConnectionSettings> SetCnsCertificate(InSightControllerSecureConnectionSettings controller, NetworkCredential userCredentials, IProgress<InSightController> progress, CancellationToken cancel)
        {
            // Sends the CNS address, the encrypted CNS password and the SecureDevice IP and host
            // name; a null Cns or SecureDevice throws here, inside the error-handling operation
            // that SetDepsTask wraps around PostDeps.
            Task<object> DepsSetter(InSightControllerSecureConnectionSettings workingController)
            {
                return workingController.Socket.Post(SetCnsAuthPath, new
                {
                    address = workingController.Cns.Address,
                    password = _defaultEncryption.Encrypt(workingController.Cns.Password),
                    serialDevice = workingController.SecureDevice.Ip,
                    serialHost = workingController.SecureDevice.HostName
                });
            }

            return await SetDepsTask(controller, userCredentials, progress, cancel, DepsSetter);
        }

        /// <summary>
        /// Disables the security on the controller.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="userCredentials">The user credentials.</param>
        /// <param name="progress">The progress.</param>
        /// <param name="cancel">The cancel.</param>
        /// <returns></returns>
        public async Task<InSightControllerSecureConnectionSettings> DisableSecurity(InSightControllerSecureConnectionSettings controller, NetworkCredential userCredentials, IProgress<InSightController> progress, CancellationToken cancel)
        {
            // Removing security posts to its path with no request body.
            Func<InSightControllerSecureConnectionSettings, Task<object>> taskMethod = workingController => workingController.Socket.Post(RemoveSecurityPath);

            return await SetDepsTask(controller, userCredentials, progress, cancel, taskMethod);
        }

        /// <summary>
        /// Determines whether the specified device supports secure connection.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns></returns>
        public bool Supports(DeviceModel device)
        {
            // Because && binds tighter than ||, the version check applies only to the InSightX8000
            // type. For example, an InSightX8000 at version 2.0 returns false and one at 2.1
            // returns true. InSight7channelLiteNet2 matches at any version, and HasFlag matches
            // any device type whose flags include InSight8xxx.
            return device.CogNamerDeviceType == CogNamerNetworkDeviceType.InSightX8000 && device.Version >= MinVersionControllerSupport ||
                device.CogNamerDeviceType == CogNamerNetworkDeviceType.InSight7channelLiteNet2 ||
                device.CogNamerDeviceType.HasFlag(CogNamerNetworkDeviceType.InSight8xxx);
        }

        /// <summary>
        /// The controller parameter is not read; everything is copied into workingController.
        /// </summary>
        private async Task SetDeps(InSightControllerSecureConnectionSettings controller, InSightControllerSecureConnectionSettings workingController)
        {
            // The as cast gives null when the response is not a SecureConnectionSettings, which
            // leads to the error branch below.
            SecureConnectionSettings a = await workingController.Socket.Get(SettingsPath) as SecureConnectionSettings;
            if (a != null)
            {
                workingController.HttpsForWebHmi = a.HttpsForWebHmi;
                workingController.UseCustomCertificate = a.UseCustomCertificate;
                workingController.CustomCertificate = a.CustomCertificate;
                workingController.Certificate = a.Certificate;
                workingController.Cns = a.Cns;
                workingController.SecureDevice = a.SecureDevice;

                // The password is decrypted in place on the Cns object taken from the response, so
                // the returned settings hold the plain value.
                if (workingController.Cns?.Password != null)
                {
                    workingController.Cns.Password = _defaultEncryption.Decrypt(workingController.Cns.Password);
                }

                // The RSA value is read only to test for null, which guards both a missing
                // CustomCertificate and a missing key.
                string rsa = workingController.CustomCertificate?.Rsa;
                if (rsa != null)
                {
                    workingController.CustomCertificate.Rsa = _defaultEncryption.Decrypt(workingController.CustomCertificate.Rsa);
                }

                // Records whether HTTPS for the web HMI is on as the device's secure-mode
                // capability.
                SecureConnectionConfigurationService.SetCapabilities(workingController.Device as DeviceModel, a);
            }
            else
            {
                // The error is set on workingController, so the copy returned by GetSettings
                // carries this error status.
                SetError(workingController, Resources.NoSecureConnectionConfigurationWasReturnedByTheDevice, InSightController.StatusType.Error);
            }
        }

        private async Task PostDeps(
            InSightControllerSecureConnectionSettings controller,
            InSightControllerSecureConnectionSettings workingController,
            IProgress<InSightController> progress,
            Func<InSightControllerSecureConnectionSettings, Task<object>> setTask)
        {
            // Progress is reported before the request is posted, so a caller sees this step even
            // when the request fails.
            ReportProgress(workingController, progress, Resources.SettingSecureConnectionConfiguration);

            // A response of any other type, or no response, becomes null here and is treated as a
            // rejection.
            var response = await setTask(workingController) as SetSecurityResponse;

            if (response == null || response.IsSuccessful == false)
            {
                // The device's own error message is used when it has one; a null response, or
                // IsSuccessful false with a null ErrorMessage, falls back to the generic
                // not-accepted message.
                SetError(workingController, response?.ErrorMessage ?? Resources.SecureConnectionConfigurationWasNotAcceptedByTheDevice, InSightController.StatusType.Error);
            }
            else
            {
                ReportProgress(workingController, progress, Resources.SecureConnectionConfigurationSet);
                // The success log entry uses the caller's original device and its host name, not
                // the working copy.
                GetLogger(controller.Device as DeviceModel).Log(controller.Device as DeviceModel, "<secure connection configuration set> " + controller.Device.HostName);
            }
        }

        private async Task<InSightControllerSecureConnectionSettings> SetDepsTask(
            InSightControllerSecureConnectionSettings controller,
            NetworkCredential userCredentials,
            IProgress<InSightController> progress,
            CancellationToken cancel,
            Func<InSightControllerSecureConnectionSettings, Task<object>> setTask)
        {
            // Same copy-then-check pattern as GetSettings, so a failed write leaves the caller's
            // object unchanged.
            InSightControllerSecureConnectionSettings workingController = controller.Copy() as InSightControllerSecureConnectionSettings;
            controller.Device.UseLogger(Factory);
            CheckState(workingController);

            var device = controller.Device as DeviceModel;
            // Writes the device's host name, IP address, MAC address and version, plus the working
            // settings in their string form, to the log before any request is made.
            GetLogger(device).Log(device, string.Format("<setting secure connection configuration> {0} {1} {2} {3} {4}",
                device.HostName, device.IPAddress, device.MacAddress, device.VersionString, workingController));

            // Unlike GetSettings there is no Ready check here; only a recorded error stops the
            // write.
            if (workingController.Status.Error is null)
            {
                // Requests the Full user class with the supplied credentials before any write is
                // attempted.
                await DoLogin(workingController, userCredentials, InSightController.UserClass.Full, progress, cancel);

                // Login can fail without throwing, so the write is posted only once the status has
                // reached Connected.
                if (workingController.Status.Type >= InSightController.StatusType.Connected)
                {
                    await CreateOperationWithErrorHandling<InSightControllerSecureConnectionSettings>(workingController, async () =>
                    {
                        await PostDeps(controller, workingController, progress, setTask);
                    })
                        .SetErrorOnException<CogSocketErrorResponseReceivedException>(Resources.SecureConnectionConfigurationWasNotAcceptedByTheDevice)
                        .SetErrorOnException<CogSocketSendException>(Resources.UnableToSendRequestToTheDeviceWhileSettingTheSecureConnectionConfiguration)
                        .SetErrorOnException<CogSocketMessageTimeoutException>(Resources.DeviceFailedToRespondWhileSettingTheSecureConnectionConfiguration)
                        .SetErrorOnException<OperationCanceledException>(Resources.SettingTheSecureConnectionConfigurationWasCancelled)
                        .SetErrorOnException<CogSocketException>(Resources.CommunicationErrorWhileSettingTheSecureConnectionConfiguration)
                        .SetErrorOnException<Exception>(Resources.UnexpectedErrorWhileSettingTheSecureConnectionConfiguration)
                        .ExecuteAndHandleErrorsAsync();
                }

                // Logout runs whenever login was attempted, even if the status never reached
                // Connected or the write failed.
                await DoLogout(workingController, progress, cancel);
            }

            return workingController.Copy() as InSightControllerSecureConnectionSettings;
        }


        /// <summary>
        /// Registers the secure connection setting types with the JsonRemoteSerializer type binder
        /// </summary>
        internal static void RegisterSecureConnectionSettingTypes()
        {
            // Registers the settings type and the nested types used by the requests and responses
            // with the serializer's type-name binder.
            JsonRemoteSerializer.TypeNameBinder.Register(typeof(SecureConnectionSettings));
            JsonRemoteSerializer.TypeNameBinder.Register(typeof(Cognex.Utilities.Sdk.API.Controller.SecureConnectionConfiguration.SecureDevice));
            JsonRemoteSerializer.TypeNameBinder.Register(typeof(Cognex.Utilities.Sdk.API.Controller.SecureConnectionConfiguration.SetSecurityResponse));
            JsonRemoteSerializer.TypeNameBinder.Register(typeof(Cognex.Utilities.Sdk.API.Controller.SecureConnectionConfiguration.Cns));
            JsonRemoteSerializer.TypeNameBinder.Register(typeof(Cognex.Utilities.Sdk.API.Controller.SecureConnectionConfiguration.Certificate));
        }

        /// <summary>
        /// Sets the capabilities.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="secureSettings">The secure settings.</param>
        private static void SetCapabilities(DeviceModel device, SecureConnectionSettings secureSettings)
        {
            // The capability dictionary is created on first use, so a device with no capabilities
            // yet gets a new dictionary.
            if (device.Capabilties is null)
            {
                device.Capabilties = new System.Collections.Generic.Dictionary<string, object>();
            }

            // A null settings object counts as secure mode off.
            bool value = secureSettings?.HttpsForWebHmi ?? false;
            // Adds the key the first time and overwrites it on later reads; for example, a device
            // read twice with HttpsForWebHmi true and then false ends up with the value false.
            if (!device.Capabilties.ContainsKey(SecureConnectionConfigurationService.SecureModeIsEnabledCapabilityId))
            {
                device.Capabilties.Add(SecureConnectionConfigurationService.SecureModeIsEnabledCapabilityId, value);
            }
            else
            {
                device.Capabilties[SecureConnectionConfigurationService.SecureModeIsEnabledCapabilityId] = value;
            }
        }
    }
}
