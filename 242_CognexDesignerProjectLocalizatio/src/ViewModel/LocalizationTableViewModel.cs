using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Data;

using Cognex.Designer.Controls.Validation;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.ProjectLocalization.Internal;
using Cognex.Designer.ProjectLocalization.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.ProjectLocalization.IDE.ViewModel
{
    using Resources = Cognex.Designer.ProjectLocalization.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// The view model of the localization table view.
    /// </summary>
    internal class LocalizationTableViewModel : NotificationObject, ITableValidator
    {
        #region Private Fields

        /// <summary>
        /// The logger of <see cref="LocalizationTableViewModel"/>.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(LocalizationTableViewModel));

        /// <summary>
        /// The background waiter which is used to display busy indicator in not responding UI view.
        /// </summary>
        private readonly IBackgroundWaiter backgroundWaiter;

        /// <summary>
        /// The <see cref="IProjectLocalizationService"/> instance.
        /// </summary>
        private readonly IProjectLocalizationService service;

        /// <summary>
        /// The <see cref="ITranslationsProvider"/> instance.
        /// </summary>
        private readonly ITranslationsProvider translationsProvider;

        /// <summary>
        /// The <see cref="CollectionValidator"/> validates the <see cref="LocalizationTableViewModel"/>.
        /// </summary>
        private readonly CollectionValidator tableValidator;

        /// <summary>
        /// If the localization table view is in editing mode.
        /// </summary>
        private bool isEditing;

        /// <summary>
        /// The selected language. If this value is null, then the default localization table view is returned.
        /// </summary>
        private string selectedLanguage;

        /// <summary>
        /// The selected localization items.
        /// </summary>
        private ObservableCollection<object> selectedLocalizationItems = new ObservableCollection<object>();

        /// <summary>
        /// The context menu items.
        /// </summary>
        private IEnumerable contextMenuItems;

        /// <summary>
        /// The localization table view is in valid state or not.
        /// </summary>
        private bool isValid;

        /// <summary>
        /// The localization item collection.
        /// </summary>
        private readonly LocalizationItemCollection localizationItems;

        /// <summary>
        /// The <see cref="ICollectionView" /> of the localization items.
        /// </summary>
        private readonly ICollectionView localizationItemsCollection;

        /// <summary>
        /// The selected localization item in the collection.
        /// </summary>
        private LocalizationItemViewModel selectedLocalizationItem;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="LocalizationTableViewModel" /> class.
        /// </summary>
        public LocalizationTableViewModel(
            IProjectLocalizationService service,
            ITranslationsProvider translationsProvider,
            IBackgroundWaiter backgroundWaiter)
        {
            this.service = service;
            this.translationsProvider = translationsProvider;
            this.backgroundWaiter = backgroundWaiter;

            this.tableValidator = new CollectionValidator(this);
            this.localizationItems = new LocalizationItemCollection();
            // The default view wraps the same collection, so Refresh after bulk changes updates
            // the bound grid.
            this.localizationItemsCollection = CollectionViewSource.GetDefaultView(LocalizationItems);
            this.ReloadTableFromService();

            LocalizationItems.CollectionChanged += this.LocalizationItems_CollectionChanged;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets or sets the 'Add Context Menu' menu item.
        /// </summary>
        public IEnumerable ContextMenuItems
        {
            get => this.contextMenuItems;
            set => this.contextMenuItems = value;
        }

        /// <summary>
        /// Gets or sets if view model is in editing mode.
        /// This property should only be set when entering or exiting editing mode and not to disable editing
        /// for read only. Use <see cref="LocalizationDocumentViewModel.IsEditingEnabled"/> for that purpose.
        /// </summary>
        public bool IsEditing
        {
            get => this.isEditing;
            set
            {
                // While the table is flagged invalid but the selected row is valid, every request
                // is treated as leaving edit mode. If editing was on, this pushes pending changes
                // through UpdateLocalizationService.
                if (!this.IsValid && (this.SelectedLocalizationItem?.IsValid == true))
                {
                    value = false;
                }

                if (this.isEditing != value)
                {
                    this.isEditing = value;
                    // Changes reach the service only when this flips to false, because
                    // UpdateLocalizationService does nothing while editing.
                    this.UpdateLocalizationService();
                }
            }
        }

        /// <summary>
        /// Gets if no language is selected.
        /// </summary>
        public bool IsNoLanguageSelected
        {
            // Null and empty both mean no language, which shows the default view.
            get => string.IsNullOrEmpty(this.SelectedLanguage);
        }

        /// <summary>
        /// Gets or sets whether the localization table view is in valid state.
        /// </summary>
        public bool IsValid
        {
            get => this.isValid;
            set => this.isValid = value;
        }

        /// <summary>
        /// Gets the number of localization items.
        /// </summary>
        public int LocalizationItemCount
        {
            get => this.LocalizationItems.Count;
        }

        /// <summary>
        /// Gets the localization item collection.
        /// </summary>
        public LocalizationItemCollection LocalizationItems
        {
            get => this.localizationItems;
        }

        /// <summary>
        /// Gets <see cref="ICollectionView"/> of translation items.
        /// </summary>
        public ICollectionView LocalizationItemsCollection
        {
            get => this.localizationItemsCollection;
        }

        /// <summary>
        /// Gets or sets the selected language.
        /// If the <see cref="SelectedLanguage"/> is null, then the default localization table view is returned.
        /// </summary>
        public string SelectedLanguage
        {
            get => this.selectedLanguage;
            set
            {
                this.selectedLanguage = value;
                // These run on every set, even for an unchanged value, and UpdateTranslationColumn
                // reloads every row.
                this.OnPropertyChanged(nameof(this.SelectedLanguage));
                this.OnPropertyChanged(nameof(this.IsNoLanguageSelected));
                this.OnPropertyChanged(nameof(this.TranslationHeader));
                this.UpdateTranslationColumn();
            }
        }

        /// <summary>
        /// Gets or sets the selected localization item.
        /// </summary>
        public LocalizationItemViewModel SelectedLocalizationItem
        {
            get => this.selectedLocalizationItem;
            set => this.selectedLocalizationItem = value;
        }

        /// <summary>
        /// Gets or sets the selected localization items.
        /// </summary>
        public ObservableCollection<object> SelectedLocalizationItems
        {
            get => this.selectedLocalizationItems;
            set
            {
                this.selectedLocalizationItems = value;
                this.OnPropertyChanged(nameof(this.SelectedLocalizationItems));
            }
        }

        /// <summary>
        /// Gets the header for the translation column.
        /// </summary>
        public string TranslationHeader
        {
            get
            {
                // For language "de" the header is the Translation resource followed by " (de)".
                var header = new StringBuilder(Resources.Translation);
                if (!this.IsNoLanguageSelected)
                {
                    header.Append($" ({this.SelectedLanguage})");
                }

                return header.ToString();
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Deletes the items which are currently selected in the localization table view.
        /// Also removes all translated strings with selected item keys.
        /// </summary>
        public void DeleteSelectedItems()
        {
            // The whole deletion, including the service and translation updates, runs under the
            // wait indicator.
            using (backgroundWaiter.Wait(Resources.DeletingTranslationsPleaseWait))
            {
                var deletedItemsWithoutDuplicates = new List<LocalizationItemViewModel>();
                var duplicates = new List<LocalizationItemViewModel>();

                // Starts at Count so Math.Min keeps the lowest index among removed rows; it is
                // clamped to Count - 1 later. For example, with 5 rows and rows 2 and 4 deleted, 3
                // rows remain and index 2 (the old row 3) gets selected.
                int deletedIndex = this.LocalizationItemCount;

                this.LocalizationItems.DisablePropertyChanged();

                if (this.SelectedLocalizationItems != null && this.SelectedLocalizationItems.Any())
                {
                    // The loop walks a copy of the selection, so removing rows cannot modify the
                    // collection being enumerated.
                    object[] deleteKeys = new object[this.SelectedLocalizationItems.Count];
                    this.SelectedLocalizationItems.CopyTo(deleteKeys, 0);

                    try
                    {
                        this.tableValidator.SuspendValidation();

                        // Selection entries that are not LocalizationItemViewModel are skipped.
                        foreach (LocalizationItemViewModel deleteKey in deleteKeys.OfType<LocalizationItemViewModel>())
                        {
                            deletedIndex = Math.Min(deletedIndex, this.LocalizationItems.IndexOf(deleteKey));

                            this.DeleteLocalizationItem(deleteKey, deletedItemsWithoutDuplicates, duplicates);
                        }
                    }
                    finally
                    {
                        // Resumed in finally so a failed removal cannot leave validation
                        // suspended.
                        this.tableValidator.ResumeValidation();
                    }
                }
                else if (this.SelectedLocalizationItem != null)
                {
                    deletedIndex = this.LocalizationItems.IndexOf(this.SelectedLocalizationItem);
                    this.DeleteLocalizationItem(this.SelectedLocalizationItem, deletedItemsWithoutDuplicates, duplicates);
                }

                this.LocalizationItems.EnablePropertyChanged();
                this.LocalizationItemsCollection.Refresh();

                // Runs after all rows are removed from the table, since the duplicate bookkeeping
                // and the revalidation of survivors depend on the remaining rows.
                this.DeleteItems(deletedItemsWithoutDuplicates, duplicates);

                // After a deletion the selection is reset to a single row near the first removed
                // position, or left empty when no rows remain.
                this.SelectedLocalizationItems.Clear();
                if (this.LocalizationItemCount > 0)
                {
                    this.SelectedLocalizationItem =
                        this.LocalizationItems[Math.Min(deletedIndex, this.LocalizationItemCount - 1)];
                    this.SelectedLocalizationItems.Add(this.SelectedLocalizationItem);
                }
            }
        }

        /// <summary>
        /// Table level validation checks that there are no duplicate keys in two different <see cref="LocalizationItemViewModel"/> objects.
        /// </summary>
        public IEnumerable<TableError> GetTableLevelErrors(ValidatedRow row, IEnumerable parentCollection)
        {
            var keyToCheck = row as LocalizationItemViewModel;

            // Both rows of a duplicate pair get the error, since each finds the other by
            // reference. parentCollection must hold only LocalizationItemViewModel, because Cast
            // throws on any other element.
            if (parentCollection.Cast<LocalizationItemViewModel>().Any(key => !ReferenceEquals(keyToCheck, key) &&
                            LocalizationHelper.AreKeysEqual(key.Key, keyToCheck?.Key)))
            {
                yield return new TableError(
                    Resources.TagNameIsAlreadyInUse,
                    nameof(LocalizationItemViewModel.Key));
            }
        }

        #endregion Public Methods

        #region Internal Methods

        /// <summary>
        /// Removes all items in the <see cref="LocalizationTableViewModel"/>.
        /// </summary>
        internal void Clear()
        {
            this.LocalizationItems.Clear();
        }

        /// <summary>
        /// Determines if the table has any error.
        /// </summary>
        /// <returns></returns>
        internal bool IsTableHasError()
        {
            // Each row scans the whole collection, so 1000 rows cost up to about a million key
            // comparisons.
            return this.LocalizationItems.Any(e => this.GetTableLevelErrors(e, this.LocalizationItems).Any());
        }

        /// <summary>
        /// Replaces all the localization items in table view with the translation string keys of localization service.
        /// The method is slow and should never be called from property setter (UI property bindings may request the property many times). 
        /// </summary>
        internal void ReloadTableFromService()
        {
            this.tableValidator.SuspendValidation();

            this.LocalizationItems.DisablePropertyChanged();

            // We are replacing current items with new set of items, so we need to suspend
            // collection changed event handling.
            this.LocalizationItems.CollectionChanged -= this.LocalizationItems_CollectionChanged;

            using (this.backgroundWaiter.Wait(Resources.LoadingPleaseWait))
            {
                // Select is lazy, so the view models are created inside ReplaceCollection while
                // the wait indicator is shown.
                IEnumerable<LocalizationItemViewModel> localizationItems = this.service.DefaultLocalizationItems.Select(
                    m => new LocalizationItemViewModel()
                    {
                        Key = m.Key,
                        DefaultString = m.Value
                    });

                this.ReplaceCollection(localizationItems);
            }

            // New rows have no translations, so the column is filled only when a language is
            // selected.
            if (!this.IsNoLanguageSelected)
            {
                // UpdateTranslationColumn re-enables property change notifications in its finally
                // block, so they are back on before validation resumes.
                this.UpdateTranslationColumn();
            }

            this.tableValidator.ResumeValidation();

            this.LocalizationItems.CollectionChanged += this.LocalizationItems_CollectionChanged;

            this.LocalizationItems.EnablePropertyChanged();
            this.LocalizationItemsCollection.Refresh();
        }

        /// <summary>
        /// Replaces the <see cref="LocalizationTableViewModel"/> with given collection.
        /// </summary>
        internal void ReplaceCollection(IEnumerable<LocalizationItemViewModel> localizationItems)
        {
            this.Clear();
            AddLocalizationItems(localizationItems);
            // The validator is notified once, after all items are added.
            this.tableValidator.CollectionReplaced(null, this.LocalizationItems);
        }

        /// <summary>
        /// Updates the translation column.
        /// </summary>
        internal void UpdateTranslationColumn()
        {
            try
            {
                using (this.backgroundWaiter.Wait(Resources.UpdatingTranslationColumnPleaseWait))
                {
                    this.LocalizationItems.DisablePropertyChanged();

                    IReadOnlyDictionary<string, string> translations =
                        this.translationsProvider.GetTranslations(this.SelectedLanguage);

                    foreach (LocalizationItemViewModel xKey in this.LocalizationItems)
                    {
                        // A key missing from the translations gets the default null, so a value
                        // from a previously selected language does not remain.
                        xKey.SetValueWithoutTrigger(translations.ContainsKey(xKey.Key) ?
                            translations[xKey.Key] : default);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged. Rows already filled keep their new values, and the
                // rest keep old ones.
                Logger.ErrorException("Getting translation column for language " + this.SelectedLanguage + " failed.", ex);
            }
            finally
            {
                // Runs even after a failure, so the view is never left with notifications
                // disabled.
                this.LocalizationItems.EnablePropertyChanged();
                this.LocalizationItemsCollection.Refresh();
            }
        }

        #endregion Internal Methods

        #region Private Methods

        /// <summary>
        /// Adds given items to localization item collection.
        /// </summary>
        /// <param name="items">Items to add.</param>
        private void AddLocalizationItems(IEnumerable<LocalizationItemViewModel> items)
        {
            foreach (LocalizationItemViewModel item in items)
            {
                this.LocalizationItems.Add(item);
            }
        }

        /// <summary>
        /// Updates the key of localization service.
        /// </summary>
        private void UpdateKeyOfLocalizationService(LocalizationItemViewModel row)
        {
            // Rows without a key never reach the service.
            if (string.IsNullOrEmpty(row.Key))
            {
                return;
            }

            // If the user changes the default key, the service should change the corresponding key.
            if (row.HasKeyChanged() && this.service.DefaultLocalizationItems.ContainsKey(row.LastValidKey))
            {
                this.service.RenameLocalizationKey(row.LastValidKey, row.Key);
                this.service.UpdateLocalizationValue(row.Key, row.DefaultString);
                return;
            }

            // If the new key exists, the service should change the default value.
            if (this.service.DefaultLocalizationItems.ContainsKey(row.Key))
            {
                this.service.UpdateLocalizationValue(
                    row.Key, row.DefaultString);
                return;
            }

            // If the new key doesn't exist, the service should add one.
            this.service.AddLocalizationItem(
                row.Key, row.DefaultString);
        }

        /// <summary>
        /// Updates the localization service.
        /// </summary>
        private void UpdateLocalizationService()
        {
            if (!this.IsEditing)
            {
                this.UpdateTranslationsOnLocalizationService();
            }
        }

        /// <summary>
        /// Updates translations on localization services.
        /// </summary>
        private void UpdateTranslationsOnLocalizationService()
        {
            Dictionary<string, string> translations = new Dictionary<string, string>();
            List<string> deleteKeys = new List<string>();

            foreach (LocalizationItemViewModel row in this.LocalizationItems)
            {
                // Only valid, changed rows are sent, which keeps invalid duplicates out of the
                // service.
                if (this.IsEditing || row == null || !row.IsValid || !row.IsDirty)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(row.Key))
                {
                    continue;
                }

                // The key and default string are pushed for every qualifying row, even when no
                // language is selected.
                this.UpdateKeyOfLocalizationService(row);

                // The translation was changed.
                if (row.HasValueChanged() && row.Value != null && !this.IsNoLanguageSelected)
                {
                    translations.Add(row.Key, row.Value);
                    if (row.HasKeyChanged() && !string.IsNullOrEmpty(row.LastValidKey))
                    {
                        deleteKeys.Add(row.LastValidKey);
                    }
                    continue;
                }

                // The key was changed, so the translation moves from the old key to the new one.
                if (row.HasKeyChanged() && row.Value != null && !this.IsNoLanguageSelected)
                {
                    translations.Add(row.Key, row.Value);
                    deleteKeys.Add(row.LastValidKey);
                }
            }

            // With no language, or nothing to merge, the provider is not called.
            if (this.IsNoLanguageSelected || !translations.Any())
            {
                return;
            }

            try
            {
                // Old keys are removed before the merge.
                if (deleteKeys.Any())
                {
                    this.translationsProvider.RemoveTranslations(deleteKeys, this.SelectedLanguage);
                }

                this.translationsProvider.MergeTranslations(translations, this.SelectedLanguage);
            }
            catch (Exception ex)
            {
                // Errors are shown to the user instead of being thrown, because this runs from the
                // IsEditing setter.
                MessageBoxHelper.ShowError(
                    string.Format(Resources.AnUnexpectedErrorOccurredWhileUpdating, this.SelectedLanguage, ex.Message),
                    Resources.UpdateTranslationsFailed);
            }
        }

        /// <summary>
        /// Removes the given item from the table and records whether items with the same key are left.
        /// </summary>
        private void DeleteLocalizationItem(
            LocalizationItemViewModel deleteKey,
            List<LocalizationItemViewModel> deletedItemsWithoutDuplicates,
            List<LocalizationItemViewModel> duplicates)
        {
            // Removed before the duplicate check, so the check below only sees rows still in the
            // table.
            this.LocalizationItems.Remove(deleteKey);

            // Check if there are any duplicate items left if yes we should not remove translations yet.
            // If all duplicate items are removed we can clean up translations as well.
            if (this.LocalizationItems.Any(l => !ReferenceEquals(deleteKey, l) && LocalizationHelper.AreKeysEqual(l.Key, deleteKey.Key)))
            {
                duplicates.Add(deleteKey);
            }
            else
            {
                deletedItemsWithoutDuplicates.Add(deleteKey);
            }
        }

        /// <summary>
        /// Deletes the items from the localization service and all translations of deleted items.
        /// </summary>
        /// <param name="deletedItemsWithoutDuplicates">Items that has no duplicate.</param>
        /// <param name="duplicates">Items whose key is still used by another item.</param>
        private void DeleteItems(List<LocalizationItemViewModel> deletedItemsWithoutDuplicates, List<LocalizationItemViewModel> duplicates)
        {
            var keysToBeDeleted = new List<string>();

            // Only a duplicate whose last accepted key differs from its current key gives up a
            // service entry, namely the old key. For example, row B renamed from "y" to "x" while
            // row A holds "x": deleting B removes "y" and leaves "x" for A. An empty LastValidKey,
            // or one equal to the current key, leaves the service untouched because another row
            // still owns that key.
            duplicates.ForEach(duplicate =>
            {
                // duplicates (LastValidKey == null) should not be deleted from service(violates rule of unique keys in service)
                if (!string.IsNullOrEmpty(duplicate.LastValidKey) &&
                    !LocalizationHelper.AreKeysEqual(duplicate.Key, duplicate.LastValidKey))
                {
                    this.service.RemoveLocalizationItem(duplicate.LastValidKey);
                    keysToBeDeleted.Add(duplicate.LastValidKey);
                }
            });

            if (deletedItemsWithoutDuplicates.Any())
            {
                // The last accepted key is what the service stores, and Key is used only when no
                // key was ever accepted.
                keysToBeDeleted.AddRange(deletedItemsWithoutDuplicates.Select(x => x.LastValidKey ?? x.Key));
                foreach (LocalizationItemViewModel deleted in deletedItemsWithoutDuplicates)
                {
                    this.service.RemoveLocalizationItem(deleted.LastValidKey ?? deleted.Key);
                }
            }

            // Service entries are already removed at this point. A translation failure is reported
            // to the user and those removals stay in place.
            try
            {
                this.RemoveTranslations(keysToBeDeleted);
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError(
                    string.Format(Resources.AnUnexpectedErrorOccurredWhileRemoving, ex.Message),
                    Resources.RemoveTranslationsFailed);
            }

            // A duplicate row is invalid, so UpdateTranslationsOnLocalizationService skips it.
            // Once its twin is deleted, the first remaining row with that key is revalidated, and
            // if it now passes, its default string is written to the service here.
            duplicates.ForEach(k =>
            {
                LocalizationItemViewModel item = this.LocalizationItems.FirstOrDefault(itemKeys => LocalizationHelper.AreKeysEqual(itemKeys.Key, k.Key));
                if (item == null)
                {
                    return;
                }

                item.ManuallyRunValidation();

                if (item.IsValid && item.Key != null)
                {
                    this.service.UpdateLocalizationValue(item.Key, item.DefaultString);
                }
            });
        }

        /// <summary>
        /// Removes translations for given localization keys.
        /// </summary>
        private void RemoveTranslations(List<string> keysToBeDeleted)
        {
            // Translations are removed for every language in the service, not only the selected
            // one.
            foreach (string languageCode in this.service.Languages)
            {
                this.translationsProvider.RemoveTranslations(keysToBeDeleted, languageCode);
            }
        }

        /// <summary>
        /// Notifies that the number of localization items changed.
        /// </summary>
        private void LocalizationItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Raised on every add and remove, except while ReloadTableFromService has the handler
            // detached.
            this.OnPropertyChanged(nameof(this.LocalizationItemCount));
        }

        #endregion Private Methods
    }
}
