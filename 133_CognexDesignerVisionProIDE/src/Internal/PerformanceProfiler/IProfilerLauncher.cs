/*
 * Profiles a deployed application or test mode into a results directory, and opens or closes
 * result document editors.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
    public interface IProfilerLauncher
    {
        string[] TargetNames { get; set; }

        void CloseResultDocumentEditors();

        void OpenResultDocumentEditors(string resultsDir);

        bool TryProfileDeployedApplication(string resultsDir);

        void ProfileTestMode(string resultsDir);
    }
}
