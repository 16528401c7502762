namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
    /// <summary>
    /// Search patterns of the files that the profiler leaves in its results folder.
    /// </summary>
    internal static class FileExtensions
    {
        /// <summary>
        /// The per-task log that the task performance profiler writes ("Performance_TASK.excel.csv").
        /// </summary>
        public const string TaskProfiles = "*.excel.csv";
    }
}
