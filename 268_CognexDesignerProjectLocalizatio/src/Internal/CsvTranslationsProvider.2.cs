/*
 * Stores each language's key-to-translation table as a two-column CSV file in the language folder
 * under the project storage path, and keeps an in-memory cache per language. Reads go through the
 * private GetTranslations, which parses a file once and caches the resulting dictionary. Merge,
 * remove and rename operations edit that same cached dictionary in place and then rewrite the
 * whole file through CsvHelper.Export. Convert and GetExportValues map rows to and from pairs
 * using the two headers in _exportHeaders. Every runtime Starting event empties the cache, so the
 * next read of each language goes back to its file.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.ProjectLocalization.Internal
{
    [Export(typeof(ITranslationsProvider))]
    [Shared]
    class CsvTranslationsProvider : ITranslationsProvider
    {
        /// <summary>
        /// Column order for export: GetExportValues emits key then value, matching this array's
        /// order.
        /// </summary>
        private readonly string[] _exportHeaders = { Strings.Csv_LocalizationTagHeader, Strings.Csv_DefaultStringHeader };
        private readonly string _projectLocalizationPath;
        private readonly ILogger _logger = LogManager.GetLogger<CsvTranslationsProvider>();

        /// <summary>
        /// Outer keys are language names compared case-insensitively, so "fr" and "FR" share one
        /// entry. Inner dictionaries built by GetTranslations use the default case-sensitive
        /// comparer.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> _cachedTranslations;

        [ImportingConstructor]
        public CsvTranslationsProvider(IProjectLocalStorage localStorage, IRuntime runtime)
        {
            _projectLocalizationPath = Path.Combine(localStorage.ProjectStoragePath, Strings.Folder_Language);

            // Make sure the directory exists
            string directoryValidationMessage;
            // A failure to create the folder is only reported through the out message and logged;
            // construction still succeeds.
            FileHelper.SafeCreateFolder(_projectLocalizationPath, out directoryValidationMessage);
            if (!string.IsNullOrEmpty(directoryValidationMessage))
            {
                _logger.Warn(Strings.FileRead_CannotWrite + directoryValidationMessage);
            }

            _cachedTranslations = new Dictionary<string, Dictionary<string, string>>(StringComparer.InvariantCultureIgnoreCase);

            // After Starting, each language is reread from disk on its next GetTranslations call.
            runtime.Starting += (o, t) => _cachedTranslations.Clear();
        }

        public void AddNewLanguage(string language)
        {
            // Only the header row is written, and the cache is left as it is.
            var languageFilePath = Path.Combine(_projectLocalizationPath, language + Strings.CsvExtension);

            // Save the new file with just the headers
            CsvHelper.Export(languageFilePath, _exportHeaders, GetExportValues, new KeyValuePair<string, string>[0]);
        }

        public void MergeTranslations(IDictionary<string, string> translationsToMerge, string language)
        {
            var languageFilePath = Path.Combine(_projectLocalizationPath, language + Strings.CsvExtension);
            if (!File.Exists(languageFilePath))
            {
                throw new ArgumentException(Strings.ProjectLocalizationLoad_LoadFailed + language + Strings.ProjectLocalizationLoad_DoesNotExist, Strings.Err_MsgBoxFailed);
            }

            // This is the cached dictionary itself (or one newly added to the cache), so the merge
            // below also updates the cache without UpdateCachedTranslations.
            var translations = GetTranslations(language);

            foreach (var translation in translationsToMerge)
            {
                if (translations.ContainsKey(translation.Key))
                {
                    // Existing keys are overwritten and new keys are added. For example, merging
                    // {A:x2, C:z} into {A:x, B:y} gives {A:x2, B:y, C:z}.
                    translations[translation.Key] = translation.Value;
                }
                else
                {
                    translations.Add(translation.Key, translation.Value);
                }
            }

            // Write all translations out
            CsvHelper.Export(languageFilePath, _exportHeaders, GetExportValues, translations);
        }

        /// <summary>
        /// Either step is skipped when its target is absent, so removing an unknown language does
        /// nothing.
        /// </summary>
        public void RemoveLanguage(string language)
        {
            var filePath = Path.Combine(_projectLocalizationPath, language + Strings.CsvExtension);
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            if (_cachedTranslations.ContainsKey(language))
            {
                _cachedTranslations.Remove(language);
            }
        }

        public void RemoveTranslations(IEnumerable<string> translationKeysToRemove, string language)
        {
            var languageFilePath = Path.Combine(_projectLocalizationPath, language + Strings.CsvExtension);
            if (!File.Exists(languageFilePath))
            {
                throw new ArgumentException(Strings.ProjectLocalizationLoad_LoadFailed + language + Strings.ProjectLocalizationRemove_DoesNotExist, Strings.Err_MsgBoxFailed);
            }

            // Keys are removed from the cached instance directly, so the cache reflects the
            // removal even before the file is written.
            var translations = GetTranslations(language);

            var saveChanges = false;

            foreach (var keyToRemove in translationKeysToRemove)
            {
                if (translations.ContainsKey(keyToRemove))
                {
                    translations.Remove(keyToRemove);
                    saveChanges = true;
                }
            }

            // The file is rewritten only if at least one key was actually present.
            if (saveChanges)
            {
                // Write new translations out
                CsvHelper.Export(languageFilePath, _exportHeaders, GetExportValues, translations);
            }
        }

        public void RenameLanguage(string originalName, string newName)
        {
            if (string.IsNullOrEmpty(originalName))
            {
                throw new ArgumentException(Strings.Err_OriginalNameNull);
            }

            if (string.IsNullOrEmpty(newName))
            {
                throw new ArgumentException(Strings.Err_OriginalNameNull);
            }

            var languageFilePath = Path.Combine(_projectLocalizationPath, originalName + Strings.CsvExtension);
            var newLanguageFilePath = Path.Combine(_projectLocalizationPath, newName + Strings.CsvExtension);
            if (!File.Exists(languageFilePath))
            {
                throw new FileNotFoundException(string.Format(Strings.Err_FileDoesNotExist, languageFilePath));
            }

            if (File.Exists(newLanguageFilePath))
            {
                throw new IOException(string.Format(Strings.Err_LanguageFileAlreadyExists, newLanguageFilePath));
            }

            // The file is moved before the cache is touched, so an exception from Move leaves the
            // cache keyed by the old name.
            File.Move(languageFilePath, newLanguageFilePath);

            // if it's there, move the cached translations to the new name
            if (_cachedTranslations.ContainsKey(originalName))
            {
                var translations = _cachedTranslations[originalName];
                _cachedTranslations.Remove(originalName);
                UpdateCachedTranslations(newName, translations);
            }
        }

        /// <summary>
        /// A missing original key still rewrites the file unchanged. If newKey already exists, Add
        /// throws before the cached table is changed, and the file is not written.
        /// </summary>
        public void RenameTranslationKey(string originalKey, string newKey, string language)
        {
            var translations = GetTranslations(language);
            // Renaming a key to itself is skipped here, but the file is still rewritten below.
            if (translations.ContainsKey(originalKey) && originalKey != newKey)
            {
                var translation = translations[originalKey];
                translations.Add(newKey, translation);
                translations.Remove(originalKey);
            }

            // Clear cache and save out file
            var filepath = Path.Combine(_projectLocalizationPath, language + Strings.CsvExtension);
            // This drops the cache entry only; the file is overwritten by the next line.
            _cachedTranslations.Remove(language);
            CsvHelper.Export(filepath, _exportHeaders, GetExportValues, translations);
        }

        public void SaveTranslations(Dictionary<string, string> translationsToSave, string language)
        {
            // The caller's dictionary is cached by reference, so later changes the caller makes to
            // it show up in GetTranslations without touching the file.
            CsvHelper.Export(Path.Combine(_projectLocalizationPath, language + Strings.CsvExtension), _exportHeaders, GetExportValues, translationsToSave);

            // Update cached version
            UpdateCachedTranslations(language, translationsToSave);
        }

        private void UpdateCachedTranslations(string language, Dictionary<string, string> translations)
        {
            if (_cachedTranslations.ContainsKey(language))
            {
                _cachedTranslations[language] = translations;
            }
            else
            {
                _cachedTranslations.Add(language, translations);
            }
        }

        private IList<string> GetExportValues(KeyValuePair<string, string> pair)
        {
            return new List<string> { pair.Key, pair.Value };
        }

        private KeyValuePair<string, string> Convert(IList<string> values, IList<string> headers)
        {
            // Header positions are looked up for each row, so the key and value columns may appear
            // in either order in the file.
            var keyIndex = headers.IndexOf(_exportHeaders[0]);
            var valueIndex = headers.IndexOf(_exportHeaders[1]);
            return new KeyValuePair<string, string>(values[keyIndex], values[valueIndex]);
        }

        /// <summary>
        /// Returns the same cached instance that the merge and remove methods mutate.
        /// </summary>
        IReadOnlyDictionary<string, string> ITranslationsProvider.GetTranslations(string language)
        {
            return GetTranslations(language);
        }

        private Dictionary<string, string> GetTranslations(string language)
        {
            // A null or empty language and a missing file both return a fresh empty dictionary
            // that is not cached. A file created later is therefore still read on the next call.
            var dictionary = new Dictionary<string, string>();
            var lines = new List<KeyValuePair<string, string>>();
            if (string.IsNullOrEmpty(language))
            {
                return dictionary;
            }

            // Return from cache if possible
            if (_cachedTranslations.ContainsKey(language))
            {
                return _cachedTranslations[language];
            }

            // See if the file exists. If not, return empty dictionary
            var languageFilePath = Path.Combine(_projectLocalizationPath, language + Strings.CsvExtension);
            if (!File.Exists(languageFilePath))
            {
                return dictionary;
            }

            // Read file and save out to cache
            CsvHelper.Import(languageFilePath, _exportHeaders, Convert, ref lines, int.MaxValue);
            // Distinct drops only rows whose key and value both match. The same key with two
            // different values makes ToDictionary throw. For example, rows (A,x),(A,x) load as
            // {A:x}, but (A,x),(A,y) throw.
            dictionary = lines.Distinct().ToDictionary(pair => pair.Key, pair => pair.Value);
            _cachedTranslations.Add(language, dictionary);

            return dictionary;
        }
    }
}
