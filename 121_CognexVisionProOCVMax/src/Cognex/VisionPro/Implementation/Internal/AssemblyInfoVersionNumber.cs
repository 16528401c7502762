/*
 * Holds one version string as a compile-time constant for internal use.
 */
namespace Cognex.VisionPro.Implementation.Internal;

internal static class AssemblyInfoVersionNumber
{
    /// <summary>
    /// Being const, the value is built into each referencing site at compile time.
    /// </summary>
    public const string CurrentVersion = "25.2.0.336";
}
