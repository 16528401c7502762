/*
 * Exports the VisionPro user folders as the application folders, built from the imported system
 * information.
 */
using System.Composition;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.VisionPro.Implementation;

namespace Cognex.Designer.Deployer.Internal.Exports
{
    /// <summary>
    /// Not marked shared, so each import gets a new instance.
    /// </summary>
    [Export(typeof(IApplicationFolders))]
    class DeployerFolders : VisionProUserFolders
    {
        [ImportingConstructor]
		public DeployerFolders(ISystemInformation sysInfo) : base(sysInfo) {}
    }
}
