namespace Cognex.Controller.Emulator.Properties
{
    /// <summary>
    /// The emulator adapter's strings (texts as part 065's settings window gives them).
    /// </summary>
    internal static class Resources
    {
        internal static string SettingsNameAlreadyExists => "A setting with a same name already exists. Are you sure you want to override it?";
        internal static string ExistingSettingsDialogTitle => "Existing setting";
    }
}
