/*
 * Gives every view model the language list and selected language from the static
 * LocalizationManager. Each instance subscribes to the manager's change event in its constructor
 * and re-raises it as a SelectedLanguage property change.
 */
using Iceberg.Enums;
using Iceberg.Localization;
using System.Collections.Generic;

namespace Iceberg.ViewModel
{
    public class ViewModelBase : NotifyObject
    {

        private void _localizationManager_SelectedLanguageChanged()
        {
            OnPropertyChanged("SelectedLanguage");
        }

        public IEnumerable<Language> Languages => LocalizationManager.Languages;

        public Language SelectedLanguage
        {
            get => LocalizationManager.SelectedLanguage;
            // The setter raises no notification itself; the manager's event does that through the
            // handler above.
            set => LocalizationManager.SelectedLanguage = value;
        }
        public ViewModelBase()
        {
            LocalizationManager.SelectedLanguageChanged += _localizationManager_SelectedLanguageChanged;
        }
    }
}
