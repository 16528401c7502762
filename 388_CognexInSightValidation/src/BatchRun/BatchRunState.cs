namespace Cognex.InSight.Validation.BatchRun
{
    /// <summary>
    /// Where a batch run stands: ready, running (and pausing or stopping on the way to paused or stopped),
    /// complete, reported, or closed with its dialog.
    /// </summary>
    public enum BatchRunState
    {
        READY,
        RUNNING,
        PAUSING,
        PAUSED,
        STOPPING,
        STOPPED,
        COMPLETE,
        REPORTED,
        CLOSED
    }
}
