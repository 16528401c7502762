namespace Cognex.InSight.Validation.BatchRun
{
    /// <summary>
    /// Where one job of a batch run stands, and its result once it ran.
    /// </summary>
    public enum BatchJobState
    {
        READY,
        LOADING,
        VALIDATING,
        PASSED,
        FAILED,
        EXCLUDED,
        NOT_FOUND,
        NOT_LOADED,
        NO_VALIDATION_CONFIGURATION,
        STOPPED,
        PAUSED
    }
}
