using System.Composition;

using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Implementation;

namespace Cognex.Designer.Deployer.Internal.Exports
{
    /// <summary>
    /// Startup information for the deployer.
    /// </summary>
    [Export(typeof(IStartupInfo))]
    [Shared]
    class CommandLineArgsStartupInfo : StartupInfo
    {
    }
}
