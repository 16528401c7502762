/*
 * Reads and writes per-camera configuration on a set of controllers, using one thread-pool task
 * per controller. Each public method works on a copy of its controller and checks its state. It
 * then opens a session (a connect for reads, a full-rights login for writes), talks to the
 * controller over its socket, ends the session and returns a new copy holding the results and any
 * error status. Reading first fetches the camera list, then queries each listed camera in its own
 * task. Those tasks share the controller copy, so their errors are recorded under a lock.
 * RegisterBaseTypes maps wire type names to the two classes that replies are cast to here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Common;
using Cognex.Launcher.Sdk.Internal;
using Cognex.Launcher.Sdk.Properties;
using Cognex.Remoting.CogSocket;

namespace Cognex.Launcher.Sdk.InSightController
{
    /// <summary>
    /// The connect, login, close, logout, state-check, progress and error helpers used below, and
    /// _factory, are inherited through ServicesBase.
    /// </summary>
    public class CameraConfigurationService : ServicesBase, ICameraConfigurationService, ILoginServiceForInSightController, System.IDisposable
    {
        #region Constructors

        public CameraConfigurationService(Factory factory)
            : base(factory)
        {
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// The returned sequence is lazy: no controller is contacted until it is enumerated, and
        /// each enumeration starts a fresh set of tasks, so callers should materialize it once. The
        /// handled exception types end up in the returned copy's Status rather than faulting the
        /// task.
        /// </summary>
        public IEnumerable<Task<InSightControllerCameraConfiguration>> ReadCameraConfiguration(IEnumerable<InSightControllerCameraConfiguration> controllers, IProgress<InSightController> progress, CancellationToken cancel)
        {
            return controllers.Select(controller => Task.Run(async () =>
                {
                    controller.Device.UseLogger(_factory);
                    GetLogger(controller.Device).Log(controller.Device, string.Format(Log.BeginningReadController, controller.Device.HostName, controller.Device.IPAddress, controller.Device.MacAddress, controller.Device.VersionString));

                    // All work happens on this copy. A further copy is returned at the end, so the
                    // caller's object and the result are separate instances.
                    InSightControllerCameraConfiguration workingController = controller.Copy() as InSightControllerCameraConfiguration;
                    // If the state check sets Status.Error, nothing is sent and the copy is
                    // returned unchanged.
                    CheckState(workingController);

                    if (workingController.Status.Error == null)
                    {
                        var internalCancel = new CancellationTokenSource();
                        // The linked token goes only to the per-camera reads. Connect, the list
                        // request and close take the caller's token directly.
                        var linkedCancel = CancellationTokenSource.CreateLinkedTokenSource(internalCancel.Token, cancel);

                        // The connect outcome lands in Status.Type. Only a status at or above
                        // Success goes on, so a failed connect skips both the request and the
                        // close.
                        await DoConnect(workingController, progress, cancel);

                        if (workingController.Status.Type >= InSightController.StatusType.Success)
                        {
                            try
                            {
                                // Asks the controller for its list of attached cameras. A reply
                                // that is not an array becomes an SdkException and is reported
                                // through the handlers below.
                                var responseObject = await workingController.Socket.GetAsync(Methods.ManagedCameraConfiguration, cancel);

                                object[] getCameraInfoResponseObject = responseObject as object[];
                                if (getCameraInfoResponseObject == null)
                                {
                                    throw new SdkException(0, Resources.FailureToReadCameraConfiguration);
                                }

                                var camerasWithAvailableModelRead = new List<InSightControllerCamera>();

                                // Elements that are not CameraInfo become null here. ReadCameras
                                // returns null for them, still records an unexpected error on the
                                // controller, and the null check below drops them. For example,
                                // three CameraInfo elements plus one other object give four camera
                                // tasks and at most three collected models.
                                var getCameraInfoResponseCameraInfo = getCameraInfoResponseObject.Select(c => c as CameraInfo);
                                await (from model in ReadCameras(workingController, getCameraInfoResponseCameraInfo, progress, linkedCancel.Token)
                                       select model).ForEachAsync(model => {
                                    if (model != null)
                                        camerasWithAvailableModelRead.Add(model);
                                });

                                // Reached whenever the list request succeeded, even if some
                                // cameras recorded errors, because ReadCameras catches those
                                // inside each camera's task.
                                workingController.ConfigureCameraList(camerasWithAvailableModelRead);

                                GetLogger(controller.Device).Log(controller.Device, string.Format(Log.CompletedReadControllerConfiguration, controller.Device.HostName, workingController));
                            }
                            catch (CogSocketErrorResponseReceivedException ex)
                            {
                                // Error replies from the controller keep the controller's own
                                // message. The other cases below map to fixed resource messages.
                                SetError(workingController, ex.Message, InSightController.StatusType.Error, ex);
                            }
                            catch (SdkException ex)
                            {
                                SetError(workingController, ex.Message, InSightController.StatusType.Error, ex);
                            }
                            catch (CogSocketSendException ex)
                            {
                                // The specific socket exceptions come before CogSocketException
                                // and Exception so that each one keeps its own message.
                                SetError(workingController, Resources.UnableToRequestCameraInformationFromTheController, InSightController.StatusType.Error, ex);
                            }
                            catch (CogSocketMessageTimeoutException ex)
                            {
                                SetError(workingController, Resources.ControllerFaileToRespondToRequestForCameraInformation, InSightController.StatusType.Error, ex);
                            }
                            catch (OperationCanceledException ex)
                            {
                                SetError(workingController, Resources.CancelCameraConfigurationCommunication, InSightController.StatusType.Error, ex);
                            }
                            catch (CogSocketException ex)
                            {
                                SetError(workingController, Resources.CommunicationErrorWhileReadingCameraConfiguration, InSightController.StatusType.Error, ex);
                            }
                            catch (Exception ex)
                            {
                                // Catches anything else, including an InvalidCastException from a
                                // camera list whose elements have unexpected types.
                                SetError(workingController, Resources.UnexpectedErrorReadingCamerasConfig, InSightController.StatusType.Error, ex);
                            }

                            // Close runs after any handled error so the connection from DoConnect
                            // is released. An exception thrown by DoClose itself is not caught
                            // here.
                            await DoClose(workingController, progress, cancel);
                        }

                        linkedCancel.Dispose();
                        internalCancel.Dispose();
                    }

                    // Returned whether or not an error occurred; callers inspect Status.
                    return workingController.Copy() as InSightControllerCameraConfiguration;
                }));
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Creates one task per element of models, lazily as the sequence is walked. The tasks can
        /// overlap on the thread pool and all report into the same controller object.
        /// </summary>
        private IEnumerable<Task<InSightControllerCamera>> ReadCameras(InSightController workingController, IEnumerable<CameraInfo> models, IProgress<InSightController> progress, CancellationToken cancel)
        {
            return models.Select(camera => Task.Run(async () =>
            {
                var model = new InSightControllerCamera();
                // Same reference, not a copy: IsSalesModel, ModelAtBoot and RequestedModel are
                // written onto the element from the controller's list reply.
                model.Info = camera;

                try
                {
                    ReportProgress(workingController, progress, string.Format(Resources.ReadingCameraConfiguration, camera.CameraPort));

                    object response = await workingController.Socket.GetAsync(string.Format(Methods.SalesModel, camera.CameraPort), cancel);
                    // A reply that is not a boolean throws an SdkException naming the method,
                    // which ends this camera's reads.
                    model.Info.IsSalesModel = (response as bool?) ?? throw new SdkException(0, string.Format(Resources.ControllerFailedToReturn, Methods.SalesModel));

                    // Only sales-model cameras get three more requests, for the boot, requested
                    // and diagnostic configurations. Each reply must have the expected type, or an
                    // SdkException stops this camera.
                    if (model.Info.IsSalesModel)
                    {
                        object response2 = await workingController.Socket.GetAsync(string.Format(Methods.ManagedCameraBootConfiguration, camera.CameraPort), cancel);
                        CameraConfiguration infoBootConfiguration = (response2 as CameraConfiguration) ?? throw new SdkException(0, string.Format(Resources.ControllerFailedToReturn, Methods.ManagedCameraBootConfiguration));
                        model.Info.ModelAtBoot = infoBootConfiguration;

                        object response3 = await workingController.Socket.GetAsync(string.Format(Methods.ManagedCameraConfiguration, camera.CameraPort), cancel);
                        CameraConfiguration infoRequestedConfiguration = (response3 as CameraConfiguration) ?? throw new SdkException(0, string.Format(Resources.ControllerFailedToReturn, Methods.ManagedCameraConfiguration));
                        model.Info.RequestedModel = infoRequestedConfiguration;

                        var response4 = await workingController.Socket.GetAsync(string.Format(Methods.ManagedCameraDiagnostics, camera.CameraPort), cancel);
                        object[] getCameraDiagnosticsResponse = response4 as object[];
                        if (getCameraDiagnosticsResponse == null)
                        {
                            throw new SdkException(0, string.Format(Resources.ControllerFailedToReturn, Methods.ManagedCameraDiagnostics));
                        }

                        model.Models = new List<CameraConfiguration>();
                        // The foreach casts each element explicitly. A non-CameraConfiguration
                        // element throws InvalidCastException, which the general handler reports,
                        // and a null element is added as null.
                        foreach (CameraConfiguration m in getCameraDiagnosticsResponse)
                        {
                            model.Models.Add(m);
                        }
                    }
                    else
                    {
                        // Other cameras get a boot configuration built locally from the reported
                        // model, with a fixed resolution string and no descriptors. RequestedModel
                        // and Models are left as they were.
                        model.Info.ModelAtBoot = new CameraConfiguration() {
                            Model = model.Info.Model,
                            ModelName = model.Info.Model,
                            Resolution = "100x100",
                            Descriptors = new Dictionary<string, string>(){
                            }
                        };
                    }

                    ReportProgress(workingController, progress, string.Format(Resources.CameraConfigurationWasRead, camera.CameraPort));
                    GetLogger(workingController.Device).Log(workingController.Device, string.Format(Log.CompletedReadCameraConfiguration, model));
                }
                catch (SdkException ex)
                {
                    // Errors go through the locking helper because several camera tasks can write
                    // to the same controller at once.
                    SetErrorCameraConfiguration(workingController, ex.Message, ex);
                }
                catch (CogSocketSendException ex)
                {
                    SetErrorCameraConfiguration(workingController, string.Format(Resources.SendErrorReadingCameraConfiguration, camera.CameraPort), ex);
                }
                catch (CogSocketMessageTimeoutException ex)
                {
                    SetErrorCameraConfiguration(workingController, string.Format(Resources.FailureToRespondErrorReadingCameraConfiguration, camera.CameraPort), ex);
                }
                catch (OperationCanceledException ex)
                {
                    SetErrorCameraConfiguration(workingController, Resources.CancelCameraConfigurationCommunication, ex);
                }
                catch (CogSocketException ex)
                {
                    SetErrorCameraConfiguration(workingController, string.Format(Resources.CommunicationErrorReadingCamera, camera.CameraPort), ex);
                }
                catch (Exception ex)
                {
                    // Uses camera?. because a null element lands here: its first dereference, in
                    // the progress message at the top of the try, throws.
                    SetErrorCameraConfiguration(workingController, string.Format(Resources.UnexpectedErrorReadingCameraConfig, camera?.CameraPort), ex);
                }

                // A camera that failed is still returned, holding whatever fields were filled
                // before the failure; the error goes onto the controller, not the camera. An
                // element that was not a CameraInfo has no camera to return.
                return camera == null ? null : model.Clone() as InSightControllerCamera;
            }));
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Like the read, this returns a lazy sequence with one task per controller. The
        /// ArgumentNullException is thrown inside the task, so it faults that task instead of the
        /// call. Cameras are written one at a time in list order, so the first failure stops the
        /// rest while earlier writes stay applied.
        /// </summary>
        public IEnumerable<Task<InSightControllerCameraConfiguration>> SetCameraConfiguration(IEnumerable<InSightControllerCameraConfiguration> controllers, NetworkCredential userCredentials, IProgress<InSightController> progress, CancellationToken cancel)
        {
            return controllers.Select(controller => Task.Run(async () =>
                {
                    controller.Device.UseLogger(_factory);
                    GetLogger(controller.Device).Log(controller.Device, string.Format(Log.BeginningSetController, controller.Device.HostName, controller.Device.IPAddress, controller.Device.MacAddress, controller.Device.VersionString));

                    if (controller.ConnectedCameras == null)
                    {
                        throw new System.ArgumentNullException();
                    }

                    InSightControllerCameraConfiguration workingController = controller.Copy() as InSightControllerCameraConfiguration;
                    CheckState(workingController);

                    if (workingController.Status.Error == null)
                    {
                        // A full-rights login is needed before the writes. The following status
                        // check works as in the read, and a failed login skips both the writes and
                        // the logout.
                        await DoLogin(workingController, userCredentials, InSightController.UserClass.Full, progress, cancel);

                        if (workingController.Status.Type >= InSightController.StatusType.Success)
                        {
                            try
                            {
                                foreach (var model in workingController.ConnectedCameras) {
                                    // Only sales-model cameras receive their RequestedModel on
                                    // their own port. Every camera, written or not, gets the
                                    // completion log line.
                                    if (model.Info.IsSalesModel) {
                                        ReportProgress(workingController, progress, string.Format(Resources.SettingCameraConfiguration, model));

                                        await workingController.Socket.PutAsync(string.Format(Methods.ManagedCameraConfiguration, model.Info.CameraPort), model.Info.RequestedModel, cancel);

                                        ReportProgress(workingController, progress, string.Format(Resources.ConfiguredCamera, model.Info.CameraPort, model.Info.ModelAtBoot));
                                    }

                                    GetLogger(workingController.Device).Log(workingController.Device, string.Format(Log.CompletedSetCameraConfiguration, model.Info.CameraPort));
                                }
                            }
                            catch (CogSocketErrorResponseReceivedException ex)
                            {
                                // Error replies keep the controller's message and go through
                                // SetError with an explicit Error status. The other cases use the
                                // locking helper.
                                SetError(workingController, ex.Message, InSightController.StatusType.Error, ex);
                            }
                            catch (SdkException ex)
                            {
                                SetErrorCameraConfiguration(workingController, ex.Message, ex);
                            }
                            catch (CogSocketSendException ex)
                            {
                                SetErrorCameraConfiguration(workingController, Resources.UnableToSendWriteRequestToCameraConfiguration, ex);
                            }
                            catch (CogSocketMessageTimeoutException ex)
                            {
                                SetErrorCameraConfiguration(workingController, Resources.ControllerFailedToRespondToCameraConfigurationWriteRequest, ex);
                            }
                            catch (OperationCanceledException ex)
                            {
                                SetErrorCameraConfiguration(workingController, Resources.CancelCameraConfigurationCommunication, ex);
                            }
                            catch (CogSocketException ex)
                            {
                                SetErrorCameraConfiguration(workingController, Resources.CommunicationErrorWritingCameraConfiguration, ex);
                            }
                            catch (Exception ex)
                            {
                                SetErrorCameraConfiguration(workingController, Resources.UnexpectedErrorWritingConfigurationCommunication, ex);
                            }

                            // Logout runs after any handled error so the session opened by DoLogin
                            // is ended.
                            await DoLogout(workingController, progress, cancel);
                        }
                    }

                    return workingController.Copy() as InSightControllerCameraConfiguration;
                }));
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Locking the controller instance serializes calls coming from parallel camera tasks. It
        /// only coordinates with other code that locks the same object.
        /// </summary>
        private void SetErrorCameraConfiguration(InSightController controller, string error, Exception ex)
        {
            lock (controller)
            {
                SetOrAddError(controller, error, InSightController.StatusType.Error, ex);
            }
        }

        #endregion
        #region Base Types Registration

        /// <summary>
        /// Registers wire type names with the CogSocket JSON type binder. The as-casts to
        /// CameraInfo and CameraConfiguration in this class expect replies of these two types.
        /// </summary>
        internal static void RegisterBaseTypes()
        {
            Cognex.Remoting.CogSocket.JsonSerializer.TypeNameBinder.Register(Literal.TNManagedCameraConfiguration, typeof(CameraConfiguration));
            Cognex.Remoting.CogSocket.JsonSerializer.TypeNameBinder.Register(Literal.TNManagedCameraInfo, typeof(CameraInfo));
        }

        #endregion Base Types Registration
    }
}
