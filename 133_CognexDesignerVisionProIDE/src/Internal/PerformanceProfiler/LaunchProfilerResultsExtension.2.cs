/*
 * Opens profiler result editors for a job path passed at startup, and closes them before shutdown;
 * MEF injects the launcher and startup info through the constructor.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
    using System.Composition;
    using Cognex.Designer.Core;
    using Cognex.Designer.VisionPro.Interfaces;

    /// <summary>
    /// Shared gives a single MEF instance, so opening and closing go through the same launcher.
    /// </summary>
    [Export(typeof(IDevExtension)), Shared]
    internal class LaunchProfilerResultsExtension : IDevExtension
    {
        private readonly IProfilerLauncher launcher;
        private readonly IStartupInfo startupInfo;

        [ImportingConstructor]
        public LaunchProfilerResultsExtension(IProfilerLauncher launcher, IStartupInfo startup)
        {
            this.launcher = launcher;
            this.startupInfo = startup;
        }

        public void PostDisplayed()
        {
        }

        public void PostServices()
        {
        }

        public void PreDisplayed()
        {
            var jobPath = this.startupInfo.Get(Constants.PerformanceProfiler_OpenJobKey);
            // An absent or empty value means no job was requested, so nothing opens.
            if (!string.IsNullOrEmpty(jobPath))
            {
                // Implementation to open profiler results for the job path
                this.launcher.OpenResultDocumentEditors(jobPath);
            }
        }

        public void PreShuttingDown()
        {
            this.launcher.CloseResultDocumentEditors();
        }
    }
}
