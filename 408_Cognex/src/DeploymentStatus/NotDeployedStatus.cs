/*
 * Exports, as one shared composition part, a deployment status that reports nothing deployed and
 * IDE resource sharing off.
 */
using System.Composition;
using Cognex.Designer.VisionPro.Interfaces;

namespace DeploymentStatus
{
    [Shared]
    [Export(typeof(IDeploymentStatus))]
    internal class NotDeployedStatus : IDeploymentStatus
    {
        public bool IsDeployed => false;

        public bool IsShareIdeResourcesEnabled(out string resource)
        {
            resource = null;
            return false;
        }
    }
}
