/*
 * View model for a dialog that edits pin collection visibility settings. It copies size,
 * collection type, element type and visible indexes from a PinCollectionVisibilitySettings model
 * into one PinVisibilityViewModel per index, and the explicit operator turns the edited state back
 * into settings. The view can check pins one at a time, or in bulk through IsAllChecked, which
 * acts on the pins that pass the typed index filter. UpdatePins only appends pins, so lowering
 * CollectionSize hides extra entries rather than deleting them, and raising it again brings back
 * their earlier choices. Handlers on the collection and on every pin raise IsAllChecked changes so
 * the tri-state checkbox follows each edit.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Sequences.Internal.Blocks.Helpers;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel
{
    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Property is Bindings.")]
    public class CollectionSettingsWindowViewModel : NotifyObject
    {
        private ICommand _acceptCommand;
        private ICommand _addFilterCommand;
        private ICommand _cancelCommand;
        private int _collectionSize;
        private CollectionType? _collectionType;
        private Type _elementType;
        private string _filterText;
        private bool _isFiltered;
        private ObservableCollection<PinVisibilityViewModel> _pins;
        private ICommand _removeFilterCommand;

        /// <summary>
        /// Builds one pin for each index from 0 to CollectionSize - 1, visible when the model's
        /// VisibleIndexes contains that index. The fields are set directly, but the list goes
        /// through the Pins setter so that its collection and item handlers get attached.
        /// </summary>
        public CollectionSettingsWindowViewModel(PinCollectionVisibilitySettings model)
        {
            _collectionSize = model.CollectionSize;
            _collectionType = model.CollectionType;
            _elementType = model.ElementType;

            var pins = new ObservableCollection<PinVisibilityViewModel>();
            for (var index = 0; index < model.CollectionSize; index++)
            {
                pins.Add(new PinVisibilityViewModel(index, model.VisibleIndexes.Contains(index)));
            }

            Pins = pins;
        }

        public CollectionType? CollectionType
        {
            get => _collectionType;
            set
            {
                if (_collectionType == value) return;

                _collectionType = value;
                OnPropertyChanged(() => CollectionType);
            }
        }

        /// <summary>
        /// Pins are grown before the notifications are raised, so FilteredPins and IsAllChecked are
        /// read again over the new index range.
        /// </summary>
        public int CollectionSize
        {
            get => _collectionSize;
            set
            {
                if (_collectionSize == value) return;

                _collectionSize = value;
                UpdatePins();
                OnPropertyChanged(() => CollectionSize);
                OnPropertyChanged(() => FilteredPins);
                OnPropertyChanged(() => IsAllChecked);
            }
        }

        public Type ElementType
        {
            get => _elementType;
            set
            {
                if (_elementType == value) return;
                _elementType = value;
                OnPropertyChanged(() => ElementType);
            }
        }

        /// <summary>
        /// Handlers are taken off the old collection and its items before they are put on the new
        /// one, so a replaced list stops raising IsAllChecked for this view model.
        /// </summary>
        public ObservableCollection<PinVisibilityViewModel> Pins
        {
            get => _pins;
            set
            {
                if (_pins == value) return;

                var oldPins = _pins;
                _pins = value;

                UpdatePinsCollectionEvents(oldPins, _pins);

                OnPropertyChanged(() => Pins);
                OnPropertyChanged(() => FilteredPins);
                OnPropertyChanged(() => IsAllChecked);
            }
        }

        /// <summary>
        /// A new filter text changes which pins FilteredPins holds, so the tri-state checkbox value
        /// has to be read again.
        /// </summary>
        public string FilterText
        {
            get => _filterText;
            set
            {
                if (_filterText == value) return;
                _filterText = value;

                OnPropertyChanged(() => FilterText);
                OnPropertyChanged(() => FilteredPins);
                OnPropertyChanged(() => IsAllChecked);
            }
        }

        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand<Window>(ExcecuteCancel));

        public ICommand AcceptCommand => _acceptCommand ?? (_acceptCommand = new RelayCommand<Window>(ExecuteAccept));

        public ICommand AddFilterCommand =>
            _addFilterCommand ?? (_addFilterCommand = new RelayCommand(ExecuteAddFilter));

        public ICommand RemoveFilterCommand =>
            _removeFilterCommand ?? (_removeFilterCommand = new RelayCommand(ExecuteRemoveFilter));

        /// <summary>
        /// Backed by _isFiltered and toggled only by the add and remove filter commands, which both
        /// clear the filter text first.
        /// </summary>
        public bool FilterVisible
        {
            get => _isFiltered;
            set
            {
                if (_isFiltered == value) return;
                _isFiltered = value;
                OnPropertyChanged(() => FilterVisible);
            }
        }

        /// <summary>
        /// Returns true when every filtered pin is visible and false when none is. It returns null
        /// when the pins are mixed or when no pin passes the filter, for example when
        /// CollectionSize is 0.
        /// </summary>
        public bool? IsAllChecked
        {
            get
            {
                var filtered = FilteredPins;
                if (filtered.Any())
                {
                    if (filtered.All(p => p.IsVisible)) return true;
                    if (filtered.All(p => p.IsVisible == false)) return false;
                }
                

                return null;
            }
            set
            {
                // A null value is ignored, so no pin changes.
                if (value == null) return;

                foreach (var pinVisibilityViewModel in FilteredPins)
                {
                    // Each pin is detached while it is set so that bulk changes do not raise
                    // IsAllChecked once per pin; one notification follows the loop. Pins outside
                    // the filter keep their state.
                    pinVisibilityViewModel.PropertyChanged -= OnPinViewModelPropertyChanged;
                    pinVisibilityViewModel.IsVisible = (bool) value;
                    pinVisibilityViewModel.PropertyChanged += OnPinViewModelPropertyChanged;
                }

                OnPropertyChanged(() => IsAllChecked);
            }
        }

        public bool CollectionTypeEditable => CollectionType != null;

        /// <summary>
        ///     The subset of <see cref="Pins" /> that match <see cref="FilterText" /> (or <see cref="Pins" /> if
        ///     <see cref="FilterText" /> is empty)
        /// </summary>
        public ObservableCollection<PinVisibilityViewModel> FilteredPins
        {
            get
            {
                // With an empty or whitespace filter, every pin below CollectionSize is returned.
                if (string.IsNullOrWhiteSpace(FilterText))
                {
                    return new ObservableCollection<PinVisibilityViewModel>(
                        Pins.Where(p => p.Index < CollectionSize));
                }

                // Entries are split on commas and semicolons, and any entry that
                // FilterRange.TryParse rejects is dropped without notice; if all entries fail,
                // filters is empty and no pin matches.
                var rawFilters = FilterText.Trim().Split(new[] {',', ';'}, StringSplitOptions.RemoveEmptyEntries);
                var filters = new List<FilterRange>();
                foreach (var rawFilter in rawFilters)
                {
                    if (FilterRange.TryParse(rawFilter, out var filter))
                    {
                        filters.Add(filter);
                    }
                }

                return new ObservableCollection<PinVisibilityViewModel>(Pins.Where(p =>
                {
                    if (p.Index >= CollectionSize) return false;
                    // A pin matches when MinIndex <= Index <= MaxIndex for at least one range. For
                    // example, a range with MinIndex 2 and MaxIndex 4 and a size of 10 keeps pins
                    // 2, 3 and 4. Each read builds a new collection, so bindings get a fresh
                    // snapshot whenever FilteredPins is notified.
                    return filters.Any(b => b.MinIndex <= p.Index && !(b.MaxIndex < p.Index));
                }));
            }
        }

        /// <summary>
        /// Clearing the text makes a newly shown filter start out showing every pin.
        /// </summary>
        private void ExecuteAddFilter(object obj)
        {
            FilterText = string.Empty;
            FilterVisible = true;
        }

        /// <summary>
        /// The text is cleared as well as hidden, so a filter that can no longer be seen stops
        /// limiting FilteredPins and IsAllChecked.
        /// </summary>
        private void ExecuteRemoveFilter(object obj)
        {
            FilterText = string.Empty;
            FilterVisible = false;
        }

        /// <summary>
        /// Moves the collection handler and every per-pin PropertyChanged handler from the old list
        /// to the new one; either list may be null.
        /// </summary>
        private void UpdatePinsCollectionEvents(ObservableCollection<PinVisibilityViewModel> oldPins,
            ObservableCollection<PinVisibilityViewModel> newPins)
        {
            if (oldPins != null)
            {
                oldPins.CollectionChanged -= OnPinCollectionChanged;
                foreach (var pinVisibilityViewModel in oldPins)
                {
                    pinVisibilityViewModel.PropertyChanged -= OnPinViewModelPropertyChanged;
                }
            }

            if (newPins != null)
            {
                newPins.CollectionChanged += OnPinCollectionChanged;
                foreach (var visibilityViewModel in newPins)
                {
                    visibilityViewModel.PropertyChanged += OnPinViewModelPropertyChanged;
                }
            }

            OnPropertyChanged(() => IsAllChecked);
        }

        private void OnPinViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(() => IsAllChecked);
        }

        /// <summary>
        /// Keeps the per-pin subscriptions in step with items that are added to or removed from
        /// Pins.
        /// </summary>
        private void OnPinCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (PinVisibilityViewModel pinVisibilityViewModel in e.OldItems)
                {
                    pinVisibilityViewModel.PropertyChanged -= OnPinViewModelPropertyChanged;
                }
            }

            if (e.NewItems != null)
            {
                foreach (PinVisibilityViewModel pinVisibilityViewModel in e.NewItems)
                {
                    pinVisibilityViewModel.PropertyChanged += OnPinViewModelPropertyChanged;
                }
            }

            OnPropertyChanged(() => IsAllChecked);
        }


        /// <summary>
        /// Only grows the list: when the size drops, it returns and leaves the extra pins
        /// untouched. For example, 5 pins and a size of 8 add indexes 5, 6 and 7, unchecked. The
        /// collection handler is detached during the adds because each new pin is hooked directly,
        /// and OnPinCollectionChanged would otherwise subscribe it a second time.
        /// </summary>
        private void UpdatePins()
        {
            var index = Pins.Count;
            if (CollectionSize < index) return;

            Pins.CollectionChanged -= OnPinCollectionChanged;
            for (var i = index; i < CollectionSize; i++)
            {
                var pin = new PinVisibilityViewModel(i, false);
                pin.PropertyChanged += OnPinViewModelPropertyChanged;
                Pins.Add(pin);
            }
            Pins.CollectionChanged += OnPinCollectionChanged;
        }

        /// <summary>
        /// Setting DialogResult in WPF requires that the window was opened with ShowDialog;
        /// otherwise it throws.
        /// </summary>
        private void ExcecuteCancel(Window window)
        {
            window.DialogResult = false;
            window.Close();
        }

        private void ExecuteAccept(Window window)
        {
            
            // Counts only the visible pins below CollectionSize. With more than 50, the user is
            // asked, and any answer other than Yes leaves the dialog open; exactly 50 passes
            // without asking.
            if (Pins.Count(p => p.IsVisible && p.Index < CollectionSize) > 50)
            {
                var questionResult = Cognex.Designer.UI.Utils.MessageBoxHelper.ShowQuestion("CollectionVisibility_TooManyVisiblePinsWarning_MessageText".TryGetString(nameof(CollectionSettingsWindowViewModel)), "CollectionVisibility_TooManyVisiblePinsWarning_Title".TryGetString(nameof(CollectionSettingsWindowViewModel)));
                if (questionResult != MessageBoxResult.Yes) return;
            }
            window.DialogResult = true;            

            window.Close();
        }

        /// <summary>
        /// Pins at or beyond CollectionSize are left out. For example, with pins 0 to 7 and a size
        /// of 5, only visible pins among indexes 0 to 4 are exported.
        /// </summary>
        public static explicit operator PinCollectionVisibilitySettings(CollectionSettingsWindowViewModel viewModel)
        {
            var settings = new PinCollectionVisibilitySettings();
            settings.CollectionSize = viewModel.CollectionSize;
            settings.VisibleIndexes = viewModel.Pins.Where(p => p.IsVisible && p.Index < viewModel.CollectionSize).Select(p => p.Index);
            settings.CollectionType = viewModel.CollectionType;
            settings.ElementType = viewModel.ElementType;
            return settings;
        }
    }
}
