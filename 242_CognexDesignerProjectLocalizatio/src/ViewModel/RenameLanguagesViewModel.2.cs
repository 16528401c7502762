using Cognex.Designer.Controls.Validation;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.ProjectLocalization.IDE.Properties;
using Cognex.Designer.ProjectLocalization.Internal;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Data;
using System.Windows.Input;

namespace Cognex.Designer.ProjectLocalization.IDE.ViewModel
{
    /// <summary>
    /// Holds one editable row per project language. It validates the rows as a table, and it raises
    /// RequestClose with the outcome.
    /// </summary>
    internal class RenameLanguagesViewModel : NotificationObject, ITableValidator, IApplyCancelCommands, IRequestClose
    {
        private readonly IProjectLocalizationService _service;
        private readonly ITranslationsProvider _translationsProvider;

        private readonly CollectionValidator _collectionValidator;

        public RenameLanguagesViewModel(IProjectLocalizationService service, ITranslationsProvider translationsProvider)
        {
            _service = service;
            _translationsProvider = translationsProvider;

            ApplyCommand = new RelayCommand(OnApply);

            CancelCommand = new RelayCommand(OnCancel);

            // Each row starts with the language's current name. The original name it is later
            // compared against is expected to come from that first value.
            RenameLanguagesItems = new ObservableCollection<LanguageViewModel>(_service.Languages
                .Select(language => new LanguageViewModel { LanguageName = language })
                .ToList());

            RenameLanguagesItemsCollection = CollectionViewSource.GetDefaultView(RenameLanguagesItems);

            _collectionValidator = new CollectionValidator(this);
            // The validator is fed the initial rows here, after RenameLanguagesItems exists,
            // because it reads them through this object.
            _collectionValidator.CollectionReplaced(null, RenameLanguagesItems);
        }

        private void OnCancel(object param)
        {
            OnRequestClose(false);
        }

        private void OnApply(object param)
        {
            StringBuilder builder;

            // Nothing is renamed unless every row is valid. One bad row shows the combined message
            // and keeps the dialog open.
            if (RenameLanguagesItems.Any(l => !l.IsValid))
            {
                builder = new StringBuilder(Resources.PleaseEnsureThatTheFollowingRenameValidationsAreSatisfied);
                foreach (var item in RenameLanguagesItems)
                {
                    if (string.IsNullOrEmpty(item.Error))
                        continue;
                    // The check runs against the whole message built so far, so an error shared by
                    // several rows is listed once.
                    if (!builder.ToString().Contains(item.Error))
                        builder.AppendLine("â€¢ " + item.Error);
                }
                MessageBoxHelper.ShowError(builder.ToString().Trim(), Resources.RenameLanguagesValidationFailed);
                return;
            }

            foreach (var item in RenameLanguagesItems)
            {
                if (!item.IsValid)
                    continue;
                // Rows whose name is unchanged are skipped, so only real renames reach the
                // translations provider.
                if (item.OriginalName == item.LanguageName)
                    continue;
                _translationsProvider.RenameLanguage(item.OriginalName, item.LanguageName);
            }

            // Closing with true happens only after every changed row has been passed to
            // RenameLanguage.
            OnRequestClose(true);
        }

        /// <summary>
        /// Fires the <see cref="IRequestClose.RequestClose"/> to attempt to close the dialog.
        /// </summary>
        /// <param name="result">Null/False for cancel, True for accept.</param>
        protected virtual void OnRequestClose(bool? result)
        {
            RequestClose?.Invoke(this, new RequestCloseEventArgs(result));
        }

        /// <summary>
        /// Fired when the dialog requests to close for validation.
        /// </summary>
        public event RequestCloseEventHandler RequestClose;

        /// <summary>
        /// Gets a command to accept the new name on the renamed languages.
        /// </summary>
        public ICommand ApplyCommand { get; }

        /// <summary>
        /// Gets a command to discard the new name on the renamed languages.
        /// </summary>
        public ICommand CancelCommand { get; }

        /// <summary>
        /// Gets the InstructionText to display on the View.
        /// </summary>
        public string InstructionText
        {
            get { return string.Format(Resources.DoubleClickTheTextEntriesInThe0ColumnToRenameLanguages, Resources.EditName); }
        }

        public bool IsValid { get; set; }

        public ObservableCollection<LanguageViewModel> RenameLanguagesItems { get; private set; }

        /// <summary>
        /// Gets the ICollectionView representation of the RenameLanguages so that they can be sorted out.
        /// </summary>
        public ICollectionView RenameLanguagesItemsCollection { get; }

        /// <summary>
        /// Gets all table-level errors for the table.
        /// </summary>
        /// <param name="row">The row to get the table-level errors for.</param>
        /// <param name="parentCollection">The other rows in the table.</param>
        /// <returns>Lists all the table level errors.</returns>
        public IEnumerable<TableError> GetTableLevelErrors(ValidatedRow row, IEnumerable parentCollection)
        {
            // Rows of any other type have no table-level errors.
            var language = row as LanguageViewModel;
            if (language == null)
                yield break;

            // The rows are copied once so both checks below scan the same snapshot.
            var rows = parentCollection.Cast<LanguageViewModel>().ToArray();

            // A row clashes when any other row holds the same new name, compared ordinally and
            // ignoring case, so "English" and "english" flag both rows.
            if (rows.Any(r => r != language && r.LanguageName.Equals(language.LanguageName, StringComparison.OrdinalIgnoreCase)))
                yield return new TableError(Resources.LanguagesCannotBeRenamedToBeDuplicates, new[] { Resources.RenameValidationError });

            // A row is flagged when its new name equals some row's original name and differs from
            // its own original name, ignoring case. Leaving a row unchanged never trips this rule.
            if (rows.Any(r => RenameLanguagesItems.Select(l => l.OriginalName).Contains(language.LanguageName)
                && !language.OriginalName.Equals(language.LanguageName, StringComparison.OrdinalIgnoreCase)))
                yield return new TableError(Resources.LanguageRenamesCannotConflictWithTheCurrentOriginalNamesOfExistingLanguages, new[] { Resources.RenameValidationError });
        }
    }
}
