/*
 * Declares a service that reads and writes camera configuration for a collection of controllers,
 * reporting progress per controller and honoring cancellation; it also carries the inherited login
 * members and is disposable.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using Cognex.CogNamer.Client;
using Cognex.Launcher.Sdk.Internal;
namespace Cognex.Launcher.Sdk.InSightController
{
    public interface ICameraConfigurationService : ILoginServiceForInSightController, IDisposable
    {
        IEnumerable<Task<InSightControllerCameraConfiguration>> ReadCameraConfiguration(
          IEnumerable<InSightControllerCameraConfiguration> controllers,
          IProgress<InSightController> progress, CancellationToken cancel);
    
        /// <summary>
        /// Unlike reading, writing takes a user credential, so only setting configuration needs
        /// one.
        /// </summary>
        IEnumerable<Task<InSightControllerCameraConfiguration>> SetCameraConfiguration(
          IEnumerable<InSightControllerCameraConfiguration> controllers,
          NetworkCredential userCredential,
          IProgress<InSightController> progress, CancellationToken cancel);
    }
}
