/*
 * Reports through MEF a deployed state and a share-IDE-resources flag with its share root, all
 * read from one shared instance.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Implementation;
using Cognex.Designer.VisionPro;
using Cognex.Designer.VisionPro.Implementation;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using System.Composition;

namespace VisionPro.DeploymentStatusExport;

[Shared]
[Export(typeof(IDeploymentStatus))]
internal class DeploymentStatus : IDeploymentStatus
{
    private readonly bool shareIdeResourcesEnabled;

    private readonly ILogger logger;

    private readonly string shareRoot;

    public bool IsDeployed
    {
        get
        {
            // Constant result, so every caller sees a deployed state.
            return true;
        }
    }

    public bool IsShareIdeResourcesEnabled(
      out string shareRoot)
    {
        // Root and flag come back together from one call.
        shareRoot = this.shareRoot;
        return shareIdeResourcesEnabled;
    }
}
