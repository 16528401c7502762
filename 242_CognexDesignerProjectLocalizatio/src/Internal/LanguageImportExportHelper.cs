namespace Cognex.Designer.ProjectLocalization.IDE.Internal
{
    using Resources = Cognex.Designer.ProjectLocalization.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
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
    using Cognex.Designer.ProjectLocalization.IDE.Properties;
    using Cognex.Designer.ProjectLocalization.IDE.Window;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.ProjectLocalization.IDE.ViewModel;
    using Cognex.Diagnostics.Logging;
    using Microsoft.WindowsAPICodePack.Dialogs;

    /// <summary>
    /// Shared MEF export, so one instance and one ImportComplete subscriber list serve the whole
    /// composition.
    /// </summary>
    [Shared]
    [Export(typeof(ILanguageImportExportHelper))]
    internal class LanguageImportExportHelper : ILanguageImportExportHelper
    {
        private static readonly ILogger Log = LogManager.GetLogger(typeof(LanguageImportExportHelper));
        private readonly IBackgroundWaiter backgroundWaiter;
        private readonly IProjectLocalStorage projectLocalStorage;
        private readonly IProjectLocalizationService service;
        private readonly ITranslationsProvider translationsProvider;

        /// <summary>
        /// Event that occurs when an import is complete. This is useful for when a user initiates an
        /// import while in the explorer without opening the localization editor.
        /// </summary>
        private EventHandler importCompleteEventHandler;

        #region Constructor

        /// <summary>
        /// ImportExportHelper constructor.
        /// </summary>
        /// <param name="service">Service that provides information about the project's localization
        /// information.</param>
        /// <param name="translationsProvider">Translations provider used to run queries to the database with
        /// translations.</param>
        /// <param name="backgroundWaiter">Service used to initiate "wait cursor" while waiting for an async
        /// action to complete.</param>
        /// <param name="projectLocalStorage">Service that provides access to local storage for the current project.</param>
        [ImportingConstructor]
        public LanguageImportExportHelper(
            IProjectLocalizationService service,
            ITranslationsProvider translationsProvider,
            IBackgroundWaiter backgroundWaiter,
            IProjectLocalStorage projectLocalStorage)
        {
            this.service = service;
            this.translationsProvider = translationsProvider;
            this.backgroundWaiter = backgroundWaiter;
            this.projectLocalStorage = projectLocalStorage;
        }

        #endregion Constructor

        #region Events

        /// <summary>
        /// Event that occurs when an import is complete. This is useful for when a user initiates an
        /// import while in the explorer without opening the localization editor.
        /// </summary>
        public event EventHandler ImportComplete
        {
            add
            {
                EventHandler handler;
                EventHandler statusChangeHandlerCompare;
                // Lock-free add: re-read and retry whenever another thread changed the field
                // between the read and the CompareExchange, so no concurrent subscription is lost.
                do
                {
                    handler = this.importCompleteEventHandler;
                    EventHandler statusChangeHandlerCombine = (EventHandler)Delegate.Combine(handler, value);
                    statusChangeHandlerCompare = Interlocked.CompareExchange(ref this.importCompleteEventHandler, statusChangeHandlerCombine, handler);
                }
                while (statusChangeHandlerCompare != handler);
            }

            remove
            {
                EventHandler handler;
                EventHandler statusChangeHandlerCompare;
                // Same retry loop for removal; removing a handler that was never added leaves the
                // list unchanged.
                do
                {
                    handler = this.importCompleteEventHandler;
                    EventHandler statusChangeHandlerRemove = (EventHandler)Delegate.Remove(handler, value);
                    statusChangeHandlerCompare = Interlocked.CompareExchange(ref this.importCompleteEventHandler, statusChangeHandlerRemove, handler);
                }
                while (statusChangeHandlerCompare != handler);
            }
        }

        #endregion Events

        #region Public Methods

        /// <summary>
        /// Checks if a given language can be made if a language with the same name does not exist already.
        /// </summary>
        /// <param name="languageName">Name of the new language.</param>
        /// <returns>Returns true if the languageName can be used (not a duplicate name).</returns>
        public bool CanAddNewLanguage(string languageName)
        {
            // The trimmed name is used only for the lookup; the prompt shows the name exactly as
            // given.
            string trimmedLanguageName = languageName.Trim();

            //Check if language already exists
            if (this.service.Languages.Contains(trimmedLanguageName))
            {
                MessageBoxResult overwrite = MessageBoxHelper.ShowQuestion(
                    string.Format(Resources.TheLanguage0AlreadyExistsInThisProject, languageName),
                    Resources.DuplicateLanguageDetected);
                // Any answer other than Yes, including closing the box, excludes this language
                // from the import.
                if (overwrite == MessageBoxResult.Yes)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            // A name not yet in the project is accepted without prompting.
            return true;
        }

        /// <summary>
        /// Open export window.
        /// </summary>
        public void OpenExportWindow()
        {
            // Each call builds a fresh view model, so the window never reuses selections from an
            // earlier export.
            ExportLanguageSelectorWindow exportLanguageSelector = new ExportLanguageSelectorWindow()
            {
                DataContext = new ExportLanguageSelectorViewModel(this.service, this.translationsProvider, this.projectLocalStorage)
            };
            WindowManager.ShowCenteredDialog(exportLanguageSelector);
        }

        /// <summary>
        /// Open import window.
        /// </summary>
        public void OpenImportWindow()
        {
            // No file-type filter is set, so any file can be picked; the .csv rule is enforced per
            // file in CheckForAlreadyExistingLanguages.
            CommonOpenFileDialog dialog = new CommonOpenFileDialog
            {
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                Multiselect = true
            };

            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                IEnumerable<string> files = dialog.FileNames;
                // All prompts for extensions, duplicates and conflicts run here, before the wait
                // cursor starts.
                IList<string> filesForImport = this.CheckForAlreadyExistingLanguages(files);
                // If every file was rejected or declined, nothing is imported and ImportComplete
                // is not raised.
                if (filesForImport.Any())
                {
                    // Times only the import itself, not the prompts shown before it.
                    Stopwatch localizationDialog = new Stopwatch();
                    localizationDialog.Start();
                    bool importCompleteWithoutError;
                    IEnumerable<string> failedFiles;
                    // Disposing the waiter ends the wait cursor before any error box appears
                    // below.
                    using (this.backgroundWaiter.Wait(Resources.ImportingTranslationsPleaseWait))
                    {
                        importCompleteWithoutError = this.ImportLocalizationFiles(filesForImport, out failedFiles);
                    }

                    localizationDialog.Stop();
                    long timeSpan = localizationDialog.ElapsedMilliseconds;
                    // Raised even when some files failed, because files that succeeded have
                    // already changed the project.
                    this.OnImportComplete();

                    if (importCompleteWithoutError)
                    {
                        Log.Trace(string.Format("Imported {0} language files in {1} ms.", filesForImport.Count(), timeSpan));
                    }
                    else
                    {
                        MessageBoxHelper.ShowError(
                            string.Format(Resources.ErrorsOccurredWhileImportingLanguageFiles0, string.Join(Environment.NewLine, failedFiles)),
                            Resources.ImportLanguageFailure);
                    }
                }
            }
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Called when ImportComplete is done.
        /// </summary>
        protected virtual void OnImportComplete()
        {
            // Copy to a local so a concurrent unsubscribe between the null check and the call
            // cannot leave a null handler.
            EventHandler handler = this.importCompleteEventHandler;
            handler?.Invoke(this, EventArgs.Empty);
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Given a list of .csv files, this method goes through each language file and checks all of the tags it
        /// has and checks if they exist in the DefaultLanguage of this project or if that tag has a different
        /// default value than in this project. If so, it will show an error dialog and give the user the choice
        /// to overwrite or cancel the import. If they choose not to overwrite, all conflicting tags in the languages
        /// will be ignored.
        /// </summary>
        /// <param name="files">List of .csv files that may contain languages that already exist in the project.</param>
        /// <returns>The list of .csv files that the user chose to import, excluding duplicate language names and
        /// duplicate language tag conflicts.</returns>
        private IList<string> CheckForAlreadyExistingLanguages(IEnumerable<string> files)
        {
            List<string> filesForImport = new List<string>();

            // Checks for language duplicates and shows error dialogs.
            foreach (string filePath in files)
            {
                try
                {
                    // For example, "C:\Data\German.csv" gives the language name "German".
                    string languageName = Path.GetFileNameWithoutExtension(filePath);


                    string fileExtensionError = this.GetLanguageFileExtensionError(filePath);
                    // An empty string means the extension passed; Any() on the string is true only
                    // when a message was built.
                    if (fileExtensionError.Any())
                    {
                        MessageBoxHelper.ShowError(fileExtensionError, Resources.ImportLanguageFailure);
                        continue;
                    }

                    if (!this.CanAddNewLanguage(languageName))
                    {
                        continue;
                    }

                    // Check conflicts with default language, exclude languages that don't have conflicts.
                    if (LocalizationCsvHelper.GetImportData(filePath)
                            .Where(d => this.service.DefaultLocalizationItems.ContainsKey(d.TagName))
                            .Any(d => d.DefaultString != this.service.DefaultLocalizationItems[d.TagName]) &&
                        MessageBoxHelper.ShowQuestion(
                            string.Format(Resources.ThereAreConflictsBetweenTheImportedTagsInLanguage0And, languageName), Resources.OverwriteImportConflicts) != MessageBoxResult.Yes)
                    {
                        // Reached only when a tag shared with the default language has a different
                        // default text and the user did not answer Yes; the whole file is then
                        // skipped.
                        continue;
                    }

                    // Only add .csv files for import that don't have conflicts (or that the user chose to override).
                    filesForImport.Add(filePath);
                }
                catch(Exception ex)
                {
                    // Any exception while reading or checking one file is reported, and the loop
                    // goes on with the next file.
                    MessageBoxHelper.ShowError(
                        string.Format(Resources.TheFile0CannotBeImported, filePath, ex.Message),
                        Resources.ImportFileFormatError);
                }
            }

            return filesForImport;
        }

        /// <summary>
        /// Iterate through csv files, adding new language and updating values in localization table.
        /// </summary>
        /// <param name="languageFiles">Enumerable list of csvFile strings.</param>
        /// <param name="failedFiles">Out parameter of all language file names that encountered errors.</param>
        /// <returns>True when no errors were encountered.</returns>
        private bool ImportLocalizationFiles(IEnumerable<string> languageFiles, out IEnumerable<string> failedFiles)
        {
            // Created up front, so the caller always receives a non-null list, even when every
            // file succeeds.
            failedFiles = new List<string>();
            bool importCompleteWithoutError = true;

            foreach (string fileName in languageFiles)
            {
                try
                {
                    string languageName = Path.GetFileNameWithoutExtension(fileName);

                    List<LocalizationData> localizationData = LocalizationCsvHelper.GetImportData(fileName);

                    Dictionary<string, string> localizationDict = new Dictionary<string, string>();
                    foreach (LocalizationData data in localizationData)
                    {
                        // Each row's default text goes to the service first; tags the default
                        // language lacks are then added as new items.
                        this.service.UpdateLocalizationValue(data.TagName, data.DefaultString);
                        if (!this.service.DefaultLocalizationItems.ContainsKey(data.TagName))
                        {
                            this.service.AddLocalizationItem(data.TagName, data.DefaultString);
                        }

                        // A tag repeated within one file throws here, so that file is reported as
                        // failed and its translations are not saved, although default texts from
                        // earlier rows have already been applied.
                        localizationDict.Add(data.TagName, data.Translation);
                    }

                    // Translations are stored under the language name taken from the file name.
                    this.translationsProvider.SaveTranslations(localizationDict, languageName);
                }
                catch (Exception ex)
                {
                    // Error parsing csv.
                    Log.ErrorException("Error import Translations csv " + fileName, ex);
                    ((List<string>)failedFiles).Add(fileName);
                    // One failed file does not stop the rest; the caller lists all failures
                    // together.
                    importCompleteWithoutError = false;
                }
            }

            return importCompleteWithoutError;
        }

        private string GetLanguageFileExtensionError(string fileName)
        {
            // Exact, case-sensitive match against the resource value, so "German.CSV" fails if the
            // resource holds ".csv".
            if (Path.GetExtension(fileName) != Resources.CsvFileExtension)
            {
                return string.Format(Resources.TheFile0AttemptingToBeImportedHasAnInvalidExtension, fileName);
            }

            return string.Empty;
        }

        #endregion Private Methods
    }
}
