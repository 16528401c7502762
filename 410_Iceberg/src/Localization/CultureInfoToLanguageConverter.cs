/*
 * Maps a CultureInfo to one of the product's supported languages. The static constructor fills a
 * shared table once, keying every specific culture whose name equals a supported language code or
 * begins with that code plus a hyphen. Convert looks the culture up there and falls back to
 * English when it is absent.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Iceberg.Enums;
using Iceberg.InstallerConfigurations.Generated; 

namespace Iceberg.Localization
{
    public class CultureInfoToLanguageConverter
    {
        private static readonly Dictionary<CultureInfo, Language> Languages = new Dictionary<CultureInfo, Language>();

        static CultureInfoToLanguageConverter()
        {
            foreach (var language in ProductConstants.SupportedLanguages)
            {
                AddSupportedCultures($"{language}", language);
            }
        }

        private static void AddSupportedCultures(string languageCode, Language language)
        {
            // For code "de" this keeps "de-DE" and "de-AT", but not a longer code that merely
            // starts with the same letters, since a hyphen must follow.
            var languageCultures = CultureInfo
                .GetCultures(CultureTypes.SpecificCultures)
                .Where(culture => culture.Name == languageCode || culture.Name.StartsWith(languageCode + "-"));

            foreach (var culture in languageCultures)
            {
                Languages.Add(culture, language);
            }
        }

        public Language Convert(CultureInfo cultureInfo)
        {
            // Only specific cultures are loaded, so a neutral culture such as "fr" is not in the
            // table and maps to English.
            if (Languages.ContainsKey(cultureInfo))
                return Languages[cultureInfo];
            else
                return Language.en;
        }
    }
}
