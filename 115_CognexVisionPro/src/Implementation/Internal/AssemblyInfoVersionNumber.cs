/*
 * Supplies one internal compile-time string constant holding a version number.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
    internal static class AssemblyInfoVersionNumber
    {
        /// <summary>
        /// Const values are baked into referencing code when it compiles.
        /// </summary>
        public const string CurrentVersion = "25.2.0.336";
    }
}
