namespace Cognex.Launcher.Controls.ViewModels
{
    /// <summary>
    /// The device action's type.
    /// </summary>
    public enum DeviceActionType
    {
        /// <summary>
        /// Device Action Type to Update Firmware
        /// </summary>
        FirmwareUpdate,

        /// <summary>
        /// Device Action Type to Backup device
        /// </summary>
        Backup,

        /// <summary>
        /// Device Action Type to Restore device
        /// </summary>
        Restore,

        /// <summary>
        /// Device Action Type to Deploy device
        /// </summary>
        Deploy,

        /// <summary>
        /// Device Action Type to Deploy User Credentials
        /// </summary>
        UserConfig,

        /// <summary>
        /// Device Action Type to Deploy Network Configuration
        /// </summary>
        NetworkConfig,

        /// <summary>
        /// Device Action Type to configure device time
        /// </summary>
        TimeConfig,

        /// <summary>
        /// Device Action Type to Restart device
        /// </summary>
        Restart,

        /// <summary>
        /// Device Action Type to Identify device
        /// </summary>
        Identify,

        /// <summary>
        /// Device Action Type to Reset Password
        /// </summary>
        PasswordReset,

        /// <summary>
        /// Device Action Type to Reset factory settings
        /// </summary>
        FactoryReset,

        /// <summary>
        /// Configure Startup options on device.
        /// </summary>
        StartupConfig,

        /// <summary>
        /// Device Action Type to configure factory protocol.
        /// </summary>
        FactoryProtocol,

        /// <summary>
        /// Device Action Type to monitor status of operation
        /// </summary>
        MonitorStatus,

        /// <summary>
        /// Change Cognex Device Mode
        /// </summary>
        ChangeMode,

        /// <summary>
        /// Stop the project running on the device.
        /// </summary>
        StopProject,

        /// <summary>
        /// Save a diagnostics report from a device.
        /// </summary>
        Report,

        /// <summary>
        /// Configure the cameras on the device.
        /// </summary>
        ConfigureCameras,

        /// <summary>
        /// Touch calibration
        /// </summary>
        TouchCalibration
    }
}
