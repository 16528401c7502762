namespace Cognex.Designer.VisionPro.IDE.Internal
{
    /// <summary>
    /// Names of the startup options (IStartupInfo keys, compared without case) that the IDE reads
    /// and writes: the project file it opens, that project's password, and a profiler results file
    /// to show on start.
    /// </summary>
    internal static class StartupInfoKeys
    {
        public const string ProjectFullName = "ProjectFullName";

        /// <summary>The key the plugin manager reads the project password from.</summary>
        public const string ProjectPassword = "projectPassword";

        public const string ProfilerData = "ProfilerData";
    }
}
