/*
 * Declares a contract for per-language string tables keyed by string: adding, renaming and
 * removing languages, reading one language's table read-only, and saving, merging, renaming keys
 * in or removing keys from one language's table.
 */
using System.Collections.Generic;

namespace Cognex.Designer.ProjectLocalization.Internal
{
	public interface ITranslationsProvider
	{
		void AddNewLanguage(string language);

		IReadOnlyDictionary<string, string> GetTranslations(string language);

		void MergeTranslations(IDictionary<string, string> translationsToMerge, string language);

		void RemoveLanguage(string language);

		void RemoveTranslations(IEnumerable<string> translationKeysToRemove, string language);

		void RenameLanguage(string originalName, string newName);

		void RenameTranslationKey(string originalKey, string newKey, string language);

		void SaveTranslations(Dictionary<string, string> translationsToSave, string language);
	}
}
