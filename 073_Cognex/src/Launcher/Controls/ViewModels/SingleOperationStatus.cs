namespace Cognex.Launcher.Controls.ViewModels
{
    /// <summary>
    /// Operation Status to used when operation does not support
    /// reporting Intermediate Progress
    /// </summary>
    public enum SingleOperationStatus
    {
        /// <summary>
        /// Operation has not Started
        /// </summary>
        OperationNotStarted,

        /// <summary>
        /// Operation is Running
        /// </summary>
        OperatingRunning,

        /// <summary>
        /// Operation is Completed
        /// </summary>
        OperationCompleted,
    }
}
