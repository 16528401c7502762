using System;

namespace Cognex.Telvaren.ComponentModel
{
    /// <summary>
    /// Defines a system discovery service.  A system discover service detects systems present on a local subnet,
    /// and can retrieve arbitrary information about the detected systems.  The service exposes the properties of its
    /// setting strcuture so that they may be represented gnerically by the client.
    /// </summary>
    public interface ITelvarenSystemDiscoveryService : IDisposable
    {
        ITelvarenSystemInformation[] GetDetectedSystems();

        /// <summary>
        /// Resolving is asynchronous; follow it through the returned ITelvarenAsyncMethod.
        /// </summary>
        ITelvarenAsyncMethod BeginResolveSystem(string address);

        /// <summary>
        /// Updates the set that GetDetectedSystems returns.
        /// </summary>
        void RefreshDetectedSystems();

        bool DetectMisconfiguredDevices { get; set; }
    }
}
