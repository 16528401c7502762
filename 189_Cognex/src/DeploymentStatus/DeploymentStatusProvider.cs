/*
 * Exports a single shared IDeploymentStatus through System.Composition that reports not deployed
 * and resource sharing off.
 */
using Cognex.Designer.VisionPro.Interfaces;
using System.Composition;
namespace DeploymentStatus
{
    [Shared]
    [Export(typeof(IDeploymentStatus))]
    class DeploymentStatusProvider : IDeploymentStatus
    {
        public bool IsDeployed { get => default; }

        public bool IsShareIdeResourcesEnabled(out string o)
        {
            // The out string is always null.
            o = default;
            return default;
        }
    }
}
