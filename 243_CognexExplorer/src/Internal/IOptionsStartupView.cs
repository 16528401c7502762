namespace Cognex.Explorer.Internal
{
    /// <summary>
    /// The startup options page as its controller (OptionsStartupController) drives it: the user
    /// logged on at start, that user's password, starting at Windows log on, the fields' error
    /// texts and the OK button.
    /// </summary>
    public interface IOptionsStartupView
    {
        string UserName { get; set; }

        string Password { get; set; }

        bool StartAtWindowsLogOn { get; set; }

        /// <summary>
        /// Error text shown for UserName; empty when valid.
        /// </summary>
        string UserNameErrorInfo { set; }

        /// <summary>
        /// Error text shown for Password; empty when valid.
        /// </summary>
        string PasswordErrorInfo { set; }

        /// <summary>
        /// Whether OK may be pressed (every field valid).
        /// </summary>
        bool OKEnabled { set; }

        /// <summary>
        /// Tells listeners the options on this page changed.
        /// </summary>
        void FireOptionsChanged();
    }
}
