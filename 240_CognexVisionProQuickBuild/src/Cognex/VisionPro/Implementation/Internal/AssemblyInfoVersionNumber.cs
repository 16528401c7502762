/*
 * Holds the assembly's version string as a compile-time constant for internal use.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
    internal static class AssemblyInfoVersionNumber
    {
        public const string CurrentVersion = "25.2.0.336";
    }
}
