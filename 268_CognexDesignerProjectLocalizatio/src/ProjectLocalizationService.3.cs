/*
 * Keeps a project's localization items, a saved map from key to default text, and exposes each
 * item as a string-valued managed tag that is registered with the component register and the tag
 * manager. On start, a tag is created for every stored item and the languages query is registered.
 * On enable, that query is filled with one row per language, and then either the current language
 * is loaded or every tag is reset to its default. Loading a language writes each translation into
 * its matching tag, using the default text when a translation is missing or empty. Add, remove and
 * rename keep LocalizationItems and LocalizationTags in step, and rename also updates each
 * language's translation keys.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.ProjectLocalization.Internal;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.ProjectLocalization
{
	[Layer(ApplicationLayer.System, Double.NegativeInfinity)]
	[TypeName("ProjectLocalizationService")]
	internal partial class ProjectLocalizationService : ProjectComponentContainerService, IProjectLocalizationService
	{
		[Published]
		public string CurrentLanguage
		{
			get => currentLanguage;
			internal set
			{
				// The value is stored before the change notification is raised, so listeners read
				// the new language.
				currentLanguage = value;
				this.OnPropertyChanged(StringTable.Get(34));
			}
		}

		/// <summary>
		/// This returns the same dictionary as LocalizationItems, so later edits to the defaults
		/// show through this read-only view.
		/// </summary>
		public IReadOnlyDictionary<string, string> DefaultLocalizationItems => localizationItems;

		public IEnumerable<string> Languages => languageProvider.GetLanguages();

		[Saved]
		public Dictionary<string, string> LocalizationItems
		{
			get => localizationItems;
			private set
			{
				localizationItems = value;
				this.OnPropertyChanged(StringTable.Get(68));
			}
		}

		internal Dictionary<string, ITag> LocalizationTags => localizationTags;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ProjectLocalizationService()
		{
			logger = LogManager.GetLogger(typeof(ProjectLocalizationService));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddLocalizationItem(string key, string defaultValue)
		{
			if (key == null)
			{
				throw new ArgumentNullException(StringTable.Get(106));
			}
			// An existing key is left alone, so calling this again never overwrites a default that
			// was already stored.
			if (LocalizationItems.ContainsKey(key))
			{
				return;
			}
			CreateLocalizationTag(new KeyValuePair<string, string>(key, defaultValue));
			LocalizationItems.Add(key, defaultValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Published]
		public void LoadLanguage(string languageName)
		{
			if (languageName == null)
			{
				throw new ArgumentNullException(StringTable.Get(116), StringTable.Get(178));
			}
			// The language must both be listed and have a source; failing either check throws
			// before any tag is touched.
			if (!Languages.Contains(languageName) || !languageProvider.DoesLanguageSourceExist(languageName))
			{
				throw new ArgumentException(StringTable.Get(206), StringTable.Get(178));
			}
			IReadOnlyDictionary<string, string> translations = translationsProvider.GetTranslations(languageName);
			foreach (KeyValuePair<string, string> defaultItem in LocalizationItems)
			{
				// Keys are compared with LocalizationHelper.AreKeysEqual in a linear scan rather
				// than a dictionary lookup. When nothing matches, the result is the default pair,
				// whose key and value are null.
				KeyValuePair<string, string> translation = translations.FirstOrDefault(t => LocalizationHelper.AreKeysEqual(t.Key, defaultItem.Key));
				// The tag is found by a handle name made of a fixed prefix plus the key. Items
				// with no such tag are skipped.
				ManagedTag managedTag = tagManager.Tags.OfType<ManagedTag>().FirstOrDefault(tag => tag.Handle.Name == StringTable.Get(578) + defaultItem.Key);
				if (managedTag == null)
				{
					continue;
				}
				// A missing or empty translation falls back to the default. For example, a default
				// of "Start" with a translation of "" gives the tag the value "Start".
				if (translation.Equals(default(KeyValuePair<string, string>)) || translation.Value == string.Empty)
				{
					managedTag.UpdateValue(defaultItem.Value);
				}
				else
				{
					managedTag.UpdateValue(translation.Value);
				}
			}
			// This runs only after every tag has been updated; an exception above leaves the
			// current language unchanged.
			CurrentLanguage = languageName;
			logger.Info(StringTable.Get(268) + languageName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveLocalizationItem(string itemKey)
		{
			// Null, empty or unknown keys are ignored without an error.
			if (string.IsNullOrEmpty(itemKey) || !LocalizationItems.ContainsKey(itemKey))
			{
				return;
			}
			// The item is dropped only when its tag was removed; otherwise the item stays in the
			// map.
			if (RemoveLocalizationTag(itemKey))
			{
				LocalizationItems.Remove(itemKey);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RenameLocalizationKey(string originalKey, string newKey)
		{
			if (string.IsNullOrEmpty(originalKey))
			{
				throw new ArgumentException(StringTable.Get(306), StringTable.Get(378));
			}
			if (string.IsNullOrEmpty(newKey))
			{
				throw new ArgumentException(StringTable.Get(404), StringTable.Get(486));
			}
			if (!LocalizationItems.ContainsKey(originalKey) || !LocalizationTags.ContainsKey(originalKey))
			{
				throw new ArgumentException(StringTable.Get(502));
			}
			string componentName = StringTable.Get(578) + originalKey;
			string error = null;
			// Problems are reported through the error string, and a non-empty error throws before
			// any state changes.
			ObjectRegister.IsRenameValid(register, LocalizationTags[originalKey].Handle, newKey, ref error);
			if (!string.IsNullOrEmpty(error))
			{
				throw new Exception(error);
			}
			// With no component under the prefixed name, the method returns without touching the
			// dictionaries or the translations.
			if (!register.Exists(componentName))
			{
				return;
			}
			ManagedTag managedTag = tagManager.Tags.OfType<ManagedTag>().FirstOrDefault(tag => tag.Handle.Name == StringTable.Get(578) + originalKey);
			if (managedTag != null)
			{
				register.ChangeComponentName(managedTag.Handle, newKey);
			}
			// The entry moves to newKey in both dictionaries, keeping its default text and the tag
			// found above.
			string value = LocalizationItems[originalKey];
			LocalizationItems.Remove(originalKey);
			LocalizationTags.Remove(originalKey);
			LocalizationItems.Add(newKey, value);
			LocalizationTags.Add(newKey, managedTag);
			foreach (string language in Languages)
			{
				translationsProvider.RenameTranslationKey(originalKey, newKey, language);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool TryGetCurrentTranslation(string key, out string translation)
		{
			// Null or unknown keys give false. Otherwise the result comes from the current
			// language's translations by exact key, falling back to the default, so an empty
			// stored translation is returned as is.
			if (key == null || !LocalizationItems.ContainsKey(key))
			{
				translation = null;
				return false;
			}
			IReadOnlyDictionary<string, string> translations = translationsProvider.GetTranslations(CurrentLanguage);
			translation = GetTranslationOrDefault(key, translations);
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateLocalizationValue(string key, string newValue)
		{
			if (key == null)
			{
				throw new ArgumentNullException(StringTable.Get(106));
			}
			if (LocalizationItems.ContainsKey(key))
			{
				// Only the stored default changes; the tag's current value is not updated here,
				// and unknown keys are ignored.
				LocalizationItems[key] = newValue;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetServiceName()
		{
			return StringTable.Get(608);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnEnabled()
		{
			base.OnEnabled();
			// The languages query is rebuilt each time the service is enabled.
			DataRow[] rows = Languages.Select(CreateLanguageRow).ToArray();
			languagesQuery.UpdateResults(rows);
			if (CurrentLanguage != null && languageProvider.DoesLanguageSourceExist(CurrentLanguage) && Languages.Contains(CurrentLanguage))
			{
				try
				{
					// A load failure is logged and not rethrown, so enabling continues.
					LoadLanguage(CurrentLanguage);
				}
				catch (Exception ex)
				{
					logger.ErrorException(StringTable.Get(636) + CurrentLanguage + StringTable.Get(746), ex);
				}
			}
			else
			{
				ResetLocalizationTagValues();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnNewProjectStarted()
		{
			base.OnNewProjectStarted();
			// Without a project manager no folder is created; the folder is created under the
			// project path only if it is missing.
			if (projectManager == null)
			{
				return;
			}
			string path = projectManager.GetAbsoluteProjectPath(StringTable.Get(12));
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnStart()
		{
			base.OnStart();
			// Tags for the saved items are created before the languages query is registered and
			// added as an internal tag.
			CreateLocalizationTags();
			register.RegisterComponent(languagesQuery, languagesQuery.QueryName, this);
			tagManager.AddTag(languagesQuery, TagCreationOption.Internal);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreateLocalizationTags()
		{
			foreach (KeyValuePair<string, string> item in LocalizationItems)
			{
				CreateLocalizationTag(item);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreateLocalizationTag(KeyValuePair<string, string> item)
		{
			if (LocalizationTags.ContainsKey(item.Key))
			{
				return;
			}
			// Each item gets a saved, string-typed tag that starts with the default text and is
			// registered under the item key.
			ManagedTag managedTag = new ManagedTag(this, typeof(string), isSaved: true);
			managedTag.UpdateValue(item.Value);
			register.RegisterComponent(managedTag, item.Key, this);
			tagManager.AddTag(managedTag, TagCreationOption.Internal);
			LocalizationTags.Add(item.Key, managedTag);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetTranslationOrDefault(string key, IReadOnlyDictionary<string, string> translations)
		{
			if (translations.ContainsKey(key))
			{
				return translations[key];
			}
			// This throws if the key is not in the items, so callers check the key first.
			return DefaultLocalizationItems[key];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetLocalizationTagValues()
		{
			foreach (KeyValuePair<string, string> defaultItem in LocalizationItems)
			{
				ManagedTag managedTag = tagManager.Tags.OfType<ManagedTag>().FirstOrDefault(tag => tag.Handle.Name == StringTable.Get(578) + defaultItem.Key);
				if (managedTag != null)
				{
					managedTag.UpdateValue(defaultItem.Value);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool RemoveLocalizationTag(string itemKey)
		{
			// False means nothing was removed and the entry stays tracked. If the component exists
			// but is not an ITag, the tag manager is not touched, yet the entry is still dropped
			// and true is returned.
			if (!LocalizationTags.ContainsKey(itemKey))
			{
				return false;
			}
			string componentName = StringTable.Get(578) + itemKey;
			if (!register.Exists(componentName))
			{
				return false;
			}
			ITag tag = register.GetComponent(componentName) as ITag;
			if (tag != null)
			{
				tagManager.RemoveTag(tag.Handle);
				register.RemoveComponent(tag);
			}
			LocalizationTags.Remove(itemKey);
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private DataRow CreateLanguageRow(string language)
		{
			// Each row holds a single value, the language name.
			return new DataRow(languagesQuery, new object[] { language });
		}
	}
}
