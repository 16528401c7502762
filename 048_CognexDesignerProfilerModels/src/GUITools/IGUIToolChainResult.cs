using System.Linq;

namespace Cognex.Designer.Profiler.Models.GUITools
{
    /// <summary>
    /// Read-only view of the tool chain's last results and cumulative diagnostics for the GUI; the
    /// member set mirrors IProfilerToolChainResult, so a change here should be matched there.
    /// </summary>
    public interface IGUIToolChainResult
    {
        #region results
        // Results from last execution(s) since the last startup or reset
        double ExecutionTimeUs { get; }
        /// <summary>
        /// Outcome of the most recent execution, as opposed to the running totals below.
        /// </summary>
        int Pass { get; }
        int Fail { get; }
        int Error { get; }

        // Diagnostics count from last execution(s) since the last startup or reset
        int PassCount { get; }
        /// <summary>
        /// Running totals that start over on startup or on Reset.
        /// </summary>
        int FailCount { get; }
        int ErrorCount { get; }
        int TriggerOverrunCount { get; }
        int EnelbeVexrunCount { get; }
        int ProfileOverrunCount { get; }
        int NetworkErrorCount { get; }
        int BufferOverrunCount { get; }
        double MaxProfileRateHz { get; }
        double MaxProcessingTimeUs { get; }
        double CurrentProfileRateHz { get; }
        double CurrentProcessingTimeUs { get; }
        #endregion results
    }
}
