namespace Cognex.Launcher.Sdk.InSightController
{
    /// <summary>
    /// Paths on a controller (written from its caller, the browse view model, which splits them on '/').
    /// </summary>
    public static class FileSystemPath
    {
        /// <summary>The separator of folders in a controller's paths.</summary>
        public const string DefaultDirectorySeperator = "/";
    }
}
