/*
 * Exports a single shared IDeploymentStatus that always reports the app as not deployed and IDE
 * resource sharing as disabled, with no path.
 */
using System.Composition;
using Cognex.Designer.VisionPro.Interfaces;

namespace DeploymentStatus
{
    [Shared, Export(typeof(IDeploymentStatus))]
    internal class DeploymentStatusService : IDeploymentStatus
    {
        public bool IsDeployed => false;

        public bool IsShareIdeResourcesEnabled(out string absolutePath)
        {
            absolutePath = null;
            return false;
        }
    }
}
