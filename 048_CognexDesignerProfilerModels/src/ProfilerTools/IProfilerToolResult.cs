/*
 * Read-only results of one profiler tool: integer status values and an execution time in
 * microseconds.
 */
namespace Cognex.Designer.Profiler.Models.ProfilerTools
{
    public interface IProfilerToolResult
    {
        #region results
        int Error { get; }
        int NewResult { get; }
        int Pass { get; }
        int Fail { get; }
        double ExecutionTimeUs { get; }
        #endregion results
    }
}
