namespace Cognex.VisionPro.WpfControls.TrevistaSetup.ViewModels
{
    /// <summary>
    /// Flow control state of dialog control user interface and diagnostic dialog.
    /// </summary>
    public enum DiagnosticState
    {
        /// <summary>
        /// No diagnostic started yet (a new view model's state, from which only a diagnostic can start).
        /// </summary>
        None,
        /// <summary>
        /// Diagnostic dialog is stopped.
        /// </summary>
        Stopped,
        /// <summary>
        /// Diagnostic dialog is started.
        /// </summary>
        Started,
        /// <summary>
        /// Diagnostic instruction is displayed.
        /// </summary>
        Instruction,
        /// <summary>
        /// Diagnostic procedure waiting for an acquisition to complete.
        /// </summary>
        Acquisition,
        /// <summary>
        /// Diagnostics procedure result has an error.
        /// </summary>
        AcquisitionError
    }
}
