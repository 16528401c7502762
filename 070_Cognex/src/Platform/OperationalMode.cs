using System.Collections.Generic;
using System.Linq;

namespace Cognex.Platform
{
    /// <summary>
    /// A platform mode with its emulated cameras (written here: no part holds the class; its members are the ones
    /// the platform's configuration and services use).
    /// </summary>
    public class OperationalModeBase
    {
        public PlatformMode PlatformMode { get; set; }

        public List<CamEmulation> EmulationSettings { get; set; }

        /// <summary>
        /// Takes copies of the other mode's emulated cameras in place of this mode's.
        /// </summary>
        public void UpdateEmulationSettings(OperationalModeBase other)
        {
            EmulationSettings = other.EmulationSettings?.Select(e => new CamEmulation(e)).ToList() ?? new List<CamEmulation>();
        }
    }

    /// <summary>
    /// The operational mode the platform's control channels send and receive (written here: no part holds the
    /// class; its members are the ones the platform's services use).
    /// </summary>
    public class OperationalMode : OperationalModeBase
    {
        public string ProductionHostIp { get; set; }

        public string ProductionNetworkId { get; set; }

        public PlatformStartupMode? StartupMode { get; set; }

        public int MaintenancePort { get; set; }

        public bool Faulted { get; set; }
    }

    /// <summary>
    /// The mode the platform starts in (written here: no part holds the class; its members are the ones the
    /// platform's configuration and services use).
    /// </summary>
    public class StartupOperation
    {
        public PlatformMode Mode { get; set; }

        public string Version { get; set; }
    }
}
