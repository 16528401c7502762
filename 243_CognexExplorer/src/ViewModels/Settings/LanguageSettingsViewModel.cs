using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

using Cognex.Explorer.Common.Model;
using Cognex.Explorer.Utilities;

namespace Cognex.Explorer.ViewModels.Settings
{
    /// <summary>
    /// Holds the interface language choice for the settings page. A change takes effect only after
    /// the application restarts.
    /// </summary>
    internal class LanguageSettingsViewModel : ViewModelBase, ILanguageSettingsViewModel, ISettingsViewModel
    {
        private ReadOnlyObservableCollection<LanguageModel> _languages;

        private bool _isModified;

        private LanguageModel _selectedLanguage;

        private readonly ISettingsStore _settingsStore;

        /// <summary>
        ///     Retrieves the collection of supported languages based on the platform configuration.
        /// </summary>
        public ReadOnlyObservableCollection<LanguageModel> AvailableLanguages
        {
            get
            {
                if(_languages == null)
                {
                    // Language names come from AppInfo.SupportedLanguages, and the list is built
                    // once. The order of that source is the order shown.
                    var languages = AppInfo.SupportedLanguages.Select(x => new LanguageModel {Name = x});
                    _languages    = new ReadOnlyObservableCollection<LanguageModel>(new ObservableCollection<LanguageModel>(languages));
                }

                return _languages;
            }
        }

        /// <summary>
        ///     Gets the display name for the language settings tab.
        /// </summary>
        public string DisplayName => Strings.LanguageSettingsView_Header;

        /// <summary>
        ///     Gets or sets whether the settings are modified or unmodified.
        /// </summary>
        public bool IsModified
        {
            get => _isModified;

            // The change notification is raised with IsModified as the property name.
            set => RaiseAndSetIfChanged(ref _isModified, value, nameof(IsModified));
        }

        /// <summary>
        ///     Gets or sets the currently selected language.
        /// </summary>
        public LanguageModel SelectedLanguage
        {
            get => _selectedLanguage;

            set => RaiseAndSetIfChanged(ref _selectedLanguage, value, nameof(SelectedLanguage));
        }

        /// <summary>
        ///     Save method used by <see cref="ISettingsViewModel" />.
        /// </summary>
        public void Save()
        {
            // Nothing is saved when the selection is empty or matches
            // Properties.Settings.Default.UsedLanguage exactly. That comparison is case-sensitive,
            // while the lookup on cancel ignores case.
            if(!string.IsNullOrEmpty(SelectedLanguage?.Name) &&
               !string.Equals(SelectedLanguage.Name, Properties.Settings.Default.UsedLanguage))
            {
                _settingsStore.SaveLanguage(SelectedLanguage);
                // The language is already saved when the prompt appears. Answering No keeps the
                // saved value and applies it on the next start.
                if(MessageBox.Show(Strings.RestartMessage, Strings.RestartCaption, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                    App.Restart();
                }
            }
        }

        /// <summary>
        ///     Cancel method used by <see cref="ISettingsViewModel" />.
        /// </summary>
        public void Cancel()
        {
            // Clearing the selection first is what lets the lookup below run, because it only acts
            // when SelectedLanguage is null.
            SelectedLanguage = null;

            GetCurrentLanguageSelection();
        }

        /// <summary>
        ///     Marks the <see cref="SelectedLanguage" /> to be the currently used language on restart.
        /// </summary>
        private void GetCurrentLanguageSelection()
        {
            if (SelectedLanguage == null)
            {
                var usedLanguage  = _settingsStore.GetUsedLanguage();
                // Names are matched after lowercasing both sides. If the stored language is null
                // or not in the list, SelectedLanguage stays null.
                SelectedLanguage  = AvailableLanguages.FirstOrDefault(x => string.Equals(x.Name.ToLower(), usedLanguage?.ToLower()));
            }
        }
    }
}
