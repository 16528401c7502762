/*
 * Exposes one compile-time version string, visible only inside this assembly.
 */
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.EdgeInspect;

namespace Cognex.VisionPro.Implementation.Internal
{
internal static class AssemblyInfoVersionNumber
{
    public const string CurrentVersion = "25.2.0.336";
}
}
