/*
 * Reads and writes the GigE camera configuration of InSight controllers over HTTP, one task per
 * controller. Each public method maps its input through LINQ Select, so no task starts until the
 * caller enumerates the result, and enumerating it again starts the work again. Each task logs the
 * device, works on a Copy() of the controller and runs CheckState. It contacts the device only
 * when no status error is set, using a GET or PUT on the GigACameras endpoint with a timeout
 * chosen from the network scope. Failures in the HTTP exchange are recorded as an SdkException on
 * the working device's OperationError rather than thrown, and CheckResponse and
 * HandleTaskCanceledException share that error convention.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using Cognex.Launcher.Sdk.Internal;
using Cognex.Launcher.Sdk.API;
using Cognex.Launcher.Sdk.Properties;

using Newtonsoft.Json;


namespace Cognex.Launcher.Sdk.InSightController
{
    /// <summary>
    /// A service for reading and setting GigE camera configuration for InSight controllers.
    /// </summary>
    internal class GigECameraConfigurationService : ServicesBase, IGigECameraConfigurationService
    {
        #region Member Variables

        /// <summary>
        /// Shared by reading and writing, so camera JSON is parsed and produced with the same
        /// converters; it is filled once in the constructor and not changed afterwards.
        /// </summary>
        protected    JsonSerializerSettings    mJsonSettings = new JsonSerializerSettings();

        #endregion

        #region Initialization and Termination
        
        /// <summary>
        /// Initialize a new instance of the GigECameraConfigurationService class.
        /// </summary>
        public GigECameraConfigurationService(Factory factory) : base(factory)
        {
            // Both converters must be registered before any task runs, because the deserialize and
            // serialize calls pass these settings and need to handle IP address and endpoint
            // values in camera data.
            mJsonSettings.Converters.Add(new IPAddressConverter());
            mJsonSettings.Converters.Add(new IPEndPointConverter());
        }

        #endregion


        #region Methods

        /// <summary>
        /// Asynchronously read the current GigE cameras for a group of InSight controllers.
        /// </summary>
        /// <param name="controllers">
        /// A collection of InSight controller devices and configuration.
        /// </param>
        /// <param name="progress">
        /// A mechanism for reporting back progress to the caller.
        /// </param>
        /// <param name="cancel">
        /// A token for cancelling the task.
        /// </param>
        /// <returns>
        /// A collection of tasks that perform the operation on the devices.
        /// </returns>
        public IEnumerable<Task<InSightControllerGigECameraConfiguration>> ReadCameraConfiguration(
            IEnumerable<InSightControllerGigECameraConfiguration> controllers,
            IProgress<InSightController> progress,
            CancellationToken cancel)
        {
            // One Task.Run per controller, so the devices are contacted concurrently and each
            // task's result or failure is independent of the others.
            return controllers.Select(controller => Task.Run(async () =>
                {
                    // The logger is attached to the caller's device before the first log call, so
                    // GetLogger can resolve it for this device.
                    controller.Device.UseLogger(_factory);
                    GetLogger(controller.Device).Log(controller.Device,
                        string.Format("Read GigE camera configuration {0} {1} {2} {3}", controller.Device.HostName,
                            controller.Device.IPAddress, controller.Device.MacAddress,
                            controller.Device.VersionString));

                    // All later status checks and error assignments go through workingController
                    // and its Device, not through the controller object passed in.
                    var workingController = controller.Copy() as InSightControllerGigECameraConfiguration;
                    // When CheckState sets Status.Error, the HTTP block is skipped entirely and
                    // the copy is returned with that error as its outcome.
                    CheckState(workingController);
                    if (workingController.Status.Error == null)
                    {
                        var model = workingController.Device;
                        using (var wc = new HttpClient())
                        {
                            // HttpClient.Timeout covers the whole request; when it elapses, the
                            // client throws an OperationCanceledException without the caller's
                            // token being cancelled, which HandleTaskCanceledException reports as
                            // a timeout.
                            wc.Timeout = GetTimeout(controller.Device);
                            try
                            {
                                var response = await wc.GetAsync(
                                    NetworkServiceBase.CreateHttpUrl(model, UrlEndPoints.GigACameras, false), cancel);

                                // CheckResponse writes OperationError for a non-success status, so
                                // the body is parsed only while that property is still null.
                                CheckResponse(response, model);
                                if (model.OperationError == null)
                                {
                                    var responseBody = await response.Content.ReadAsStringAsync();
                                    var cameraStatus =
                                        JsonConvert.DeserializeObject<CameraStatus>(responseBody, mJsonSettings);

                                    // A missing licensed count is passed as zero; for example, a
                                    // response with cameras but no licensed value becomes
                                    // CameraList(0, cameras).
                                    workingController.CameraList(cameraStatus.LicensedCameras ?? 0,
                                        cameraStatus.Cameras);
                                }
                            }
                            catch (HttpRequestException operationException)
                            {
                                GetLogger(model).Log(model,
                                    "Web Exception getting GigE camera configuration\n" + operationException);
                                // A WebException inner exception supplies a device-specific
                                // message; otherwise a generic communication message is used, and
                                // both keep the original exception as the inner cause.
                                var innerException = operationException.InnerException as WebException;
                                if (innerException != null)
                                    model.OperationError = new SdkException(0, innerException.Message,
                                        operationException);
                                else
                                    model.OperationError =
                                        new SdkException(0, Resources.CommunicationErrorOccurred,
                                            operationException);
                            }
                            catch (OperationCanceledException operationException)
                            {
                                // This catches both a cancelled token and an HttpClient timeout,
                                // and the handler uses the token to tell them apart.
                                HandleTaskCanceledException(model, cancel, operationException,
                                    Resources.ReadingTheBackuprestoreStatusWasCancelled);
                            }
                            catch (Exception operationException)
                            {
                                GetLogger(model).Log(model,
                                    "Failure getting GigE camera configuration\n" + operationException);
                                // Unlike the HTTP branch, this SdkException does not carry the
                                // original exception, so its details survive only in the log line
                                // above.
                                model.OperationError =
                                    new SdkException(0,
                                        Resources.UnexpectedErrorReadingTheBackupAndRestoreStatus);
                            }
                        }
                    }
                    // The task always completes with a copy, including after a failure; callers
                    // must inspect Status.Error and Device.OperationError rather than rely on the
                    // task faulting.
                    return (workingController.Copy() as InSightControllerGigECameraConfiguration);
                }));
        }

        

        /// <summary>
        /// Asynchronously set GigE camera configuration for a group of InSight controllers.
        /// </summary>
        /// <param name="controllers">
        /// A collection of InSight controller devices and configuration.
        /// </param>
        /// <param name="userCredentials">
        /// Credentials for the controllers.
        /// </param>
        /// <param name="progress">
        /// A mechanism for reporting back progress to the caller.
        /// </param>
        /// <param name="cancel">
        /// A token for cancelling the task.
        /// </param>
        /// <returns>
        /// A collection of tasks that perform the operation on the devices.
        /// </returns>
        public IEnumerable<Task<InSightControllerGigECameraConfiguration>> SetCameraConfiguration(
            IEnumerable<InSightControllerGigECameraConfiguration> controllers,
            NetworkCredential userCredentials,
            IProgress<InSightController> progress,
            CancellationToken cancel)
        {
            return controllers.Select(controller => Task.Run(async () =>
                {
                    controller.Device.UseLogger(_factory);
                    GetLogger(controller.Device).Log(controller.Device,
                        string.Format("Setting GigE camera configuration {0} {1} {2} {3}", controller.Device.HostName,
                            controller.Device.IPAddress, controller.Device.MacAddress,
                            controller.Device.VersionString));

                    // This check sits outside any try block, so a null list faults this
                    // controller's task with ArgumentNullException instead of recording an
                    // OperationError.
                    if (controller.ConnectedCameras == null)
                        throw new ArgumentNullException();

                    var workingController = controller.Copy() as InSightControllerGigECameraConfiguration;
                    CheckState(workingController);
                    if (workingController.Status.Error == null)
                    {
                        using (var wc = new HttpClient())
                        {
                            // Basic authentication encodes "user:password" as ASCII and then
                            // Base64; for example, user "op" with password "pw" sends the Base64
                            // of "op:pw". A null credential object throws here, outside the try,
                            // and faults the task.
                            wc.DefaultRequestHeaders.Authorization =
                                new AuthenticationHeaderValue("Basic",
                                    Convert.ToBase64String(Encoding.ASCII.GetBytes(
                                        string.Format("{0}:{1}",
                                            userCredentials.UserName, userCredentials.Password))));
                            wc.Timeout = GetTimeout(controller.Device);

                            try
                            {
                                // The request body comes from the input controller's
                                // UpdatedCameras and uses the shared settings, so IP values are
                                // written by the same converters used when reading.
                                var requestBody = JsonConvert.SerializeObject(controller.UpdatedCameras,
                                    mJsonSettings);

                                // The PUT sends UTF-8 JSON; its response body is never read, and
                                // only the status code decides success.
                                var response = await wc.PutAsync(
                                    NetworkServiceBase.CreateHttpUrl(workingController.Device, UrlEndPoints.GigACameras, false),
                                    new StringContent(requestBody, Encoding.UTF8, "application/json"), cancel);

                                // A success status leaves OperationError untouched, so a completed
                                // PUT with no recorded error is how a caller recognises success.
                                CheckResponse(response, workingController.Device);
                            }
                            catch (HttpRequestException operationException)
                            {
                                GetLogger(workingController.Device).Log(workingController.Device,
                                    "Web Exception posting a new GigE camera order\n" + operationException);

                                var innerException = operationException.InnerException as WebException;
                                if (innerException != null)
                                    workingController.Device.OperationError = new SdkException(0,
                                        innerException.Message, operationException);
                                else
                                    workingController.Device.OperationError = new SdkException(0,
                                        Resources.CommunicationErrorOccurred,
                                        operationException);
                            }
                            catch (OperationCanceledException operationException)
                            {
                                // As in reading, the token decides whether this is reported as a
                                // user cancellation or as a device timeout.
                                HandleTaskCanceledException(workingController.Device, cancel, operationException,
                                    Resources.Setting_the_GigE_configuration_was_cancelled_);
                            }
                            catch (Exception operationException)
                            {
                                GetLogger(workingController.Device).Log(workingController.Device,
                                    "Failure getting GigE camera configuration\n" + operationException);

                                workingController.Device.OperationError =
                                    new SdkException(0,
                                        Resources.Unexpected_failure_occurred_setting_the_GigE_configuration);
                            }
                        }
                    }
                    return (workingController.Copy() as InSightControllerGigECameraConfiguration);
                })
            );
        }


        /// <summary>
        /// Handle a TaskCanceledException.
        /// </summary>
        protected virtual void HandleTaskCanceledException(DeviceModel model, CancellationToken cts,
                                                           OperationCanceledException ex, string msg)
        {
            // A requested cancellation marks the model Cancelled and uses the caller's message;
            // any other OperationCanceledException is treated as HttpClient hitting its timeout.
            if (cts.IsCancellationRequested)
            {
                model.Cancelled = true;
                GetLogger(model).Log(model, msg);
                model.OperationError = new SdkException(0, msg, ex);
            }
            else
            {
                // The timeout case records NoResponseFromDevice without the original exception and
                // leaves Cancelled unset.
                GetLogger(model).Log(model, "Timeout error {0}");
                model.OperationError = new SdkException(0, Resources.NoResponseFromDevice);
            }
        }

        /// <summary>
        /// Check the completed response message from the controller.  Set the model's 
        /// status to Success or fail with an error code.
        /// </summary>
        protected void CheckResponse(HttpResponseMessage response, DeviceModel model)
        {
            // Only non-success codes change the model; a 2xx response leaves OperationError
            // exactly as it was.
            if (!response.IsSuccessStatusCode)
                if (response.StatusCode == HttpStatusCode.GatewayTimeout ||
                    response.StatusCode == HttpStatusCode.BadGateway ||
                    response.StatusCode == HttpStatusCode.NotFound)
                {
                    GetLogger(model).Log(model, "Timeout error " + response.StatusCode);
                    model.OperationError = new SdkException(0, Resources.NoResponseFromDevice);
                }
                else
                {
                    GetLogger(model).Log(model, "Unexpected web error, protocol Error {0}", response.StatusCode);
                    // Other failures keep the numeric status as the error code; for example, a 401
                    // response yields SdkException(401, UnexpectedProtocolError), while 404, 502
                    // and 504 are all reported as no response with code 0.
                    model.OperationError = new SdkException((int)response.StatusCode, Resources.UnexpectedProtocolError);
                }
        }

        #endregion


        #region Internal Callbacks

        /// <summary>
        /// The timeout for HTTP calls, based on the device's network scope.
        /// </summary>
        private TimeSpan GetTimeout(DeviceModel model)
        {
            // Local devices get DefaultTimeout; Remote and any other scope value fall through to
            // the longer RemoteTimeout.
            switch (model.NetworkScope)
            {
                case DeviceModel.Scope.Local:
                    return DefaultTimeout;
                case DeviceModel.Scope.Remote:
                default:
                    return RemoteTimeout;
            }
        }

        /// <summary>
        /// 120 seconds for local devices and 240 seconds for remote ones; each per-request
        /// HttpClient is given one of these values before it sends.
        /// </summary>
        private static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(120);
        private static readonly TimeSpan RemoteTimeout = TimeSpan.FromSeconds(240);

        #endregion
    }
}
