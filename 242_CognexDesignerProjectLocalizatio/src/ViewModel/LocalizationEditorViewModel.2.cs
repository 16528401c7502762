namespace Cognex.Designer.ProjectLocalization.IDE.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.ProjectLocalization.IDE.Internal;
    using Cognex.Designer.ProjectLocalization.IDE.Window;
    using Cognex.Designer.ProjectLocalization.Internal;
    using Cognex.Designer.UI.Utils;
    using Cognex.Diagnostics.Logging;

    using Properties;

    /// <summary>
    /// ViewModel class for LocalizationTableEditor, this class holds all the information that needs to be seen in the xaml file.
    /// It also includes all the commands that are needed by the application. It refers to a LocalizationItem Collection to hold the data.
    /// </summary>
    internal class LocalizationEditorViewModel : NotifyObject
    {
        private static readonly ILogger logger = LogManager.GetLogger(typeof(LocalizationEditorViewModel));

        private readonly IBackgroundWaiter backgroundWaiter;

        private readonly ILanguageImportExportHelper languageImportExportHelper;
        private readonly ILanguageProvider languageOptionsProvider;
        private readonly IProjectLocalStorage projectLocalStorage;
        private readonly IProjectLocalizationService projectLocalizationService;
        private readonly ITranslationsProvider translationsProvider;

        private string filter = string.Empty;
        private string selectedLanguage;

        /// <summary>
        /// Holds the command to add a new language.
        /// </summary>
        public ICommand AddNewLanguageCommand { get; }

        /// <summary>
        /// Gets or sets the list for items to be displayed in DataGrid. Once any item gets modified, this has to be explicitly asked to reflect the changed.
        /// </summary>
        public LocalizationTableViewModel DataGridViewModel { get; set; }

        /// <summary>
        /// Holds the command for export.
        /// </summary>
        public ICommand ExportCommand { get; }

        /// <summary>
        /// Holds the export icons image source.
        /// </summary>
        public ImageSource ExportIcon { get; }

        /// <summary>
        /// Holds the command to export missing entries.
        /// </summary>
        public ICommand ExtractCommand { get; }

        /// <summary>
        /// Gets or sets the filter criteria.
        /// </summary>
        public string Filter
        {
            get => this.filter;
            set
            {
                // Skipping an unchanged value avoids rebuilding the row filter, which makes the
                // grid refresh its view.
                if (this.filter == value)
                {
                    return;
                }

                this.filter = value;
                // The filter text lives in the predicate built here, so every change of Filter
                // needs a new predicate.
                this.RightJustifyDataGridColumns(this.filter);

                this.OnPropertyChanged(nameof(this.Filter));
            }
        }

        /// <summary>
        /// Holds the command for Import.
        /// </summary>
        public ICommand ImportCommand { get; }

        /// <summary>
        /// Returns the unique languageslist in the localization table.
        /// </summary>
        public ObservableCollection<string> LanguagesList { get; internal set; }

        /// <summary>
        /// Holds the command to remove an existing language.
        /// </summary>
        public ICommand RemoveLanguageCommand { get; }

        /// <summary>
        /// Holds the command to rename languages.
        /// </summary>
        public ICommand RenameLanguagesCommand { get; }

        /// <summary>
        /// Gets or sets the currently selected language.
        /// </summary>
        public string SelectedLanguage
        {
            get => this.selectedLanguage;
            set
            {
                // An unchanged language returns early, so the grid is not updated and the filter
                // is not rebuilt.
                if (this.selectedLanguage == value)
                {
                    return;
                }

                this.SetBackingField(ref this.selectedLanguage, value, nameof(this.SelectedLanguage));

                // Update in this context so the translations view can bind to it
                this.DataGridViewModel.SelectedLanguage = this.selectedLanguage;
                // Translated values follow the selected language, so the filter is rebuilt to test
                // rows against the new language's text.
                this.RightJustifyDataGridColumns(this.filter);
            }
        }

        /// <summary>
        /// Initializes new instance of the <see cref="LocalizationEditorViewModel"/> class.
        /// </summary>
        /// <param name="backgroundWaiter">The background waiter.</param>
        /// <param name="projectLocalStorage">The Project Local Storage.</param>
        /// <param name="languageImportExportHelper">The language Import/Export helper.</param>
        /// <param name="projectLocalizationService">The Project Localization Service.</param>
        /// <param name="languageOptionsReader">Reads Language options</param>
        /// <param name="translationsProvider">Creates localized strings for new languages.</param>
        public LocalizationEditorViewModel(
            IBackgroundWaiter backgroundWaiter,
            IProjectLocalStorage projectLocalStorage,
            ILanguageImportExportHelper languageImportExportHelper,
            IProjectLocalizationService projectLocalizationService,
            ILanguageProvider languageOptionsReader,
            ITranslationsProvider translationsProvider)
        {
            this.backgroundWaiter = backgroundWaiter;
            this.projectLocalStorage = projectLocalStorage;
            this.languageImportExportHelper = languageImportExportHelper;
            this.projectLocalizationService = projectLocalizationService;
            this.languageOptionsProvider = languageOptionsReader;
            this.translationsProvider = translationsProvider;

            // This handler keeps this instance reachable from the helper until UnsubscribeEvents
            // runs.
            this.languageImportExportHelper.ImportComplete += this.LanguageImportExportHelper_ImportComplete;

            this.ExportIcon = new BitmapImage(new Uri("pack://application:,,,/ProjectLocalization_IDE;component/Images/Data_Export_(SVG).png"));

            this.AddNewLanguageCommand = new RelayCommand(this.AddNewLanguageMethod);
            this.ExportCommand = new RelayCommand(this.ExportFile);
            this.ImportCommand = new RelayCommand(this.ImportFile);
            this.ExtractCommand = new RelayCommand(this.ExtractFile);
            this.RemoveLanguageCommand = new RelayCommand(this.RemoveLanguageMethod);
            this.RenameLanguagesCommand = new RelayCommand(this.RenameLanguagesMethod);
        }

        /// <summary>
        /// Sets the project class list.
        /// </summary>
        internal void RefreshLanguageListFromService()
        {
            // A new collection is assigned rather than the old one changed, so bindings only see
            // it through the property change below.
            this.LanguagesList = new ObservableCollection<string>(this.projectLocalizationService.Languages);
            this.OnPropertyChanged(() => this.LanguagesList);
        }

        /// <summary>
        /// Provides to unsubscribe to events which are on Static references.
        /// </summary>
        internal void UnsubscribeEvents()
        {
            // This must pair with the subscription in the constructor, or imports keep reloading a
            // closed editor.
            this.languageImportExportHelper.ImportComplete -= this.LanguageImportExportHelper_ImportComplete;
        }

        private void ReloadViewModel()
        {
            // The table reloads before the language list, so a selection made from the new list
            // meets fresh rows.
            this.DataGridViewModel.ReloadTableFromService();
            this.RefreshLanguageListFromService();
        }

        private void LanguageImportExportHelper_ImportComplete(object sender, EventArgs e)
        {
            this.ReloadViewModel();
        }

        private void AddNewLanguageMethod(object parameter)
        {
            var simpleTextInputDialog = new SimpleTextInputDialog()
            {
                Title = Resources.AddNewLanguage,
                SubHeading = Resources.PleaseEnterTheNameOfTheNewLanguage,
                InputValidator = new SimpleTextInputDialog.UserInputValidationCallback(this.UserInputValidation)
            };
            // Only an explicit true result adds a language, so cancelling or closing the dialog
            // does nothing.
            if (WindowManager.ShowCenteredDialog(simpleTextInputDialog) == true)
            {
                var userInput = simpleTextInputDialog.UserInput;

                // If the helper refuses the name, nothing is added and no message is shown.
                if (this.languageImportExportHelper.CanAddNewLanguage(userInput))
                {
                    if (!this.AddNewLanguage(userInput, out var message))
                    {
                        MessageBoxHelper.ShowError(message, Resources.ErrorAddingLanguage);
                    }
                    else
                    {
                        // The new language is selected only after it was added without error.
                        this.SelectedLanguage = userInput;
                    }
                }
            }
        }

        private void ExportFile(object parameter)
        {
            this.languageImportExportHelper.OpenExportWindow();
        }

        private void ExtractFile(object parameter)
        {
        }

        private void ImportFile(object parameter)
        {
            this.languageImportExportHelper.OpenImportWindow();
        }

        private void RemoveLanguageMethod(object parameter)
        {
            // The selection is read before the dialog opens, because the dialog may remove that
            // language.
            string languageToRemove = this.SelectedLanguage;
            var viewModel = new RemoveLanguageViewModel(this.projectLocalizationService, this.translationsProvider);

            var dialog = new RemoveLanguageWindow();
            dialog.DataContext = viewModel;

            WindowManager.ShowCenteredDialog(dialog);

            // The list is refreshed first so FirstOrDefault below picks from the remaining
            // languages. It yields null when none are left.
            this.RefreshLanguageListFromService();

            if (viewModel.LanguagesSelected.Contains(languageToRemove))
            {
                // The fallback applies only when the removed set includes the language that was
                // selected.
                SelectedLanguage = LanguagesList.FirstOrDefault();
            }
        }

        private void RenameLanguagesMethod(object parameter)
        {
            // The old name is kept so the selection can follow it through a rename.
            var originalLanguage = this.SelectedLanguage;
            var viewModel = new RenameLanguagesViewModel(this.projectLocalizationService, this.translationsProvider);

            var dialog = new RenameLanguagesWindow();
            dialog.DataContext = viewModel;
            WindowManager.ShowCenteredDialog(dialog);

            this.RefreshLanguageListFromService();
            // The original name is matched to its new name. With no match, or a null new name, the
            // current selection stays.
            var langToSelect = viewModel.RenameLanguagesItems.FirstOrDefault(l => l.OriginalName == originalLanguage)?.LanguageName;
            if (langToSelect != null)
            {
                SelectedLanguage = langToSelect;
            }
        }

        private bool AddNewLanguage(string newLangName, out string message)
        {
            try
            {
                this.translationsProvider.AddNewLanguage(newLangName);

                // The list must be refreshed before the Count check below, which must see the new
                // language.
                this.RefreshLanguageListFromService();

                // Only update if it's the default language
                if (this.SelectedLanguage == newLangName)
                {
                    this.DataGridViewModel.UpdateTranslationColumn();
                }
            }
            catch (Exception ex)
            {
                // The out parameter must be set on every path. Here it carries the text shown to
                // the user, and the exception goes only to the log.
                message = Resources.AnErrorOccurredWhileAddingANewLanguage;

                logger.ErrorException(message, ex);

                return false;
            }

            // A first language added to an empty project is selected at once. The caller's later
            // assignment of the same name then returns early.
            if (this.LanguagesList.Count == 1)
            {
                this.SelectedLanguage = this.LanguagesList.FirstOrDefault();
            }

            message = null;

            return true;
        }

        private void RightJustifyDataGridColumns(string filterText)
        {
            // Assigning Filter on the collection view makes WPF re-run the predicate over all
            // rows. This is why the selected-language setter calls this method too.
            this.DataGridViewModel.LocalizationItemsCollection.Filter = row =>
            {
                // A null or empty filter shows every row.
                if (string.IsNullOrEmpty(filterText))
                {
                    return true;
                }

                var item = row as LocalizationItemViewModel;
                // Rows that are not localization items are never hidden.
                if (item == null)
                {
                    return true;
                }

                var keyMatches = false;
                var defaultStringMatches = false;
                var valueMatches = false;

                if (!string.IsNullOrWhiteSpace(item.Key))
                {
                    // Keys are compared ordinally and the texts in invariant culture, each
                    // ignoring case. Filter "tab" matches key "MainTabTitle".
                    keyMatches = item.Key.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0;
                }

                if (!string.IsNullOrEmpty(item.DefaultString))
                {
                    defaultStringMatches = item.DefaultString.IndexOf(filterText, StringComparison.InvariantCultureIgnoreCase) >= 0;
                }

                if (!string.IsNullOrEmpty(item.Value))
                {
                    valueMatches = item.Value.IndexOf(filterText, StringComparison.InvariantCultureIgnoreCase) >= 0;
                }

                // A row is shown when any one of key, default text or current translation contains
                // the filter text.
                return keyMatches | defaultStringMatches | valueMatches;
            };
        }

        private string UserInputValidation(string unsafeFirst)
        {
            if (string.IsNullOrWhiteSpace(unsafeFirst))
            {
                return Resources.LanguageNamesCannotBeNullEmptyOrBlank;
            }

            // The dialog reads an empty string as valid. Any character from
            // Path.GetInvalidPathChars gives the invalid-character message. Blank names were
            // rejected above.
            return unsafeFirst.IndexOfAny(Path.GetInvalidPathChars()) != -1 ? Resources.LanguageNamesCannotContainInvalidCharacters : string.Empty;
        }
    }
}
