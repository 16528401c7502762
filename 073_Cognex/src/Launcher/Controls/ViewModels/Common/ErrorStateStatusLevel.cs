namespace Cognex.Launcher.Controls.ViewModels.Common
{
    /// <summary>
    /// Describes different severity levels for an error state.
    /// </summary>
    public enum ErrorStateStatusLevel
    {
        /// <summary>
        /// Error.
        /// </summary>
        Error,

        /// <summary>
        /// Warning.
        /// </summary>
        Warning,

        /// <summary>
        /// Information.
        /// </summary>
        Info
    }
}
