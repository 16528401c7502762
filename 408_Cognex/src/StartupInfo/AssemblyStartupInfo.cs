/*
 * Exports the inherited startup information as one shared IStartupInfo part.
 */
using System.Composition;
using Cognex.Designer.Core;

namespace StartupInfo
{
    [Export(typeof(IStartupInfo))]
    [Shared]
    internal class AssemblyStartupInfo : Cognex.Designer.VisionPro.Implementation.StartupInfo
    {
    }
}
