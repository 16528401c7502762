/*
 * Reads, validates and writes factory protocol settings on a batch of controllers over their
 * socket connections. Each public method maps every input controller to its own Task.Run job. The
 * job copies the controller, checks its state, connects or logs in, sends one request to the "Ffp"
 * resource, and then closes or logs out. Failures do not escape as exceptions; they are caught and
 * recorded as an error status on the copy, with FfpException turning controller error codes into
 * messages. The nested settings and validation classes are the request and response payloads,
 * registered by name in RegisterTypes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

using Cognex.Remoting.CogSocket;
using static Cognex.Remoting.CogSocket.JsonSerializer;

using Newtonsoft.Json;

namespace Cognex.Launcher.Sdk.InSightController
{
    public class FfpConfigurationService
        : ServicesBase, IFfpConfigurationService, ILoginServiceForInSightController
    {
        public FfpConfigurationService(Factory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Binds each wire type name to one of the nested classes, so the socket serializer can
        /// build them from responses. The read and validate calls use an as-cast to these same
        /// types. A response of any other type therefore becomes null, which the read reports as
        /// "no configuration" and the validation reports as a failure to respond.
        /// </summary>
        internal static void RegisterTypes()
        {
            TypeNameBinder.Register("FfpSettings", typeof(global::Cognex.Launcher.Sdk.InSightController.FfpSettings));
            TypeNameBinder.Register("ProfinetSettings", typeof(global::Cognex.Launcher.Sdk.InSightController.ProfinetSettings));
            TypeNameBinder.Register("FfpValidation", typeof(global::Cognex.Launcher.Sdk.InSightController.FfpValidation));
        }

        /// <summary>
        /// Payload that is read from and written to the "Ffp" resource. It selects the protocol
        /// and, for PROFINET, carries its options.
        /// </summary>
        public class FfpSettings
        {
            [JsonProperty(PropertyName = "ProtocolType")]
            public FfpType ProtocolType { get; set; }

            /// <summary>
            /// This is a field, not a property, and Newtonsoft still serializes it through the
            /// attribute. Ignore leaves the key out of the JSON when no PROFINET options are set.
            /// </summary>
            [JsonProperty(PropertyName = "ProfinetSettings",
                NullValueHandling = NullValueHandling.Ignore)]
            public ProfinetSettings ProfinetSettings;

            /// <summary>
            /// MemberwiseClone is shallow, so the copy and the original share the same
            /// ProfinetSettings instance. A change to its members shows up in both; a deep copy
            /// would have to clone it separately.
            /// </summary>
            public FfpSettings Copy()
            {
                return MemberwiseClone() as FfpSettings;
            }

            /// <summary>
            /// For example, EtherNetIp with no PROFINET options gives "EtherNetIp Not ProfiNet".
            /// ProfiNet with options gives "ProfiNet UseStationName: True StationName: ..."
            /// followed by the name. Only UseStationName and StationName are printed.
            /// </summary>
            public override string ToString()
            {
                return $"{ProtocolType} {ProfinetSettings?.ToString() ?? "Not ProfiNet"}";
            }

            /// <summary>
            /// The explicit values fix the numeric code of each protocol. Renumbering them would
            /// change what the enum maps to.
            /// </summary>
            public enum FfpType
            {
                None = 0,
                EtherNetIp = 1,
                ProfiNet = 2
            }
        }

        /// <summary>
        /// PROFINET options carried inside FfpSettings. ICloneable.Clone forwards to the typed
        /// shallow Copy, which is enough because every member is a bool or an immutable string.
        /// </summary>
        public class ProfinetSettings : ICloneable
        {
            [JsonProperty(PropertyName = "UseStationName",
                NullValueHandling = NullValueHandling.Ignore)]
            public bool UseStationName { get; set; }

            [JsonProperty(PropertyName = "StationName",
                NullValueHandling = NullValueHandling.Ignore)]
            public string StationName { get; set; }

            [JsonProperty(PropertyName = "ZeroIp",
                NullValueHandling = NullValueHandling.Ignore)]
            public bool ZeroIp { get; set; }

            public ProfinetSettings Copy()
            {
                return MemberwiseClone() as ProfinetSettings;
            }

            public object Clone()
            {
                return Copy();
            }

            public override string ToString()
            {
                return $"UseStationName: {UseStationName} StationName: {StationName}";
            }
        }

        /// <summary>
        /// Response from "Ffp/validate". It reports a bad station name, bad parameters, or that a
        /// restart is required. It has no JsonProperty attributes, so the JSON keys are the
        /// property names themselves.
        /// </summary>
        public class FfpValidation : ICloneable
        {
            public bool InvalidStationName { get; set; }

            public bool InvalidParams { get; set; }

            public bool RestartRequired { get; set; }

            public FfpValidation Copy()
            {
                return MemberwiseClone() as FfpValidation;
            }

            public object Clone()
            {
                return Copy();
            }
        }

        /// <summary>
        /// Carries a controller's unsigned error code. Base takes an int, so the cast wraps in the
        /// default unchecked context: 0x80000002 becomes -2147483646.
        /// </summary>
        public class FfpException : SdkException
        {
            public FfpException(uint errorCode, string message, Exception innerException = null)
                : base((int)errorCode, message, innerException)
            {
            }

            /// <summary>
            /// Only these two codes get their own message. Every other code falls to the default
            /// case in CreateException.
            /// </summary>
            public enum FfpErrorCodes : uint
            {
                BadParam = 0x80000002,
                InvalidStationName = 0x8000135C,
            }

            /// <summary>
            /// Casting any uint to the enum is allowed even without a named member, so unknown
            /// codes reach the default case. For example, 0x8000135C gives the invalid-station-name
            /// message, while 0 or 0x80000001 gives the generic ErrorInSettings message.
            /// </summary>
            public static FfpException CreateException(uint errorCode)
            {
                switch ((FfpErrorCodes)errorCode)
                {
                    case FfpErrorCodes.BadParam:
                        return new FfpException(errorCode, Properties.Resources.InvalidParameter);
                    case FfpErrorCodes.InvalidStationName:
                        return new FfpException(errorCode, Properties.Resources.StationNameIsInvalid);
                    default:
                        return new FfpException(errorCode, Properties.Resources.ErrorInSettings);
                }
            }
        }

        /// <summary>
        /// Select is deferred: no task starts until the caller enumerates the result, and
        /// enumerating it twice starts a second set of jobs. The returned tasks run in parallel,
        /// one per controller. Each task yields a new copy carrying CurrentFfpSettings or an error
        /// status.
        /// </summary>
        public IEnumerable<Task<InSightControllerFfpSettings>> ReadFfpState(
            IEnumerable<InSightControllerFfpSettings> controllers,
            IProgress<InSightController> progress,
            CancellationToken cancel)
        {
            return controllers.Select(controller =>
            {
                // The token is not passed to Task.Run, so the job always starts. Cancellation only
                // shows up through the socket calls, as an error status.
                return Task.Run(async () =>
                {
                    controller.Device.UseLogger(_factory);
                    GetLogger(controller.Device).Log(
                        controller.Device,
                        $"Read FFP {controller.Device.HostName} {controller.Device.IPAddress} {controller.Device.MacAddress} {controller.Device.VersionString}");

                    // Status changes and results are written to this copy, not to the controller
                    // the caller passed in.
                    var workingController = controller.Copy() as InSightControllerFfpSettings;

                    // The status check below depends on CheckState. Without an error and at
                    // Connected or higher, the read goes ahead; otherwise the copy is returned
                    // without any socket traffic.
                    CheckState(workingController);

                    // Get FFP
                    if (workingController.Status.Error == null &&
                        workingController.Status.Type >= InSightController.StatusType.Connected)
                    {
                        // DoConnect is outside the try. The handlers below only cover the request
                        // itself.
                        await DoConnect(workingController, progress, cancel);
                        try
                        {
                            // GetAsync, unlike the Post and Put calls in the other methods, takes
                            // the token, so cancellation during the read lands in the
                            // OperationCanceledException handler.
                            var value = await workingController.Socket.GetAsync("Ffp", cancel) as global::Cognex.Launcher.Sdk.InSightController.FfpSettings;
                            if (value == null)
                            {
                                // This is thrown inside the try with code 0, so the FfpException
                                // handler below catches it. The status then carries this
                                // no-configuration message, with this exception attached.
                                throw new FfpException(0,
                                    Properties.Resources.NoConfigurationWasReturnedByTheController);
                            }

                            workingController.CurrentFfpSettings = value;
                            GetLogger(controller.Device).Log(controller.Device, $"FFP Read {value}");
                        }
                        catch (FfpException e)
                        {
                            SetError(workingController, e.Message, InSightController.StatusType.Error, e);
                        }
                        catch (CogSocketErrorResponseReceivedException e)
                        {
                            // The controller's numeric error code picks the message, and the built
                            // FfpException, not the socket exception, is attached to the status.
                            var exception = FfpException.CreateException((uint)e.ErrorCode);
                            SetError(workingController, exception.Message, InSightController.StatusType.Error,
                                exception);
                        }
                        catch (CogSocketSendException e)
                        {
                            SetError(workingController,
                                Properties.Resources.UnableToSendRequestToTheControllerWhileReadingThe,
                                InSightController.StatusType.Error, e);
                        }
                        catch (CogSocketMessageTimeoutException e)
                        {
                            SetError(workingController,
                                Properties.Resources.ControllerFailedToRespondWhileReadingTheFactory,
                                InSightController.StatusType.Error, e);
                        }
                        catch (OperationCanceledException e)
                        {
                            SetError(workingController,
                                Properties.Resources.ReadingTheFactoryProtocolSettingsWasCancelled,
                                InSightController.StatusType.Error, e);
                        }
                        catch (CogSocketException e)
                        {
                            SetError(workingController,
                                Properties.Resources.CommunicationErrorWhileReadingTheFactoryProtocol,
                                InSightController.StatusType.Error, e);
                        }
                        catch (Exception e)
                        {
                            SetError(workingController,
                                Properties.Resources.UnexpectedErrorWhileReadingTheFactoryProtocol,
                                InSightController.StatusType.Error, e);
                        }

                        // This is reached after success or after any caught error, so a connection
                        // opened above is closed in both cases.
                        await DoClose(workingController, progress, cancel);
                    }
                    // A fresh copy is returned, so later changes to workingController cannot reach
                    // the caller.
                    return workingController.Copy() as InSightControllerFfpSettings;
                });
            });
        }

        /// <summary>
        /// Same deferred, one-task-per-controller shape as ReadFfpState. Each controller's
        /// NewFfpSettings is sent to the controller for checking without being applied, and the
        /// outcome is stored in FfpValidation.
        /// </summary>
        public IEnumerable<Task<InSightControllerFfpSettings>> ValidateFfpState(
            IEnumerable<InSightControllerFfpSettings> controllers,
            IProgress<InSightController> progress,
            CancellationToken cancel)
        {
            return controllers.Select(controller =>
            {
                return Task.Run(async () =>
                {
                    controller.Device.UseLogger(_factory);
                    GetLogger(controller.Device).Log(
                        controller.Device,
                        $"Validate FFP {controller.Device.HostName} {controller.Device.IPAddress} {controller.Device.MacAddress} {controller.Device.VersionString} {controller.NewFfpSettings}");

                    var workingController = controller.Copy() as InSightControllerFfpSettings;

                    CheckState(workingController);

                    // Validate FFP
                    if (workingController.Status.Error == null &&
                        workingController.Status.Type >= InSightController.StatusType.Connected)
                    {
                        await DoConnect(workingController, progress, cancel);
                        // Connecting alone is not enough: the post is skipped unless DoConnect
                        // left the status at Authorized or higher, though DoClose still runs.
                        if (workingController.Status.Type >= InSightController.StatusType.Authorized)
                        {
                            try
                            {
                                // Post is given no token, so cancellation during the request
                                // cannot interrupt it here.
                                var value =
                                    await workingController.Socket.Post("Ffp/validate",
                                        workingController.NewFfpSettings) as global::Cognex.Launcher.Sdk.InSightController.FfpValidation;
                                if (value == null)
                                {
                                    // A null or wrongly typed reply is treated like a timeout and
                                    // given the same message, but with no exception attached.
                                    SetError(workingController,
                                        Properties.Resources
                                            .ControllerFailedToRespondWhileValidatingTheFactory,
                                        InSightController.StatusType.Error);
                                }
                                else
                                {
                                    GetLogger(controller.Device).Log(controller.Device,
                                        $"Validated FFP {controller.Device.HostName}");
                                    workingController.FfpValidation = value;
                                }
                            }
                            catch (CogSocketErrorResponseReceivedException e)
                            {
                                var exception = FfpException.CreateException((uint)e.ErrorCode);
                                SetError(workingController, exception.Message,
                                    InSightController.StatusType.Error, exception);
                            }
                            catch (CogSocketSendException e)
                            {
                                SetError(workingController,
                                    Properties.Resources
                                        .UnableToSendRequestToTheControllerWhileValidating__2,
                                    InSightController.StatusType.Error, e);
                            }
                            catch (CogSocketMessageTimeoutException e)
                            {
                                SetError(workingController,
                                    Properties.Resources
                                        .ControllerFailedToRespondWhileValidatingTheFactory,
                                    InSightController.StatusType.Error, e);
                            }
                            catch (OperationCanceledException e)
                            {
                                SetError(workingController,
                                    Properties.Resources
                                        .ValidatingTheFactoryProtocolSettingsWasCancelled,
                                    InSightController.StatusType.Error, e);
                            }
                            catch (CogSocketException e)
                            {
                                SetError(workingController,
                                    Properties.Resources
                                        .CommunicationErrorWhileValidatingTheFactory,
                                    InSightController.StatusType.Error, e);
                            }
                            catch (Exception e)
                            {
                                SetError(workingController,
                                    Properties.Resources
                                        .UnexpectedErrorWhileValidatingTheFactoryProtocol,
                                    InSightController.StatusType.Error, e);
                            }
                        }
                        // Runs whether validation succeeded, failed or was skipped for lack of
                        // authorization.
                        await DoClose(workingController, progress, cancel);
                    }
                    return workingController.Copy() as InSightControllerFfpSettings;
                });
            });
        }

        /// <summary>
        /// Writes each controller's NewFfpSettings after logging in with the given credentials as a
        /// Full user. It returns the same per-controller task shape as the other two methods.
        /// </summary>
        public IEnumerable<Task<InSightControllerFfpSettings>> SetFfpState(
            IEnumerable<InSightControllerFfpSettings> controllers,
            NetworkCredential userCredentials,
            IProgress<InSightController> progress,
            CancellationToken cancel)
        {
            return controllers.Select(controller =>
            {
                return Task.Run(async () =>
                {
                    controller.Device.UseLogger(_factory);
                    GetLogger(controller.Device).Log(
                        controller.Device,
                        $"Set FFP {controller.Device.HostName} {controller.Device.IPAddress} {controller.Device.MacAddress} {controller.Device.VersionString} {controller.NewFfpSettings}");

                    var workingController = controller.Copy() as InSightControllerFfpSettings;

                    CheckState(workingController);

                    // Set FFP
                    if (workingController.Status.Error == null)
                    {
                        if (workingController.Status.Type >= InSightController.StatusType.Connected)
                        {
                            // Writing needs Full user rights, unlike the read, which only
                            // connects. A failed login should leave the status below Authorized so
                            // the put is skipped.
                            await DoLogin(workingController, userCredentials,
                                InSightController.UserClass.Full, progress, cancel);
                            if (workingController.Status.Type >= InSightController.StatusType.Authorized)
                            {
                                try
                                {
                                    // Put's reply is ignored. Success is judged only by the
                                    // absence of an exception.
                                    await workingController.Socket.Put("Ffp",
                                        workingController.NewFfpSettings);
                                    GetLogger(controller.Device).Log(controller.Device,
                                        $"FFP Set {controller.Device.HostName}");
                                }
                                catch (CogSocketErrorResponseReceivedException e)
                                {
                                    // For example, a rejected station name comes back as
                                    // 0x8000135C and is stored with the invalid-station-name
                                    // message.
                                    var exception = FfpException.CreateException((uint)e.ErrorCode);
                                    SetError(workingController, exception.Message,
                                        InSightController.StatusType.Error, exception);
                                }
                                catch (CogSocketSendException e)
                                {
                                    SetError(workingController,
                                        Properties.Resources
                                            .UnableToSendRequestToTheControllerWhileSettingThe,
                                        InSightController.StatusType.Error, e);
                                }
                                catch (CogSocketMessageTimeoutException e)
                                {
                                    SetError(workingController,
                                        Properties.Resources
                                            .ControllerFailedToRespondWhileSettingTheFactory,
                                        InSightController.StatusType.Error, e);
                                }
                                catch (OperationCanceledException e)
                                {
                                    SetError(workingController,
                                        Properties.Resources
                                            .SettingTheFactoryProtocolSettingsWasCancelled,
                                        InSightController.StatusType.Error, e);
                                }
                                catch (CogSocketException e)
                                {
                                    SetError(workingController,
                                        Properties.Resources
                                            .CommunicationErrorWhileSettingTheFactoryProtocol,
                                        InSightController.StatusType.Error, e);
                                }
                                catch (Exception e)
                                {
                                    SetError(workingController,
                                        Properties.Resources
                                            .UnexpectedErrorWhileSettingTheFactoryProtocol,
                                        InSightController.StatusType.Error, e);
                                }
                            }
                        }
                        // This is outside the Connected check, so logout runs for every copy that
                        // had no error after CheckState, even one that never logged in.
                        await DoLogout(workingController, progress, cancel);
                    }
                    return workingController.Copy() as InSightControllerFfpSettings;
                });
            });
        }
    }
}
