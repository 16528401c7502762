/*
 * Keeps a project's localization items, which are default strings keyed by name, and mirrors each
 * one as a transient string tag whose value follows the loaded language. The defaults live in the
 * saved localizationItems dictionary, and the tag made for each key is tracked in
 * localizationTags. Both are kept in step by the add, remove and rename methods. LoadLanguage
 * takes translations from translationsProvider and pushes them into the tags, falling back to the
 * defaults. Languages come from languageProvider and are also published as rows of languagesTable
 * when the service is enabled. Tag lookups find only tags already registered with TagManager, so
 * tags must exist before language loading can update them.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.ProjectLocalization.Internal;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Cognex.Designer.ProjectLocalization
{
    [Layer(ApplicationLayer.Configuration, double.NegativeInfinity)]
    [TypeName("ProjectLocalizationService")]
    internal partial class ProjectLocalizationService : ProjectComponentContainerService, IProjectLocalizationService
    {
        private static readonly ILogger logger = LogManager.GetLogger(typeof(ProjectLocalizationService));
        /// <summary>
        /// Maps each localization item key to the ManagedTag registered for it. Entries are added
        /// by AddApplicationTag, dropped by RemoveApplicationTag and re-keyed by
        /// RenameLocalizationKey.
        /// </summary>
        private Dictionary<string, ITag> localizationTags = new Dictionary<string, ITag>();
        private string currentLanguage;

        /// <summary>
        /// Represents current language
        /// </summary>
        [Published]
        public string CurrentLanguage
        {
            get => currentLanguage;
            internal set
            {
                // The field is assigned before the change notification, so listeners read the new
                // language.
                currentLanguage = value;
                OnPropertyChanged(nameof(CurrentLanguage));
            }
        }

        /// <summary>
        /// Returns the same dictionary as LocalizationItems, typed read-only and not copied, so
        /// later edits show through it.
        /// </summary>
        public IReadOnlyDictionary<string, string> DefaultLocalizationItems => localizationItems;

        /// <summary>
        /// The provider is queried on every access, so each use reflects the provider's current
        /// language list.
        /// </summary>
        public IEnumerable<string> Languages => languageProvider.GetLanguages();

        /// <summary>
        /// Returns localization items dictionary
        /// </summary>
        [Saved]
        public Dictionary<string, string> LocalizationItems
        {
            get => localizationItems;
            private set
            {
                localizationItems = value;
                OnPropertyChanged(nameof(LocalizationItems));
            }
        }

        /// <summary>
        /// Returns localization tags dictionary
        /// </summary>
        internal Dictionary<string, ITag> LocalizationTags => localizationTags;

        /// <summary>
        /// Adds new localization item
        /// </summary>
        /// <param name="key">Localization item key</param>
        /// <param name="defaultValue">Localization item default value</param>
        public void AddLocalizationItem(string key, string defaultValue)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            // Duplicate keys are ignored, and the existing default value is kept. The tag is
            // created before the dictionary entry.
            if (!LocalizationItems.ContainsKey(key))
            {
                AddApplicationTag(new KeyValuePair<string, string>(key, defaultValue));
                LocalizationItems.Add(key, defaultValue);
            }
        }

        /// <summary>
        /// Loads the <see cref="CurrentLanguage"/> with the translations
        /// </summary>
        /// <param name="languageName">Language name</param>
        [Published]
        public void LoadLanguage(string languageName)
        {
            if (languageName == null)
            {
                throw new ArgumentNullException(nameof(languageName), "The language name cannot be null.");
            }
            // The name must be listed by the provider and must also have an existing source, or
            // nothing is changed.
            if (!Languages.Contains(languageName) || !languageProvider.DoesLanguageSourceExist(languageName))
            {
                throw new ArgumentException(ResourceString.ErrorMessageInvalidLanguage, nameof(languageName));
            }

            IReadOnlyDictionary<string, string> translations = translationsProvider.GetTranslations(languageName);

            foreach (var defaultItem in LocalizationItems)
            {
                // Keys are matched with LocalizationHelper.AreKeysEqual rather than by dictionary
                // lookup. When nothing matches, FirstOrDefault yields a default pair whose key and
                // value are null.
                var translation = translations.FirstOrDefault(t => Internal.LocalizationHelper.AreKeysEqual(t.Key, defaultItem.Key));
                // The tag is found by its registered handle name, built from the key pattern with
                // ApplicationComponentName. Items that have no registered tag are skipped.
                var managedTag = TagManager.Tags.OfType<ManagedTag>().FirstOrDefault(t => t.Handle.Name.Equals(string.Format(CultureInfo.InvariantCulture, ResourceString.TemplateLocalizationKeyPattern, ApplicationComponentName, defaultItem.Key)));
                if (managedTag == null)
                {
                    continue;
                }
                // A missing or empty translation falls back to the default. For example, if the
                // default for "Title" is "Start" and the translation file has "Title" mapped to
                // "", the tag receives "Start".
                if (translation.Equals(default(KeyValuePair<string, string>)) || translation.Value == string.Empty)
                {
                    managedTag.UpdateValue(defaultItem.Value);
                }
                else
                {
                    managedTag.UpdateValue(translation.Value);
                }
            }

            // This is set only after every tag has been updated, so an exception thrown earlier
            // leaves CurrentLanguage unchanged.
            CurrentLanguage = languageName;
            logger.Info("Loaded language: " + languageName);
        }

        /// <summary>
        /// Removes localization item
        /// </summary>
        /// <param name="itemKey">Localization item key</param>
        public void RemoveLocalizationItem(string itemKey)
        {
            if (string.IsNullOrEmpty(itemKey))
            {
                return;
            }

            // The item stays in LocalizationItems when it has no tracked or registered tag,
            // because it is removed only if RemoveApplicationTag returns true.
            if (LocalizationItems.ContainsKey(itemKey) && RemoveApplicationTag(itemKey))
            {
                LocalizationItems.Remove(itemKey);
            }
        }

        /// <summary>
        /// Rename an existing localization item
        /// </summary>
        /// <param name="originalKey">The origianl key that already exists</param>
        /// <param name="newKey">The key that will be used to replace original one</param>
        public void RenameLocalizationKey(string originalKey, string newKey)
        {
            if (string.IsNullOrEmpty(originalKey))
            {
                throw new ArgumentException("The original key cannot be null or empty.", nameof(originalKey));
            }

            if (string.IsNullOrEmpty(newKey))
            {
                throw new ArgumentException("The new key cannot be null or empty.", nameof(newKey));
            }

            if (!LocalizationItems.ContainsKey(originalKey) || !LocalizationTags.ContainsKey(originalKey))
            {
                throw new ArgumentException(ResourceString.ErrorKeyNotInDictAreYouSure);
            }

            // This is the registered component name of the item's tag, the same form that
            // LoadLanguage and RemoveApplicationTag look up.
            string rawValue = string.Format(CultureInfo.InvariantCulture, ResourceString.TemplateLocalizationKeyPattern, ApplicationComponentName, originalKey);

            string errorMessage = null;
            // Validity is reported only through errorMessage, which is then turned into an
            // exception before anything is changed.
            ObjectRegister.IsRenameValid(Register, ((IApplicationComponent)LocalizationTags[originalKey]).Handle, newKey, ref errorMessage);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                throw new Exception(errorMessage);
            }

            // If the tag is not registered under the original name, the method returns with the
            // dictionaries and translation files untouched.
            if (!Register.Exists(rawValue))
            {
                return;
            }

            var managedTag = TagManager.Tags.OfType<ManagedTag>().FirstOrDefault(t => t.Handle.Name.Equals(string.Format(CultureInfo.InvariantCulture, ResourceString.TemplateLocalizationKeyPattern, ApplicationComponentName, originalKey)));
            if (managedTag != null)
            {
                Register.ChangeComponentName(managedTag.Handle, newKey);
            }

            // The default value is carried over to the new key, and the same tag object is
            // re-keyed in LocalizationTags.
            var defaultValue = LocalizationItems[originalKey];
            LocalizationItems.Remove(originalKey);
            LocalizationTags.Remove(originalKey);
            LocalizationItems.Add(newKey, defaultValue);
            LocalizationTags.Add(newKey, managedTag);

            // Rename keys present in localization files
            foreach (var language in Languages)
            {
                // Each language known to the provider has the key renamed in its translation
                // source.
                translationsProvider.RenameTranslationKey(originalKey, newKey, language);
            }
        }

        /// <summary>
        /// Gets current translation for specified key within current language
        /// </summary>
        /// <param name="key">Translation key</param>
        /// <param name="translation">Translation</param>
        /// <returns>True if the translation could be found, False otherwise</returns>
        [Published]
        public bool TryGetCurrentTranslation(string key, out string translation)
        {
            if (key != null)
            {
                // Any known key returns true even when the current language lacks it, because
                // GetTranslation then falls back to the default value.
                if (LocalizationItems.ContainsKey(key))
                {
                    // The translations are fetched again on each call, and the key is matched
                    // exactly instead of through AreKeysEqual.
                    var translations = translationsProvider.GetTranslations(CurrentLanguage);
                    translation = GetTranslation(key, translations);
                    return true;
                }
            }
            translation = null;
            return false;
        }

        /// <summary>
        /// Updates default value of the localization item
        /// </summary>
        /// <param name="key">Localization item key</param>
        /// <param name="newValue">New default value</param>
        public void UpdateLocalizationValue(string key, string newValue)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            // Unknown keys are ignored. Only the stored default changes here; tag values take
            // defaults when LoadLanguage or UpdateMissingTags runs.
            if (LocalizationItems.ContainsKey(key))
            {
                LocalizationItems[key] = newValue;
            }
        }

        /// <summary>
        /// Default localization items dictionary
        /// </summary>
        private Dictionary<string, string> localizationItems = new Dictionary<string, string>();
        
        /// <summary>
        /// Returns the service name
        /// </summary>
        /// <returns>Service name</returns>
        protected override string GetServiceName()
        {
            // No way to localize. This is a service name
            return ApplicationComponentName;
        }

        /// <summary>
        /// Enables the service and sets up current language
        /// </summary>
        protected override void OnEnabled()
        {
            base.OnEnabled();
            // Builds one languagesTable row for each language the provider reports and replaces
            // the table's results with them.
            var rows = Languages.Select(l => new DataRow(languagesTable, l)).ToArray();
            ((MemoryQuery)languagesTable).UpdateResults(rows);

            // The saved language is reloaded only if the provider still has it. Otherwise every
            // tag is reset to its default.
            if (CurrentLanguage != null && languageProvider.DoesLanguageSourceExist(CurrentLanguage) && Languages.Contains(CurrentLanguage))
            {
                try
                {
                    LoadLanguage(CurrentLanguage);
                }
                catch (Exception ex)
                {
                    // A failed load is logged instead of thrown, so enabling the service still
                    // completes.
                    logger.ErrorException(string.Format(CultureInfo.InvariantCulture, ResourceString.ErrorMessageLanguageLoadingFailed, CurrentLanguage), ex);
                }
            }
            else
            {
                UpdateMissingTags();
            }
        }

        /// <summary>
        /// Creates the project localization directory
        /// </summary>
        protected override void OnNewProjectStarted()
        {
            base.OnNewProjectStarted();
            string projectLocalizationPath = null;
            // A localization directory is created only for project storage that implements
            // IProjectLocalStorage. Other storage kinds leave the path null and skip the step.
            if ((this.ProjectStorage as IProjectLocalStorage) != null)
            {
                projectLocalizationPath = ((IProjectLocalStorage)this.ProjectStorage).GetAbsoluteProjectPath(LocalizationDirectoryName);
            }
            if (projectLocalizationPath != null && !Directory.Exists(projectLocalizationPath))
            {
                Directory.CreateDirectory(projectLocalizationPath);
            }
        }

        /// <summary>
        /// Starts the service
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            // Creates and registers a tag for every stored item. AddApplicationTag skips keys that
            // already have one.
            AddApplicationTags();

            // The languages table is registered under its own query name and exposed as a
            // transient tag.
            Register.RegisterComponent(languagesTable, ((MemoryQuery)languagesTable).QueryName, this);

            TagManager.AddTag(languagesTable, TagCreationOption.Transient);
        }

        /// <summary>
        /// Adds a tag to the hierarchy for every localization item
        /// </summary>
        private void AddApplicationTags()
        {
            foreach (var localizationItem in LocalizationItems)
            {
                AddApplicationTag(localizationItem);
            }
        }

        /// <summary>
        /// Adds a tag to the hierarchy
        /// </summary>
        /// <param name="item">Tag to be added</param>
        private void AddApplicationTag(KeyValuePair<string, string> item)
        {
            // This guard keeps a key from being registered twice when both AddLocalizationItem and
            // AddApplicationTags reach it.
            if (LocalizationTags.ContainsKey(item.Key))
            {
                return;
            }

            // The tag holds a string. Its value is set to the default before it is registered and
            // added to TagManager.
            var tag = new ManagedTag(this, typeof(string), true);
            tag.UpdateValue(item.Value);
            Register.RegisterComponent(tag, item.Key, this);
            TagManager.AddTag(tag, TagCreationOption.Transient);

            LocalizationTags.Add(item.Key, tag);
        }

        /// <summary>
        /// Gets translation corresponding to the key 
        /// </summary>
        /// <param name="key">Translation key</param>
        /// <param name="translations">Translations to be used if a translation is found</param>
        /// <returns>Translation</returns>
        private string GetTranslation(string key, IReadOnlyDictionary<string, string> translations)
        {
            // Looks the key up exactly and falls back to the default. A key missing from
            // localizationItems makes the indexer throw, so callers check the key first.
            if (translations.ContainsKey(key))
            {
                return translations[key];
            }
            return localizationItems[key];
        }

        /// <summary>
        /// Sets the localization tags to their default values
        /// </summary>
        private void UpdateMissingTags()
        {
            foreach (var localizationItem in LocalizationItems)
            {
                // This uses the same handle-name lookup as LoadLanguage, but always writes the
                // default value.
                var managedTag = TagManager.Tags.OfType<ManagedTag>().FirstOrDefault(t => t.Handle.Name.Equals(string.Format(CultureInfo.InvariantCulture, ResourceString.TemplateLocalizationKeyPattern, ApplicationComponentName, localizationItem.Key)));
                if (managedTag == null)
                {
                    continue;
                }
                managedTag.UpdateValue(localizationItem.Value);
            }
        }

        /// <summary>
        /// Removes the application tag of the localization item
        /// </summary>
        /// <param name="key">Localization item key</param>
        /// <returns>True if the tag was removed, False otherwise</returns>
        private bool RemoveApplicationTag(string key)
        {
            // Returns false, changing nothing, when the key has no tracked tag or its handle name
            // is not registered.
            if (!LocalizationTags.ContainsKey(key))
            {
                return false;
            }

            string rawValue = string.Format(CultureInfo.InvariantCulture, ResourceString.TemplateLocalizationKeyPattern, ApplicationComponentName, key);

            if (!Register.Exists(rawValue))
            {
                return false;
            }

            // The component is removed from TagManager and the register only when it is an ITag.
            // The LocalizationTags entry is dropped in either case.
            var originalTag = Register.GetComponent(rawValue) as ITag;
            if (originalTag != null)
            {
                TagManager.RemoveTag(((IApplicationComponent)originalTag).Handle);
                Register.RemoveComponent(originalTag);
            }

            LocalizationTags.Remove(key);
            return true;
        }
    }
}
