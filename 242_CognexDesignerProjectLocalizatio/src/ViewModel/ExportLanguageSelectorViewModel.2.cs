/*
 * Drives a dialog that exports project translations to CSV files, one file per selected language.
 * The constructor builds the language entries from the localization service, sets the export
 * folder to the user's personal (Documents) folder and wires the commands. Apply first checks that
 * the folder exists and that something is selected. It then writes, for each selected language,
 * one row per default item holding the key, the default value and the translation. It asks before
 * overwriting an existing file and reports errors per language while continuing with the rest. The
 * selection-change and select-all commands keep the three-state checkbox and its caption in step
 * with LanguagesSelected.
 */
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.ProjectLocalization.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.Utils.Project;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.ProjectLocalization.IDE.ViewModel
{
    internal class ExportLanguageSelectorViewModel : NotifyObject, IApplyCancelCommands, IRequestClose
    {
        /// <summary>
        /// Column captions in the order key, default value, editable value; the row arrays built in
        /// Apply use the same order.
        /// </summary>
        private readonly string[] exportHeaders;

        private readonly IProjectLocalStorage _projectLocalStorage;
        private readonly IProjectLocalizationService _service;
        private readonly ITranslationsProvider _translationsProvider;

        private string _selectAllCheckboxText;
        private string _exportDirectoryPath;
        /// <summary>
        /// Apply exports exactly the entries in this list; it does not read IsSelected on
        /// LanguagesList.
        /// </summary>
        private IList<LanguageViewModel> _languagesSelected;
        /// <summary>
        /// Null stands for a partial selection, true for all and false for none.
        /// </summary>
        private bool? _selectAllCheckBoxState;
        private string _selectedLanguageCountText;

        public ExportLanguageSelectorViewModel(IProjectLocalizationService service, ITranslationsProvider translationsProvider, IProjectLocalStorage projectLocalStorage)
        {
            exportHeaders = new string[] { Properties.Resources.LanguageKey, Properties.Resources.LanguageDefaultValue, Properties.Resources.LanguageEditableValue };

            _service = service;
            _translationsProvider = translationsProvider;
            _projectLocalStorage = projectLocalStorage;

            ExportDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Materialised to an array, so Count() and the select-all loop see the same
            // LanguageViewModel instances every time.
            LanguagesList = _service.Languages.Select(language => new LanguageViewModel { LanguageName = language }).ToArray();
            LanguagesSelected = new List<LanguageViewModel>();

            ApplyCommand = new RelayCommand(OnApplyCommandExecuted);
            CancelCommand = new RelayCommand(OnCancelCommandExecuted);
            OpenExportDirectoryButton = new RelayCommand(OnOpenFilePathButtonExecuted);

            SelectAllCheckBoxText = Properties.Resources.SelectAll;
            SelectAllCheckBoxState = false;
            // Starts at "0" because the selection list was just created empty.
            SelectedLanguageCountText = LanguagesSelected.Count.ToString();

            SelectionChanged = new RelayCommand(LanguageSelectionChanged);
            ToggleSelectAll = new RelayCommand<bool>(OnToggledSelectAll);
        }

        public event RequestCloseEventHandler RequestClose;

        public ICommand ApplyCommand { get; }

        public ICommand CancelCommand { get; }

        public string SelectAllCheckBoxText
        {
            get => _selectAllCheckboxText;
            set => SetBackingField(ref _selectAllCheckboxText, value);
        }

        public string ExportDirectoryPath
        {
            get => _exportDirectoryPath;
            set => SetBackingField(ref _exportDirectoryPath, value);
        }

        public IEnumerable<LanguageViewModel> LanguagesList { get; }

        public IList<LanguageViewModel> LanguagesSelected
        {
            get => _languagesSelected;
            set
            {
                SetBackingField(ref _languagesSelected, value);
                // Only raises the change notice; the count text itself is recomputed in
                // LanguageSelectionChanged.
                OnPropertyChanged(nameof(SelectedLanguageCountText));
            }
        }

        public ICommand OpenExportDirectoryButton { get; }

        public bool? SelectAllCheckBoxState
        {
            get => _selectAllCheckBoxState;
            set => SetBackingField(ref _selectAllCheckBoxState, value);
        }

        public string SelectedLanguageCountText
        {
            get => _selectedLanguageCountText;
            set => SetBackingField(ref _selectedLanguageCountText, value);
        }

        public ICommand SelectionChanged { get; }

        public ICommand ToggleSelectAll { get; }

        /// <summary>
        /// Apply always passes true and Cancel passes false.
        /// </summary>
        protected virtual void OnRequestClose(bool? result)
        {
            RequestClose?.Invoke(this, new RequestCloseEventArgs(result));
        }

        private void OnCancelCommandExecuted(object obj)
        {
            OnRequestClose(false);
        }

        /// <summary>
        /// Handed to CsvHelper.Export alongside the rows; it returns the list it receives
        /// unchanged.
        /// </summary>
        private IList<string> TransformTranslationKeyValuesToOneCsvHeader(IList<string> vals)
        {
            return vals;
        }

        private void OnApplyCommandExecuted(object obj)
        {
            // A missing folder stops Apply before any file is written.
            if(!Directory.Exists(ExportDirectoryPath))
            {
                MessageBoxHelper.ShowError(
                    string.Format(Properties.Resources.TheExportDirectoryDoesNotExist0, ExportDirectoryPath),
                    Properties.Resources.ExportLanguageFailure);

                OnRequestClose(true);
                return;
            }

            if (LanguagesSelected.Count == 0)
            {
                MessageBoxHelper.ShowInformation(Properties.Resources.NoLanguagesWereSelectedToBeExported, Properties.Resources.NoExportSelections);
                OnRequestClose(true);
                return;
            }

            var allExported = true;

            foreach (var language in LanguagesSelected)
            {
                try
                {
                    // For example, project "Line1" and language "fr-FR" give Line1_fr-FR.csv
                    // inside the export folder.
                    var f = Path.Combine(ExportDirectoryPath, ProjectUtilities.GetProjectName(_projectLocalStorage.ProjectStoragePath) + "_" + language.LanguageName + ".csv");

                    // Stays None when no file exists, so both checks below let the export go
                    // ahead.
                    var result = MessageBoxResult.None;

                    if (File.Exists(f))
                    {
                        result = MessageBoxHelper.ShowQuestion(
                            string.Format(Properties.Resources
                                .AnExportFileForLanguage0AlreadyExistsIntheDirectory1, language.LanguageName, ExportDirectoryPath),
                            Properties.Resources.DuplicateExportLanguageFileDetected);
                    }

                    // Declining an overwrite clears allExported, which suppresses the final
                    // success message; the remaining languages are still processed.
                    if (result == MessageBoxResult.No || result == MessageBoxResult.Cancel)
                    {
                        allExported = false;
                    }

                    // Only an explicit Yes overwrites; any other answer skips this language.
                    if (File.Exists(f) && result != MessageBoxResult.Yes)
                    {
                        continue;
                    }

                    var translations = _translationsProvider.GetTranslations(language.LanguageName);

                    var o = new List<IList<string>>();

                    // One row is produced per default item, in the service's enumeration order.
                    using (var keyValuePairEnumerator =
                        _service.DefaultLocalizationItems.GetEnumerator())
                    {
                        while (keyValuePairEnumerator.MoveNext())
                        {
                            var item = keyValuePairEnumerator.Current;

                            // A missing translation leaves the third column empty, so every
                            // default key appears in every export. For example, key "Start" with
                            // default "Start" and no translation gives the row
                            // ["Start","Start",""].
                            if (!translations.ContainsKey(item.Key))
                            {
                                o.Add(new[] { item.Key, item.Value, string.Empty });
                                continue;
                            }

                            o.Add(new[] { item.Key, item.Value, translations[item.Key] });
                        }
                    }

                    CsvHelper.Export(
                        f,
                        exportHeaders,
                        TransformTranslationKeyValuesToOneCsvHeader,
                        o);
                }
                catch (Exception exception)
                {
                    // The error is shown for this language only, and the loop moves on to the next
                    // one.
                    allExported = false;

                    MessageBoxHelper.ShowError(
                        string.Format(Properties.Resources.AnErrorOccurredWhileExportingLanguage0 + Environment.NewLine + "{1}", language.LanguageName, exception.Message),
                        Properties.Resources.ExportLanguageFailure);
                }
            }

            // The success notice appears only when no language was skipped or failed.
            if (allExported && LanguagesSelected.Count != 0)
            {
                MessageBoxHelper.ShowInformation(
                    string.Format(Properties.Resources.AllSelectedLanguagesWereSuccessfullyExportedTo0, ExportDirectoryPath),
                    Properties.Resources.ExportLanguagesSuccessful);
            }

            OnRequestClose(true);
        }

        /// <summary>
        /// Maps the selection count to the checkbox state. With 3 languages: 3 selected gives true
        /// with "Deselect all", 0 gives false with "Select all", and 1 gives null with "Deselect
        /// all". When the list is empty, 0 equals 0, so the first branch applies.
        /// </summary>
        private void LanguageSelectionChanged(object e)
        {
            SelectedLanguageCountText = LanguagesSelected.Count.ToString();

            if (LanguagesSelected.Count == LanguagesList.Count())
            {
                SelectAllCheckBoxState = true;
                SelectAllCheckBoxText = Properties.Resources.DeselectAll;
            }
            else if (LanguagesSelected.Count == 0)
            {
                SelectAllCheckBoxState = false;
                SelectAllCheckBoxText = Properties.Resources.SelectAll;
            }
            else
            {
                SelectAllCheckBoxState = null;
                SelectAllCheckBoxText = Properties.Resources.DeselectAll;
            }
        }

        private void OnToggledSelectAll(bool e)
        {
            // Only IsSelected changes here; LanguagesSelected, the count text and the checkbox
            // state are not updated by this loop.
            foreach (var l in LanguagesList)
            {
                l.IsSelected = e;
            }

            SelectAllCheckBoxText = e ? Properties.Resources.DeselectAll : Properties.Resources.SelectAll;
        }

        private void OnOpenFilePathButtonExecuted(object e)
        {
            // The picker always opens at the personal folder, not at the current
            // ExportDirectoryPath.
            using (var dlg = new CommonOpenFileDialog
            {
                IsFolderPicker = true,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
            })
            {
                // Cancelling the picker leaves the current export folder as it was.
                if (dlg.ShowDialog() != CommonFileDialogResult.Ok)
                {
                    return;
                }

                ExportDirectoryPath = dlg.FileName;
            }
        }
    }
}
