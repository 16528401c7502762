namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
    /// <summary>
    /// Provides methods for the Performance Profiler
    /// </summary>
    public interface IProfilerLauncher
    {
        /// <summary>
        /// Sets and retrieves the names of the profiling targets (test mode | Device runtime).
        /// </summary>
        string[] TargetNames { get; set; }

        /// <summary>
        /// Closes the result document editors.
        /// </summary>
        void CloseResultDocumentEditors();

        /// <summary>
        /// Open instrumented report
        /// </summary>
        /// <param name="resultsDir">Directory containing profiling results</param>
        void OpenResultDocumentEditors(string resultsDir);

        /// <summary>
        /// Profiles the deployed application under Windows.
        /// </summary>
        /// <param name="resultsDir">Directory containing profiling results</param>
        /// <returns>true, if the deployed application was profiled</returns>
        bool TryProfileDeployedApplication(string resultsDir);

        /// <summary>
        /// Profile VisionPro Test Mode.
        /// </summary>
        /// <param name="resultsDir">Directory containing profiling results</param>
        void ProfileTestMode(string resultsDir);
    }
}
