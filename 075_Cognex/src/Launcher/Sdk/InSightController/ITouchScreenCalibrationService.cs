/*
 * Declares a service that checks whether one controller has a touch screen and calibrates the
 * touch screens of several controllers, with progress and cancellation.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using Cognex.Launcher.Sdk.Internal;
namespace Cognex.Launcher.Sdk.InSightController
{
    public interface ITouchScreenCalibrationService : ILoginServiceForInSightController, IDisposable
    {
        Task<bool> ControllerHasTouchScreen(InSightController controller, IProgress<InSightController> progress,
          CancellationToken cancel);
    
        /// <summary>
        /// The check returns one task, but calibration returns a sequence of tasks, each yielding a
        /// controller.
        /// </summary>
        IEnumerable<Task<InSightController>> ControllerCalibrateTouchScreen(
          IEnumerable<InSightController> controllers,
          IProgress<InSightController> progress, CancellationToken cancel);
    }
}
