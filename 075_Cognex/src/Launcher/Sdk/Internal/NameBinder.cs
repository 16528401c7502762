namespace Cognex.Launcher.Sdk.Internal
{
    /// <summary>
    /// The names the controller's socket knows its settings objects by.
    /// </summary>
    internal static class NameBinder
    {
        /// <summary>The controller's startup settings (the name the startup state service reads them by).</summary>
        internal const string StartupSettings = "startup.settings";
    }
}
