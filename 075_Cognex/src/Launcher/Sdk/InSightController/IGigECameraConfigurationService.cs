using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;


namespace Cognex.Launcher.Sdk.InSightController
{
    /// <summary>
    /// Defines a services to read and change GigE camera ordering.
    /// </summary>
    public interface IGigECameraConfigurationService : ILoginServiceForInSightController, IDisposable
    {
        /// <summary>
        /// Asynchronously read the current GigE camera ordering for a group of InSight controllers.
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
        IEnumerable<Task<InSightControllerGigECameraConfiguration>> ReadCameraConfiguration(
            IEnumerable<InSightControllerGigECameraConfiguration> controllers,
            IProgress<InSightController> progress,
            CancellationToken cancel);
        
        /// <summary>
        /// Asynchronously set GigE camera configuration for a group of InSight controllers.
        /// </summary>
        /// <param name="controllers">
        /// A collection of InSight controller devices and configuration.
        /// </param>
        /// <param name="userCredential">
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
        IEnumerable<Task<InSightControllerGigECameraConfiguration>> SetCameraConfiguration(
            IEnumerable<InSightControllerGigECameraConfiguration> controllers,
            NetworkCredential userCredential,
            IProgress<InSightController> progress,
            CancellationToken cancel);
    }
}
