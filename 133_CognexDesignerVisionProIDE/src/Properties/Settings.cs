namespace Cognex.Designer.VisionPro.IDE.Properties
{
    /// <summary>
    /// The IDE's user settings (telemetry, installation id, the start page's notices) stand in part 128's
    /// Settings.Designer.cs under the namespace Cognex.Designer.Experimental.ToolBlockScaler.IDE.Properties; the IDE's
    /// callers name them here, so this hands out that class's instance.
    /// </summary>
    internal static class Settings
    {
        public static Cognex.Designer.Experimental.ToolBlockScaler.IDE.Properties.Settings Default =>
            Cognex.Designer.Experimental.ToolBlockScaler.IDE.Properties.Settings.Default;
    }
}
