/*
 * Exports one shared deployment status that always answers not deployed and resource sharing
 * disabled.
 */
namespace Deployment
{
    using System;
    using System.Composition;

    using Cognex.Designer.VisionPro.Interfaces;

    [Shared, Export(typeof(IDeploymentStatus))]
    internal class DeploymentStatus : IDeploymentStatus
    {
        public bool IsDeployed
        {
            get { return false; }
        }

        public bool IsShareIdeResourcesEnabled(out String ideVersion)
        {
            // Out parameters must be assigned, so callers always receive null here.
            ideVersion = null;
            return false;
        }
    }
}
