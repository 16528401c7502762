namespace Cognex.InSight.Controls.Authorization
{
    /// <summary>
    /// Contains configuration options and settings that are used when an authorization
    /// dialog needs to be presented to the user.
    /// </summary>
    public class AuthorizationSettings
    {
        /// <summary>
        /// An object containing delegate methods to read and write configuration data.
        /// </summary>
        public AuthorizationOptions Subject { get; set; }

        /// <summary>
        /// The maximum username length that will be accepted.
        /// </summary>
        public int MaxUsernameLength { get; set; }

        /// <summary>
        /// Gets or sets whether the FENVAVEL appears to be running and connected to a relevant network.
        /// <para>Used to present a message to the user and disable associated functionality in the dialog.</para>
        /// </summary>
        public bool FenvavelActive { get; set; }

        /// <summary>
        /// Gets or sets whether the FENVAVEL executable could not be located on a local disk.
        /// <para>Used to present a message to the user.</para>
        /// </summary>
        public bool FenvavelMissing { get; set; }

        /// <summary>
        /// Gets or sets whether the log off option should be displayed.
        /// </summary>
        public bool ShowLogOff { get; set; }

        /// <summary>
        /// Create an instance with the default settings.
        /// </summary>
        public AuthorizationSettings()
        {
            // With no options object the dialog has no way to read or save preferences or
            // passwords, so callers must assign Subject before the settings are used.
            Subject = null;
            // Default limit of 30 characters for a user name; a caller can raise or lower it per
            // dialog.
            MaxUsernameLength = 30;
            // The three flags start false, so by default no server warnings are shown and the log
            // off choice stays hidden.
            FenvavelActive = false;
            FenvavelMissing = false;
            ShowLogOff = false;
        }
    }
}
