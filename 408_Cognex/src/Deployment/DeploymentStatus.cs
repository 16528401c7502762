/*
 * Exports a single shared IDeploymentStatus that always reports not deployed, with shared IDE
 * resources disabled and a null message.
 */
using System.Composition;
using Cognex.Designer.VisionPro.Interfaces;

namespace Deployment
{
    [Export(typeof(IDeploymentStatus))]
    [Shared]
    internal class DeploymentStatus : IDeploymentStatus
    {
        public bool IsDeployed => false;
        public bool IsShareIdeResourcesEnabled(out string e)
        {
            e = null;
            return false;
        }
    }
}
