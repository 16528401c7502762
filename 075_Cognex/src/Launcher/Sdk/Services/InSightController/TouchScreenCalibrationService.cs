/*
 * Checks whether Sdk controllers have a touch screen and resets their touch screen calibration,
 * using the same sequence for each request. The passed controller is logged, then duplicated with
 * Copy, and all later state changes go to that duplicate. Work goes on only when CheckState leaves
 * no error on it. Then DoConnect opens the link, a single Post is sent over the controller socket,
 * and any exception is turned into an Error status through SetError. DoClose then ends the
 * session. The presence check returns a bool, while calibration returns one task per controller
 * that yields a final copy of its duplicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Launcher.Sdk.InSightController;
using Cognex.Launcher.Sdk.Properties;
using Cognex.Remoting.CogSocket;

namespace Cognex.Launcher.Sdk.Services.InSightController
{
    using InSightController = Cognex.Launcher.Sdk.InSightController;
    /// <summary>
    /// Provides access to functionality involving the ISC touch screen calibration service.
    /// </summary>
    public class TouchScreenCalibrationService : ServicesBase, ITouchScreenCalibrationService
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="factory">The ControllerFactory.</param>
        public TouchScreenCalibrationService(Factory factory)
          : base(factory)
        {
        }

        #region ITouchScreenCalibrationService members

        /// <summary>
        /// Determines if the controller has a touch screen.
        /// </summary>
        /// <param name="controller">The controller instance.</param>
        /// <param name="progress">Progress to report along the way.</param>
        /// <param name="cancel">Cancel the operation.</param>
        /// <returns>True if the controller has a touch screen.</returns>
        public async Task<bool> ControllerHasTouchScreen(InSightController.InSightController controller,
                                                         IProgress<InSightController.InSightController> progress,
                                                         CancellationToken cancel)
        {
            bool result = false;
            controller.Device.UseLogger(_factory);
            GetLogger(controller.Device).Log(controller.Device, string.Format(Resources.HasTouchScreen, controller.Device.HostName, controller.Device.IPAddress, controller.Device.MacAddress, controller.Device.VersionString));

            // Every status change below, including any error from SetError, is made on this copy
            // rather than on the caller's controller object.
            var work = controller.Copy();
            CheckState(work);
            // A problem found before connecting skips the whole exchange, so the method returns
            // false without sending a request.
            if (work.Status.Error == null)
            {
                await DoConnect(work, progress, cancel);
                // The comparison relies on the order of StatusType values: any status at or beyond
                // Connected counts as usable, and anything lower skips the request and the close.
                if (work.Status.Type >= InSightController.InSightController.StatusType.Connected)
                {
                    try
                    {
                        object r = await work.Socket.Post(@"control/touch-screen", new object[0]);
                        // The 'as' cast gives null for a null reply or a reply of any other type,
                        // for example the string "true", and that becomes false. Only a boxed
                        // boolean true yields true.
                        bool? b = r as Nullable<bool>;
                        result = b ?? false;
                    }
                    catch (CogSocketErrorResponseReceivedException sererr)
                    {
                        SetError(work, sererr.Message, InSightController.InSightController.StatusType.Error, sererr);
                    }
                    catch (CogSocketSendException sendex)
                    {
                        SetError(work, Resources.UnableToSendRequestToTheControllerWhileReadingThe_3, InSightController.InSightController.StatusType.Error, sendex);
                    }
                    catch (CogSocketMessageTimeoutException tmout)
                    {
                        SetError(work, Resources.ControllerFailedToRespondWhileReadingTheTouchScreen, InSightController.InSightController.StatusType.Error, tmout);
                    }
                    catch (OperationCanceledException cex)
                    {
                        SetError(work, Resources.ReadingTouchSceenStatusWasCancelled, InSightController.InSightController.StatusType.Error, cex);
                    }
                    catch (CogSocketException cogex)
                    {
                        SetError(work, Resources.CommunicationErrorWhileReadingTouchScreenStatus, InSightController.InSightController.StatusType.Error, cogex);
                    }
                    catch (Exception ex)
                    {
                        SetError(work, Resources.UnexpectedErrorWhileReadingTheTouchScreenStatus, InSightController.InSightController.StatusType.Error, ex);
                    }
                    // Every failure in the request is caught above, so the session is closed
                    // whether the Post succeeded or failed.
                    await DoClose(work, progress, cancel);
                }
            }
            // Only the flag reaches the caller. An error recorded on work stays on that copy, and
            // a failed query reports the same false as a controller without a touch screen.
            return result;
        }

        /// <summary>
        /// Calibrates the touch screen.
        /// </summary>
        /// <param name="controllers">The controller instances.</param>
        /// <param name="progress">Progress to report along the way.</param>
        /// <param name="cancel">Cancel the operation.</param>
        /// <returns>The tasks objects for the controllers.</returns>
        public IEnumerable<Task<InSightController.InSightController>> ControllerCalibrateTouchScreen(IEnumerable<InSightController.InSightController> controllers,
                                                                                                     IProgress<InSightController.InSightController> progress,
                                                                                                     CancellationToken cancel)
        {
            // Select is deferred, so no task starts until the caller enumerates the result.
            // Enumerating it twice starts a second round of resets on every controller.
            return controllers.Select(controller =>
            {
                // Each controller gets its own thread-pool task, so resets on several controllers
                // can run at the same time. They share only the progress reporter and the
                // cancellation token.
                return Task.Run(async () =>
                {
                    controller.Device.UseLogger(_factory);
                    GetLogger(controller.Device).Log(controller.Device, string.Format(Resources.CalibratingTouchScreen, controller.Device.HostName, controller.Device.IPAddress, controller.Device.MacAddress, controller.Device.VersionString));

                    var work = controller.Copy();
                    CheckState(work);
                    if (work.Status.Error == null)
                    {
                        await DoConnect(work, progress, cancel);
                        // As in the presence check, a status below Connected skips both the reset
                        // request and DoClose.
                        if (work.Status.Type >= InSightController.InSightController.StatusType.Connected)
                        {
                            try
                            {
                                // The reply is discarded: the reset counts as successful when Post
                                // completes without throwing.
                                await work.Socket.Post("control/touch-screen/reset", new object[0]);
                            }
                            catch (CogSocketErrorResponseReceivedException sererr)
                            {
                                SetError(work, sererr.Message, InSightController.InSightController.StatusType.Error, sererr);
                            }
                            catch (CogSocketSendException sendex)
                            {
                                SetError(work, Resources.UnableToSendRequestToTheControllerWhileSettingThe__3, InSightController.InSightController.StatusType.Error, sendex);
                            }
                            catch (CogSocketMessageTimeoutException tmout)
                            {
                                SetError(work, Resources.ControllerFailedToRespondWhileResettingTheTouchScreen, InSightController.InSightController.StatusType.Error, tmout);
                            }
                            catch (OperationCanceledException cex)
                            {
                                SetError(work, Resources.ResettingTouchSceenCalibrationFileWasCancelled, InSightController.InSightController.StatusType.Error, cex);
                            }
                            catch (CogSocketException cogex)
                            {
                                SetError(work, Resources.CommunicationErrorWhileResettingTouchScreenCalibrationFile, InSightController.InSightController.StatusType.Error, cogex);
                            }
                            catch (Exception ex)
                            {
                                SetError(work, Resources.UnexpectedErrorWhileResettingTheTouchScreenCalibrationFile, InSightController.InSightController.StatusType.Error, ex);
                            }
                            await DoClose(work, progress, cancel);
                        }
                    }
                    // The returned object is a copy of work, taken after close. It carries the
                    // final status, including any error recorded above, so callers must check its
                    // Status to find out what happened.
                    return work.Copy();
                });
            });
        }
        #endregion
    }
}
