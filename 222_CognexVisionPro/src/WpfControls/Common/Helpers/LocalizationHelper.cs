using System.Text;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.WpfControls.Common.Helpers
{
    /// <summary>
    /// Instance indexer lets XAML bindings look up localized text by key.
    /// </summary>
    public class LocalizationHelper
    {
        public string this[string localizationKey] => GetLocalizedString(localizationKey);

        /// <summary>
        /// main method to return string located in the ResourcesControl Resource File - for localization of panels
        /// </summary>
        /// <param name="localizationKey">localization key</param>
        /// <returns>localized string, or the key prefixed with '~'</returns>
        public static string GetLocalizedString(string localizationKey)
        {
            string localizedString = null;
            // Null or blank keys skip the lookup and fall through to the '~' marker.
            if (!string.IsNullOrWhiteSpace(localizationKey))
            {
                try
                {
                    localizedString = CogLocalizer.GetString(typeof(CogControlsResourceKeys), localizationKey);
                }
                catch
                {
                    // Any lookup failure is treated like a missing entry instead of propagating.
                    localizedString = string.Empty;
                }
            }
            // A '~'-prefixed key marks untranslated text on screen; a null key gives just "~".
            if (string.IsNullOrWhiteSpace(localizedString))
                localizedString = "~" + localizationKey;
            return localizedString;
        }

    }
}
