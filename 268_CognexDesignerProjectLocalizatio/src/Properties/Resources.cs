using System.Globalization;
using System.Resources;

namespace Cognex.Designer.ProjectLocalization.Properties
{
    /// <summary>
    /// The localization service's messages, read through its ResourceManager as a generated
    /// resource class reads them.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new ResourceManager("Cognex.Designer.ProjectLocalization.Properties.Resources", typeof(Resources).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static string LanguageCannotBeNull => ResourceManager.GetString("LanguageCannotBeNull", Culture);

        internal static string LanguageDoesNotExist => ResourceManager.GetString("LanguageDoesNotExist", Culture);
    }
}
