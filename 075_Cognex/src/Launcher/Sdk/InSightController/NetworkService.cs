/*
 * Determines whether each InSight vision controller in a scan can be reached, which maintenance
 * services it offers, and what it is currently running. ScanDevices starts one task per input
 * device: it resolves the device through CogNamer and applies the result with GetModelFromDevice,
 * then calls ReadServiceInfo. ReadServiceInfo uses one HttpClient to read product info, firmware
 * update status and backup/restore status, in that order, and folds them into the DeviceModel. If
 * no error has been recorded by then, a StateService reads the running project, the connected user
 * and the startup settings. The three HTTP readers return false instead of throwing, and mostly
 * record the cause in model.OperationError. Each reader parses a body only while OperationError is
 * still null, so the order of the calls matters.
 */
namespace Cognex.Launcher.Sdk.InSightController {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Net.NetworkInformation;
    using System.Threading;
    using System.Threading.Tasks;
    using Cognex.Extensions;
    using Cognex.Launcher.Sdk.Http.Internal;
    using Cognex.Launcher.Sdk.Internal;
    using Cognex.Launcher.Sdk.Properties;
    using Newtonsoft.Json;

    /// <summary>
    /// The service class to read service status and update status for InSight Vision Controller's
    /// </summary>
    internal class NetworkService : NetworkServiceBase {
        /// <summary>
        /// True if already checked that the device is OK after performing an update
        /// </summary>
        protected bool _readingInformationAfterUpdate;

        /// <summary>
        /// The JSON settings to use when parsing most network device responses
        /// </summary>
        protected Newtonsoft.Json.JsonSerializerSettings mJsonSettings = new Newtonsoft.Json.JsonSerializerSettings();

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkService"/> class.
        /// </summary>
        /// <param name="factory">The factory object instatiating this object</param>
        /// <param name="trackNetwork">If true track user network interactions</param>
        public NetworkService(Factory factory, bool trackNetwork = false)
            : base(factory, trackNetwork) {
            // Only PC1501 devices are listed as supported by this service, in a one-element array.
            this._supportedTypes = new [] { CogNamer.Client.Attributes.CogNamerNetworkDeviceType.PC1501 };
            // Both converters are registered on the shared settings, so every response parsed in
            // this class can handle IPAddress and IPEndPoint members.
            this.mJsonSettings.Converters.Add(new IPAddressConverter());
            this.mJsonSettings.Converters.Add(new IPEndPointConverter());
        }

        /// <summary>
        /// Cleanup the object
        /// </summary>
        /// <param name="dispose">true if this object is being disposed</param>
        protected override void Disposing(bool dispose) {
        }

        /// <summary>
        /// Scan for devices
        /// </summary>
        /// <param name="devices">Initial list of devices</param>
        /// <param name="progress">Callback providing the progress of the scanning</param>
        /// <param name="cts">Provides the ability to cancel the operation</param>
        /// <param name="userCredentials">Optional credentials to use when reading the device state</param>
        /// <param name="fullScan">True for a complete initial scan of the device</param>
        /// <returns>List of tasks that complete when we are complete</returns>
        public override IEnumerable<Task<DeviceModel>> ScanDevices(
            IEnumerable<DeviceModel> devices,
            IProgress<DeviceModel> progress,
            CancellationToken cts,
            NetworkCredential userCredentials = null,
            bool fullScan = true) {
            // The query is deferred, so nothing starts until the caller enumerates it. Each
            // enumeration starts a fresh Task.Run per device, so enumerating twice scans twice. In
            // every handled failure case a task completes with a DeviceModel instead of faulting.
            return from device in devices
                select Task.Run(async () => {
                    // A new DeviceModel built from the input receives all the updates below.
                    DeviceModel newmodel = new DeviceModel(device);
                    CogNamer.Client.CogNamerDevice cogNamer = null;
                    try {
                        // A Misconfigured device is resolved through the broadcast address instead
                        // of its stored IP; the host name is passed in both cases.
                        cogNamer = await CogNamer.Client.CogNamerListener.ResolveDeviceAsync(
                            newmodel.CurrentState == DeviceModel.State.Misconfigured ? System.Net.IPAddress.Broadcast : newmodel.IPAddress, newmodel.HostName, cts);
                        // A null result means CogNamer did not find the device, so it is reported
                        // as Missing and no HTTP reads are tried.
                        if (cogNamer == null) {
                            newmodel.OperationError = new SdkException(0, Resource.NotFound);
                            newmodel.CurrentState = DeviceModel.State.Missing;
                            newmodel.CurrentStateString = Resources.NotFound__2;
                            return new DeviceModel(newmodel);
                        }
                    } catch (CogNamer.Client.CogNamerException ce)  {
                        // A CogNamer communication failure is logged and reported like a device
                        // that was not found, but with its own error resource.
                        this.GetLogger(null).Log(null, $"CogNamer exception resolving {device.HostName} {device.IPAddress} {device.MacAddress} Exception {ce}");
                        newmodel.OperationError = new SdkException(0, Resource.CogNamerResolveCommunicationError);
                        newmodel.CurrentState = DeviceModel.State.Missing;
                        newmodel.CurrentStateString = Resources.NotFound__2;
                        return new DeviceModel(newmodel);
                    }

                    // Update the network configuration based on the CogNamer entry
                    newmodel = this.GetModelFromDevice(cogNamer, newmodel);
                    // A device whose network scope is Misconfigured is returned as
                    // GetModelFromDevice produced it, skipping all service and state reads.
                    if (newmodel.NetworkScope == DeviceModel.Scope.Misconfigured) {
                        return newmodel;
                    }

                    // Without caller credentials, the service read uses the user name admin with
                    // an empty password.
                    NetworkCredential serviceCredentials = userCredentials ?? new System.Net.NetworkCredential("admin", string.Empty);
                    try {
                        // The progress object passed here is a fresh one that nobody observes, so
                        // service-read progress never reaches the caller. Because
                        // reportStatusError is false, device-side error codes in the status
                        // replies do not become OperationError here.
                        await this.ReadServiceInfo(newmodel, new Progress<DeviceModel>(), cts, false, serviceCredentials, false);
                        // ReadServiceInfo clears both flags when product info cannot be read, and
                        // otherwise sets each flag from its status read; flags that were already
                        // false on entry stay false. With neither service usable, the device
                        // counts as unreachable, and the earlier OperationError becomes the inner
                        // exception.
                        if (!newmodel.UpgradeSupported
                            && !newmodel.BackupRestoreSupported) {
                            newmodel.CurrentState = DeviceModel.State.Missing;
                            newmodel.CurrentStateString = Resource.MissingCommunicationFailure;
                            newmodel.OperationError = new SdkException(2, Resources.UnableToReadTheStatus, newmodel.OperationError);
                        }
                    } catch (System.Threading.Tasks.TaskCanceledException tc) {
                        // Cancellation during the service read ends this device's scan at once
                        // with a cancellation error, skipping the fail-safe check and the state
                        // read.
                        this.GetLogger(null).Log(null, "Network read cancelled ");
                        newmodel.OperationError = new SdkException(0, Resource.ScanWasCancelled, tc);
                        return newmodel;
                    } catch (Exception e) {
                        // Any other failure is only logged; the scan continues to the fail-safe
                        // check and, if no OperationError was recorded, to the state read.
                        this.GetLogger(null).Log(null, $"Unexpected error reading the service information{e}");
                    }

                    // The fail-safe check runs after the service read, so a device in fail-safe
                    // mode ends as Fault even if the service read had marked it Missing.
                    if (cogNamer.InFailSafeMode()) {
                        newmodel.CurrentState = DeviceModel.State.Fault;
                        newmodel.CurrentStateString = Resource.Faulted;
                        return new DeviceModel(newmodel);
                    }

                    // The state read runs only when no earlier step recorded an OperationError;
                    // for example, a device whose two services both failed keeps the Missing state
                    // set above.
                    if (newmodel.OperationError == null) {
                        try {
                            // Each controller update that carries a Device is forwarded to the
                            // caller's progress, so the caller sees intermediate models during the
                            // state read.
                            Action<InSightController> ProgressReporter = (ctrlr) => {
                                if (ctrlr.Device != null) {
                                    progress.Report(ctrlr.Device);
                                }
                            };

                            // The StateService is disposed whether the read succeeds or throws.
                            using (StateService service = new StateService(this.mFactory)) {
                                // Without caller credentials, the state read uses an empty
                                // credential, not the admin credential used for the service read.
                                NetworkCredential stateCredentials = userCredentials ?? new NetworkCredential();
                                // ReadState receives a one-element array: a fresh state that wraps
                                // a new model built from newmodel. WhenAll waits for it, and First
                                // on the next line takes that single result.
                                InSightControllerState[] results = await (ThreadingTaskExtensions.WhenAll(service.ReadState(new InSightControllerState[] { new InSightControllerState() { Device = new DeviceModel(newmodel) } }, stateCredentials, new Progress<InSightController>(ProgressReporter), cts, fullScan)));
                                InSightControllerState state = results.First();
                                newmodel.CurrentlyRunningProjectOrJob = state.CurrentProjectPath;
                                // Connection details are copied only when the controller reports a
                                // primary connection; otherwise the user fields keep their earlier
                                // values.
                                if (state.PrimaryConnection != null) {
                                    newmodel.User = state.PrimaryConnection.User;
                                    newmodel.UserLocation = state.PrimaryConnection.UserLocation;
                                    newmodel.UserLocationAddress = state.PrimaryConnection.Address;
                                    // A client of type User maps to LocalUser; every other client
                                    // type counts as RemoteUser.
                                    newmodel.CurrentUserUse = state.PrimaryConnection.Client == InSightControllerClientType.User ? DeviceModel.UsageType.LocalUser : DeviceModel.UsageType.RemoteUser;
                                }

                                // The state read decides the final State and its text, replacing
                                // whatever the service read had set, such as Maintenance.
                                newmodel.CurrentState = state.Device.CurrentState;
                                newmodel.CurrentStateString = state.Device.CurrentStateString;
                                // Startup, capacity and capability fields are taken only on a full
                                // scan; a quicker rescan leaves their previous values in place.
                                if (fullScan) {
                                    newmodel.MaxConnectedDevices = state.Device.MaxConnectedDevices;
                                    newmodel.Capabilties = state.Device.Capabilties;
                                    newmodel.StartupInRunOrOnline = state.Startup == InSightControllerStartupMode.Run;
                                    newmodel.StartupProjectOrJob = state.StartupProject;
                                }
                            }
                        } catch (System.Threading.Tasks.TaskCanceledException tc) {
                            // Cancellation during the state read records the error but still
                            // returns the model with its last known state.
                            this.GetLogger(null).Log(null, "Network read cancelled ");
                            newmodel.OperationError = new SdkException(0, Resource.ScanWasCancelled, tc);
                        } catch (SdkException ex) {
                            // An SdkException from the state read marks the device Missing but
                            // leaves OperationError unset; the exception goes only to the log.
                            newmodel.CurrentState = DeviceModel.State.Missing;
                            newmodel.CurrentStateString = Resource.MissingCommunicationFailure;
                            this.GetLogger(null).Log(null, $"Error scanning {newmodel.HostName} Ex: {ex}");
                        } catch (Exception ex) {
                            // Any other failure is handled the same way as an SdkException.
                            newmodel.CurrentState = DeviceModel.State.Missing;
                            newmodel.CurrentStateString = Resource.MissingCommunicationFailure;
                            this.GetLogger(null).Log(null, $"Unexpected error reading while scanning {newmodel.HostName} Exception {ex}");
                        }
                    }

                    return newmodel;
                });
        }

        /// <summary>
        /// Reads the service information for this device.
        /// </summary>
        /// <param name="model">The model to update</param>
        /// <param name="progress">The progress reporter</param>
        /// <param name="cts">The cancellation token</param>
        /// <param name="readAll">True to read all status information. False to read only enough information to determine if anything changed since previous read.</param>
        /// <param name="userCredentials">If not null credentials to use for the reads.</param>
        /// <param name="reportStatusError">Report status error</param>
        /// <returns> A task representing the operation </returns>
        protected override async Task ReadServiceInfo(DeviceModel model, IProgress<DeviceModel> progress, CancellationToken cts, bool readAll = false, NetworkCredential userCredentials = null, bool reportStatusError = false) {
            userCredentials = this.GetUserCredentials(userCredentials);
            // A link-local address gets a reboot reconnect delay of 60 seconds instead of 35, as
            // the log line states.
            if (model.HasLinkLocalAddress) {
                this.GetLogger(model).Log(model, "Controller has a link local IP for increasing the timeout to 60sec");
                model.RebootReconnectDelay = 60;
            } else {
                model.RebootReconnectDelay = 35;
            }

            // Problems are collected here and stored together at the end, apart from the single
            // OperationError that the three readers use.
            List<SdkException> problems = new List<SdkException>();
            // Nothing is read unless both flags are already true on entry. If either is false,
            // both keep their values, no problem is added and OperationErrorList is left
            // unchanged.
            if (model.BackupRestoreSupported && model.UpgradeSupported) {
                // One HttpClient serves all three requests and is disposed afterwards;
                // DetectionTimeout applies to each request separately.
                using (HttpClient wc = new HttpClient()) {
                    wc.Timeout = DetectionTimeout;
                    // The status reads run only when product info was read; otherwise the else
                    // branch marks both services unavailable.
                    if (await this.GetProductInfo(wc, model, cts)) {
                        // UpgradeSupported now shows whether the firmware status endpoint answered
                        // with a parsable body, whatever its earlier value was.
                        model.UpgradeSupported = await this.GetFirmwareUpdateStatus(wc, model, cts, reportStatusError);
                        if (!model.UpgradeSupported) {
                            problems.Add(new SdkException(0, Resource.UnableToUpdateServiceNotAvailable));
                        }

                        if (model.UpgradeSupported) {
                            // With the service available, an Error state is always a problem, but
                            // an Unknown state is one only while _readingInformationAfterUpdate is
                            // false. For example, Unknown with the flag false gives UnableToUpdate
                            // followed by NotSupportedInTheCurrentState, while Error gives
                            // UnableToUpdate followed by ErrorOccurredOnTheDevice.
                            if (model.LastFirmwareUpdateState.State == FirmwareUpdateStates.Error
                                || (model.LastFirmwareUpdateState.State == FirmwareUpdateStates.Unknown && !this._readingInformationAfterUpdate)) {
                                problems.Add(new SdkException(0, Resources.UnableToUpdate + (model.LastFirmwareUpdateState.State == FirmwareUpdateStates.Unknown ? Resources.NotSupportedInTheCurrentState : Resources.ErrorOccurredOnTheDevice)));
                            }
                        }

                        // GetBackupRestoreStatus also stops before parsing when OperationError is
                        // already set. An error left by the firmware read therefore makes
                        // backup/restore look unavailable, for example a device error code
                        // recorded when reportStatusError is true.
                        model.BackupRestoreSupported = await this.GetBackupRestoreStatus(wc, model, cts, reportStatusError);
                        if (!model.BackupRestoreSupported) {
                            problems.Add(new SdkException(0, Resource.UnableToBackupOrRestoreServiceNotAvailable));
                        }

                        if (model.BackupRestoreSupported) {
                            // Unlike the firmware check, both Error and Unknown are left out of
                            // the problem list while _readingInformationAfterUpdate is true.
                            if (model.LastBackupRestoreState.State == BackupRestoreStates.Error
                                || model.LastBackupRestoreState.State == BackupRestoreStates.Unknown) {
                                if (!this._readingInformationAfterUpdate) {
                                    problems.Add(new SdkException(0, Resources.UnableToBackupOrRestore + (model.LastBackupRestoreState.State == BackupRestoreStates.Unknown ? Resources.NotSupportedInTheCurrentState : Resources.ErrorOccurredOnTheDevice)));
                                }
                            }
                        }

                        // This is set once product info has been read, however the two status
                        // reads went.
                        model.InformationReadFromServices = true;
                        // An active firmware update puts the device into Maintenance and names the
                        // user running it; an active update is any state other than UpdateAllowed,
                        // Unknown, NoUpdates and Error. This check takes precedence over the
                        // backup/restore check below.
                        if (model.LastFirmwareUpdateState != null
                            && model.LastFirmwareUpdateState.State != FirmwareUpdateStates.UpdateAllowed
                            && model.LastFirmwareUpdateState.State != FirmwareUpdateStates.Unknown
                            && model.LastFirmwareUpdateState.State != FirmwareUpdateStates.NoUpdates
                            && model.LastFirmwareUpdateState.State != FirmwareUpdateStates.Error) {
                            model.CurrentState = DeviceModel.State.Maintenance;
                            model.CurrentUserUse = DeviceModel.UsageType.Maintenance;
                            model.User = model.LastFirmwareUpdateState.User;
                            model.UserLocation = model.LastFirmwareUpdateState.UserLocation;
                        } else if (model.LastBackupRestoreState != null
                                    && model.LastBackupRestoreState.State != BackupRestoreStates.Allowed
                                    && model.LastBackupRestoreState.State != BackupRestoreStates.Unknown
                                    && model.LastBackupRestoreState.State != BackupRestoreStates.BackupReady
                                    && model.LastBackupRestoreState.State != BackupRestoreStates.CreatingBackup
                                    && model.LastBackupRestoreState.State != BackupRestoreStates.Error) {
                            // Reached only when the firmware state is idle or null. A
                            // backup/restore state outside Allowed, Unknown, BackupReady,
                            // CreatingBackup and Error also means Maintenance, so CreatingBackup
                            // alone does not.
                            model.CurrentState = DeviceModel.State.Maintenance;
                            model.CurrentUserUse = DeviceModel.UsageType.Maintenance;
                            model.User = model.LastBackupRestoreState.User;
                            model.UserLocation = model.LastBackupRestoreState.UserLocation;
                        }
                    } else {
                           // Product info could not be read, so both services are marked
                           // unavailable and one problem is recorded for each. The OperationError
                           // set by GetProductInfo stays on the model.
                           model.BackupRestoreSupported = false;
                           model.UpgradeSupported = false;
                           problems.Add(new SdkException(0, Resources.UnableToUpdateCanNotReadTheDevice));
                           problems.Add(new SdkException(0, Resources.UnableToBackupOrRestoreCanNotReadTheDevice));
                     }
                }
            }

            // An empty list leaves any earlier OperationErrorList on the model untouched instead
            // of clearing it.
            if (problems.Any()) {
                model.OperationErrorList = problems.ToArray();
            }
        }

        /// <summary>
        /// Reads the product info
        /// </summary>
        /// <param name="wc">The web client through which to do the update.</param>
        /// <param name="model">The model.</param>
        /// <param name="cts">The cancellation token source.</param>
        /// <returns>A Task representing the operation. If valid productinfo was read returned true.</returns>
        protected async Task<bool> GetProductInfo(HttpClient wc, DeviceModel model, CancellationToken cts) {
            try {
                // Product info is requested over plain HTTP (secure: false) from the ProductInfo
                // endpoint.
                var respMsg = await wc.GetAsync(this.CreateUrl(model, UrlEndPoints.ProductInfo, secure: false), cts);
                // CheckResponse sets OperationError only for a failure status. An error already on
                // the model therefore also makes this method return false, even after a successful
                // response.
                this.CheckResponse(respMsg, model);

                if (model.OperationError == null) {
                    string localValue = await respMsg.Content.ReadAsStringAsync();
                    // An empty body is thrown as an SdkException, which the catch below stores as
                    // OperationError before the method returns false.
                    if (string.IsNullOrEmpty(localValue)) {
                        this.GetLogger(model).Log(model, "Get productinfo returned null");
                        throw new SdkException(0, Resources.UnableToReadTheDeviceConfiguration);
                    }

                    ProductInfo productInfo = JsonConvert.DeserializeObject<ProductInfo>(localValue, this.mJsonSettings);
                    model.VersionDescription = productInfo.Description;
                    model.VersionString = productInfo.VersionStr;
                    model.VersionMetaInfo = productInfo.Meta;
                    // The model name from system/info replaces the one from CogNamer; a difference
                    // is only logged when LogReadInfo is on.
                    if (this.LogReadInfo && model.Model != productInfo.Model) {
                        this.GetLogger(model).Log(model, "The model reported through system/info '{0}' was different than the one reported through CogNamer '{1}'. Using the one from system/info", productInfo.Model, model.Model);
                    }

                    model.Model = productInfo.Model;
                    Version minVersion;
                    if (Package.TryStringToVersion(productInfo.MinVersion, out minVersion)) {
                        if (model.MinVersion == null) {
                            model.MinVersion = minVersion;
                        } else {
                            if (model.MinVersion != minVersion) {
                                if (this.LogReadInfo) {
                                    this.GetLogger(model).Log(model, "The min version reported through system/info '{0}' was different than the one reported through CogNamer '{1}'. Using the one from system/info", minVersion, model.MinVersion);
                                }

                                model.MinVersion = minVersion;
                            }
                        }
                    } else {
                        this.GetLogger(model).Log(model, "Unable to parse the min version reported through system/info");
                        if (model.MinVersion == null) {
                            this.GetLogger(model).Log(model, "Assuming a min version of 0.0.0.0");
                            model.MinVersion = new Version(0, 0, 0, 0);
                        }
                    }

                    // ParseProductId fills further model fields from the product ID; returning
                    // true tells ReadServiceInfo to go on with the status reads.
                    this.ParseProductId(model, productInfo.ProductID);
                    return true;
                }

                // Returning false without a new exception means CheckResponse recorded an error,
                // or an error was already set.
                return false;
            } catch (HttpRequestException e) {
                this.GetLogger(model).Log(model, $"Web Exception getting ProductInfo\n{e}");

                // A request failure that wraps a WebException uses that exception's message;
                // otherwise a generic communication error is used. In both cases the original
                // exception is kept as the inner exception.
                if (e.InnerException is WebException webex) {
                    model.OperationError = new SdkException(0, webex.Message, e);
                } else {
                    model.OperationError = new SdkException(0, Resources.CommunicationErrorOccurred, e);
                }

                return false;
            } catch (TaskCanceledException tc) {
                // HttpClient raises TaskCanceledException both for its Timeout and for token
                // cancellation; both cases go to HandleTaskCanceledException along with the token.
                this.HandleTaskCanceledException(model, cts, tc, Resources.ReadingTheProductInformationWasCancelled);
                return false;
            } catch (SdkException ex) {
                // SdkExceptions, including the empty-body one above, are stored as they are.
                model.OperationError = ex;
                return false;
            } catch (Exception ex) {
                this.GetLogger(model).Log(model, "Unexpected exception reading the ProductInfo Error {0}", ex);
                // Any other exception, for example a JSON parse error, is logged and replaced by a
                // generic error with no inner exception.
                model.OperationError = new SdkException(0, Resources.UnexpectedErrorReadingTheDeviceInformation);
                return false;
            }
        }

        /// <summary>
        /// Reads the firmware update status
        /// </summary>
        /// <param name="wc">The web client through which to do the update.</param>
        /// <param name="model">The model.</param>
        /// <param name="cts">The cancellation token source.</param>
        /// <param name="reportStatusError">Specifies if want to report status error</param>
        /// <returns>A Task representing the operation. If the firmware update service is available returned true.</returns>
        protected async Task<bool> GetFirmwareUpdateStatus(HttpClient wc, DeviceModel model, CancellationToken cts, bool reportStatusError) {
            try {
                FirmwareUpdateState localValue = new FirmwareUpdateState();
                var response = await wc.GetAsync(this.CreateUrl(model, UrlEndPoints.FirmwareUpdateStatus, secure: false), cts);
                this.CheckResponse(response, model);

                if (model.OperationError == null) {
                    var stringContent = await response.Content.ReadAsStringAsync();
                    // A body that deserializes to null is reported as an invalid response, and the
                    // service counts as unavailable.
                    localValue = JsonConvert.DeserializeObject<FirmwareUpdateState>(stringContent, this.mJsonSettings);
                    model.LastFirmwareUpdateState = localValue;
                    if (model.LastFirmwareUpdateState == null) {
                        model.OperationError = new SdkException(0, Resources.InvalidResponseFromDevice);
                        return false;
                    }

                    // Device-side error codes become OperationError only when reportStatusError is
                    // true. A null or zero code counts as no error, and the method still returns
                    // true because the service answered.
                    if (reportStatusError) {
                        if (model.LastFirmwareUpdateState.Error != null && model.LastFirmwareUpdateState.Error != 0) {
                            model.OperationError = ErrorCodeToException.CreateFromErrorCode(model.LastFirmwareUpdateState.Error ?? 0);
                        }
                    }

                    // Each reported camera becomes a DeviceModel, ordered by HostName, which holds
                    // the camera ID as text. The ordering is therefore by string: IDs 2 and 10
                    // come out as 10 then 2. The query is built here and is not materialized in
                    // this method. Without camera data, ConnectedDevices becomes an empty list.
                    if (model.LastFirmwareUpdateState.CameraUpdate != null) {
                        model.ConnectedDevices = model
                            .LastFirmwareUpdateState
                            .CameraUpdate
                            .Select(cam => this.CreateConnectedCamera(cam))
                            .OrderBy(cam => cam.HostName);
                    } else {
                        model.ConnectedDevices = new List<DeviceModel>();
                    }

                    return true;
                }

                return false;
            } catch (HttpRequestException e) {
                this.GetLogger(model).Log(model, $"Web Exception getting Firmware Update Status\n{e}");

                // Request failures map to OperationError the same way as in GetProductInfo.
                if (e.InnerException is WebException webex) {
                    model.OperationError = new SdkException(0, webex.Message, e);
                } else {
                    model.OperationError = new SdkException(0, Resources.CommunicationErrorOccurred, e);
                }

                return false;
            } catch (TaskCanceledException tc) {
                this.HandleTaskCanceledException(model, cts, tc, Resources.ReadingTheFirmwareUpdateStatusWasCancelled);
                return false;
            } catch (Exception ex) {
                this.GetLogger(model).Log(model, $"Failure getting status\n{ex}");
                // Parse errors and other unexpected failures are logged and reported as a generic
                // status read error.
                model.OperationError = new SdkException(0, Resources.UnexpectedErrorReadingTheDeviceStatus);
                return false;
            }
        }

        /// <summary>
        /// Converts a CameraUpdateStatus to a DeviceModel
        /// </summary>
        /// <param name="cam">The CameraUpdateStatus object to convert</param>
        /// <returns>Return the camera, but in DeviceModel form</returns>
        private DeviceModel CreateConnectedCamera(CameraUpdateStatus cam) {
            // Missing values fall back to defaults: a null CameraId gives the host name 0, a null
            // or zero Error means no OperationError, and a null Percent gives progress 0.
            // MacAddress starts empty and is replaced only when the camera's MAC text parses.
            DeviceModel model = new DeviceModel {
                HostName = (cam.CameraId ?? 0).ToString(),
                OperationError = (cam.Error ?? 0) == 0 ? null : ErrorCodeToException.CreateFromErrorCode(cam.Error ?? 0),
                OperationProgress = cam.Percent ?? 0,
                VersionString = cam.Version,
                Model = cam.Model,
                SerialNumber = cam.SerialNumber,
                MacAddress = string.Empty
            };

            PhysicalAddress id;
            // On a successful parse, both the text formatted with the '-' character and the
            // numeric form are stored; otherwise MacAddressLong keeps its default.
            if (NetworkExtensions.TryParseMacId(cam.MacAddress, out id)) {
                model.MacAddress = id.Format('-', false);
                model.MacAddressLong = id.ToLong();
            }

            // The product ID fills the remaining fields in the same way as for the controller
            // itself.
            this.ParseProductId(model, cam.ProductId);
            return model;
        }

        /// <summary>
        /// Reads if backup / restore service is available
        /// </summary>
        /// <param name="wc">The web client through which to do the update.</param>
        /// <param name="model">The model.</param>
        /// <param name="cts">The cancellation token source.</param>
        /// <param name="reportStatusError">Specifies if want to report status error</param>
        /// <returns>A Task representing the operation. If the backup / restore service is available returned true.</returns>
        protected async Task<bool> GetBackupRestoreStatus(HttpClient wc, DeviceModel model, CancellationToken cts, bool reportStatusError = true) {
            try {
                // As in the other readers, the body is parsed only if OperationError is null after
                // CheckResponse.
                var response = await wc.GetAsync(this.CreateUrl(model, UrlEndPoints.BackupStatus, secure: false), cts);
                this.CheckResponse(response, model);

                if (model.OperationError == null) {
                    var stringContent = await response.Content.ReadAsStringAsync();
                    // A body that deserializes to null is an invalid response, and backup/restore
                    // is reported unavailable.
                    BackupRestoreState restoreState = JsonConvert.DeserializeObject<BackupRestoreState>(stringContent, this.mJsonSettings);
                    model.LastBackupRestoreState = restoreState;
                    if (model.LastBackupRestoreState == null) {
                        model.OperationError = new SdkException(0, Resources.InvalidResponseFromDevice);
                        return false;
                    }

                    // reportStatusError defaults to true here, unlike in the firmware reader, but
                    // ReadServiceInfo always passes its own value. A non-zero code is logged and
                    // turned into OperationError, yet the method still returns true.
                    if (reportStatusError) {
                        if ((model.LastBackupRestoreState.Error ?? 0) != 0) {
                            this.GetLogger(model).Log(model, $"Error from controller: {model.LastBackupRestoreState.Error}");
                            model.OperationError = ErrorCodeToException.CreateFromErrorCode(model.LastBackupRestoreState.Error ?? 0);
                        }
                    }

                    return true;
                }

                return false;
            } catch (HttpRequestException e) {
                this.GetLogger(model).Log(model, $"Web Exception getting Backup/Restore Status\n{e}");

                if (e.InnerException is WebException webex) {
                    // The WebException message is used when one is wrapped, as in the other
                    // readers.
                    model.OperationError = new SdkException(0, webex.Message, e);
                } else {
                    model.OperationError = new SdkException(0, Resources.CommunicationErrorOccurred, e);
                }

                return false;
            } catch (TaskCanceledException tc) {
                this.HandleTaskCanceledException(model, cts, tc, Resources.ReadingTheBackuprestoreStatusWasCancelled);
                return false;
            } catch (Exception ex)  {
                this.GetLogger(model).Log(model, $"Failure getting status\n{ex}");
                // Unexpected failures, including JSON parse errors, get a message specific to
                // backup and restore.
                model.OperationError = new SdkException(0, Resources.UnexpectedErrorReadingTheBackupAndRestoreStatus);
                return false;
            }
        }

        /// <summary>
        /// Checks the response.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <param name="model">The model.</param>
        private void CheckResponse(HttpResponseMessage response, DeviceModel model) {
            // Only a non-success status code changes the model; a success leaves any existing
            // OperationError in place.
            if (!response.IsSuccessStatusCode) {
                // Gateway timeout, bad gateway and not found are all treated as the device not
                // answering, with error code 0.
                if (response.StatusCode == System.Net.HttpStatusCode.GatewayTimeout ||
                    response.StatusCode == System.Net.HttpStatusCode.BadGateway ||
                    response.StatusCode == System.Net.HttpStatusCode.NotFound) {
                    this.GetLogger(model).Log(model, $"Timeout error {response.StatusCode}");
                    model.OperationError = new SdkException(0, Resources.NoResponseFromDevice);
                    return;
                }

                this.GetLogger(model).Log(model, "Unexpected web error, protocol Error {0}", response.StatusCode);
                // Any other failure status becomes the error code: for example, 401 Unauthorized
                // gives code 401 with the protocol error message.
                model.OperationError = new SdkException((int)response.StatusCode, Resources.UnexpectedProtocolError);
                return;
            }
        }
    }
}
