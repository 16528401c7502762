/*
 * Exposes the inherited StartupInfo as the IStartupInfo composition export, one shared instance
 * per container, adding nothing.
 */
using System.Composition;
using Cognex.Designer.VisionPro.Implementation;
namespace Cognex.Designer.Deployer.Internal.Exports;
[Export(typeof(Core.IStartupInfo))]
[Shared]
internal class CommandLineArgsStartupInfo : StartupInfo
{
}
