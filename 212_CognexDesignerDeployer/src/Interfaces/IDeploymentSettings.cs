using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.VisionPro.Interfaces
{
    /// <summary>
    /// The settings a deployment runs with (written from the calls of DeploymentRunner; no part held it).
    /// </summary>
    public interface IDeploymentSettings
    {
        string DeploymentFolder { get; }

        string DeploymentIcon { get; }

        bool IsShareIdeResources { get; }

        bool IsWindowedMode { get; }

        bool OverwriteFolders { get; }

        double RuntimeScreenLeftAdjust { get; }

        int RuntimeScreenMonitorIndex { get; }

        double RuntimeScreenTopAdjust { get; }

        RuntimeScreenScale ScaleOption { get; }

        bool ShouldUseAlternateMonitor { get; }
    }
}
