using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Data;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Documents.Internal
{
	/// <summary>
	/// The class <see cref="T:Cognex.Designer.IDE.Documents.Internal.TagsViewModel" /> is responsible for handling user inputs and interactions to create and deal with
	/// instances of the type <see cref="T:Cognex.Designer.Implementation.Tags.MemoryTag" />.
	/// </summary>
	public class TagsViewModel : NotificationObject
	{
		/// <summary>
		/// Stores all the tags shown by this view model.
		/// </summary>
		private readonly ObservableCollection<MemoryTagViewModel> _tags;

		private object _selectedItem;

		private ObservableCollection<object> _selectedItems = new ObservableCollection<object>();

		private ICollectionView _collectionViewSource;

		private MemoryTagService _service;

		private bool _isEditing;

		private string _filter;

		private IDisposable _disposable;

		private MemoryTagViewModel _cachedTag;

		/// <summary>
		/// Gets the Tags.
		/// </summary>
		public ObservableCollection<MemoryTagViewModel> Tags => _tags;

		/// <summary>
		/// Create a new instance of <see cref="T:Cognex.Designer.IDE.Documents.Internal.TagsViewModel" />.
		/// </summary>
		public TagsViewModel(IEnumerable<MemoryTagViewModel> tags)
		{
			_tags = new ObservableCollection<MemoryTagViewModel>(tags);
			Tags.CollectionChanged += OnCollectionChanged;
		}

		/// <summary>
		/// Handles sync between current 
		/// <see cref="T:Cognex.Designer.IDE.Internal.MemoryTagViewModel" /> and its associated 
		/// <see cref="T:Cognex.Designer.Implementation.Tags.MemoryTag" /> objects.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="T:System.Collections.Specialized.NotifyCollectionChangedEventArgs" /> instance containing the event data.</param>
		private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			base.OnPropertyChanged("TagCount");
			if (e.NewItems != null)
			{
				foreach (MemoryTagViewModel item in e.NewItems.OfType<MemoryTagViewModel>())
				{
					// While a cell edit is in progress the new row is held back and committed when
					// editing ends. Only the latest added row is remembered, so an earlier pending
					// one is replaced.
					if (IsEditing)
					{
						_cachedTag = item;
					}
					else
					{
						StopEdit(item);
					}
				}
			}
			if (e.OldItems == null)
			{
				return;
			}
			foreach (MemoryTagViewModel item2 in e.OldItems.OfType<MemoryTagViewModel>())
			{
				// Only tags that still belong to a store are removed from it; a tag already
				// detached, or never saved, is left alone.
				if (item2.HasModel && ((MemoryTag)(object)item2.Model).Parent != null)
				{
					Service.RemoveChild(item2.Model);
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether [item selected].
		/// </summary>
		public bool IsItemSelected => SelectedItem != null;

		/// <summary>
		/// Gets or sets a value indicating whether this instance is editing.
		/// </summary>
		public bool IsEditing
		{
			get
			{
				return _isEditing;
			}
			set
			{
				_isEditing = value;
				// Turning editing off commits the row held back during the edit.
				StopEdit();
			}
		}

		/// <summary>
		/// Stops the tag edition.
		/// </summary>
		private void StopEdit()
		{
			if (IsEditing)
			{
				return;
			}
			StopEdit(_cachedTag);
			_cachedTag = null;
		}

		/// <summary>
		/// Stops <see cref="T:Cognex.Designer.IDE.Internal.MemoryTagViewModel" /> edition.
		/// </summary>
		/// <param name="tagViewModel">The tag being edited.</param>
		private void StopEdit(MemoryTagViewModel tagViewModel)
		{
			if (IsEditing)
			{
				return;
			}
			if (tagViewModel == null)
			{
				return;
			}
			try
			{
				// A row with no model yet gets one created and added to the store before its other
				// changes are applied.
				if (!tagViewModel.HasModel)
				{
					MemoryTag created = (MemoryTag)tagViewModel.CreateOrUpdateObject();
					Service.AddChild(created);
				}
				if (tagViewModel.HasChanged)
				{
					MemoryTag obj2 = (MemoryTag)tagViewModel.CreateOrUpdateObject();
					// A changed row is added again only when its model is not among the store's
					// children.
					if (!((ProjectComponentContainer)Service).ChildComponents.Contains((MemoryTag)(object)tagViewModel.Model))
					{
						Service.AddChild(obj2);
					}
				}
				if (tagViewModel.HasNameChanged || tagViewModel.HasChanged)
				{
					tagViewModel.CreateOrUpdateObject();
				}
				// Any exception in this block is reported to the user; a failed commit leaves the
				// row in the list without a connected model.
				SaveExtensions(tagViewModel);
				((MemoryTag)(object)tagViewModel.Model).Connect();
			}
			catch (Exception ex)
			{
				MessageBoxHelper.ShowError(ex.Message, Resources.Error);
			}
		}

		/// <summary>
		/// Saves the extensions of the given tag.
		/// </summary>
		/// <param name="tagViewModel">The tag.</param>
		private void SaveExtensions(MemoryTagViewModel tagViewModel)
		{
			tagViewModel.SaveExtensions();
		}

		/// <summary>
		/// Gets or sets the filter.
		/// </summary>
		public string Filter
		{
			get
			{
				return _filter;
			}
			set
			{
				// Only a real change rebuilds the view's filter.
				if (!(_filter == value))
				{
					_filter = value;
					ApplyTagFilter(_filter);
					base.OnPropertyChanged("Filter");
				}
			}
		}

		/// <summary>
		/// Applies <see cref="P:Cognex.Designer.IDE.Documents.Internal.TagsViewModel.Filter" />.
		/// </summary>
		/// <param name="filter">The filter.</param>
		private void ApplyTagFilter(string filter)
		{
			TagsCollection.Filter = item =>
			{
				MemoryTagViewModel tag = item as MemoryTagViewModel;
				if (tag == null || string.IsNullOrWhiteSpace(tag.Name))
				{
					return true;
				}
				// Rows without a name are always shown so new, unnamed rows do not disappear while
				// a filter is active. The match is a case-insensitive substring.
				return filter == null || tag.Name.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0;
			};
		}

		/// <summary>
		/// Gets the tags collection.
		/// </summary>
		public ICollectionView TagsCollection
		{
			get
			{
				if (_collectionViewSource == null)
				{
					// Uses the shared default view of Tags, so sorting and filtering here affect
					// every binding to that collection.
					_collectionViewSource = CollectionViewSource.GetDefaultView(Tags);
				}
				return _collectionViewSource;
			}
		}

		/// <summary>
		/// Gets the tags count.
		/// </summary>
		public int TagCount => Tags.Count;

		/// <summary>
		/// Gets or sets the selected item in the explorer
		/// </summary>
		public object SelectedItem
		{
			get
			{
				return _selectedItem;
			}
			set
			{
				UpdateSelection(value);
			}
		}

		/// <summary>
		/// Gets or sets the selected <see cref="T:Cognex.Designer.IDE.Internal.MemoryTagViewModel" />
		/// </summary>
		public MemoryTagViewModel SelectedTag
		{
			get
			{
				return _selectedItem as MemoryTagViewModel;
			}
			set
			{
				UpdateSelection(value);
			}
		}

		/// <summary>
		/// Gets or sets the selected items in the explorer
		/// </summary>
		public ObservableCollection<object> SelectedItems
		{
			get
			{
				return _selectedItems;
			}
			set
			{
				// A null assignment becomes an empty collection, so callers can always enumerate
				// SelectedItems.
				_selectedItems = value ?? new ObservableCollection<object>();
				base.OnPropertyChanged("SelectedItems");
			}
		}

		/// <summary>
		/// Gets or set if there are any items to delete.
		/// </summary>
		public bool CanDelete { get; set; }

		/// <summary>
		/// Gets or sets the Service.
		/// </summary>
		public MemoryTagService Service
		{
			get
			{
				return _service;
			}
			set
			{
				if (_service == value)
				{
					return;
				}
				// Ends the subscription to the previous store before switching, so its change
				// events no longer reach this list.
				if (_disposable != null)
				{
					_disposable.Dispose();
				}
				_service = value;
				if (_service != null)
				{
					// The list starts sorted by name; later store additions keep that order by
					// ordinal insertion.
					ReplaceCollection(from t in _service.GetAll<MemoryTag>()
						orderby t.Name
						select new MemoryTagViewModel(t));
					// Service events are collected in 100 ms windows and replayed on the
					// dispatcher thread, so a burst of store changes updates the list once per
					// window. The buffered list may be empty, which OnServiceCollectionBuffered
					// skips.
					_disposable = Observable.FromEventPattern<NotifyCollectionChangedEventHandler, NotifyCollectionChangedEventArgs>(AddServiceHandler, RemoveServiceHandler)
						.Buffer(TimeSpan.FromMilliseconds(100.0))
						.ObserveOnDispatcher()
						.Subscribe(OnServiceCollectionBuffered);
				}
				else
				{
					Clear();
				}
			}
		}

		/// <summary>
		/// Synchronizes this instance with <see cref="P:Cognex.Designer.IDE.Documents.Internal.TagsViewModel.Service" />.
		/// </summary>
		/// <param name="eventPatterns">The event patterns.</param>
		private void OnServiceCollectionChanged(IEnumerable<EventPattern<NotifyCollectionChangedEventArgs>> eventPatterns)
		{
			if (Service == null)
			{
				return;
			}
			foreach (EventPattern<NotifyCollectionChangedEventArgs> eventPattern in eventPatterns)
			{
				NotifyCollectionChangedEventArgs eventArgs = eventPattern.EventArgs;
				if (eventArgs.Action == NotifyCollectionChangedAction.Add)
				{
					{
						foreach (MemoryTag item in eventArgs.NewItems.OfType<MemoryTag>())
						{
							// Tags added through this view model are already in the list when the
							// store raises Add, so a name match skips them instead of adding a
							// second row.
							if (FindMemoryTagViewModelByName(item.Name) != null)
							{
								continue;
							}
							// Defaults to the end; the first tag whose model name sorts after the
							// new name ordinally takes its place. For example, inserting "B" into
							// [A, C] gives index 1.
							int num = TagCount;
							for (int i = 0; i < TagCount; i++)
							{
								if (string.CompareOrdinal(Tags[i].ModelName, item.Name) > 0)
								{
									num = i;
									break;
								}
							}
							Tags.Insert(num, new MemoryTagViewModel(item));
						}
						continue;
					}
				}
				if (eventArgs.Action != NotifyCollectionChangedAction.Remove)
				{
					continue;
				}
				foreach (MemoryTag item2 in eventArgs.OldItems.OfType<MemoryTag>())
				{
					// Matching is by name, so if two rows share a name only the first one is
					// removed.
					MemoryTagViewModel memoryTagViewModel = FindMemoryTagViewModelByName(item2.Name);
					if (memoryTagViewModel != null)
					{
						Tags.Remove(memoryTagViewModel);
					}
				}
			}
		}

		/// <summary>
		/// Finds a <see cref="T:Cognex.Designer.IDE.Internal.MemoryTagViewModel" /> by a naming.
		/// </summary>
		/// <param name="name">The tag name.</param>
		/// <returns>The found <see cref="T:Cognex.Designer.IDE.Internal.MemoryTagViewModel" />, or null if not present in the view.</returns>
		private MemoryTagViewModel FindMemoryTagViewModelByName(string name)
		{
			return Tags.FirstOrDefault((MemoryTagViewModel vm) => vm.ModelName.Equals(name));
		}

		/// <summary>
		/// Asks the user for confirmation and deletes the selected items in the explorer.
		/// </summary>
		private void ConfirmAndDeleteSelected()
		{
			MessageBoxResult messageBoxResult = MessageBoxResult.None;
			// More than one item uses the plural question. One selected tag uses the singular
			// form, unless SelectedItems is empty. With nothing selected no question is asked and
			// nothing is deleted.
			if (SelectedItems.Count > 1)
			{
				messageBoxResult = MessageBoxHelper.ShowQuestion(Resources.AreYouSureYouWishToDeleteTheHighlightedItems, Resources.ConfirmDelete);
			}
			else if (SelectedTag != null)
			{
				string messageBoxText = (SelectedItems.Count == 1) ? Resources.AreYouSureYouWishToDeleteTheHighlightedItem : Resources.AreYouSureYouWishToDeleteTheHighlightedItems;
				messageBoxResult = MessageBoxHelper.ShowQuestion(messageBoxText, Resources.ConfirmDelete);
			}
			if (messageBoxResult != MessageBoxResult.Yes)
			{
				return;
			}
			// The selection is copied first because removing rows can change SelectedItems while
			// it is being enumerated.
			object[] array = new object[SelectedItems.Count];
			SelectedItems.CopyTo(array, 0);
			// After deletion the row now at the old index is selected, or the last row if that
			// index is past the end; with no rows left the selection becomes null.
			int num = Tags.IndexOf(SelectedTag);
			foreach (MemoryTagViewModel item in array.OfType<MemoryTagViewModel>())
			{
				Tags.Remove(item);
			}
			if (TagCount > num)
			{
				SelectedItem = Tags[num];
			}
			else
			{
				SelectedItem = Tags.LastOrDefault();
			}
		}

		/// <summary>
		/// Uptades the <see cref="P:Cognex.Designer.IDE.Documents.Internal.TagsViewModel.SelectedItem" /> property
		/// </summary>
		/// <param name="selectedItem">The selected tag.</param>
		private void UpdateSelection(object selectedItem)
		{
			// Every single-item selection replaces the multi-selection with just that item, or
			// clears it when the item is null.
			_selectedItems.Clear();
			if (selectedItem != null)
			{
				_selectedItems.Add(selectedItem);
			}
			_selectedItem = selectedItem;
			base.OnPropertyChanged("SelectedItems");
			base.OnPropertyChanged("SelectedItem");
			base.OnPropertyChanged("IsItemSelected");
		}

		/// <summary>
		/// Replaces all tags with items.
		/// </summary>
		/// <param name="items">The items.</param>
		public void ReplaceCollection(IEnumerable<MemoryTagViewModel> items)
		{
			Clear();
			AddItems(items);
		}

		/// <summary>
		/// Adds the items to the tags.
		/// </summary>
		/// <param name="items">The items.</param>
		private void AddItems(IEnumerable<MemoryTagViewModel> items)
		{
			foreach (MemoryTagViewModel item in items)
			{
				Tags.Add(item);
			}
		}

		/// <summary>
		/// Clears all tags.
		/// </summary>
		public void Clear()
		{
			Tags.Clear();
		}

		/// <summary>
		/// Reloads all tags.
		/// </summary>
		public void ReloadCollection()
		{
			// The query is materialised before the list is cleared, so it runs against the store
			// only once.
			ReplaceCollection((from t in ((ProjectComponentContainer)Service).GetAll<MemoryTag>()
				orderby t.Name
				select new MemoryTagViewModel(t)).ToList());
		}

		/// <summary>
		/// Called when [subject updated].
		/// </summary>
		/// <param name="isValid">Whether the validation succeeded.</param>
		/// <param name="vm">The vm.</param>
		public virtual void OnValidationCompleted(bool isValid, MemoryTagViewModel vm = null)
		{
			// Without an explicit row, the currently selected tag is committed; a failed
			// validation commits nothing.
			vm = vm ?? SelectedTag;
			if (isValid)
			{
				if (vm != null)
				{
					StopEdit(vm);
				}
			}
		}

		/// <summary>
		/// Deletes the selected items from the collection.
		/// </summary>
		public void DeleteSelected()
		{
			if (SelectedItems != null && SelectedItems.Any())
			{
				// The handler is detached while removing so the per-item removals do not each
				// trigger a store update; the store removals are done here, and a single Remove
				// notification is raised afterwards.
				Tags.CollectionChanged -= OnCollectionChanged;
				List<MemoryTagViewModel> list = new List<MemoryTagViewModel>();
				foreach (MemoryTagViewModel item in SelectedItems.OfType<MemoryTagViewModel>().ToList())
				{
					Tags.Remove(item);
					try
					{
						if (item.HasModel)
						{
							Service.RemoveChild(item.Model);
						}
					}
					catch (KeyNotFoundException)
					{
					}
					list.Add(item);
				}
				base.OnPropertyChanged("TagCount");
				Tags.CollectionChanged += OnCollectionChanged;
				// By now the models have no parent, so this call removes nothing more from the
				// store and mainly updates the count.
				OnCollectionChanged(Tags, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, list));
				SelectedItems.Clear();
			}
			else
			{
				if (SelectedTag == null)
				{
					return;
				}
				Tags.Remove(SelectedTag);
				SelectedTag = null;
			}
		}

		/// <summary>
		/// Duplicates the selected items in the collection.
		/// </summary>
		public void DuplicateSelected()
		{
			List<MemoryTagViewModel> list = null;
			if (SelectedItems != null && SelectedItems.Any())
			{
				list = new List<MemoryTagViewModel>();
				// Seeded with the store's names and grown with each new clone, so duplicating
				// several items in one pass never produces the same name twice.
				HashSet<string> existingNames = new HashSet<string>(((ProjectComponentContainer)Service).ChildComponents.Select((IProjectComponent t) => (string)t.Name));
				// Without the handler, each inserted clone would be committed one at a time; a
				// single Add notification after the loop commits them all, or caches them while
				// editing.
				Tags.CollectionChanged -= OnCollectionChanged;
				foreach (MemoryTagViewModel item in SelectedItems.OfType<MemoryTagViewModel>().ToList())
				{
					int index = Tags.IndexOf(item);
					MemoryTagViewModel memoryTagViewModel = CloneMemoryTag(item, existingNames);
					// The clone goes directly below its source.
					Tags.Insert(index + 1, memoryTagViewModel);
					existingNames.Add(memoryTagViewModel.Name);
					list.Add(memoryTagViewModel);
				}
				Tags.CollectionChanged += OnCollectionChanged;
				OnCollectionChanged(Tags, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, list));
			}
			else
			{
				if (SelectedTag == null)
				{
					return;
				}
				// A single selected tag is cloned against the store's current names only.
				MemoryTagViewModel item2 = CloneMemoryTag(SelectedTag, ((ProjectComponentContainer)Service).ChildComponents.Select((IProjectComponent t) => t.Name).ToList());
				Tags.Insert(Tags.IndexOf(SelectedTag) + 1, item2);
			}
		}

		/// <summary>
		/// Clones the given tag.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="existingNames">The existing names.</param>
		/// <returns>The cloned tag.</returns>
		private MemoryTagViewModel CloneMemoryTag(MemoryTagViewModel source, IEnumerable<string> existingNames)
		{
			MemoryTagViewModel memoryTagViewModel = source.Clone();
			// Picks a name based on the source's that is not already in existingNames.
			string name = ObjectRegister.GenerateUniqueName(memoryTagViewModel.Name, existingNames, false);
			memoryTagViewModel.Name = name;
			return memoryTagViewModel;
		}

		/// <summary>
		/// Gets the context menu items.
		/// </summary>
		public IEnumerable ContextMenuItems => ContextMenuProvider.CreateMenuItems(SelectedItems.OfType<MemoryTagViewModel>().Where((MemoryTagViewModel vm) => vm.HasModel).Select((MemoryTagViewModel vm) => new SubjectNodeWrapper(vm.Model)).OfType<IBaseNode>().ToArray());

		private void AddServiceHandler(NotifyCollectionChangedEventHandler handler)
		{
			_service.CollectionChanged += handler;
		}

		private void RemoveServiceHandler(NotifyCollectionChangedEventHandler handler)
		{
			// The subscription may be disposed after the service has already been cleared, so a
			// null check is needed here.
			if (_service != null)
			{
				_service.CollectionChanged -= handler;
			}
		}

		private void OnServiceCollectionBuffered(IList<EventPattern<NotifyCollectionChangedEventArgs>> eventPatterns)
		{
			if (eventPatterns.Count > 0)
			{
				OnServiceCollectionChanged(eventPatterns);
			}
		}
	}
}
