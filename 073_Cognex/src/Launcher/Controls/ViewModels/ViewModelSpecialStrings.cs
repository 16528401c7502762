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
    }
}
