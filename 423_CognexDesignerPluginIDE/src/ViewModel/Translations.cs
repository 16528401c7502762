using System.Resources;

namespace Cognex.Designer.Plugin.IDE.ViewModel
{
    /// <summary>
    /// The texts of the plugin selection's questions and errors (PluginSelectorViewModel), looked up by name in the
    /// plugin IDE's language strings (the resource that PluginViewModel reads); a text the resource lacks is null.
    /// </summary>
    internal static class Translations
    {
        private static readonly ResourceManager Strings =
            new ResourceManager("Cognex.Designer.IDE.Plugins.App.Language.Language", typeof(Translations).Assembly);

        public static string RestartIDEWarning => Get(nameof(RestartIDEWarning));

        public static string Restart => Get(nameof(Restart));

        public static string RemoveInstalledPluginsWarning => Get(nameof(RemoveInstalledPluginsWarning));

        public static string FailedToUpdateModel => Get(nameof(FailedToUpdateModel));

        public static string CannotApplySelection => Get(nameof(CannotApplySelection));

        private static string Get(string name)
        {
            try
            {
                return Strings.GetString(name);
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }
    }
}
