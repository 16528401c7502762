/*
 * Exposes the inherited StartupInfo behaviour, unchanged, as the composition export for
 * IStartupInfo.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Implementation;

namespace Cognex.Designer.Deployer.Internal.Exports
{
    /// <summary>
    /// Shared means one instance per container, reused by every importer.
    /// </summary>
    [Shared]
    [Export(typeof(IStartupInfo))]
    internal class CommandLineArgsStartupInfo : StartupInfo
    {
    }
}
