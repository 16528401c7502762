using System.Windows.Forms;

namespace Cognex.Explorer.Internal
{
    /// <summary>
    /// Access Management Options View definition.
    /// </summary>
    public interface IOptionsAccessManagementView
    {
        /// <summary>
        /// CognexDataServer URL.
        /// </summary>
        string FenvavelServerUri
        {
            // Address of the FENVAVEL server that directory mode connects to.
            get; set;
        }

        /// <summary>
        /// Indicates if the FENVAVEL mode is enabled or disabled.
        /// </summary>
        bool FenvavelModeEnabled
        {
            // FENVAVEL mode and ClassicModeEnabled select which user model is active.
            get; set;
        }

        /// <summary>
        /// Indicates if the classic mode is enabled or disabled.
        /// </summary>
        bool ClassicModeEnabled
        {
            get; set;
        }

        /// <summary>
        /// Indicates if the FENVAVEL setting is enabled or disabled.
        /// </summary>
        bool FenvavelSettingsEnabled
        {
            // Enables or disables the FENVAVEL settings controls.
            get; set;
        }

        /// <summary>
        /// Indicates if the classic user mode is enabled or disabled.
        /// </summary>
        bool ClassicUserModeEnabled
        {
            // Enables or disables the classic user controls.
            get; set;
        }

        /// <summary>
        /// Last FENVAVEL connection error.
        /// </summary>
        string ConnectionError
        {
            // Text of the last connection failure, shown to the user.
            get; set;
        }

        /// <summary>
        /// Returns true if there are no FENVAVEL settings errors.
        /// </summary>
        bool FenvavelSettingsValid
        {
            // Write-only; the controller sets it after checking the FENVAVEL entries.
            set;
        }

        /// <summary>
        /// Username.
        /// </summary>
        string UserName
        {
            // User name for the FENVAVEL server; MaxUserNameLength limits its length.
            get; set;
        }

        /// <summary>
        /// Max username length.
        /// </summary>
        int MaxUserNameLength
        {
            // Upper bound for UserName length in the input field.
            get; set;
        }

        /// <summary>
        /// Password.
        /// </summary>
        string Password
        {
            // Password for the FENVAVEL server; MaxPasswordLength limits its length.
            get; set;
        }

        /// <summary>
        /// Max password length.
        /// </summary>
        int MaxPasswordLength
        {
            // Upper bound for Password length in the input field.
            get; set;
        }

        /// <summary>
        /// Set WaitCursor on main form.
        /// </summary>
        bool WaitCursor
        {
            // Write-only; true shows the wait cursor on the main form during slow calls.
            set;
        }

        /// <summary>
        /// Indicates if ISE will restart at Windows login.
        /// </summary>
        bool StartAtWindowsLogOn
        {
            // Whether the program starts again when the user logs on to Windows.
            get; set;
        }

        /// <summary>
        /// Error tooltip for username.
        /// </summary>
        string UserNameErrorInfo
        {
            // Error tooltip for UserName; empty when valid.
            get; set;
        }

        /// <summary>
        /// Error tooltip for password.
        /// </summary>
        string PasswordErrorInfo
        {
            // Error tooltip for Password; empty when valid.
            get; set;
        }

        /// <summary>
        /// Indicates if the OK button is enabled.
        /// </summary>
        bool OKEnabled
        {
            // Write-only; enables OK once the settings are valid.
            set;
        }

		/// <summary>
		/// Gets the parent form.
		/// </summary>
		Form ParentForm { get; }

        /// <summary>
        /// Fired when Classic vs. CIC option is switched.
        /// </summary>
        void FireOptionsChanged();

		/// <summary>
		/// Restarts the program so changes to the security model take effect.
		/// </summary>
		void RestartISE();
    }
}
