/*
 * Exports the VisionPro StartupInfo implementation unchanged as the single shared IStartupInfo
 * part.
 */
namespace Startup
{
    using System.Composition;

    using Cognex.Designer.Core;
    using Cognex.Designer.VisionPro.Implementation;

    [Shared, Export(typeof(IStartupInfo))]
    internal class SharedStartupInfo : Cognex.Designer.VisionPro.Implementation.StartupInfo
    {
    }
}
