/*
 * Defines the enumerations for hardware or emulation mode, lifecycle state, error category and
 * startup mode.
 */
namespace Cognex.Platform
{
    /// <summary>
    /// Do not reorder this enumeration.
    /// </summary>
    public enum PlatformMode
    {
        None = 0,
        D902M = 1,
        D905M = 2,
        ViDiPcProduction = 3,
        ViDiPcEmulation = 4,
        D905C = 5,
        D902C = 6,
        ViDiPcEmulationColor = 7,
    }

    public enum PlatformState
    {
        Stopped = 0,
        Starting = 1,
        Running = 2,
        NotInstalled = 3,
        Stopping = 4,
        /// <summary>
        /// No member has the value 5 or 6, so a state cast from either number has no name.
        /// </summary>
        Failed = 7,
        Failsafe = 8,
        Unknown = 9,
    }

    /// <summary>
    /// This enum and PlatformStartupMode use implicit values, so inserting a member renumbers every
    /// member after it.
    /// </summary>
    public enum PlatformStateError
    {
        None,
        ConnectionFailure,
        Runtime,
        CameraService,
        CdrtCore,
        WebService,
        FailedToStart,
        EmulationNotLicensed,
        NotLicensed,
        GeneralError,
    }

    public enum PlatformStartupMode
    {
        UserLogin,
        Manual,
        WindowStartup,
        Unchanged,
    };
}
