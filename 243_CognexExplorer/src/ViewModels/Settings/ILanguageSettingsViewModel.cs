using Cognex.Explorer.Common.Model;
using System.Collections.ObjectModel;


namespace Cognex.Explorer.ViewModels.Settings
{
    /// <summary>
    /// Model for language settings.
    /// </summary>
    public interface ILanguageSettingsViewModel :
        ISettingsViewModel
    {
        /// <summary>
        /// A list of the available languages.
        /// </summary>
        ReadOnlyObservableCollection<LanguageModel> AvailableLanguages
        {
            get;
        }

        /// <summary>
        /// The selected language.
        /// </summary>
        LanguageModel SelectedLanguage
        {
            get;
        }
    }
}
