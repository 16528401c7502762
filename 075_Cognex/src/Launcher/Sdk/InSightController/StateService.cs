/*
 * Reads the live state of In-Sight controllers and writes their run mode and startup settings,
 * over each controller's socket. Each public method lazily builds one Task.Run per controller, so
 * nothing runs until the caller enumerates the result. Enumerating it twice starts a second set of
 * tasks. Every task works on a copy of its controller. It skips controllers whose checked status
 * already carries an error, wraps the socket calls in connect/close or login/logout, records
 * failures through SetError, and returns a fresh copy. RegisterTypes binds the wire type names to
 * the nested payload classes that the reads pattern-match against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Launcher.Sdk.Internal;
using Cognex.Launcher.Sdk.Properties;
using Cognex.Remoting.CogSocket;
using Newtonsoft.Json;
using JsonSerializer = Cognex.Remoting.CogSocket.JsonSerializer;

namespace Cognex.Launcher.Sdk.InSightController
{
    /// <summary>
    /// Talks to controllers only through each state object's Socket and the connect, login and
    /// logout helpers from ServicesBase, built from the injected factory.
    /// </summary>
    public class StateService : ServicesBase, IStateServiceForInSightController, ILoginServiceForInSightController, IDisposable
    {
        public StateService(Factory factory) : base(factory) { }

        /// <summary>
        /// Yields one task per controller that connects, reads the operating mode, connection list,
        /// API version and project path, and, when fullRead is true, also the startup settings and
        /// licensed features. Each task completes with a copy of the updated state rather than
        /// throwing, because every exception is turned into an error status. The given credentials
        /// are not passed to any call here.
        /// </summary>
        public IEnumerable<Task<InSightControllerState>> ReadState(IEnumerable<InSightControllerState> controllers, NetworkCredential userCredentials, IProgress<InSightController> progress, CancellationToken cancel, bool fullRead = false)
        {
            return controllers.Select(controller =>
            {
                // Creates new tasks. 
                return Task.Run(async () =>
                {
                    // The work happens on a copy so the caller's object is not changed by the
                    // task. The logger, however, is attached to the original controller's device.
                    InSightControllerState workingController = controller.Copy() as InSightControllerState;
                    controller.Device.UseLogger(_factory);

                    // Skip devices with a preset error.
                    CheckState(workingController);
                    // Only controllers with no error and a status of at least Connected are
                    // contacted. Any others are returned as copies without a round trip.
                    if (workingController.Status.Error == null && workingController.Status.Type >= InSightController.StatusType.Connected)
                    {
                        // Available is the state left in place if connecting succeeds but login is
                        // never reached, or if a socket failure is caught below.
                        workingController.Device.CurrentState = DeviceModel.State.Available;

                        try
                        {
                            await DoConnect(workingController, progress, cancel);

                            // DoConnect may leave the status below LoggedIn without throwing. In
                            // that case all reads are skipped and the task goes straight to
                            // DoClose.
                            if (workingController.Status.Type >= InSightController.StatusType.LoggedIn)
                            {
                                // Get state
                                ReportProgress(workingController, progress, Resources.ReadingTheDeviceState);
                                cancel.ThrowIfCancellationRequested();
                                // The result is unboxed to long, so a boxed value of any other
                                // numeric type throws InvalidCastException, which the general
                                // catch below turns into the Error state. Codes 0, 1 and -2 map to
                                // Program, Run and Booting, and anything else maps to Unknown.
                                switch ((long)await workingController.Socket.GetAsync("System/mode", cancel))
                                {
                                    case 0:
                                        workingController.Device.CurrentState = DeviceModel.State.Program;
                                        workingController.Device.CurrentStateString = Resources.Program;
                                        break;

                                    case 1:
                                        workingController.Device.CurrentState = DeviceModel.State.Run;
                                        workingController.Device.CurrentStateString = Resources.Run;
                                        break;

                                    case -2:
                                        workingController.Device.CurrentState = DeviceModel.State.Booting;
                                        workingController.Device.CurrentStateString = Resources.Booting;
                                        break;

                                    default:
                                        workingController.Device.CurrentState = DeviceModel.State.Unknown;
                                        workingController.Device.CurrentStateString = Resources.Unknown;
                                        break;
                                }
                                // The localized text set in the switch is replaced here by the
                                // enum's name, so the display string ends up matching
                                // CurrentState.
                                workingController.Device.CurrentStateString = workingController.Device.CurrentState.ToString();

                                // Get connections
                                ReportProgress(workingController, progress, Resources.ReadingCurrentConnections);
                                cancel.ThrowIfCancellationRequested();
                                // The `as` cast yields null both for a missing reply and for a
                                // reply that is not an object array. Both cases go to the
                                // empty-list branch, so the connections are always set.
                                var connections = (await workingController.Socket.GetAsync("System/connections", cancel)) as object[];
                                if (connections == null)
                                {
                                    workingController.SetConnections(new List<InSightController.ConnectionInformation>());
                                }
                                else
                                {
                                    // OfType silently drops any element that did not deserialize
                                    // as ConnectionInfo. For example, a reply of three objects
                                    // with one unknown type yields two connections.
                                    var arrayOfObjects = connections.OfType<ConnectionInfo>();
                                    var arrayOfConnections = arrayOfObjects.Select(
                                           ci => new InSightController.ConnectionInformation
                                           {
                                               Client = ci.clientType,
                                               Location = ci.clientLocation,
                                               Address = ci.ipAddrStr,
                                               Version = ci.version
                                           }).ToList();
                                    workingController.SetConnections(arrayOfConnections);
                                }

                                ReportProgress(workingController, progress, Resources.ReadCurrentProject);
                                cancel.ThrowIfCancellationRequested();

                                // A controller error reply for the API version is tolerated and
                                // does not abort the read. Timeouts and send failures still reach
                                // the outer handlers.
                                try
                                {
                                    workingController.Device.ApiVersion =
                                        (await workingController.Socket.GetAsync("System/minClientVersion", cancel)) as string;
                                }
                                catch (CogSocketErrorResponseReceivedException)
                                {
                                    workingController.CurrentProjectPath = null;
                                }

                                cancel.ThrowIfCancellationRequested();


                                ReportProgress(workingController, progress, Resources.ReadingAPIVersion);
                                try
                                {
                                    // The project path is read as a string. Any error reply from
                                    // the controller leaves it null instead of failing the whole
                                    // state read.
                                    workingController.CurrentProjectPath =
                                        (await workingController.Socket.GetAsync("Project/Meta/General/HintPath", cancel)) as string;
                                }
                                catch (CogSocketErrorResponseReceivedException)
                                {
                                    workingController.CurrentProjectPath = null;
                                }

                                ReportProgress(workingController, progress, Resources.TheCurrentStateOfTheDeviceHasBeenRead);

                                if (fullRead)
                                {
                                    // Get Startup - Operating mode & project
                                    ReportProgress(workingController, progress, Resources.ReadingTheStartupSettings);
                                    cancel.ThrowIfCancellationRequested();
                                    // If the reply is not a StartupProjectSettings, the startup
                                    // fields keep the values they already had on the copy.
                                    if (await workingController.Socket.Get("/System/StartupProject/settings").WithWaitCancellation(cancel) is StartupProjectSettings startupSettings)
                                    {
                                        // Only mode 1 is read as Run, and every other value,
                                        // including an unexpected one, is read as Program.
                                        workingController.Startup = startupSettings.StartupMode == 1 ? InSightControllerStartupMode.Run : InSightControllerStartupMode.Program;
                                        workingController.Device.StartupInRunOrOnline = (workingController.Startup == InSightControllerStartupMode.Run);
                                        workingController.StartupProject = startupSettings.ProjectPath;
                                        workingController.Device.StartupProjectOrJob = workingController.StartupProject;
                                    }
                                    ReportProgress(workingController, progress, Resources.TheStartupSettingsHaveBeenRead);

                                    // Read api version again...
                                    try 
                                    {
                                        // This is a second API version read, using the non-async
                                        // Get form. Any failure here clears the version to an
                                        // empty string rather than keeping the earlier value.
                                        workingController.Device.ApiVersion =
                                            (await workingController.Socket.Get("/System/minClientVersion").WithWaitCancellation(cancel)) as string;
                                    }
                                    catch
                                    {
                                        // Ignore this as the get minClientVersion seems to fail when we are not logged in.
                                        workingController.Device.ApiVersion = string.Empty;
                                    }

                                    // Read features of the device and if its a camera then stick in the device manager.
                                    if (await workingController.Socket.Get("/System/Licensing/Controller").WithWaitCancellation(cancel) is LicencedFeatures features)
                                    {
                                        // The maximum is reset and the capability map is rebuilt
                                        // before filling them, so stale values from a previous
                                        // read never survive. If neither the Designer nor the
                                        // Profiler flag is set, the supported maximum stays 0 and
                                        // Device.MaxConnectedDevices is not touched.
                                        workingController.MaxConnectedDevicesSupported = 0;
                                        workingController.Device.Capabilties = new Dictionary<string, dynamic>();
                                        // Only non-zero limits become capabilities. For example,
                                        // maxCameras 4 with no profiler limit gives just
                                        // SupportedCameras = 4.
                                        if (features.MaximumCameras != 0) workingController.Device.Capabilties.Add("SupportedCameras", features.MaximumCameras);
                                        if (features.MaximumDisplacementSensors != 0) workingController.Device.Capabilties.Add("SupportedDisplacementSensors", features.MaximumDisplacementSensors);
                                        // Designer is checked first, so if both flags are true the
                                        // camera limit wins over the displacement sensor limit.
                                        if (workingController.RunningDesigner)
                                        {
                                            workingController.Device.MaxConnectedDevices = workingController.MaxConnectedDevicesSupported = features.MaximumCameras;
                                        }
                                        else if (workingController.RunningProfiler)
                                        {
                                            workingController.Device.MaxConnectedDevices = workingController.MaxConnectedDevicesSupported = features.MaximumDisplacementSensors;
                                        }
                                    }
                                    ReportProgress(workingController, progress, Resources.ReadFeatures);
                                }
                            }
                            // Close is reached only on the success path. When one of the catches
                            // below runs, the task returns without calling DoClose.
                            await DoClose(workingController, progress, cancel);
                        }
                        catch (CogSocketErrorResponseReceivedException e)
                        {
                            // Socket failures record an error but leave CurrentState as it was
                            // last set. Only cancellation and unexpected exceptions force the
                            // Error state.
                            SetError(workingController, e.Message, InSightController.StatusType.Error, e, 0);
                        }
                        catch (CogSocketSendException e)
                        {
                            SetError(workingController, Resources.UnableToSendRequestToTheDeviceWhileReadingThe, InSightController.StatusType.Error, e, 0);
                        }
                        catch (CogSocketMessageTimeoutException e)
                        {
                            SetError(workingController, Resources.ControllerFailedToRespondWhileReadingTheConnection, InSightController.StatusType.Error, e, 0);
                        }
                        catch (OperationCanceledException)
                        {
                            // Cancellation is stored as an error status on the returned copy, so
                            // the task still completes normally instead of being cancelled.
                            workingController.Device.CurrentState = DeviceModel.State.Error;
                            SetError(workingController, Resources.ReadingTheConnectionStateOfTheDeviceWasCancelled, InSightController.StatusType.Error, null, 0);
                        }
                        catch (Exception e)
                        {
                            workingController.Device.CurrentState = DeviceModel.State.Error;
                            SetError(workingController, Resources.UnexpectedExceptionWhileReadingTheConnectionState, InSightController.StatusType.Error, e, 0);
                        }
                    }
                    return workingController.Copy() as InSightControllerState;
                });
            });
        }

        // The controllers entering here need to already be populated with the right types. 
        public IEnumerable<Task<InSightControllerState>> PutState(IEnumerable<InSightControllerState> controllers, DeviceModel.State state, NetworkCredential userCredentials, IProgress<InSightController> progress, CancellationToken cancel)
        {
            // The state is checked before any task is built. An unsupported value therefore throws
            // at call time, not when the tasks are enumerated or awaited.
            switch(state)
            {
                case (DeviceModel.State.Program):
                case (DeviceModel.State.Run):
                    break;

                default:
                    throw new NotSupportedException("Only Program and Run states are supported");
            }

            // For each valid controller, the task logs in with a Full user, writes the mode, and
            // logs out, returning a copy of the result.
            return controllers.Select(controller =>
            {
                // Creates new tasks. 
                return Task.Run(async () =>
                {
                    InSightControllerState workingController = controller.Copy() as InSightControllerState;
                    controller.Device.UseLogger(_factory);
                    // This log line is written before the status check, so skipped controllers are
                    // logged too.
                    GetLogger(controller.Device).Log(controller.Device, string.Format("Put Startup State {0} {1} {2} {3} {4}", controller.Device.HostName, controller.Device.IPAddress, controller.Device.MacAddress, controller.Device.VersionString, state));
                    // Skip devices with a preset error.
                    CheckState(workingController);
                    // The same gate as the read path applies: no preset error and a status of at
                    // least Connected.
                    if (workingController.Status.Error == null && workingController.Status.Type >= InSightController.StatusType.Connected)
                    {
                        // DoLogin can lower the status without throwing, and the check below then
                        // skips the write. DoLogout still runs afterwards, whether or not login
                        // succeeded.
                        await DoLogin(workingController, userCredentials, InSightController.UserClass.Full, progress, cancel);
                        if (workingController.Status.Type >= InSightController.StatusType.LoggedIn)
                        {
                            try
                            {
                                // The written value mirrors the read mapping: 1 is Run and 0 is
                                // Program. The cancellation token is not passed to this Put. The
                                // local state is updated only after the Put completes without
                                // throwing.
                                await workingController.Socket.Put("System/mode", state == DeviceModel.State.Run ? 1 : 0);
                                workingController.Device.CurrentState = state;
                                workingController.Device.CurrentStateString = state == DeviceModel.State.Run ? Resources.Run : Resources.Program;
                                GetLogger(controller.Device).Log(controller.Device, $@"State PUT {controller.Device.HostName}");
                            }
                            catch (CogSocketErrorResponseReceivedException e)
                            {
                                SetError(workingController, Resources.StateWasRejectedByTheController, InSightController.StatusType.Error, e, 0);
                            }
                            catch (CogSocketSendException e)
                            {
                                SetError(workingController, Resources.UnableToSendRequestToTheControllerWhileSettingThe__2, InSightController.StatusType.Error, e, 0);
                            }
                            catch (CogSocketMessageTimeoutException e)
                            {
                                SetError(workingController, Resources.ControllerFailedToRespondWhileSettingTheState, InSightController.StatusType.Error, e, 0);
                            }
                            catch (OperationCanceledException e)
                            {
                                SetError(workingController, Resources.SettingTheStateWasCancelled, InSightController.StatusType.Error, e, 0);
                            }
                            catch (CogSocketException e)
                            {
                                SetError(workingController, Resources.CommunicationErrorWhileSettingTheState, InSightController.StatusType.Error, e, 0);
                            }
                            catch (Exception e)
                            {
                                SetError(workingController, Resources.UnexpectedErrorWhileSettingTheState, InSightController.StatusType.Error, e, 0);
                            }
                        }
                        await DoLogout(workingController, progress, cancel);
                    }
                    return workingController.Copy() as InSightControllerState;
                });
            });
        }

        /// <summary>
        /// Writes each controller's Startup mode and StartupProject to the device, after logging in
        /// with a Full user.
        /// </summary>
        public IEnumerable<Task<InSightControllerState>> PutStartupState(IEnumerable<InSightControllerState> controllers, NetworkCredential userCredentials,
           IProgress<InSightController> progress, CancellationToken cancel)
        {
            return controllers.Select(controller =>
            {
                return Task.Run(async () =>
                {

                    InSightControllerState workingController = controller.Copy() as InSightControllerState;
                    controller.Device.UseLogger(_factory);
                    GetLogger(controller.Device).Log(controller.Device, string.Format("Put Startup State {0} {1} {2} {3} {4} {5}", controller.Device.HostName, controller.Device.IPAddress, controller.Device.MacAddress, controller.Device.VersionString, controller.Startup, controller.StartupProject));
                    // Skip devices with a preset error.
                    CheckState(workingController);
                    // Unlike PutState, only the absence of an error is required here, with no
                    // minimum Connected status, before the login is attempted.
                    if (workingController.Status.Error == null)
                    {
                        await DoLogin(workingController, userCredentials, InSightController.UserClass.Full, progress, cancel);

                        if (workingController.Status.Type >= InSightController.StatusType.LoggedIn)
                        {
                            try
                            {
                                // The startup mode is sent as the enum's numeric value. The read
                                // path treats only 1 as Run, so a value round-trips as Run only if
                                // Run's numeric value is 1.
                                var projectSettings = new StartupProjectSettings
                                {
                                    ProjectPath = workingController.StartupProject,
                                    StartupMode = (int)workingController.Startup
                                };
                                // The project path is sent exactly as held on the copy, including
                                // null. The cancellation token is not passed to this Put.
                                await workingController.Socket.Put("/System/StartupProject/settings", projectSettings);
                                GetLogger(controller.Device).Log(controller.Device, $@"Startup State PUT {controller.Device.HostName}");
                            }
                            catch (CogSocketErrorResponseReceivedException e)
                            {
                                // As in PutState, failures are recorded on the copy's status, and
                                // the task still completes normally.
                                SetError(workingController, Resources.TimeConfigurationWasRejectedByTheController, InSightController.StatusType.Error,
                                    e, 0);
                            }
                            catch (CogSocketSendException e)
                            {
                                SetError(workingController, Resources.UnableToSendRequestToTheControllerWhileSettingThe,
                                    InSightController.StatusType.Error, e, 0);
                            }
                            catch (CogSocketMessageTimeoutException e)
                            {
                                SetError(workingController, Resources.ControllerFailedToRespondWhileSettingTheFactory, InSightController.StatusType.Error, e, 0);
                            }
                            catch (OperationCanceledException e)
                            {
                                SetError(workingController, Resources.SettingTheFactoryProtocolSettingsWasCancelled, InSightController.StatusType.Error, e, 0);
                            }
                            catch (CogSocketException e)
                            {
                                SetError(workingController, Resources.CommunicationErrorWhileSettingTheFactoryProtocol, InSightController.StatusType.Error, e, 0);
                            }
                            catch (Exception e)
                            {
                                SetError(workingController, Resources.UnexpectedErrorWhileSettingTheFactoryProtocol, InSightController.StatusType.Error, e, 0);
                            }
                        }
                        // Logout runs for every controller that passed the error check, even when
                        // login did not reach LoggedIn.
                        await DoLogout(workingController, progress, cancel);
                    }
                    return workingController.Copy() as InSightControllerState;
                });
            });
        }

        /// <summary>
        /// Maps the type names used on the wire to the nested payload classes. The `is` checks and
        /// OfType filter in ReadState match only when the socket returns these types, so this must
        /// run before those reads are relied on.
        /// </summary>
        internal static void RegisterTypes()
        {

            JsonSerializer.TypeNameBinder.Register("controllerFeatures", typeof(LicencedFeatures));
            JsonSerializer.TypeNameBinder.Register("startupProjectSettings", typeof(StartupProjectSettings));
            JsonSerializer.TypeNameBinder.Register("ConnectionInfo", typeof(ConnectionInfo));
        }

        /// <summary>
        /// Licensed limits from /System/Licensing/Controller. A missing or null field leaves the
        /// int at 0, which ReadState treats as no support for that device kind.
        /// </summary>
        [DataContract(Name = "controllerFeatures")]
        public class LicencedFeatures
        {
            [JsonProperty(PropertyName = "maxCameras", NullValueHandling = NullValueHandling.Ignore)]
            public int MaximumCameras { get; set; }

            /// <summary>
            /// This wire key carries the profiler camera limit, which ReadState uses as the
            /// displacement sensor maximum.
            /// </summary>
            [JsonProperty(PropertyName = "ISProfilerMaxCameras", NullValueHandling = NullValueHandling.Ignore)]
            public int MaximumDisplacementSensors { get; set; }
        }

        /// <summary>
        /// Payload of /System/StartupProject/settings, used both for reading and for writing the
        /// startup configuration.
        /// </summary>
        [DataContract()]
        public class StartupProjectSettings
        {
            [DataMember]
            public string ProjectPath { get; set; }

            /// <summary>
            /// It is held as a long. ReadState compares it with 1, and PutStartupState fills it
            /// from the Startup enum through an int cast.
            /// </summary>
            [DataMember]
            public long StartupMode { get; set; }
        }

        /// <summary>
        /// One entry of the System/connections reply. The lower-case property names are kept as
        /// they appear in the data contract, and ReadState copies them into ConnectionInformation.
        /// </summary>
        [DataContract()]
        public class ConnectionInfo
        {
            [DataMember]
            public InSightController.ClientType clientType { get; set; }

            [DataMember]
            public string clientLocation { get; set; }

            [DataMember]
            public string ipAddrStr { get; set; }

            [DataMember]
            public string version { get; set; }
        }

    }
}
