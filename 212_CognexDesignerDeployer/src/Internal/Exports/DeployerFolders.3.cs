/*
 * Exports the inherited VisionProUserFolders as IApplicationFolders; lacking [Shared], each import
 * receives a new instance.
 */
using System.Composition;
using Cognex.Designer.Core.Project;
using Cognex.Designer.VisionPro.Implementation;

namespace Cognex.Designer.Deployer.Internal.Exports;

[Export(typeof(IApplicationFolders))]
internal class DeployerFolders : VisionProUserFolders
{
}
