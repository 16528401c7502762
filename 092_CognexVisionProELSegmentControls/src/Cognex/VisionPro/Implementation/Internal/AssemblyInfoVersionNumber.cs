namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// Stores the VisionPro version number.
    /// </summary>
    internal static class AssemblyInfoVersionNumber
    {
        /// <summary>
        /// Current VisionPro version number.
        /// </summary>
        public const string CurrentVersion = "25.2.0.336";
    }
}
