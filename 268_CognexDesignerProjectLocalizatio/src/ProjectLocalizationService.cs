/*
 * Keeps a saved table of localization keys and their default strings, and publishes one string tag
 * per key so bound text can change with the project language. OnStart creates the tags for the
 * loaded items and registers the language query. OnEnabled then fills that query with the
 * available languages and either loads the current language or resets the tags to their defaults.
 * LoadLanguage writes translated text into each tag, falling back to the default string. Adding,
 * removing and renaming a key keep the item table, the tag table, the register and, on rename, the
 * translation sources in step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.ProjectLocalization.Internal;
using Cognex.Designer.Utils;

namespace Cognex.Designer.ProjectLocalization
{
    [TypeName("ProjectLocalizationService")]
    [Layer(ApplicationLayer.Framework, double.NegativeInfinity)]
    internal partial class ProjectLocalizationService: ProjectComponentContainerService, IProjectLocalizationService
    {
        // Mapping from string key to default string value e.g. ("Label.Text", "en-US string value")
        public IReadOnlyDictionary<string, string> DefaultLocalizationItems => localizationItems;

        /// <summary>
        /// The setter raises a change notification only when the whole dictionary is replaced; Add,
        /// Remove and indexer writes on it raise none.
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

        [Published]
        public string CurrentLanguage
        {
            get => currentLanguage;
            internal set
            {
                currentLanguage = value;
                OnPropertyChanged(nameof(CurrentLanguage));
            }
        }

        public IEnumerable<string> Languages => languageProvider.GetLanguages();

        /// <summary>
        /// Maps each localization key to the tag created for it; RenameLocalizationKey and
        /// RemoveLocalizationItemTag keep it matched to LocalizationItems.
        /// </summary>
        internal Dictionary<string, ITag> LocalizationTags => localizationTags;

        /// <summary>
        /// A key that already exists is ignored, so its default value is not overwritten. The tag
        /// is created before the item is stored.
        /// </summary>
        public void AddLocalizationItem(string key, string defaultValue)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));

            if (LocalizationItems.ContainsKey(key))
                return;

            AddTagForLocalizationItem(new KeyValuePair<string, string>(key, defaultValue));

            LocalizationItems.Add(key, defaultValue);
        }

        [Published]
        public void LoadLanguage(string languageName)
        {
            if (languageName == null)
                throw new ArgumentNullException(nameof(languageName), $"{nameof(LoadLanguage)} failed. Language name cannot be null.");

            // The language must be listed by the provider and have a source; otherwise nothing is
            // changed and CurrentLanguage keeps its old value.
            if (!Languages.Contains(languageName) || !languageProvider.DoesLanguageSourceExist(languageName))
            {
                throw new ArgumentException("Language name is not supported language.", nameof(languageName));
            }
            IReadOnlyDictionary<string, string> translations = projectTextResourcesProvider.GetTranslations(languageName);

            foreach(KeyValuePair<string, string> localizationItem in LocalizationItems)
            {
                // Tags are found by the key prefixed with "LocalizationService."; items without
                // such a tag are skipped.
                ManagedTag tag = (ManagedTag)TagManager.Tags.OfType<ManagedTag>()
                    .FirstOrDefault(t => t.Handle.Name == "LocalizationService." + localizationItem.Key);
                if (tag == null)
                    continue;

                // Key matching goes through LocalizationHelper.AreKeysEqual rather than exact
                // lookup. A missing match yields the default pair, whose key and value are null.
                KeyValuePair<string, string> valuePair = translations.FirstOrDefault(t => LocalizationHelper.AreKeysEqual(t.Key, localizationItem.Key));
                // A missing or empty translation falls back to the default string. For example, a
                // translation entry "Label.Text" = "" gives the tag the default value of
                // "Label.Text".
                if (valuePair.Equals(default(KeyValuePair<string, string>)) || valuePair.Value == string.Empty)
                {
                    tag.UpdateValue(localizationItem.Value);
                    continue;
                }
                tag.UpdateValue(valuePair.Value);
            }

            CurrentLanguage = languageName;

            Logger.Info($"Current project language is:{languageName}");
        }

        /// <summary>
        /// Empty or unknown keys are ignored without error. If the tag cannot be removed, the item
        /// is kept as well.
        /// </summary>
        public void RemoveLocalizationItem(string itemKey)
        {
            if (string.IsNullOrEmpty(itemKey))
                return;

            if (!LocalizationItems.ContainsKey(itemKey))
                return;

            if (!RemoveLocalizationItemTag(itemKey))
                return;

            LocalizationItems.Remove(itemKey);
        }

        public void RenameLocalizationKey(string originalKey, string newKey)
        {
            if (string.IsNullOrEmpty(originalKey))
                throw new ArgumentException("RenameLocalizationKey(): localization reference key cannot be null or empty string.", nameof(originalKey));

            if (string.IsNullOrEmpty(newKey))
                throw new ArgumentException("RenameLocalizationKey(): cannot rename localization reference key to null or empty string.", nameof(newKey));

            // The key must be present in both the item table and the tag table.
            if (!LocalizationItems.ContainsKey(originalKey) || !LocalizationTags.ContainsKey(originalKey))
                throw new ArgumentException("Localization reference does not exist.");

            string registeredTagKey = "LocalizationService." + originalKey;

            string validationError = null;
            // IsRenameValid reports a problem by filling validationError through the ref argument;
            // any non-empty message aborts before anything is renamed.
            ObjectRegister.IsRenameValid(Register, LocalizationTags[originalKey].Handle, newKey, ref validationError);
            if (!string.IsNullOrEmpty(validationError))
                throw new Exception(validationError);

            // If the prefixed name is not registered, the method returns without changing the
            // tables or the translations.
            if (!Register.Exists(registeredTagKey))
                return;

            ManagedTag tag = TagManager.Tags.OfType<ManagedTag>()
                .FirstOrDefault(t => t.Handle.Name == registeredTagKey);
            if (tag != null)
            {
                Register.ChangeComponentName(tag.Handle, newKey);
            }

            // The default value is carried over to the new key; the entries under the old key are
            // removed before the new ones are added.
            string localizationItemValue = LocalizationItems[originalKey];
            LocalizationItems.Remove(originalKey);
            LocalizationTags.Remove(originalKey);

            LocalizationItems.Add(newKey, localizationItemValue);
            LocalizationTags.Add(newKey, tag);

            // The key is renamed in the translation source of every available language, not only
            // the current one.
            foreach (var language in Languages)
            {
                projectTextResourcesProvider.RenameTranslationKey(originalKey, newKey, language);
            }
        }

        /// <summary>
        /// Returns false only for a null or unknown key. Lookup here uses an exact key match, and
        /// an empty translation is returned as it is, unlike in LoadLanguage.
        /// </summary>
        public bool TryGetCurrentTranslation(string key, out string translation)
        {
            if (key == null || !LocalizationItems.ContainsKey(key))
            {
                translation = null;
                return false;
            }

            IReadOnlyDictionary<string, string> translations = projectTextResourcesProvider.GetTranslations(CurrentLanguage);

            translation = GetTranslationOrDefault(key, translations);

            return true;
        }

        /// <summary>
        /// Changes only the stored default string; the published tag keeps its current value until
        /// a language is loaded or the tags are reset. Unknown keys are ignored.
        /// </summary>
        public void UpdateLocalizationValue(string key, string newValue)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));

            if (LocalizationItems.ContainsKey(key))
            {
                LocalizationItems[key] = newValue;
            }
        }

        static ProjectLocalizationService()
        {
            Logger = LogManager.GetLogger(typeof(ProjectLocalizationService));
        }

        protected override string GetServiceName()
        {
            return "ProjectLocalization";
        }

        protected override void OnEnabled()
        {
            base.OnEnabled();

            // Each language becomes a one-column row of the language query, replacing its previous
            // results.
            DataRow[] languageRows = Languages.Select(l => new DataRow(languageQuery, new object[] { l })).ToArray();
            languageQuery.UpdateResults(languageRows);

            // An exception from LoadLanguage is logged and not rethrown, so enabling goes on. With
            // no valid current language, the tags show their default strings.
            if (CurrentLanguage != null && languageProvider.DoesLanguageSourceExist(CurrentLanguage) && Languages.Contains(CurrentLanguage))
            {
                try
                {
                    LoadLanguage(CurrentLanguage);
                }
                catch (Exception ex)
                {
                    Logger.ErrorException($"Could not load language {CurrentLanguage} since it's not available in this project.", ex);
                }
            }
            else
            {
                ResetTagsToDefaultValues();
            }
        }

        protected override void OnNewProjectStarted()
        {
            base.OnNewProjectStarted();

            // Without project files there is no project path, so no folder is created.
            if (ProjectFiles == null)
                return;

            // The localization folder lives under Data\ProjectLocalization inside the project and
            // is created only if it is missing.
            string localizationPath = ProjectFiles.GetAbsoluteProjectPath(@"Data\ProjectLocalization");
            if (Directory.Exists(localizationPath) == false)
                Directory.CreateDirectory(localizationPath);
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Creates tags for the items restored into localizationItems before the language query
            // is registered and published.
            AddDefaultLocalizationItems();
            Register.RegisterComponent(languageQuery, languageQuery.QueryName, this);
            TagManager.AddTag(languageQuery, TagCreationOption.Publish);

            // When tracking is enabled, the number of localization items at start is recorded
            // under the service name.
            if(rsTracking.Enabled)
            {
                rsTracking.Track(ServiceName + ".OnStart", null,
                    new Dictionary<string, double>() { { "LocalizationItems", localizationItems.Count } });
            }
        }

        private void AddDefaultLocalizationItems()
        {
            foreach (var localizationItem in localizationItems)
            {
                AddTagForLocalizationItem(localizationItem);
            }
        }

        /// <summary>
        /// Does nothing if a tag already exists for the key, so calling it for every item at start
        /// is harmless. The tag holds a string, starts with the default value and is registered
        /// under the plain key with this service as owner.
        /// </summary>
        private void AddTagForLocalizationItem(KeyValuePair<string, string> localizationItem)
        {
            if (localizationTags.ContainsKey(localizationItem.Key))
                return;

            string value = localizationItem.Value;

            ManagedTag newTag = new ManagedTag(this, typeof(string), true);
            newTag.UpdateValue(value);

            Register.RegisterComponent(newTag, localizationItem.Key, this);

            TagManager.AddTag(newTag, TagCreationOption.Publish);

            localizationTags.Add(localizationItem.Key, newTag);
        }

        /// <summary>
        /// Uses an exact key match and falls back to the default string. The key must exist in
        /// localizationItems, or the indexer throws; TryGetCurrentTranslation checks this first.
        /// </summary>
        private string GetTranslationOrDefault(string localizationKey, IReadOnlyDictionary<string, string> translations)
        {
            return translations.ContainsKey(localizationKey) ? translations[localizationKey] : localizationItems[localizationKey];
        }

        private void ResetTagsToDefaultValues()
        {
            foreach (KeyValuePair<string, string> localizationItem in LocalizationItems)
            {
                ManagedTag tag = TagManager.Tags.OfType<ManagedTag>()
                    .FirstOrDefault(t => t.Handle.Name == "LocalizationService." + localizationItem.Key);
                if (tag == null)
                    continue;

                tag.UpdateValue(localizationItem.Value);
            }
        }

        /// <summary>
        /// Returns false, and keeps the table entry, when the key has no tag or the prefixed name
        /// is not registered. If the registered component is not an ITag, only the table entry is
        /// removed and true is still returned.
        /// </summary>
        private bool RemoveLocalizationItemTag(string localizationItemKey)
        {
            if (!localizationTags.ContainsKey(localizationItemKey))
                return false;

            string registeredTagKey = "LocalizationService." + localizationItemKey;
            if (!Register.Exists(registeredTagKey))
                return false;

            ITag localizationItemTag = Register.GetComponent(registeredTagKey) as ITag;
            if(localizationItemTag != null)
            {
                // The tag is removed from the tag manager before the register releases the
                // component.
                TagManager.RemoveTag(localizationItemTag.Handle);
                Register.RemoveComponent(localizationItemTag);
            }

            localizationTags.Remove(localizationItemKey);
            return true;
        }
    }
}
