namespace Cognex.Launcher.Controls.ViewModels.Common
{
    /// <summary>
    /// Provides the current state of validation for a viewmodel.
    /// </summary>
    public enum CurrentValidationState
    {
        /// <summary>
        /// This viewmodel has not yet been validated.
        /// </summary>
        Unvalidated,

        /// <summary>
        /// This viewmodel has been validated.
        /// </summary>
        Successful,

        /// <summary>
        /// An error was encountered during validation.
        /// </summary>
        Errored
    }
}
