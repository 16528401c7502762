/*
 * Declares a contract exposing the current language, the available languages and read-only default
 * string items keyed by string, with methods that edit those items and load a language.
 */
using System.Collections.Generic;

namespace Cognex.Designer.ProjectLocalization
{
	public interface IProjectLocalizationService
	{
		string CurrentLanguage { get; }

		IReadOnlyDictionary<string, string> DefaultLocalizationItems { get; }

		IEnumerable<string> Languages { get; }

		void AddLocalizationItem(string key, string defaultValue);

		void LoadLanguage(string language);

		void RemoveLocalizationItem(string itemKey);

		void RenameLocalizationKey(string originalKey, string newKey);

		/// <summary>
		/// The bool result tells whether the out parameter holds a translation for the key.
		/// </summary>
		bool TryGetCurrentTranslation(string key, out string translation);

		void UpdateLocalizationValue(string key, string newValue);
	}
}
