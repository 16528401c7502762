/*
 * Backs an editable table of localization rows, each holding a key, a default string and a
 * translation for the selected language. Default strings are written to the localization service
 * and translations to the translations provider, in a batch when editing ends (IsEditing turning
 * false runs UpdateTranslations). Deleting removes rows from the table first, then from the
 * service and from every language's translations. Bulk changes turn off item notifications and
 * refresh the view once at the end, and duplicate keys are reported through the ITableValidator
 * contract.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using Cognex.Designer.Controls.Validation;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.ProjectLocalization.Internal;
using Cognex.Designer.ProjectLocalization.Internal.CustomLanguage;
using Cognex.Designer.ProjectLocalization.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.ProjectLocalization.IDE.ViewModel
{
	/// <summary>
	/// As an ITableValidator, it supplies the cross-row errors that single-row validation cannot
	/// see, namely a key that is used twice.
	/// </summary>
	internal class LocalizationTableViewModel : NotificationObject, ITableValidator
	{
		private static readonly ILogger _logger = LogManager.GetLogger(typeof(LocalizationTableViewModel));
		private readonly IBackgroundWaiter _backgroundWaiter;
		private readonly IProjectLocalizationService _localizationService;
		private readonly ITranslationsProvider _translationsProvider;
		private readonly CollectionValidator _collectionValidator;
		private readonly LocalizationItemCollection _localizationItems;
		private readonly ICollectionView _localizationItemsCollection;
		private bool _isEditing;
		private string _selectedLanguage;
		private System.Collections.ObjectModel.ObservableCollection<object> _selectedLocalizationItems;
		private LocalizationItemViewModel _selectedLocalizationItem;

		/// <summary>
		/// Set from outside this class; the IsEditing setter reads it.
		/// </summary>
		public bool IsValid { get; set; }

		/// <summary>
		/// The count's change notice comes only from OnLocalizationCollectionChanged, which is
		/// detached while ReloadTableFromService rebuilds the rows.
		/// </summary>
		public int LocalizationItemCount => LocalizationItems.Count;

		public bool IsNoLanguageSelected => string.IsNullOrEmpty(SelectedLanguage);

		public System.Collections.IEnumerable ContextMenuItems { get; set; }

		public bool IsEditing
		{
			get
			{
				return _isEditing;
			}
			set
			{
				// While the table is invalid but the selected row itself is valid, every request
				// is treated as leaving edit mode, as the table view cancels each edit while the
				// table has an error, such as a duplicate key.
				if (!IsValid && SelectedLocalizationItem != null && SelectedLocalizationItem.IsValid)
				{
					value = false;
				}
				if (_isEditing != value)
				{
					_isEditing = value;
					OnIsEditingChanged();
				}
			}
		}

		public LocalizationItemCollection LocalizationItems => _localizationItems;

		public ICollectionView LocalizationItemsCollection => _localizationItemsCollection;

		/// <summary>
		/// Unlike SelectedLocalizationItems, setting this raises no change notice.
		/// </summary>
		public LocalizationItemViewModel SelectedLocalizationItem
		{
			get { return _selectedLocalizationItem; }
			set { _selectedLocalizationItem = value; }
		}

		public System.Collections.ObjectModel.ObservableCollection<object> SelectedLocalizationItems
		{
			get { return _selectedLocalizationItems; }
			set
			{
				_selectedLocalizationItems = value;
				OnPropertyChanged(nameof(SelectedLocalizationItems));
			}
		}

		public string SelectedLanguage
		{
			get
			{
				return _selectedLanguage;
			}
			set
			{
				// Dependent properties are notified, then the translation column is reloaded for
				// the new value, even when it is null or empty.
				_selectedLanguage = value;
				OnPropertyChanged(nameof(IsNoLanguageSelected));
				OnPropertyChanged(nameof(TranslationHeader));
				OnPropertyChanged(nameof(SelectedLanguage));
				UpdateTranslationColumn();
			}
		}

		public string TranslationHeader
		{
			get
			{
				// For the language "fr", the header is the Resources.Translation text followed by
				// " (fr)".
				if (IsNoLanguageSelected)
				{
					return Resources.Translation;
				}
				var stringBuilder = new StringBuilder(Resources.Translation);
				stringBuilder.Append($" ({SelectedLanguage})");

				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Rows are removed from the table first and sorted into two lists: rows whose key no
		/// longer appears in the table, and rows that share their key with a remaining row. The
		/// service is then updated from those lists. Selection moves to the row now at the lowest
		/// removed position, or to the last row. For example, deleting indices 1 and 3 of 5 rows
		/// selects the new row 1, and deleting index 4 of 5 selects index 3.
		/// </summary>
		public void DeleteSelectedItems()
		{
			using (_backgroundWaiter.Wait(Resources.DeletingTranslationsPleaseWait))
			{
				var list = new List<LocalizationItemViewModel>();
				var list2 = new List<LocalizationItemViewModel>();
				var num = LocalizationItemCount;
				LocalizationItems.DisablePropertyChanged();
				if (SelectedLocalizationItems != null && SelectedLocalizationItems.Any())
				{
					// The loop runs over a copy, so changes to the selection while rows are being
					// removed do not disturb the enumeration.
					var array = new object[SelectedLocalizationItems.Count];
					SelectedLocalizationItems.CopyTo(array, 0);
					try
					{
						// Validation stays off for the whole batch and is turned back on in the
						// finally block, even when a removal throws.
						_collectionValidator.SuspendValidation();
						foreach (var localizationItemViewModel in array.OfType<LocalizationItemViewModel>())
						{
							// Each IndexOf is taken after the earlier removals, and the minimum
							// still gives the first position affected.
							num = Math.Min(num, LocalizationItems.IndexOf(localizationItemViewModel));
							RemoveFromTable(localizationItemViewModel, ref list, ref list2);
						}
					}
					finally
					{
						_collectionValidator.ResumeValidation();
					}
				}
				else if (SelectedLocalizationItem != null)
				{
					num = LocalizationItems.IndexOf(SelectedLocalizationItem);
					RemoveFromTable(SelectedLocalizationItem, ref list, ref list2);
				}
				LocalizationItems.EnablePropertyChanged();
				LocalizationItemsCollection.Refresh();
				// The service is updated only after the table and its view have settled.
				RemoveFromService(list, list2);
				SelectedLocalizationItems?.Clear();
				if (LocalizationItemCount > 0)
				{
					SelectedLocalizationItem = ((LocalizationItemCount > num) ? LocalizationItems[num] : LocalizationItems[LocalizationItemCount - 1]);
					SelectedLocalizationItems?.Add(SelectedLocalizationItem);
				}
			}
		}

		/// <summary>
		/// Rows are compared by reference, so the row itself does not count as its own duplicate.
		/// Keys are compared with AreKeysEqual. At most one error is yielded per row.
		/// </summary>
		public IEnumerable<TableError> GetTableLevelErrors(ValidatedRow row, System.Collections.IEnumerable parentCollection)
		{
			var localizationItem = row as LocalizationItemViewModel;
			if (parentCollection.Cast<LocalizationItemViewModel>().Any(x => x != localizationItem && LocalizationHelper.AreKeysEqual(x.Key, localizationItem?.Key)))
			{
				yield return new TableError(Resources.TagNameIsAlreadyInUse, new[] { localizationItem?.Key });
			}
		}

		internal void Clear()
		{
			LocalizationItems.Clear();
		}

		/// <summary>
		/// Each row is checked against the whole collection, so the cost grows with the square of
		/// the row count.
		/// </summary>
		internal bool IsTableHasError()
		{
			return LocalizationItems.Any((LocalizationItemViewModel e) => GetTableLevelErrors(e, LocalizationItems).Any());
		}

		/// <summary>
		/// Order matters. Validation, item notifications and the count handler are turned off
		/// before the rows are rebuilt from the service's default strings. Translations are filled
		/// in next. Then everything is turned back on in reverse order, with a single view refresh.
		/// </summary>
		internal void ReloadTableFromService()
		{
			_collectionValidator.SuspendValidation();
			LocalizationItems.DisablePropertyChanged();
			LocalizationItems.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnLocalizationCollectionChanged);
			using (_backgroundWaiter.Wait(Resources.LoadingPleaseWait))
			{
				// The query is deferred, so the rows are created while ReplaceCollection
				// enumerates it, inside the wait scope.
				var localizationItems = from pair in _localizationService.DefaultLocalizationItems
										select new LocalizationItemViewModel
										{
											Key = pair.Key,
											DefaultString = pair.Value
										};
				ReplaceCollection(localizationItems);
			}
			if (!IsNoLanguageSelected)
			{
				UpdateTranslationColumn();
			}
			_collectionValidator.ResumeValidation();
			LocalizationItems.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnLocalizationCollectionChanged);
			LocalizationItems.EnablePropertyChanged();
			LocalizationItemsCollection.Refresh();
		}

		internal void ReplaceCollection(IEnumerable<LocalizationItemViewModel> localizationItems)
		{
			Clear();
			AddLocalizationItems(localizationItems);
			// Tells the validator that the whole collection was replaced, with no previous
			// collection.
			_collectionValidator.CollectionReplaced(null, LocalizationItems);
		}

		/// <summary>
		/// Every row's value is overwritten without triggering change tracking. Failures are logged
		/// rather than shown. The finally block turns notifications back on and refreshes the view
		/// even after an error.
		/// </summary>
		internal void UpdateTranslationColumn()
		{
			try
			{
				using (_backgroundWaiter.Wait(Resources.UpdatingTranslationColumnPleaseWait))
				{
					LocalizationItems.DisablePropertyChanged();
					var translations = _translationsProvider.GetTranslations(SelectedLanguage);
					foreach (var localizationItemViewModel in LocalizationItems)
					{
						// A row whose key has no translation gets null, so a value from the
						// previous language never remains.
						localizationItemViewModel.SetValueWithoutTrigger(translations.ContainsKey(localizationItemViewModel.Key) ? translations[localizationItemViewModel.Key] : null);
					}
				}
			}
			catch (Exception exception)
			{
				_logger.ErrorException("An unexpected error occurred while updating the translations for the " + SelectedLanguage + " projet language.", exception);
			}
			finally
			{
				LocalizationItems.EnablePropertyChanged();
				LocalizationItemsCollection.Refresh();
			}
		}

		private void AddLocalizationItems(IEnumerable<LocalizationItemViewModel> localizationItems)
		{
			foreach (var localizationItemViewModel in localizationItems)
			{
				LocalizationItems.Add(localizationItemViewModel);
			}
		}

		/// <summary>
		/// Pushes one row's default string to the service. An empty key does nothing. A key the
		/// service lacks is added. An existing key has its value updated. For example, a row
		/// renamed from "A" to "B" while "A" is in the service becomes rename A→B, then update B.
		/// </summary>
		private void Add(LocalizationItemViewModel localizationItemViewModel)
		{
			if (string.IsNullOrEmpty(localizationItemViewModel.Key))
			{
				return;
			}
			if (localizationItemViewModel.HasKeyChanged())
			{
				// For a renamed row whose old key is known to the service, the rename replaces the
				// add, and the default string is written under the new key.
				if (_localizationService.DefaultLocalizationItems.ContainsKey(localizationItemViewModel.LastValidKey))
				{
					_localizationService.RenameLocalizationKey(localizationItemViewModel.LastValidKey, localizationItemViewModel.Key);
					_localizationService.UpdateLocalizationValue(localizationItemViewModel.Key, localizationItemViewModel.DefaultString);
					return;
				}
			}
			if (!_localizationService.DefaultLocalizationItems.ContainsKey(localizationItemViewModel.Key))
			{
				_localizationService.AddLocalizationItem(localizationItemViewModel.Key, localizationItemViewModel.DefaultString);
				return;
			}
			_localizationService.UpdateLocalizationValue(localizationItemViewModel.Key, localizationItemViewModel.DefaultString);
		}

		/// <summary>
		/// Only valid, dirty rows with a key are handled. Each one has its default string pushed
		/// through Add, and its translation is gathered into a dictionary. Old keys of renamed rows
		/// are gathered into a removal list, and both are then sent to the provider for the
		/// selected language.
		/// </summary>
		private void UpdateTranslations()
		{
			var dictionary = new Dictionary<string, string>();
			var list = new List<string>();
			foreach (var localizationItemViewModel in LocalizationItems)
			{
				// IsEditing is read for every row, and while it is true no row is handled.
				if (IsEditing)
				{
					continue;
				}
				if (localizationItemViewModel == null || !localizationItemViewModel.IsValid)
				{
					continue;
				}
				if (!localizationItemViewModel.IsDirty || string.IsNullOrEmpty(localizationItemViewModel.Key))
				{
					continue;
				}
				Add(localizationItemViewModel);
				// A renamed row is also written under its new key, and its old key is queued for
				// removal from the provider, whether or not the value also changed.
				if (localizationItemViewModel.HasValueChanged() && localizationItemViewModel.Value != null && !IsNoLanguageSelected)
				{
					dictionary.Add(localizationItemViewModel.Key, localizationItemViewModel.Value);
					if (localizationItemViewModel.HasKeyChanged() && !string.IsNullOrEmpty(localizationItemViewModel.LastValidKey))
					{
						list.Add(localizationItemViewModel.LastValidKey);
					}
				}
				else if (localizationItemViewModel.HasKeyChanged() && localizationItemViewModel.Value != null && !IsNoLanguageSelected)
				{
					dictionary.Add(localizationItemViewModel.Key, localizationItemViewModel.Value);
					list.Add(localizationItemViewModel.LastValidKey);
				}
			}
			// With no language selected, or no translations gathered, the provider is not called;
			// default strings were already written by Add.
			if (IsNoLanguageSelected || !dictionary.Any())
			{
				return;
			}
			try
			{
				// Old keys are removed before the merge, so a renamed row ends up stored under its
				// new key only. Provider errors are shown to the user in a message box.
				if (list.Any())
				{
					_translationsProvider.RemoveTranslations(list, SelectedLanguage);
				}
				_translationsProvider.MergeTranslations(dictionary, SelectedLanguage);
			}
			catch (Exception ex)
			{
				MessageBoxHelper.ShowError(string.Format(Resources.AnUnexpectedErrorOccurredWhileUpdating, SelectedLanguage, ex.Message), Resources.UpdateTranslationsFailed);
			}
		}

		/// <summary>
		/// The row is removed first, and then the remaining rows are searched. If another row still
		/// uses its key, the row goes into z, because that key must stay in the service; otherwise
		/// it goes into y.
		/// </summary>
		private void RemoveFromTable(LocalizationItemViewModel x, ref List<LocalizationItemViewModel> y, ref List<LocalizationItemViewModel> z)
		{
			LocalizationItems.Remove(x);
			if (LocalizationItems.Any((LocalizationItemViewModel m) => m != x && LocalizationHelper.AreKeysEqual(m.Key, x.Key)))
			{
				z.Add(x);
				return;
			}
			y.Add(x);
		}

		private void OnLocalizationCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// Raised for any change to the collection, so bindings to LocalizationItemCount
			// re-read it.
			OnPropertyChanged("LocalizationItemCount");
		}

		private void OnIsEditingChanged()
		{
			// Only leaving edit mode commits pending edits.
			if (IsEditing)
			{
				return;
			}
			UpdateTranslations();
		}

		/// <summary>
		/// For rows that shared a key, only their old key is removed, and only when it differs from
		/// the current key, because the shared key is still in use. Fully removed rows are removed
		/// under LastValidKey when it is set, otherwise under Key. All collected keys are then
		/// removed from every language's translations.
		/// </summary>
		private void RemoveFromService(List<LocalizationItemViewModel> removedLocalizationItems, List<LocalizationItemViewModel> defaultLocalizationItems)
		{
			var list = new List<string>();

			// Example: rows "A" and "A" (the second renamed from "C"); deleting the second removes
			// "C" from the service and the translations, and keeps "A".
			defaultLocalizationItems.ForEach(delegate (LocalizationItemViewModel duplicate)
			{
				string text = duplicate.LastValidKey;
				if (string.IsNullOrEmpty(text) || LocalizationHelper.AreKeysEqual(duplicate.Key, duplicate.LastValidKey))
				{
					return;
				}
				_localizationService.RemoveLocalizationItem(text);
				list.Add(text);
			});
			if (removedLocalizationItems.Any())
			{
				list.AddRange(from x in removedLocalizationItems
							  select x.LastValidKey ?? x.Key);
				foreach (LocalizationItemViewModel localizationItemViewModel in removedLocalizationItems)
				{
					_localizationService.RemoveLocalizationItem(localizationItemViewModel.LastValidKey ?? localizationItemViewModel.Key);
				}
			}
			// A failure while removing translations is shown to the user, but the remaining rows
			// are still revalidated below.
			try
			{
				RemoveTranslationsForAllLanguages(list);
			}
			catch (Exception ex)
			{
				MessageBoxHelper.ShowError(string.Format(Resources.AnUnexpectedErrorOccurredWhileRemoving, ex.Message), Resources.RemoveTranslationsFailed);
			}
			// A remaining row that had a duplicate is revalidated now that the other row is gone.
			// If it is valid, its default string is written to the service under its key.
			defaultLocalizationItems.ForEach(delegate (LocalizationItemViewModel k)
			{
				LocalizationItemViewModel localizationItemViewModel2 = LocalizationItems.FirstOrDefault((LocalizationItemViewModel m) => LocalizationHelper.AreKeysEqual(m.Key, k.Key));
				if (localizationItemViewModel2 != null)
				{
					localizationItemViewModel2.ManuallyRunValidation();
					if (localizationItemViewModel2.IsValid && localizationItemViewModel2.Key != null)
					{
						_localizationService.UpdateLocalizationValue(localizationItemViewModel2.Key, localizationItemViewModel2.DefaultString);
					}
				}
			});
		}

		private void RemoveTranslationsForAllLanguages(List<string> localizationItemsToRemove)
		{
			// An exception for one language stops the loop for the remaining languages and reaches
			// the caller's catch block.
			foreach (var value in _localizationService.Languages)
			{
				_translationsProvider.RemoveTranslations(localizationItemsToRemove, value);
			}
		}
	}
}
