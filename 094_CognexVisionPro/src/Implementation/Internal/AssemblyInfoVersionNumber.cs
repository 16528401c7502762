/*
 * Holds one internal constant giving a four-part version string.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
    static class AssemblyInfoVersionNumber
    {
        public const string CurrentVersion = "25.2.0.336";
    }
}
