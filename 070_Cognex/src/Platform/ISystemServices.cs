using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cognex.Utilities.Sdk.Internal;

namespace Cognex.Platform
{
    /// <summary>
    /// What the platform's state manager asks of the platform services that host it (written from
    /// the state manager's calls; PlatformServices carries these members).
    /// </summary>
    public interface ISystemServices
    {
        /// <summary>True while the platform runs its failsafe image.</summary>
        bool InFailsafe { get; }

        PersistentState PersistentState { get; }

        /// <summary>The cameras the platform is configured with.</summary>
        CameraStatus Configuration { get; }

        InSightControllerState ControllerState { get; }

        Network.RegisteredPort[] Ports { get; }

        PlatformConfiguration PlatformConfiguration { get; }

        /// <summary>Installs the package at path, reporting progress as (step, percent); true when it installed.</summary>
        Task<bool> InstallMsi(string path, IProgress<KeyValuePair<string, int>> progress);

        Task<Nancy.HttpStatusCode> Configure(IEnumerable<CameraUpdateStatus> configuration);

        Task SavePersistentState();

        Task Restart(bool isFailsafe);
    }

    /// <summary>
    /// The state manager as the controller of the system (its state, ports and configuration). No
    /// module of the sources reads it through this interface, so it names no members.
    /// </summary>
    public interface ISystemController
    {
    }

    /// <summary>
    /// The state manager as the controller of the platform's services. No module of the sources
    /// reads it through this interface, so it names no members.
    /// </summary>
    public interface IServiceController
    {
    }
}
