namespace Cognex.InSight.ViDi.LegacyEmulatorConfigurator.Data
{
    using Cognex.Platform;

    using Newtonsoft.Json;

    using System.Collections.Generic;

    /// <summary>
    /// One emulation slot within an operating mode; serializes to indented JSON through ToString.
    /// </summary>
    public class CamEmulationV2
    {
        /// <summary>
        /// Model has no setter and always reads as an empty string, so any value in the JSON is not
        /// kept.
        /// </summary>
        public string Model { get => string.Empty; }

        public bool IsResolutionChangeSupported { get; set; } = false;

        public string CamSlot { get; set; }

        public string Directory { get; set; }

        /// <summary>
        /// A new slot starts at 640x480 until Resolution is set.
        /// </summary>
        public string Resolution { get; set; } = "640x480";

        public bool Enabled { get; set; }

        public override string ToString () => JsonConvert.SerializeObject (this, Formatting.Indented);
    }

    public class OperationalModeV2
    {
        // aka. Device Family
        public string Name { get; set; }

        public int NumberOfCameras { get; set; }

        public bool IsResolutionConfigurable { get; set; }

        // The IPL PlatformMode for controlling operations:
        public PlatformMode PlatformMode { get; set; }

        /// <summary>
        /// Null unless assigned; callers must check before iterating.
        /// </summary>
        public List<CamEmulationV2> EmulationSettings { get; set; }

        public override string ToString () => JsonConvert.SerializeObject (this, Formatting.Indented);
    }

    public class PlatformOptionsV2
    {
        // The various services need increasing ports, e.g. Insight uses 21,80,443,22,2222.
        public PlatformStartupMode StartupMode { get; set; }

        /// <summary>
        /// Each service gets its own port; none of these have a default, so an unset port reads as
        /// zero.
        /// </summary>
        public int MaintenancePort { get; set; }
        public int HttpPort { get; set; }
        public int FtpPort { get; set; }
        public int HttpsPort { get; set; }
        public int SshPort { get; set; }
        public int TelnetPort { get; set; }

        // The emulator needs to know what kind of camera it is emulating, e.g. 2000/0 = 2000R, 5000/10=5000-C, etc.
        public int Type { get; set; }
        /// <summary>
        /// Read together with Type to pick the emulated camera, as the Type comment shows.
        /// </summary>
        public int SubType { get; set; }

        // The Host IP address used to discover cameras accessible on the network:
        public string HostIP { get; set; }

        // The Network Interface ID used to discover cameras accessible on the network:
        public string NetworkAdapterId { get; set; }

        // Cameras will not work unless they are the configured min firmware version:
        public string MinimumFirmware { get; set; }

        // Time between polling for camera status:
        public int StatusPollIntervalInSec { get; set; }

        // A list of the detected network cameras:
        public List<string> DiscoveredCameras { get; set; }

        // Maximum number of cameras for the current version of the service (not the licensed maximum, but the maximum we can potentially support):
        public int MaxCameras { get; set; }

        // Is emulation mode currently licensed?:
        public bool IsEmulationLicensed { get; set; }

        // Was the most recent service start up successful, or did it fault?:
        public bool AtLastStartWasFaulted { get; set; }

        // Is platform mode currently licensed?:
        public bool IsLicensed { get; set; }

        // The list of product keys or license strings:
        public List<string> Licenses { get; set; }

        // If true we want the emulator to auto-elevate its permissions needed to run programs when it emulates them:
        public bool AutoElevelatePermissionsWhenEmulated { set; get; }

        // The UTC time of the last successful start of *this version* of the emulator:
        public System.DateTime LastStart { get; set; }

        // If true then the Software Platform IP should be offset from the Production IP by +1 higher:
        public bool IpOverride { get; set; }
        #region Emulator 2.0 Changes

        // The list of operational modes:
        public List<OperationalModeV2> OperationModes { get; set; }

        // The last operational mode picked:
        public PlatformMode CurrentOperationMode { get; set; }

        #endregion Emulator 2.0 Changes

        /// <summary>
        /// Serialized with the other settings because ToString writes every public property.
        /// </summary>
        public StartupOperation StartupOperation { get; set; }

        /// <summary>
        /// Nested modes and slots serialize in full, so this output can grow large.
        /// </summary>
        public override string ToString () => JsonConvert.SerializeObject (this, Formatting.Indented);
    }
}
