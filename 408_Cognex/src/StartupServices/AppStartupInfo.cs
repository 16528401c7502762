/*
 * Exports one shared startup info instance to the composition container, inheriting all its
 * behavior.
 */
namespace StartupServices
{
    using Cognex.Designer.Core;
    using Cognex.Designer.VisionPro.Implementation;
    using System.Composition;

    [Export(typeof(IStartupInfo))]
    [Shared]
    internal class AppStartupInfo : StartupInfo
    {
    }
}
