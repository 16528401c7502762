/*
 * Reads the compiled .resources files embedded in the calling assembly and merges them into one
 * table that maps each resource key to its text per language. It is exported through the
 * composition container as the shared ILanguageElementLoader. For each supported language it opens
 * the matching manifest resource and adds every entry under its key. English is read from the
 * neutral "Resources" file rather than a language-named one, and a missing resource for any
 * language stops loading with an exception.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Resources;
using Iceberg.Enums;
using System.Composition;
using Iceberg.InstallerConfigurations.Generated; 

namespace Iceberg.Localization.LanguageElementLoader.Resx
{
    [Export(typeof(ILanguageElementLoader)), Shared]
    public class ResxLanguageElementLoader : ILanguageElementLoader
    {
        public Dictionary<string, Dictionary<Language, string>> LoadLanguageElementFromResx()
        {
            // GetCallingAssembly returns the caller's assembly, so the resources must be embedded
            // in whichever assembly invokes this method.
            var assembly = Assembly.GetCallingAssembly();
            var languageDictionary = new Dictionary<string, Dictionary<Language, string>>();
            foreach (Language language in ProductConstants.SupportedLanguages)
            {
                var languageCode = language.ToString();
                if (languageCode == "en")
                    languageCode = "Resources";


                using (Stream stream = assembly.GetManifestResourceStream($"Iceberg.Resources.Localization.{languageCode}.resources"))
                {
                    if (stream == null)
                        throw new Exception($"No localization file found for language: {language}");
                    using (ResourceReader reader = new ResourceReader(stream))
                    {
                        IDictionaryEnumerator enumerator = reader.GetEnumerator();

                        while (enumerator.MoveNext())
                        {
                            string key = (string)enumerator.Entry.Key;
                            // Values must be strings; a resource of any other type makes this cast
                            // throw.
                            string value = (string)enumerator.Entry.Value;
                            if (!languageDictionary.ContainsKey(key))
                            {
                                languageDictionary.Add(key, new Dictionary<Language, string> { { language, value } });
                            }
                            else
                            {
                                languageDictionary[key].Add(language, value);
                            }
                        }
                    }
                }
            }

            return languageDictionary;
        }
    }
}
