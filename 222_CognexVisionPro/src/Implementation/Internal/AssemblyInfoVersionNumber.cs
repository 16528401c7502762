/*
 * Holds the assembly version string as one compile-time constant.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
    internal static class AssemblyInfoVersionNumber
    {
        public const string CurrentVersion = "25.1.1.196";
    }
}
