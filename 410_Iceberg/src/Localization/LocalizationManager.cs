/*
 * Holds the process-wide UI language and turns resource keys into text in that language. On first
 * use, the static constructor resolves a logger and the language loader from the service locator,
 * loads the whole key table once, and picks the starting language from the current culture.
 * Setting SelectedLanguage logs the change and raises SelectedLanguageChanged so listeners can
 * refresh. Translate reads the selected language's text, falls back to English when the key is
 * missing for that language or its text is empty, and returns the key itself when no entry exists.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using Cognex.ServiceLocator;
using Iceberg.Enums;
using Iceberg.InstallerConfigurations.Generated;
using Iceberg.Localization.LanguageElementLoader;
using Iceberg.Utils.Log;

namespace Iceberg.Localization
{
    public static class LocalizationManager
    {
        static LocalizationManager()
        {
            Logger = Locator.Current.GetInstance<IFileLogger>();
            LanguageDictionary = Locator.Current.GetInstance<ILanguageElementLoader>().LoadLanguageElementFromResx();
            Languages = ProductConstants.SupportedLanguages;
            var cultureInfoToLanguageConverter = new CultureInfoToLanguageConverter();
            SelectedLanguage = cultureInfoToLanguageConverter.Convert(System.Globalization.CultureInfo.CurrentCulture);
        }

        private static readonly IFileLogger Logger;
        private static readonly Dictionary<string, Dictionary<Language, string>> LanguageDictionary;


        public static IEnumerable<Language> Languages { get; }

        private static Language _selectedLanguage;
        public static event Action SelectedLanguageChanged = null;

        public static Language SelectedLanguage
        {
            get { return _selectedLanguage; }
            set { _selectedLanguage = value; Logger.Info($"Language changed to {_selectedLanguage}"); SelectedLanguageChanged?.Invoke(); }
        }

        public static string Translate(string key)
        {
            try
            {
                // An empty table means nothing was loaded, so every key yields an empty string
                // rather than the key.
                if (key == null || LanguageDictionary.Count == 0)
                    return string.Empty;

                if (!LanguageDictionary[key].ContainsKey(SelectedLanguage))
                {
                    Logger.Error($"The resx file of the {SelectedLanguage} doesn't contain this key: {key}. So we rollback to English.");
                    return RollBackToEnglish(key);
                }
                var translation = LanguageDictionary[key][SelectedLanguage];
                if (!string.IsNullOrEmpty(translation))
                    return translation;

                Logger.Info($"There is no translated value of this \"{key}\" on {SelectedLanguage} language. So we rollback to English.");
                return RollBackToEnglish(key);

            }
            catch
            {
                Logger.Error("This key: \"" + key + "\" doesn't exist in any of resx files.");
            }
            // Reached only after an exception: an unknown key throws from the indexer, and so does
            // an English fallback with no English entry; either way the raw key is returned.
            return key;

        }

        private static string RollBackToEnglish(string key)
        {
            return LanguageDictionary[key][Language.en];
        }
    }
}
