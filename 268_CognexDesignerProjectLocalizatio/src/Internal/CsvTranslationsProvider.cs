using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;

using System;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;

namespace Cognex.Designer.ProjectLocalization.Internal
{
    /// <summary>
    /// This <see cref="ITranslationsProvider"/> implementation allows us to provide translations
    /// for a given language based on csv files that are stored inside the project.
    /// </summary>
    [Export(typeof(ITranslationsProvider))]
    [Shared]
    internal class CsvTranslationsProvider : ITranslationsProvider
    {
        #region fields

        /// <summary>
        /// Column names, not positions: the first names the key column, the second the value
        /// column. ConvertCellsToPair finds both by name.
        /// </summary>
        private readonly string[] _csvHeaderCells = { "Source", "Default" };
        private readonly string _localizationsDirectory;
        private readonly ILogger _logger;
        /// <summary>
        /// Cache keyed by language name, case-insensitive, so "de" and "DE" share one entry. Each
        /// value is the dictionary instance returned to callers.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> _localizations;

        #endregion

        #region construction and destruction

        [ImportingConstructor]
        public CsvTranslationsProvider(IProjectLocalStorage localStorage, IRuntime runtime)
        {
            _localizationsDirectory = Path.Combine(localStorage.ProjectStoragePath, PathNames.ProjectSettingsFolderName);
            _logger = LogManager.GetLogger<CsvTranslationsProvider>();

            // A failure here is only logged, and construction still succeeds.
            FileHelper.SafeCreateFolder(_localizationsDirectory, out var errorMessage);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                _logger.Warn($"An error occurred while creating ProjectLocalization StorageDirectory: {errorMessage}");
            }

            _localizations = new Dictionary<string, Dictionary<string, string>>(StringComparer.InvariantCultureIgnoreCase);
            // The cache is dropped on every runtime start, so files changed outside this class are
            // reread then.
            runtime.Starting += Reset;
        }

        #endregion

        #region methods

        /// <inheritdoc />
        public void AddNewLanguage(string language)
        {
            CsvHelper.Export(
                Path.Combine(_localizationsDirectory, language + PathNames.TranslationsFileExtension),
                _csvHeaderCells,
                ConvertPairToCells,
                new KeyValuePair<string, string>[0]);
        }

        /// <inheritdoc />
        public void MergeTranslations(IDictionary<string, string> translationsToMerge, string language)
        {
            var filePath = Path.Combine(_localizationsDirectory, language + PathNames.TranslationsFileExtension);
            if (!File.Exists(filePath))
            {
                throw new ArgumentException("Input argument " + language + " was not an existing language.", nameof(language));
            }

            // This may be the cached dictionary itself, so the merge also updates the cache. The
            // export then brings the file in line with it.
            var currentTranslations = LoadTranslations(language);

            foreach (var translationToMerge in translationsToMerge)
            {
                if (currentTranslations.ContainsKey(translationToMerge.Key))
                {
                    currentTranslations[translationToMerge.Key] = translationToMerge.Value;
                }
                else
                {
                    currentTranslations.Add(translationToMerge.Key, translationToMerge.Value);
                }
            }

            CsvHelper.Export(filePath, _csvHeaderCells, ConvertPairToCells, currentTranslations);
        }

        /// <inheritdoc />
        public void RemoveLanguage(string language)
        {
            // A missing file is not an error. Dropping the cache entry forces the next load to
            // read from disk.
            var path = Path.Combine(_localizationsDirectory, language + PathNames.TranslationsFileExtension);
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            
            if (_localizations.ContainsKey(language))
            {
                _localizations.Remove(language);
            }
        }

        /// <inheritdoc />
        public void RemoveTranslations(IEnumerable<string> translationKeysToRemove, string language)
        {
            var filePath = Path.Combine(_localizationsDirectory, language + PathNames.TranslationsFileExtension);
            if (!File.Exists(filePath))
            {
                throw new ArgumentException("Input argument " + language + " was not an existing language.", nameof(language));
            }

            // Edits the cached dictionary in place. The file is rewritten only when at least one
            // key was actually removed.
            var currentTranslations = LoadTranslations(language);

            var translationFound = false;
            foreach (var translationKeyToRemove in translationKeysToRemove)
            {
                if (currentTranslations.ContainsKey(translationKeyToRemove))
                {
                    currentTranslations.Remove(translationKeyToRemove);
                    translationFound = true;
                }
            }

            if (translationFound)
            {
                CsvHelper.Export(filePath, _csvHeaderCells, ConvertPairToCells, currentTranslations);
            }
        }

        /// <inheritdoc />
        public void RenameLanguage(string originalName, string newName)
        {
            if (string.IsNullOrEmpty(originalName))
            {
                throw new ArgumentException(nameof(originalName));
            }

            if (string.IsNullOrEmpty(newName))
            {
                throw new ArgumentException(nameof(newName));
            }

            var originalPath = Path.Combine(_localizationsDirectory, originalName + PathNames.TranslationsFileExtension);
            if (!File.Exists(originalPath))
            {
                throw new FileNotFoundException($"There is no Localization source a {originalPath}-named language.");
            }

            var destinationPath = Path.Combine(_localizationsDirectory, newName + PathNames.TranslationsFileExtension);
            if (File.Exists(destinationPath))
            {
                throw new IOException(string.Format("A {0}-named language is already registered.", destinationPath));
            }

            File.Move(originalPath, destinationPath);

            // Moves a cached dictionary to the new name instead of rereading it. An uncached
            // language is loaded lazily from the renamed file.
            if (_localizations.ContainsKey(originalName))
            {
                var translations = _localizations[originalName];
                _localizations.Remove(originalName);
                SaveTranslationsForLanguage(newName, translations);
            }
        }

        /// <inheritdoc />
        public void RenameTranslationKey(string originalKey, string newKey, string language)
        {
            // A missing or empty language gives an empty dictionary, so nothing happens. newKey
            // must not already exist: Add throws before the cached dictionary is changed.
            var translations = LoadTranslations(language);
            if (translations.ContainsKey(originalKey) && originalKey != newKey)
            {
                var temporaryValueStorage = translations[originalKey];
                translations.Add(newKey, temporaryValueStorage);
                translations.Remove(originalKey);

                // Force GetTranslations reload by removing the language from the cached dictionary.
                var pathToLanguageFile = Path.Combine(_localizationsDirectory, language + PathNames.TranslationsFileExtension);
                // This drops the cache entry only; the still-referenced dictionary then overwrites
                // the file, so the next load rereads it.
                _localizations.Remove(language);

                CsvHelper.Export(pathToLanguageFile, _csvHeaderCells, ConvertPairToCells, translations);
            }
        }

        /// <inheritdoc />
        public void SaveTranslations(Dictionary<string, string> translationsToSave, string language)
        {
            CsvHelper.Export(
                Path.Combine(_localizationsDirectory, language + PathNames.TranslationsFileExtension),
                _csvHeaderCells,
                ConvertPairToCells,
                translationsToSave);

            // Caches the caller's dictionary by reference, so later changes to it show up in
            // GetTranslations.
            SaveTranslationsForLanguage(language, translationsToSave);
        }

        /// <summary>
        /// Updates the localized strings for a given language in the internal localizations <see cref="Dictionary{TKey,TValue}"/>.
        /// </summary>
        /// <param name="language">The language for which the translations should be saved.</param>
        /// <param name="translationsToSave">A <see cref="Dictionary{TKey,TValue}"/> holding the key value pairs for the translation.</param>
        private void SaveTranslationsForLanguage(string language, Dictionary<string, string> translationsToSave)
        {
            if (_localizations.ContainsKey(language))
            {
                _localizations[language] = translationsToSave;
            }
            else
            {
                _localizations.Add(language, translationsToSave);
            }
        }

        /// <summary>
        /// Converts the given key value pair to the corresponding cells for the csv file.
        /// </summary>
        /// <param name="pair">The key-value-pair that should be converted to csv.</param>
        /// <returns>The data cells contained in the csv file for the given pair of key and value.</returns>
        private IList<string> ConvertPairToCells(KeyValuePair<string, string> pair) => new List<string> { pair.Key, pair.Value };

        /// <summary>
        /// Converts the csv data to a <see cref="KeyValuePair{TKey,TValue}"/>.
        /// </summary>
        /// <param name="cells">Holds the csv data that should be read.</param>
        /// <param name="headerCells">Defines the header cells that are used to extract the csv data.</param>
        /// <returns>The <see cref="KeyValuePair{TKey,TValue}"/> containing the csv data.</returns>
        private KeyValuePair<string, string> ConvertCellsToPair(IList<string> cells, IList<string> headerCells)
        {
            // A header missing from the file gives index -1, and the lookup below then fails.
            var indexOfKey = headerCells.IndexOf(_csvHeaderCells[0]);
            var indexOfValue = headerCells.IndexOf(_csvHeaderCells[1]);
            return new KeyValuePair<string, string>(cells[indexOfKey], cells[indexOfValue]);
        }

        /// <inheritdoc />
        IReadOnlyDictionary<string, string> ITranslationsProvider.GetTranslations(string language) => LoadTranslations(language);

        /// <summary>
        /// Gets the translations of the given language from the cache or, if not cached yet, from its csv file.
        /// </summary>
        /// <param name="language">The language whose translations are requested.</param>
        /// <returns>The translations of the given language.</returns>
        private Dictionary<string, string> LoadTranslations(string language)
        {
            var localizations = new Dictionary<string, string>();
            var pairs = new List<KeyValuePair<string, string>>();
            // A null or empty language gets a fresh, uncached dictionary, so changes to it are
            // lost.
            if (string.IsNullOrEmpty(language))
            {
                return localizations;
            }

            if (_localizations.ContainsKey(language))
            {
                // localizations of the given language have already been requested and parsed
                // so return the localization dictionary from the cache.
                return _localizations[language];
            }

            var path = Path.Combine(_localizationsDirectory, language + PathNames.TranslationsFileExtension);
            // A missing file is not cached either. This is why the mutating methods check
            // File.Exists before loading.
            if (!File.Exists(path))
            {
                return localizations;
            }

            CsvHelper.Import(path, _csvHeaderCells, ConvertCellsToPair, ref pairs);

            // Distinct drops only pairs equal in both key and value. ("OK","Ok") twice becomes one
            // entry, but ("OK","Ok") with ("OK","Okay") makes ToDictionary throw. Keys here
            // compare case-sensitively, unlike the language cache.
            localizations = pairs.Distinct().ToDictionary(pair => pair.Key, pair => pair.Value);

            // cache the translation dictionary for the given language
            _localizations.Add(language, localizations);

            return localizations;
        }

        private void Reset(object sender, EventArgs e) => _localizations.Clear();

        #endregion
    }
}
