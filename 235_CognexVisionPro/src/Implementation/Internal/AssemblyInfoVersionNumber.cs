/*
 * Holds the assembly version string as a compile-time constant.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
    internal static class AssemblyInfoVersionNumber
    {
        public const string CurrentVersion = "25.2.0.336";
    }
}
