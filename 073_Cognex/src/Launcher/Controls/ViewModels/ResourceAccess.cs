namespace Cognex.Launcher.Controls.ViewModels
{
    /// <summary>
    /// The fixed strings the action view models read that their string table does not hold (texts read from
    /// their names and their callers).
    /// </summary>
    internal static class ResourceAccess
    {
        internal static class Strings
        {
            /// <summary>The error of an action started on a device that has no hardware (MAC) address.</summary>
            public const string ErrorA001 = "Error A001: the device has no MAC address, so the action cannot be run on it.";

            /// <summary>The culture name of the English texts, the options' default language.</summary>
            public const string LanguageEnglishLocale = "en-US";
        }
    }
}
