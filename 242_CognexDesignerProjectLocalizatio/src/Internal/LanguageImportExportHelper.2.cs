/*
 * Runs the import and export of project translations as CSV files, one file per language, with the
 * language named after the file name. Export only opens a selector window backed by a view model.
 * Import moves through four stages. First a file picker lets the user choose files. Next, per-file
 * checks ask the user about invalid extensions, duplicate languages and changed default strings.
 * Then the files that pass are applied to the localization service and the translations provider
 * while a background-wait indicator shows. Finally the ImportComplete event is raised and failures
 * are reported. Each file is parsed twice, once while filtering and again while importing.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using Cognex.Designer.Core.Project;
using Cognex.Designer.ProjectLocalization.Internal;
using Cognex.Designer.ProjectLocalization.IDE.ViewModel;
using Cognex.Designer.ProjectLocalization.IDE.Window;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Cognex.Designer.ProjectLocalization.IDE.Internal
{
    [Shared]
    [Export(typeof(ILanguageImportExportHelper))]
    internal class LanguageImportExportHelper : ILanguageImportExportHelper
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(LanguageImportExportHelper));
        private readonly IBackgroundWaiter _backgroundWaiter;
        private readonly IProjectLocalStorage _projectLocalStorage;

        private readonly IProjectLocalizationService _service;

        private readonly ITranslationsProvider _translationsProvider;

        /// <summary>
        /// This backing delegate for ImportComplete is changed only through the lock-free accessors
        /// below, and it is read once into a local before each raise.
        /// </summary>
        private EventHandler _importComplete;

        [ImportingConstructor]
        public LanguageImportExportHelper(IProjectLocalizationService service,
                                      ITranslationsProvider translationsProvider,
                                      IBackgroundWaiter backgroundWaiter,
                                      IProjectLocalStorage projectLocalStorage)
        {
            _projectLocalStorage = projectLocalStorage;
            _backgroundWaiter = backgroundWaiter;
            _service = service;
            _translationsProvider = translationsProvider;
        }

        public event EventHandler ImportComplete
        {
            add
            {
                EventHandler handler;
                EventHandler newHandler;

                // The loop uses compare-and-swap. If another thread changes _importComplete
                // between the read and the exchange, the combine is retried on the new value, so
                // neither subscription is lost.
                do
                {
                    handler = _importComplete;
                    newHandler = (EventHandler)Delegate.Combine(handler, value);
                }
                while (handler != Interlocked.CompareExchange(ref _importComplete, newHandler, handler));
            }

            remove
            {
                EventHandler valueNew;
                EventHandler valueOld;

                // Removal uses the same retry loop as add, so a concurrent add or remove cannot
                // overwrite this change.
                do
                {
                    valueOld = _importComplete;
                    valueNew = (EventHandler)Delegate.Remove(valueOld, value);
                }
                while (valueOld != Interlocked.CompareExchange(ref _importComplete, valueNew, valueOld));
            }
        }

        public bool CanAddNewLanguage(string languageName)
        {
            // The name is trimmed only for the lookup. So " French " matches an existing "French",
            // but the prompt shows the untrimmed name.
            var languageExists = _service.Languages.Contains(languageName.Trim());
            if (!languageExists)
            {
                return true;
            }

            var result = MessageBoxHelper.ShowQuestion(String.Format(Properties.Resources.TheLanguage0AlreadyExistsInThisProject, 
                                                                     languageName), 
                                                       Properties.Resources.DuplicateLanguageDetected);
            // A duplicate name is still accepted if the user answers Yes, which lets the import
            // overwrite that language's translations. Any other answer rejects it.
            if (result == MessageBoxResult.Yes)
            {
                return true;
            }

            return false;
        }

        public void OpenExportWindow()
        {
            var dlg = new ExportLanguageSelectorWindow();
            var vm = new ExportLanguageSelectorViewModel(_service, _translationsProvider, _projectLocalStorage);
            dlg.DataContext = vm;

            WindowManager.ShowCenteredDialog(dlg);
        }

        public void OpenImportWindow()
        {
            var dlg = new CommonOpenFileDialog();
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Several files can be chosen, and each file becomes its own language.
            dlg.Multiselect = true;

            var result = dlg.ShowDialog();

            if (result != CommonFileDialogResult.Ok)
            {
                return;
            }

            var importSucceeded = false;
            var files = dlg.FileNames;
            var filesToImport = FilterFilesToImport(files);
            // If every file was rejected or skipped, the method returns here. No wait indicator is
            // shown and ImportComplete is not raised.
            if (!filesToImport.Any())
            {
                return;
            }

            var _sw = new Stopwatch();
            _sw.Start();
            using (_backgroundWaiter.Wait(Properties.Resources.ImportingTranslationsPleaseWait))
            {
                // After this call, files holds only the paths that failed, not the user's
                // selection. The error message below lists that set.
                importSucceeded = ImportFiles(filesToImport, out files);
            }

            _sw.Stop();

            var elapsedSeconds = _sw.ElapsedMilliseconds;

            //ISI00400056391- The languages may have been added so we need to notify the outside world.
            OnImportComplete();

            if (importSucceeded)
            {
                Logger.Trace(string.Format("Language files imported with {0} conflicts resolved in {1} ms", filesToImport.Count(), elapsedSeconds));
            }
            else
            {
                MessageBoxHelper.ShowError(string.Format(Properties.Resources.ErrorsOccurredWhileImportingLanguageFiles0, string.Join(Environment.NewLine, files)),
                                           Properties.Resources.ImportLanguageFailure);
            }
        }

        protected virtual void OnImportComplete()
        {
            // The delegate is copied once, so the null check and the call use the same delegate
            // even if another thread unsubscribes in between.
            var handler = _importComplete;

            if (handler == null)
            {
                return;
            }

            handler(this, EventArgs.Empty);
        }

        private IList<string> FilterFilesToImport(IEnumerable<string> files)
        {
            var filesToImport = new List<string>();
            foreach (var file in files)
            {
                try
                {
                    // The language name is the file name without its extension. For example,
                    // "C:\Data\French.csv" gives "French".
                    var name = Path.GetFileNameWithoutExtension(file);

                    // IsValidType returns an empty string for an accepted file and returns an
                    // error message otherwise. Any() is therefore true only when there is a
                    // message to show.
                    var message = IsValidType(file);
                    if (message.Any())
                    {
                        MessageBoxHelper.ShowError(message, Properties.Resources.ImportLanguageFailure);
                        continue;
                    }

                    if (!CanAddNewLanguage(name))
                    {
                        continue;
                    }

                    var data = LocalizationCsvHelper.GetImportData(file);
                    // A row is a conflict when its tag already exists in the project defaults but
                    // its DefaultString is different. For example, a tag "Start" with "Go" in the
                    // file and "Begin" in the project counts. A row whose default matches is not a
                    // conflict.
                    var conflictingImports = data.Where(item => _service.DefaultLocalizationItems.ContainsKey(item.TagName));
                    var changedImports = conflictingImports.Where(item => item.DefaultString != _service.DefaultLocalizationItems[item.TagName]);
                    if (changedImports.Any())
                    {
                        var result = MessageBoxHelper.ShowQuestion(String.Format(Properties.Resources.ThereAreConflictsBetweenTheImportedTagsInLanguage0And, name),
                                                                   Properties.Resources.OverwriteImportConflicts);

                        // The user can decline to overwrite. That skips this whole file, not just
                        // the conflicting rows.
                        if (result != MessageBoxResult.Yes)
                        {
                            continue;
                        }
                    }

                    filesToImport.Add(file);
                }
                catch (Exception e)
                {
                    // A file that throws while being checked or parsed is reported with the
                    // exception message and left out, and the remaining files are still checked.
                    MessageBoxHelper.ShowError(string.Format(Properties.Resources.TheFile0CannotBeImported, file, e.Message),
                                               Properties.Resources.ImportFileFormatError);
                }
            }

            return filesToImport;
        }

        private bool ImportFiles(IEnumerable<string> files, out IEnumerable<string> failedFiles)
        {
            failedFiles = new List<string>();
            var success = true;
            foreach (var file in files)
            {
                try
                {
                    var name = Path.GetFileNameWithoutExtension(file);

                    var data = LocalizationCsvHelper.GetImportData(file);
                    var translityTags = new Dictionary<string, string>();

                    //Add conflicting tags to project
                    foreach (var value in data)
                    {
                        // Every row's default string goes to UpdateLocalizationValue. Tags not yet
                        // among the project defaults are then added with AddLocalizationItem. The
                        // service is therefore changed row by row, before this file's translations
                        // are saved.
                        _service.UpdateLocalizationValue(value.TagName, value.DefaultString);
                        if (!_service.DefaultLocalizationItems.ContainsKey(value.TagName))
                        {
                            _service.AddLocalizationItem(value.TagName, value.DefaultString);
                        }

                        // If a file repeats a TagName, Add throws. That file is then recorded as
                        // failed after its earlier rows have already been applied to the service,
                        // and its translations are not saved.
                        translityTags.Add(value.TagName, value.Translation);
                    }

                    // All of this file's translations are saved in one call under the language
                    // name taken from the file name.
                    _translationsProvider.SaveTranslations(translityTags, name);
                }
                catch (Exception e)
                {
                    Logger.ErrorException("failed to import language file: " + file, e);
                    ((List<string>)failedFiles).Add(file);
                    // A failure does not stop the loop. Later files are still imported, and the
                    // method returns false if any file failed.
                    success = false;
                }
            }

            return success;
        }

        private static string IsValidType(string fileName)
        {
            // The comparison is exact and case-sensitive. "French.csv" passes, while "French.CSV"
            // and "French.txt" are rejected.
            if (Path.GetExtension(fileName) != ".csv")
            {
                return string.Format(Properties.Resources.TheFile0AttemptingToBeImportedHasAnInvalidExtension, fileName);
            }

            return string.Empty;
        }
    }
}
