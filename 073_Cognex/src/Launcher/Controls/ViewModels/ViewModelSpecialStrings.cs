namespace Cognex.Launcher.Controls.ViewModels
{
    /// <summary>
    /// The headings that the view models' string table does not hold (read from their names, as the table's texts are).
    /// </summary>
    internal static class ViewModelSpecialStrings
    {
        /// <summary>The heading of the restart dialog.</summary>
        public const string Restart = "Restart";

        /// <summary>The heading of the password reset dialog.</summary>
        public const string ResetPassword = "Reset Admin Password";

        /// <summary>The message over the devices whose password is to be reset.</summary>
        public const string ResetPasswordOfTheseDevices = "Reset the administrator password of these devices.";

        /// <summary>The heading of the firmware update dialog.</summary>
        public const string FirmwareUpdate = "Firmware Update";

        /// <summary>The heading of the backup dialog.</summary>
        public const string Backup = "Backup";

        /// <summary>The heading of the device status dialog.</summary>
        public const string DeviceStatus = "Device Status";

        /// <summary>The heading of the factory protocol dialog.</summary>
        public const string FactoryProtocols = "Factory Protocols";

        /// <summary>How long the status and report dialogs wait between two reads of the devices' state.</summary>
        public static readonly System.TimeSpan ScanInterval = System.TimeSpan.FromSeconds(5);
    }
}
