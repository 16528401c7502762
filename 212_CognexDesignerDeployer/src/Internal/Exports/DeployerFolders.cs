/*
 * Exports the inherited VisionProUserFolders behaviour, unchanged, as the IApplicationFolders
 * implementation.
 */
using System.Composition;
using Cognex.Designer.Core.Project;
using Cognex.Designer.VisionPro.Implementation;

namespace Cognex.Designer.Deployer.Internal.Exports
{
    /// <summary>
    /// Without a Shared attribute, each import gets a new instance.
    /// </summary>
    [Export(typeof(IApplicationFolders))]
    internal class DeployerFolders: VisionProUserFolders
    {
       
    }
}
