/*
 * Declares the contract for a project localization service: a current language, a read-only
 * default key-to-value table, the list of languages, and operations to add, remove, rename and
 * update localization keys and values.
 */
using System.Collections.Generic;
using Cognex.Designer.ProjectLocalization.Internal;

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
        /// Follows the Try pattern: the bool reports success and the text comes back through
        /// translation.
        /// </summary>
        bool TryGetCurrentTranslation(string key, out string translation);
        
        void UpdateLocalizationValue(string key, string newValue);
    }
}
