/*
 * Keeps a table of localization keys and their default text, and exposes each entry as a read-only
 * string tag so the current text can be read elsewhere in the project. Adding an item first
 * creates and registers its tag, then stores the default. Removing an item drops the tag before
 * the entry. Loading a language pushes each key's translation into its tag, falling back to the
 * default text when the translation is missing or empty, and then records that language as
 * current. On start, tags are made for every item already held, then the query is registered and
 * added as a tag.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.ProjectLocalization.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Database;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using Cognex.Designer.ProjectLocalization.Properties;

namespace Cognex.Designer.ProjectLocalization
{
    /// <summary>
    /// Project Localization Service.
    /// </summary>
    [Layer(ApplicationLayer.Framework)]
    [TypeName("ProjectLocalizationService")]
    internal class ProjectLocalizationService : ProjectComponentContainerService, IProjectLocalizationService
    {
        public const string LocalizationServiceName = "Localization";
        #region Fields
        private static readonly ILogger logger = LogManager.GetLogger(typeof(ProjectLocalizationService));
        private readonly ILanguageProvider languageProvider;
        private readonly TagQuery tagQuery;
        private readonly IProjectLocalStorage projectLocalStorage;
        private readonly IRegister register;
        private readonly ITagManager tagManager;
        private readonly ITelemetryService telemetryService;
        private readonly ITranslationsProvider translationsProvider;

        private string currentLanguage;
        /// <summary>
        /// Keys ignore letter case, so "Title" and "title" name the same item; the saved
        /// LocalizationItems property reads and replaces this same dictionary.
        /// </summary>
        private Dictionary<string, string> localizationItems;
        /// <summary>
        /// Holds the tag for each item key; it uses the default comparer, so lookups here are
        /// case-sensitive, unlike localizationItems.
        /// </summary>
        private readonly Dictionary<string, ITag> localizationTags;
        #endregion
        #region Constructors
        public ProjectLocalizationService(IProjectSource projectSource,
            IProjectOverrideConfiguration projectOverrideConfiguration, IRegister register, ITagManager tagManager,
            IProjectLocalStorage projectLocalStorage, ITranslationsProvider translationsProvider,
            ILanguageProvider languageProvider) : base(projectSource, projectOverrideConfiguration)
        {
            // Taken from the shared manager instead of the constructor arguments; OnStart reports
            // through it only when it is enabled.
            telemetryService = TelemetryServiceManager.GetInstance();
            localizationItems = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            localizationTags = new Dictionary<string, ITag>();
            {
                this.register = register;
                this.projectLocalStorage = projectLocalStorage;
                this.translationsProvider = translationsProvider;
                this.languageProvider = languageProvider;
                this.tagManager = tagManager;
                // Single-column query named ProjectLocalization; OnStart registers it under that
                // name and adds it to the tag manager.
                this.tagQuery = new TagQuery("ProjectLocalization", 
                    new DataColumn[]
                    {
                        new DataColumn("Path", typeof(string)),
                    }, this);
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets and sets the currently set language in Project Localization for editing
        /// </summary>
        [Published]
        public string CurrentLanguage
        {
            get
            {
                return currentLanguage;
            }
            // Raises a change notification, so the assignment made in LoadLanguage is seen by
            // anything bound to this property.
            internal set
            {
                currentLanguage = value;
                OnPropertyChanged("CurrentLanguage");
            }
        }

        
        /// <summary>
        /// Gets the Default translations
        /// </summary>
        public IReadOnlyDictionary<string, string> DefaultLocalizationItems
        {
            // Returns the same dictionary object as LocalizationItems, as a read-only view, so
            // later changes to the items show through.
            get { return localizationItems; }
        }

        /// <summary>
        /// Gets all the languages
        /// </summary>
        public IEnumerable<string> Languages
        {
            get
            {
                return languageProvider.GetLanguages();
            }        
         }

        /// <summary>
        /// Gets and sets the <see cref="localizationItems"/>.
        /// </summary>
        [Saved]
        public Dictionary<string, string> LocalizationItems
        {
            get { return localizationItems; }
            private set
            {
                // Swaps the whole table and raises a notification; tags are created from the
                // table's entries in OnStart.
                localizationItems = value;
                OnPropertyChanged("LocalizationItems");
            }
        }

        internal Dictionary<string, ITag> LocalizationTags
        {
            get
            {
                return localizationTags;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Adds a new Tag and adds the <paramref name="key"/> to the <see cref="localizationItems"/>.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="defaultValue">The default value that a localizer may want to see in the current language.</param>
        public void AddLocalizationItem(string key, string defaultValue)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));
            // A key that is already present, in any letter case, is ignored silently and keeps its
            // first default value.
            if (LocalizationItems.ContainsKey(key))
                return;

            // The tag is made before the entry is stored; AddLocalizationTag itself skips keys
            // that already have a tag.
            AddLocalizationTag(new KeyValuePair<string, string>(key, defaultValue));
            LocalizationItems.Add(key, defaultValue);
        }
        
        /// <summary>
        /// Loads a new language into Project Localization
        /// </summary>
        /// <param name="languageName">Short name of the language (like 'fr' or 'en')</param>
        [Published]
        public void LoadLanguage(string languageName)
        {
            if (languageName == null)
                throw new ArgumentNullException("languageName", Resources.LanguageCannotBeNull);
            // The name must be listed by the language provider and its source must exist;
            // otherwise an ArgumentException is thrown and CurrentLanguage stays unchanged.
            if (!Languages.Contains(languageName)
                || !languageProvider.DoesLanguageSourceExist(languageName))
                throw new ArgumentException(Resources.LanguageDoesNotExist, "languageName");

            IReadOnlyDictionary<string, string> currentTranslations = translationsProvider.GetTranslations(languageName);

            foreach (KeyValuePair<string, string> defaultLanguageItem in LocalizationItems)
            {
                // Keys are matched through LocalizationHelper.AreKeysEqual, not a dictionary
                // lookup; with no match, FirstOrDefault yields a pair whose key and value are both
                // null.
                KeyValuePair<string, string> localizationItem = currentTranslations.FirstOrDefault(t => LocalizationHelper.AreKeysEqual(t.Key, defaultLanguageItem.Key));

                // The tag is found by its handle name, which is the service name followed by the
                // key; items without such a tag are skipped.
                var localizationTag = tagManager.Tags
                    .OfType<ManagedTag>()
                    .FirstOrDefault(t => t.Handle.Name == ServiceName + defaultLanguageItem.Key);
                if (localizationTag == null) continue;
                // Example: for key Title with default Hello, a missing or empty translation sets
                // the tag to Hello, while the translation Bonjour sets it to Bonjour.
                if (localizationItem.Equals(default(KeyValuePair<string, string>)) || string.Equals(localizationItem.Value, string.Empty)) localizationTag.UpdateValue(defaultLanguageItem.Value);
                else localizationTag.UpdateValue(localizationItem.Value);
            }
            // Set only after every tag is updated, so an exception above leaves the previous
            // language as current.
            CurrentLanguage = languageName;
            logger.Info("Loading the language:" + languageName);
        }
        
        /// <summary>
        /// Removes the localization item with <paramref name="itemKey"/> from the <see cref="localizationItems"/>
        /// </summary>
        /// <param name="itemKey">The key.</param>
        public void RemoveLocalizationItem(string itemKey)
        {
            // Null, empty and unknown keys are ignored without error.
            if (string.IsNullOrEmpty(itemKey))
                return;

            if (!LocalizationItems.ContainsKey(itemKey))
                return;
            // Gets the key as stored, because the caller's letter case may differ and
            // localizationTags compares case-sensitively; e.g. "title" finds the stored "Title".
            itemKey = LocalizationItems.Keys.First(k => LocalizationItems.Comparer.Equals(k, itemKey));

            // If no tag could be removed, the item is kept, so items and tags stay paired.
            if (!RemoveLocalizationTag(itemKey))
                return;

            LocalizationItems.Remove(itemKey);
        }
        /// <summary>
        /// Tries to get the current translation for the <paramref name="key"/>, or gets the default value if a translation does not exist.
        /// Does not modify the <see cref="localizationItems"/> if the <paramref name="key"/> doesn't exist, instead the out <paramref name="translation"/> is set to null.
        /// </summary>
        /// <param name="key">The key of the localization item to get the translation of.</param>
        /// <param name="translation">The translated string or null if the <paramref name="key"/> does not exist in the <see cref="localizationItems"/>.</param>
        /// <returns>true if the item with this key exists in the localization</returns>
        public bool TryGetCurrentTranslation(string key, out string translation)
        {
            // A null or unknown key gives false and a null translation.
            if (key == null || !LocalizationItems.ContainsKey(key))
            {
                translation = null;
                return false;
            }

            // Translations for CurrentLanguage are fetched from the provider again on every call.
            IReadOnlyDictionary<string, string> currentTranslations = translationsProvider.GetTranslations(CurrentLanguage);

            translation = GetTranslationForKey(key, currentTranslations);
            return true;
        }

        /// <summary>
        /// Changes only the stored default of an existing key; unknown keys are ignored, and the
        /// matching tag's value is not touched here.
        /// </summary>
        public void UpdateLocalizationValue(string key, string newValue)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            if (!LocalizationItems.ContainsKey(key))
                return;
            LocalizationItems[key] = newValue;
        }

        protected override string GetServiceName()
        {
            return ServiceName;
        }
        protected override void OnNewProjectStarted()
        {
            base.OnNewProjectStarted();
            // Without local storage no folder is made; otherwise a ProjectLocalization folder
            // under the project path is created if it is absent.
            if (projectLocalStorage == null) return;
            string path = projectLocalStorage.GetAbsoluteProjectPath("ProjectLocalization");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
        protected override void OnStart()
        {
            base.OnStart();
            // Tags for the items already in the table are created before the query is registered,
            // so every held item has its tag once the service has started.
            UpdateLocalizationTags();
            register.RegisterComponent(tagQuery, tagQuery.QueryName, this);
            tagManager.AddTag(tagQuery, TagCreationOption.ReadOnlyMirrorAllowed);
            // Reports only the item count, and only when telemetry is enabled.
            if (telemetryService.Enabled)
                telemetryService.Track(this.ServiceName + ".ProjectLocalizationServiceData",
                        null, new Dictionary<string, double>
                        {
                            {"Item Count", LocalizationItems.Count}
                        });
        }

        private void UpdateLocalizationTags()
        {
            foreach (KeyValuePair<string, string> localizationItem in LocalizationItems)
            {
                AddLocalizationTag(localizationItem);
            }
        }

        private void AddLocalizationTag(KeyValuePair<string, string> localizationItem)
        {
            // A key that already has a tag is skipped, so calling this again for a loaded item
            // does nothing.
            if (localizationTags.ContainsKey(localizationItem.Key))
                return;

            // A string tag starting with the item's default text; it is registered under the item
            // key, added to the tag manager, then remembered in localizationTags.
            ManagedTag localizationTag = new ManagedTag(this, typeof(string), true);
            localizationTag.UpdateValue(localizationItem.Value);

            register.RegisterComponent(localizationTag, localizationItem.Key, this);
            tagManager.AddTag(localizationTag, TagCreationOption.ReadOnlyMirrorAllowed);
            localizationTags.Add(localizationItem.Key, localizationTag);
        }

        private bool RemoveLocalizationTag(string itemKey)
        {
            // Returns false when this service holds no tag for the key, or when the register has
            // no component named the service name plus the key.
            if (!localizationTags.ContainsKey(itemKey))
                return false;

            string tagName = ServiceName + itemKey;
            if (!register.Exists(tagName))
                return false;

            // A component that is not a tag stays in place, but the key is still dropped from
            // localizationTags.
            ITag tag = register.GetComponent(tagName) as ITag;
            if (tag != null)
            {
                tagManager.RemoveTag(tag.Handle);
                register.RemoveComponent(tag);
            }
            localizationTags.Remove(itemKey);
            return true;
        }

        private DataRow GetDataRow(string path)
        {
            return new DataRow(tagQuery, new object[] { path });
        }

        private string GetTranslationForKey(string key, IReadOnlyDictionary<string, string> currentTranslations)
        {
            // Uses an exact-key lookup in the translations with the stored default as fallback;
            // e.g. with no Title translation, Title's default text is returned.
            return currentTranslations.ContainsKey(key) ? currentTranslations[key] : localizationItems[key];
        }

        private void UpdateTagValues()
        {
            foreach (KeyValuePair<string, string> localizationItem in LocalizationItems)
            {
                var localizationTag = tagManager.Tags
                    .OfType<ManagedTag>()
                    .FirstOrDefault(t => t.Handle.Name == ServiceName + localizationItem.Key);
                if (localizationTag == null) continue;
                localizationTag.UpdateValue(localizationItem.Value);
            }
        }
        #endregion
    }
}
