namespace Cognex.VisionView.Common
{
    /// <summary>
    ///     Describes the options that are available when a result image in the runtime filmstrip is rejected.
    /// </summary>
    public enum TelvarenFilmstripRejectAction
    {
        /// <summary>
        ///     Unspecified. 
        /// </summary>
        Unspecified,
        /// <summary>
        ///     Causes vision view to return to its sequence display.  The view is updated with the next result and the sequence is continued.
        /// </summary>
        Go,
        /// <summary>
        ///     Cause vision view to stop running the sequence and display an atomic display.  The view is not updated when the next results are received.
        /// </summary>
        Pause,
        /// <summary>
        ///     The same as Pause, but the acquisition subsystem is aborted and 
        ///     no further results are generated until the view enters online run mode again.
        /// </summary>
        Freeze,
        // The names the VisionView screens (021) use for the same actions.
        Undefined = Unspecified,
        None = Unspecified,
        Continue = Go,
        ContinuousAcquire = Go,
        PauseOnReject = Pause
    }
}
