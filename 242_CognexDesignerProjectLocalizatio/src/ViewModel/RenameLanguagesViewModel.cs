namespace Cognex.Designer.ProjectLocalization.IDE.ViewModel
{
    using Resources = Cognex.Designer.ProjectLocalization.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using System.Windows.Data;
    using System.Windows.Input;
    using Cognex.Designer.Controls.Validation;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.ProjectLocalization.IDE.Properties;
    using Cognex.Designer.ProjectLocalization.Internal;
    using Cognex.Designer.UI.Utils;

    /// <summary>
    /// A view model for renaming languages.
    /// </summary>
    internal class RenameLanguagesViewModel : NotificationObject, ITableValidator, IApplyCancelCommands, IRequestClose
    {
        private readonly IProjectLocalizationService service;
        private readonly ITranslationsProvider translationsProvider;
        private readonly CollectionValidator collectionValidator;
        private RequestCloseEventHandler requestClose;
        private readonly ICommand applyCommand;
        private readonly ICommand cancelCommand;
        private bool isValid;
        private ObservableCollection<LanguageViewModel> renameLanguagesItems;
        private readonly ICollectionView renameLanguagesItemsCollection;

        /// <summary>
        /// Initializes a new instance of the <see cref="RenameLanguagesViewModel" /> class.
        /// </summary>
        /// <param name="service">The service for interacting with project translations.</param>
        /// <param name="translationsProvider">The translations provider.</param>
        public RenameLanguagesViewModel(IProjectLocalizationService service, ITranslationsProvider translationsProvider)
        {
            this.collectionValidator = new CollectionValidator(this);

            this.service = service;
            this.RenameLanguagesItems = new ObservableCollection<LanguageViewModel>(this.service.Languages.Select(language => new LanguageViewModel { LanguageName = language }).ToList());
            // The rows must be assigned before they are passed here, since the validator is given
            // this instance and its table check reads RenameLanguagesItems.
            this.collectionValidator.CollectionReplaced(null, this.RenameLanguagesItems);

            this.translationsProvider = translationsProvider;

            // The default view is tied to this collection instance, so it stays valid only while
            // RenameLanguagesItems is not replaced.
            this.renameLanguagesItemsCollection = CollectionViewSource.GetDefaultView(this.RenameLanguagesItems);

            this.cancelCommand = new RelayCommand(this.PerformCancelCommand);
            this.applyCommand = new RelayCommand(this.PerformApplyCommand);
        }

        /// <summary>
        /// Occurs when this dialog model should be closed.
        /// </summary>
        public event RequestCloseEventHandler RequestClose
        {
            add
            {
                RequestCloseEventHandler handlerBeingAdded = null;
                RequestCloseEventHandler handlerInEffect = this.requestClose;

                // Delegates are immutable, so a new combined handler is built and swapped in only
                // if the field still holds the handler read. If another thread changed the field
                // in between, the loop retries with the newer value.
                do
                {
                    handlerBeingAdded = handlerInEffect;
                    RequestCloseEventHandler newHandler = (RequestCloseEventHandler)Delegate.Combine(handlerInEffect, value);
                    handlerInEffect = System.Threading.Interlocked.CompareExchange(ref this.requestClose, newHandler, handlerInEffect);
                }
                while (handlerInEffect != handlerBeingAdded);
            }

            remove
            {
                RequestCloseEventHandler handlerBeingAdded = null;
                RequestCloseEventHandler handlerInEffect = this.requestClose;

                // This is the same compare-and-swap retry as in add, so a concurrent add or remove
                // is never lost.
                do
                {
                    handlerBeingAdded = handlerInEffect;
                    RequestCloseEventHandler newHandler = (RequestCloseEventHandler)Delegate.Remove(handlerInEffect, value);
                    handlerInEffect = System.Threading.Interlocked.CompareExchange(ref this.requestClose, newHandler, handlerInEffect);
                }
                while (handlerInEffect != handlerBeingAdded);
            }
        }

        /// <summary>
        /// Gets the command to run when the user clicks the OK button.
        /// </summary>
        public ICommand ApplyCommand
        {
            get
            {
                return this.applyCommand;
            }
        }

        /// <summary>
        /// Gets the command to run when the user cancels the process.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return this.cancelCommand;
            }
        }

        /// <summary>
        /// Gets the dialog instruction text.
        /// </summary>
        public string InstructionText
        {
            get
            {
                return string.Format(Resources.DoubleClickTheTextEntriesInThe0ColumnToRenameLanguages, Resources.EditName);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether all items in the collection are valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return this.isValid;
            }

            set
            {
                this.isValid = value;
            }
        }

        /// <summary>
        /// Gets the rename languages items.
        /// </summary>
        public ObservableCollection<LanguageViewModel> RenameLanguagesItems
        {
            get { return this.renameLanguagesItems; }
            private set { this.renameLanguagesItems = value; }
        }

        /// <summary>
        /// Gets the rename languages items collection.
        /// </summary>
        public ICollectionView RenameLanguagesItemsCollection
        {
            get { return this.renameLanguagesItemsCollection; }
        }

        /// <summary>
        /// Gets table level errors.
        /// </summary>
        /// <param name="row"> The row containing the table. </param>
        /// <param name="parentCollection"> The parent collection. </param>
        /// <returns> Table level errors. </returns>
        public IEnumerable<TableError> GetTableLevelErrors(ValidatedRow row, IEnumerable parentCollection)
        {
            LanguageViewModel languageViewModel = row as LanguageViewModel;

            if (languageViewModel != null)
            {
                LanguageViewModel[] parentRows = parentCollection.Cast<LanguageViewModel>().ToArray();

                // The row itself is excluded by reference, and names are compared ignoring case,
                // so "English" and "english" are both flagged as duplicates.
                if (parentRows.Any(r => languageViewModel != r && r.LanguageName.Equals(languageViewModel.LanguageName, StringComparison.OrdinalIgnoreCase)))
                {
                    yield return new TableError(Resources.LanguagesCannotBeRenamedToBeDuplicates, Resources.RenameValidationError);
                }

                // Flags a row whose new name exactly matches, case-sensitively, the original name
                // of any row, unless the row still has its own original name ignoring case.
                // Renaming "German" to "French" while a "French" row exists is rejected even if
                // that row is renamed too, so swaps are refused.
                if (parentRows.Any(r => this.RenameLanguagesItems.Select(l => l.OriginalName).Contains(languageViewModel.LanguageName) && !languageViewModel.OriginalName.Equals(languageViewModel.LanguageName, StringComparison.OrdinalIgnoreCase)))
                {
                    yield return new TableError(Resources.LanguageRenamesCannotConflictWithTheCurrentOriginalNamesOfExistingLanguages, Resources.RenameValidationError);
                }
            }
        }

        /// <summary>
        /// Gets triggered when this dialog should be closed.
        /// </summary>
        /// <param name="result"> The dialog result that should be applied when the dialog is closed. </param>
        protected virtual void OnRequestClose(bool? result)
        {
            // With no subscribers, nothing is raised and the dialog is not closed.
            this.requestClose?.Invoke(this, new RequestCloseEventArgs(result));
        }

        /// <summary>
        /// Performs the cancel command.
        /// </summary>
        /// <param name="parameter"> A parameter passed into the command.</param>
        private void PerformCancelCommand(object parameter)
        {
            this.OnRequestClose(false);
        }

        /// <summary>
        /// Performs the apply command.
        /// </summary>
        /// <param name="parameter"> A parameter passed into the command. </param>
        private void PerformApplyCommand(object parameter)
        {
            // Check that entries are renamed without conflicts
            if (this.RenameLanguagesItems.Any(l => !l.IsValid))
            {
                StringBuilder errorMessageBuilder = new StringBuilder(Resources.PleaseEnsureThatTheFollowingRenameValidationsAreSatisfied);
                foreach (LanguageViewModel rows in this.RenameLanguagesItems)
                {
                    if (!string.IsNullOrEmpty(rows.Error))
                    {
                        // Rows in the same conflict report the same error, so a message already in
                        // the text is added only once. For example, two duplicate rows give one
                        // duplicate message.
                        if (!errorMessageBuilder.ToString().Contains(rows.Error))
                        {
                            errorMessageBuilder.AppendLine(Strings.NewLine + rows.Error);
                        }
                    }
                }

                // Trim drops the leading and trailing line breaks added around the messages.
                MessageBoxHelper.ShowError(errorMessageBuilder.ToString().Trim(), Resources.RenameLanguagesValidationFailed);
                // Nothing is renamed and the dialog stays open while any row is invalid.
                return;
            }

            // Renames are applied one at a time in list order. Because a new name can never be
            // another row's original name, no rename here targets a language that is still waiting
            // to be renamed.
            foreach (LanguageViewModel rows in this.RenameLanguagesItems)
            {
                // This comparison is case-sensitive, unlike the validation, so a case-only change
                // such as "german" to "German" is still applied.
                if (rows.OriginalName != rows.LanguageName)
                {
                    this.translationsProvider.RenameLanguage(rows.OriginalName, rows.LanguageName);
                }
            }

            // A true result is reported only after all changed names are applied.
            this.OnRequestClose(true);
        }
    }
}
