/*
 * Keeps an observable list of memory-tag view models in step with a MemoryTagService, in both
 * directions. Setting Service rebuilds the list from the service's tags sorted by name, and
 * subscribes to the service's collection changes; these are batched every 100 ms and replayed on
 * the dispatcher to insert or remove view models. Changes made to Tags flow the other way through
 * OnCollectionChanged: added view models are stored into the service, or held back while IsEditing
 * is true, and removed ones are detached from it. Selection, name filtering, deletion and
 * duplication all act on Tags and rely on that handler to reach the service.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Data;

namespace Cognex.Designer.IDE.Documents.Internal
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
    public class TagsViewModel : NotificationObject
    {
        private readonly ObservableCollection<MemoryTagViewModel> _tags;
        private object _selectedItem;
        private ObservableCollection<object> _selectedItems = new ObservableCollection<object>();
        private ICollectionView _tagsCollection;
        private MemoryTagService _service;
        private bool _isEditing;
        private string _filter;
        private IDisposable _observable;
        /// <summary>
        /// Holds a single slot: each tag added while IsEditing is true replaces the one held before
        /// it, and CommitPendingTag stores whatever is held once editing ends.
        /// </summary>
        private MemoryTagViewModel _pendingTag;

        /// <summary>
        /// Gets the tags.
        /// </summary>
        /// <value>The tags.</value>
        public ObservableCollection<MemoryTagViewModel> Tags => _tags;

        /// <summary>
        /// Initializes a new instance of the <see cref="TagsViewModel"/> class.
        /// </summary>
        /// <param name="tags">The tags.</param>
        public TagsViewModel(IEnumerable<MemoryTagViewModel> tags)
        {
            _tags = new ObservableCollection<MemoryTagViewModel>(tags);
            // Every later change to Tags passes through this handler, including those made by
            // ReplaceCollection. Tags.Clear raises a Reset with no OldItems, so clearing the list
            // does not remove anything from the service.
            Tags.CollectionChanged += OnCollectionChanged;
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Raised before the early return below, so the bound count also refreshes on Reset and
            // Move, which carry no removed items.
            OnPropertyChanged(nameof(TagCount));

            if (e.NewItems != null)
            {
                foreach (var tag in e.NewItems.OfType<MemoryTagViewModel>())
                {
                    // A tag that is still being edited is not stored yet; it is stored when
                    // IsEditing turns false.
                    if (IsEditing)
                    {
                        _pendingTag = tag;
                    }
                    else
                    {
                        StoreTag(tag);
                    }
                }
            }

            if (e.OldItems == null)
            {
                return;
            }

            foreach (var tagVm in e.OldItems.OfType<MemoryTagViewModel>())
            {
                // Only models that exist and still have a parent are removed. A view model that
                // never got a model has nothing to remove from the service.
                if (tagVm.HasModel && tagVm.Model.Parent != null)
                {
                    _service.RemoveChild(tagVm.Model);
                }
            }
        }

        /// <summary>
        /// Gets whether an item is currently selected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if an item is selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsItemSelected => SelectedItem != null;

        /// <summary>
        /// Gets or sets if the user is editing a tag.
        /// </summary>
        public bool IsEditing
        {
            get => _isEditing;
            set
            {
                _isEditing = value;
                // Setting true makes CommitPendingTag return at once. Setting false stores the
                // held tag, if there is one.
                CommitPendingTag();
            }
        }

        private void CommitPendingTag()
        {
            if (IsEditing)
            {
                return;
            }

            // StoreTag ignores null, so committing when nothing is pending does nothing.
            StoreTag(_pendingTag);
            _pendingTag = null;
        }

        private void StoreTag(MemoryTagViewModel vm)
        {
            if (IsEditing || vm == null)
            {
                return;
            }

            // Up to three steps run in order. A view model without a model gets one created and
            // added. A changed view model is updated and added again if its model is missing from
            // the service's children. A name change or other change updates the model once more.
            // Then the extensions are saved and the model connected. Any exception skips the
            // remaining steps and is not passed to the caller.
            try
            {
                if (!vm.HasModel)
                {
                    var tag = vm.CreateOrUpdateObject();
                    _service.AddChild(tag);
                }

                if (vm.HasChanged)
                {
                    var tag = vm.CreateOrUpdateObject();
                    if (!_service.ChildComponents.Contains(vm.Model))
                    {
                        _service.AddChild(tag);
                    }
                }

                if (vm.HasNameChanged || vm.HasChanged)
                {
                    vm.CreateOrUpdateObject();
                }

                StoreExtensions(vm);
                vm.Model.Connect();
            }
            catch (Exception)
            { }
        }

        private void StoreExtensions(MemoryTagViewModel vm)
        {
            vm.SaveExtensions();
        }

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        /// <value>The filter.</value>
        public string Filter
        {
            get => _filter;
            set
            {
                if (_filter == value)
                {
                    return;
                }

                // The predicate is rebuilt for each new value, and the lambda captures that value.
                _filter = value;
                AddTypeFilter(_filter);
                OnPropertyChanged(nameof(Filter));
            }
        }

        private void AddTypeFilter(string type)
        {
            // Assigning Filter on the collection view makes WPF re-evaluate every item at once.
            // Items that are not tag view models always pass.
            TagsCollection.Filter = item =>
            {
                if (!(item is MemoryTagViewModel tag))
                {
                    return true;
                }

                // Tags with a blank name always stay visible, whatever the filter text.
                if (string.IsNullOrWhiteSpace(tag.Name))
                {
                    return true;
                }

                // Matching is by substring and ignores case. For example, the filter "temp" keeps
                // a tag named "MaxTemp". A null filter keeps every tag.
                return type == null || tag.Name.IndexOf(type, StringComparison.OrdinalIgnoreCase) >= 0;
            };
        }

        /// <summary>
        /// Gets the tags collection.
        /// </summary>
        /// <value>The tags collection.</value>
        public ICollectionView TagsCollection
        {
            get
            {
                if (_tagsCollection == null)
                {
                    // GetDefaultView returns the same view for the same source, so the filter
                    // applies to every control bound to Tags through its default view.
                    _tagsCollection = CollectionViewSource.GetDefaultView(Tags);
                }

                return _tagsCollection;
            }
        }

        public int TagCount => Tags.Count;

        /// <summary>
        /// Gets or sets the selected node.
        /// </summary>
        /// <value>The selected node.</value>
        public object SelectedItem
        {
            get => _selectedItem;
            set => SetSelectedItem(value);
        }

        public MemoryTagViewModel SelectedTag
        {
            get
            {
                if (_selectedItem is MemoryTagViewModel)
                {
                    return _selectedItem as MemoryTagViewModel;
                }

                return null;
            }
            set
            {
                SelectedItem = value;
            }
        }

        public ObservableCollection<object> SelectedItems
        {
            get => _selectedItems;
            set
            {
                // Null is replaced with an empty collection, so members that read
                // SelectedItems.Count do not meet a null.
                _selectedItems = value ?? new ObservableCollection<object>();
                OnPropertyChanged(nameof(SelectedItems));
            }
        }

        public bool CanDelete { get; set; }

        public MemoryTagService Service
        {
            get => _service;
            set
            {
                if (_service != value)
                {
                    // The old subscription is disposed before _service is reassigned. Its
                    // unsubscribe lambda reads _service, so at that moment the field must still
                    // point to the old service.
                    _observable?.Dispose();

                    if ((_service = value) != null)
                    {
                        // Adding each view model raises an Add on Tags, so OnCollectionChanged
                        // passes every loaded tag to StoreTag.
                        ReplaceCollection(_service.GetAll<MemoryTag>().OrderBy(m => m.Name).Select(p => new MemoryTagViewModel(p)));
                        // Buffer gathers the service events of each 100 ms window into one list.
                        // ObserveOnDispatcher delivers that list on the UI thread, where Tags is
                        // bound.
                        _observable = Observable.FromEventPattern<NotifyCollectionChangedEventHandler, NotifyCollectionChangedEventArgs>(
                            (h) => _service.CollectionChanged += h,
                            (h) =>
                            {
                                if (_service != null)
                                {
                                    _service.CollectionChanged -= h;
                                }
                            })
                            .Buffer(TimeSpan.FromMilliseconds(100))
                            .ObserveOnDispatcher()
                            .Subscribe(evs =>
                            {
                                // Buffer emits a list at every interval even when no event
                                // arrived, so empty batches are skipped.
                                if (evs.Count > 0)
                                {
                                    UpdateModelCollection(evs);
                                }
                            });
                        return;
                    }

                    // Setting null leaves an empty list, with the old subscription already
                    // disposed.
                    Clear();
                }
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Reactive.Linq.Observable.Subscribe<System.Collections.Generic.IList`1<System.Reactive.EventPattern`1<System.Collections.Specialized.NotifyCollectionChangedEventArgs>>>(System.Reactive.Linq.IObservable`1<System.Collections.Generic.IList`1<System.Reactive.EventPattern`1<System.Collections.Specialized.NotifyCollectionChangedEventArgs>>,System.Action`1<System.Collections.Generic.IList`1<System.Reactive.EventPattern`1<System.Collections.Specialized.NotifyCollectionChangedEventArgs>>>)", Justification = "Observer Pattern")]
        private void UpdateModelCollection(IEnumerable<EventPattern<NotifyCollectionChangedEventArgs>> evs)
        {
            if (_service == null)
            {
                return;
            }

            foreach (var evp in evs)
            {
                var ev = evp.EventArgs;
                if (ev.Action == NotifyCollectionChangedAction.Add)
                {
                    foreach (var v in ev.NewItems.OfType<MemoryTag>())
                    {
                        // Names that are already listed are skipped, so a tag that this view model
                        // added to the service is not inserted a second time.
                        if (FindTagByName(v.Name) == null)
                        {
                            var newTagIndex = TagCount;
                            // Finds the first row whose model name sorts after the new name by
                            // ordinal comparison. For rows "A" and "C", the new tag "B" goes in at
                            // index 1. If no row sorts after it, it is appended.
                            for (var i = 0; i < TagCount; i++)
                            {
                                if (string.CompareOrdinal(Tags[i].ModelName, v.Name) > 0)
                                {
                                    newTagIndex = i;
                                    break;
                                }
                            }
                            Tags.Insert(newTagIndex, new MemoryTagViewModel(v));
                        }
                    }

                    continue;
                }

                // Remove events delete the row with the same model name. Other actions, such as
                // Reset, are ignored.
                if (ev.Action == NotifyCollectionChangedAction.Remove)
                {
                    foreach (var v in ev.OldItems.OfType<MemoryTag>())
                    {
                        var tagToDelete = FindTagByName(v.Name);
                        if (tagToDelete != null)
                        {
                            Tags.Remove(tagToDelete);
                        }
                    }
                }
            }
        }

        private MemoryTagViewModel FindTagByName(string name)
        {
            // The comparison is case-sensitive, so "Tag" and "tag" are treated as different tags.
            return Tags.FirstOrDefault(vm => vm.ModelName.Equals(name));
        }

        private void ConfirmAndDeleteSelected()
        {
            var result = MessageBoxResult.None;
            // A multi-selection gets the plural question. With a single tag selected, the singular
            // text is used only when exactly one item is in SelectedItems.
            if (SelectedItems.Count > 1)
            {
                result = MessageBoxHelper.ShowQuestion(Resources.AreYouSureYouWishToDeleteTheHighlightedItems, Resources.ConfirmDelete);
            }
            else if (SelectedTag != null)
            {
                var confirmation = SelectedItems.Count == 1 ? Resources.AreYouSureYouWishToDeleteTheHighlightedItem : Resources.AreYouSureYouWishToDeleteTheHighlightedItems;
                result = MessageBoxHelper.ShowQuestion(confirmation, Resources.ConfirmDelete);
            }

            if (result == MessageBoxResult.Yes)
            {
                var items = new object[SelectedItems.Count];
                SelectedItems.CopyTo(items, 0);
                // The index is taken before removal, so that after deleting the row at index 2 of
                // 5 the row that moved into index 2 becomes selected. If the removed rows were at
                // the end, the last remaining row is selected instead.
                var index = Tags.IndexOf(SelectedTag);
                foreach (var e in items.OfType<MemoryTagViewModel>())
                {
                    Tags.Remove(e);
                }

                if (TagCount > index)
                {
                    SelectedItem = Tags[index];
                }
                else
                {
                    SelectedItem = Tags.LastOrDefault();
                }
            }
        }

        private void SetSelectedItem(object value)
        {
            // Selecting a single item reduces the multi-selection to that item alone, or to
            // nothing when the value is null.
            SelectedItems.Clear();
            if (value != null)
            {
                SelectedItems.Add(value);
            }

            _selectedItem = value;
            OnPropertyChanged(nameof(SelectedItems));
            OnPropertyChanged(nameof(SelectedItem));
            OnPropertyChanged(nameof(SelectedTag));
        }

        public void ReplaceCollection(IEnumerable<MemoryTagViewModel> items)
        {
            Clear();
            AddItems(items);
        }

        private void AddItems(IEnumerable<MemoryTagViewModel> items)
        {
            foreach (var vm in items)
            {
                Tags.Add(vm);
            }
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            Tags.Clear();
        }

        /// <summary>
        /// Reloads the collection.
        /// </summary>
        public void ReloadCollection()
        {
            // The query is materialized before ReplaceCollection clears the list.
            var items = _service.GetAll<MemoryTag>().OrderBy(tag => tag.Name).Select(tag => new MemoryTagViewModel(tag)).ToList();
            ReplaceCollection(items);
        }

        public virtual void OnValidationCompleted(bool isValid, MemoryTagViewModel vm)
        {
            // A null view model falls back to the selected tag. Only results that passed
            // validation are stored.
            var nvm = vm;
            if (vm == null)
            {
                nvm = SelectedTag;
            }

            vm = nvm;
            if (isValid)
            {
                if (vm == null)
                {
                    return;
                }

                StoreTag(vm);
            }
        }

        public void DeleteSelected()
        {
            var removedItems = new List<MemoryTagViewModel>();
            if (SelectedItems == null || !SelectedItems.Any())
            {
                if (SelectedTag == null)
                {
                    return;
                }

                // With no multi-selection, the removal goes through OnCollectionChanged, which
                // detaches the model from the service.
                Tags.Remove(SelectedTag);
                SelectedTag = null;
                return;
            }

            // The handler is detached so that removing each row does not reach the service one by
            // one. The service removal is done here instead, and a KeyNotFoundException from an
            // already missing model is tolerated.
            Tags.CollectionChanged -= OnCollectionChanged;
            // Copied to a list, so the loop walks a fixed set of items.
            foreach (var tagVm in SelectedItems.OfType<MemoryTagViewModel>().ToList())
            {
                Tags.Remove(tagVm);
                try
                {
                    if (tagVm.HasModel)
                    {
                        _service.RemoveChild(tagVm.Model);
                    }
                }
                catch (KeyNotFoundException)
                { }

                removedItems.Add(tagVm);
            }

            OnPropertyChanged(nameof(TagCount));
            Tags.CollectionChanged += OnCollectionChanged;
            // The removals are replayed as one Remove event once the handler is attached again.
            // The handler removes a model again only if it still has a parent.
            OnCollectionChanged(Tags, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removedItems));
            SelectedItems.Clear();
        }

        public void DuplicateSelected()
        {
            if (SelectedItems == null || !SelectedItems.Any())
            {
                if (SelectedTag == null)
                {
                    return;
                }

                // The single duplicate is named against the service's current child names and
                // placed right after its source. The handler then stores it.
                var singleAdded = CreateDuplicate(SelectedTag, _service.ChildComponents.Select(comp => comp.Name).ToList());
                var index = Tags.IndexOf(SelectedTag);
                Tags.Insert(index + 1, singleAdded);
                return;
            }

            var addedItems = new List<MemoryTagViewModel>();
            // Each new name is added to this set, so two duplicates made in the same batch cannot
            // receive the same name.
            var existingTags = new HashSet<string>(_service.ChildComponents.Select(comp => comp.Name));
            // The handler is detached during the inserts; the replay at the end stores all the
            // duplicates at once.
            Tags.CollectionChanged -= OnCollectionChanged;
            foreach (var child in SelectedItems.OfType<MemoryTagViewModel>().ToList())
            {
                var oldIndex = Tags.IndexOf(child);
                var addedTag = CreateDuplicate(child, existingTags);
                Tags.Insert(oldIndex + 1, addedTag);
                existingTags.Add(addedTag.Name);
                addedItems.Add(addedTag);
            }

            Tags.CollectionChanged += OnCollectionChanged;
            // If IsEditing is true, only the last duplicate in this batch is kept as pending; the
            // others are not stored.
            OnCollectionChanged(Tags, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, addedItems));
        }

        private MemoryTagViewModel CreateDuplicate(MemoryTagViewModel source, IEnumerable<string> existingNames)
        {
            var duplicate = source.Clone();
            var name = ObjectRegister.GenerateUniqueName(duplicate.Name, existingNames, false);
            duplicate.Name = name;
            return duplicate;
        }

        public IEnumerable ContextMenuItems
        {
            get
            {
                // Only tags that already have a model get menu items. Each one is wrapped as a
                // subject node for the menu provider.
                var tags = SelectedItems.OfType<MemoryTagViewModel>().Where(vm => vm.HasModel);
                var subjectNodes = tags.Select(vm => new SubjectNodeWrapper(vm.Model));
                return ContextMenuProvider.CreateMenuItems(subjectNodes.OfType<IBaseNode>().ToArray());
            }
        }
    }
}
