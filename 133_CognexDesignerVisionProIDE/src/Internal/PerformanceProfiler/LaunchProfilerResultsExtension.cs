/*
 * Opens the profiler result editors at startup when a profiler data path was passed in, and closes
 * them before shutdown. The host discovers it as a shared extension and calls its lifecycle hooks.
 * Only PreDisplayed and PreShuttingDown do anything, and both act through the injected launcher.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Interfaces;
namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
    /// Launch IDocumentEditor's to display the profiler results
    [Export(typeof(IDevExtension))]
    [Shared]
    internal class LaunchProfilerResultsExtension : IDevExtension
    {
        private readonly IProfilerLauncher _launcher;
        private readonly IStartupInfo _startupInfo;

        [ImportingConstructor]
        public LaunchProfilerResultsExtension(IProfilerLauncher launcher, IStartupInfo startup)
        {
            _launcher = launcher;
            _startupInfo = startup;
        }

        public void PostDisplayed()
        {
        }

        public void PostServices()
        {
        }

        public void PreDisplayed()
        {
            var filePathFromStartup = _startupInfo.Get(StartupInfoKeys.ProfilerData);
            // A missing or empty profiler data entry means no results were requested, so nothing
            // opens.
            if (string.IsNullOrEmpty(filePathFromStartup))
            {
                return;
            }

            _launcher.OpenResultDocumentEditors(filePathFromStartup);
        }

        public void PreShuttingDown()
        {
            _launcher.CloseResultDocumentEditors();
        }

    }
}
