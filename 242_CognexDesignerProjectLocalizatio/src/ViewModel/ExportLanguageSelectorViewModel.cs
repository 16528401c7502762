/*
 * View model for a dialog that exports project translations: the user picks languages offered by
 * the localization service and a target folder, and Apply writes one CSV per selected language.
 * The constructor snapshots the language list, sets the default folder and hooks the selection
 * collection's change event, which keeps the count text and the select-all label in step with the
 * selection. Apply checks the folder and the selection, asks before replacing an existing file,
 * and exports each language in its own try block so one failure does not stop the rest. Every
 * Apply path and Cancel end in OnRequestClose, which unhooks the change handler before raising
 * RequestClose.
 */
namespace Cognex.Designer.ProjectLocalization.IDE.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;

    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.ProjectLocalization.IDE.Properties;
    using Cognex.Designer.ProjectLocalization.Internal;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Utils.IO;
    using Cognex.Designer.Utils.Project;
    using Microsoft.WindowsAPICodePack.Dialogs;

    internal class ExportLanguageSelectorViewModel : NotifyObject, IApplyCancelCommands, IRequestClose
    {
        /// <summary>
        /// Header row for each exported file; its three columns line up with the key, default value
        /// and translation that ApplyChanges puts in every data row.
        /// </summary>
        private readonly string[] _exportFileHeader = new[] { Resources.ExportFileHeaderName, Resources.ExportFileHeaderValue, Resources.ExportFileHeaderTranslation };

        private readonly IProjectLocalStorage _localStorage;

        private readonly IProjectLocalizationService _service;

        private readonly ITranslationsProvider _translationsProvider;

        private string _exportDirectoryPath;

        private ObservableCollection<LanguageViewModel> _languagesSelected;

        private string _localizeFilterLabelText;

        private string _selectedLanguagesCountText;

        public ExportLanguageSelectorViewModel(IProjectLocalizationService service, ITranslationsProvider translationsProvider, IProjectLocalStorage projectLocalStorage)
        {
            this._service = service;
            this._translationsProvider = translationsProvider;
            this._localStorage = projectLocalStorage;

            // Starts at the user's Personal (Documents) folder; OpenExportDirectory can replace
            // it.
            this.ExportDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            this.CancelCommand = new RelayCommand(this.Cancel);
            this.OpenExportDirectoryButton = new RelayCommand(this.OpenExportDirectory);
            this.ApplyCommand = new RelayCommand(this.ApplyChanges);
            // ToArray takes a snapshot of the service's languages, so this list is fixed for the
            // dialog's lifetime.
            this.LanguagesList = this._service.Languages.Select(language => new LanguageViewModel { LanguageName = language }).ToArray();
            this.LanguagesSelected = new ObservableCollection<LanguageViewModel>();
            // The handler is attached to this collection instance only; the LanguagesSelected
            // setter does not move it, so a newly assigned collection would not update the count
            // or label texts.
            this.LanguagesSelected.CollectionChanged += this.OnSelectedLanguagesChanged;
            // The collection is empty here, so the count text starts at zero.
            this.SelectedLanguageCountText = this.LanguagesSelected.Count.ToString();
            this.SelectAllCheckBoxText = Resources.SelectAll;
        }

        public event RequestCloseEventHandler RequestClose;

        public ICommand ApplyCommand
        {
            get;
        }

        public ICommand CancelCommand
        {
            get;
        }

        public string ExportDirectoryPath
        {
            get
            {
                return this._exportDirectoryPath;
            }

            set
            {
                this.SetBackingField(ref this._exportDirectoryPath, value);
            }
        }

        public IEnumerable<LanguageViewModel> LanguagesList
        {
            get;
        }

        public ObservableCollection<LanguageViewModel> LanguagesSelected
        {
            get
            {
                return this._languagesSelected;
            }

            set
            {
                this.SetBackingField(ref this._languagesSelected, value);

                this.OnPropertyChanged("");
            }
        }

        public ICommand OpenExportDirectoryButton
        {
            get;
        }

        /// <summary>
        /// Holds either the SelectAll or the DeselectAll resource text, chosen in
        /// OnSelectedLanguagesChanged.
        /// </summary>
        public string SelectAllCheckBoxText
        {
            get
            {
                return this._localizeFilterLabelText;
            }

            set
            {
                this.SetBackingField(ref this._localizeFilterLabelText, value);
            }
        }

        public string SelectedLanguageCountText
        {
            get
            {
                return this._selectedLanguagesCountText;
            }

            set
            {
                this.SetBackingField(ref this._selectedLanguagesCountText, value, "");
            }
        }

        /// <summary>
        /// Unhooks the change handler before raising RequestClose, so selection changes after
        /// closing no longer touch the texts.
        /// </summary>
        protected virtual void OnRequestClose(bool? result)
        {
            this.LanguagesSelected.CollectionChanged -= this.OnSelectedLanguagesChanged;

            this.RequestClose?.Invoke(this, new RequestCloseEventArgs(result));
        }

        private void Cancel(object parameter)
        {
            this.OnRequestClose(false);
        }

        /// <summary>
        /// Handed to CsvHelper.Export as a delegate; it returns the list it is given without
        /// changing it.
        /// </summary>
        private IList<string> CreateHeader(IList<string> list)
        {
            return list;
        }

        private void ApplyChanges(object parameter)
        {
            if (!Directory.Exists(this.ExportDirectoryPath))
            {
                MessageBoxHelper.ShowError(string.Format(Resources.TheExportDirectoryDoesNotExist0, this.ExportDirectoryPath), Resources.ExportLanguageFailure);

                // Apply closes the dialog with a true result on this path too, as it does on every
                // Apply path.
                this.OnRequestClose(true);

                return;
            }

            if (this.LanguagesSelected.Count == 0)
            {
                MessageBoxHelper.ShowInformation(Resources.NoLanguagesWereSelectedToBeExported, Resources.NoExportSelections);

                this.OnRequestClose(true);

                return;
            }

            // Cleared when the user declines to replace a file or an export throws; it only
            // decides whether the success message appears.
            var allExported = true;

            foreach (var language in this.LanguagesSelected)
            {
                try
                {
                    // The name is built from the project name and the language, so with project
                    // name Line1 and language fr the file is Line1.Localization.fr.csv in the
                    // export folder.
                    var exportLanguageFilePath = Path.Combine(this.ExportDirectoryPath, ProjectUtilities.GetProjectName(this._localStorage.ProjectStoragePath) + ".Localization." + language.LanguageName + ".csv");

                    // Stays None when no file exists yet, which lets the later existence check
                    // pass straight to export.
                    var result = MessageBoxResult.None;

                    // confirm that file should be deleted/replaced.
                    if (File.Exists(exportLanguageFilePath))
                    {
                        result = MessageBoxHelper.ShowQuestion(
                            string.Format(Resources.AnExportFileForLanguage0AlreadyExistsIntheDirectory1, language.LanguageName, this.ExportDirectoryPath),
                            Resources.DuplicateExportLanguageFileDetected);

                        // Declining skips only this language; the loop moves on to the next
                        // selected one.
                        if (result == MessageBoxResult.No || result == MessageBoxResult.Cancel)
                        {
                            allExported = false;
                            continue;
                        }
                    }

                    // Catches any other answer for an existing file, anything but Yes, and skips
                    // it without clearing allExported.
                    if (File.Exists(exportLanguageFilePath) && result != MessageBoxResult.Yes)
                    {
                        continue;
                    }

                    // retrieve the translations for the language
                    var translations = this._translationsProvider.GetTranslations(language.LanguageName);
                    // One row per default localization item, in the order the service yields them.
                    var csvList = new List<IList<string>>();

                    foreach (var localization in this._service.DefaultLocalizationItems)
                    {
                        // A key with no translation still gets a row, with an empty third cell, so
                        // every row has three columns.
                        if (translations.ContainsKey(localization.Key))
                        {
                            csvList.Add(new[] { localization.Key, localization.Value, translations[localization.Key] });
                        }
                        else
                        {
                            csvList.Add(new[] { localization.Key, localization.Value, string.Empty });
                        }
                    }

                    CsvHelper.Export(exportLanguageFilePath, this._exportFileHeader, this.CreateHeader, csvList);
                }
                catch (Exception ex)
                {
                    // The error is shown per language and the loop carries on with the remaining
                    // languages.
                    allExported = false;
                    MessageBoxHelper.ShowError(string.Format(Resources.AnErrorOccurredWhileExportingLanguage0, language.LanguageName) + Environment.NewLine + ex.Message, Resources.ExportLanguageFailure);
                }
            }

            // The summary appears only when no language was skipped by the user or failed with an
            // exception.
            if (allExported && this.LanguagesSelected.Count != 0)
            {
                MessageBoxHelper.ShowInformation(string.Format(Resources.AllSelectedLanguagesWereSuccessfullyExportedTo0, this.ExportDirectoryPath), Resources.ExportLanguagesSuccessful);
            }

            this.OnRequestClose(true);
        }

        private void OnSelectedLanguagesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.SelectedLanguageCountText = this.LanguagesSelected.Count.ToString();

            // Any non-empty selection, full or partial, shows DeselectAll; only an empty one shows
            // SelectAll. With 2 of 5 languages selected, the count text is 2 and the label is
            // DeselectAll.
            if (this.LanguagesSelected.Count == this.LanguagesList.Count())
            {
                this.SelectAllCheckBoxText = Resources.DeselectAll;
            }
            else if (this.LanguagesSelected.Count != 0)
            {
                this.SelectAllCheckBoxText = Resources.DeselectAll;
            }
            else
            {
                this.SelectAllCheckBoxText = Resources.SelectAll;
            }
        }

        private void OpenExportDirectory(object parameter)
        {
            // The picker always opens at the Documents folder rather than the current
            // ExportDirectoryPath; if the dialog is cancelled, the path stays as it was.
            using (var dlg = new CommonOpenFileDialog
            {
                IsFolderPicker = true,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
            })
            {
                if (dlg.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    this.ExportDirectoryPath = dlg.FileName;
                }
            }
        }
    }
}
