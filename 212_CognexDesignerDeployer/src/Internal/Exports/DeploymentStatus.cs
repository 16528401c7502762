/*
 * Reports a fixed status: the application is never deployed and IDE resource sharing is always
 * off.
 */
using System.Composition;

using Cognex.Designer.VisionPro.Interfaces;

namespace Cognex.Designer.Deployer.Internal.Exports
{
    [Export(typeof(IDeploymentStatus))]
    [Shared]
    class DeploymentStatus : IDeploymentStatus
    {
        public bool IsDeployed { get { return false; } }
		
		public bool IsShareIdeResourcesEnabled(out string resourceRootFolder)
        {
            // The out parameter must be assigned, and null here means there is no shared resource
            // folder.
            resourceRootFolder = null;

            return false;
        }
    }
}
