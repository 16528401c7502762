/*
 * Backs a dialog that edits which pins of a collection are visible. It copies a
 * PinCollectionVisibilitySettings into one PinVisibilityViewModel per index, lets the user change
 * the size, type, element type and a range filter, and converts back through the explicit cast at
 * the end. The Pins list can be longer than CollectionSize: pins past the size stay in the list
 * but are left out of FilteredPins, the accept count and the result. The tri-state IsAllChecked
 * summarises the filtered pins and is refreshed through handlers hooked on the collection and on
 * every pin.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.VisionPro.Internal.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Cognex.ServiceLocator;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public class CollectionSettingsWindowViewModel : NotifyObject
    {
        private ICommand _acceptCommand;

        private ICommand _addFilterCommand;

        private ICommand _cancelCommand;

        private int _collectionSize;

        private CollectionType? _collectionType;

        private Type _elementType;

        private string _filterText;

        private bool _filterVisible;

        private ObservableCollection<PinVisibilityViewModel> _pins;

        private ICommand _removeFilterCommand;

        /// <summary>
        /// Fields are set directly because the CollectionSize setter calls UpdatePins, which reads
        /// Pins before it exists. For example, size 3 with VisibleIndexes {0, 2} yields pins (0,
        /// visible), (1, hidden), (2, visible).
        /// </summary>
        public CollectionSettingsWindowViewModel(PinCollectionVisibilitySettings model)
        {
            this._collectionSize = model.CollectionSize;
            this._collectionType = model.CollectionType;
            this._elementType = model.ElementType;
            var pins = new ObservableCollection<PinVisibilityViewModel>();

            int index = 0;
            while (index < model.CollectionSize)
            {
                pins.Add(new PinVisibilityViewModel(index, model.VisibleIndexes.Contains(index)));
                ++index;
            }

            // Assigning through the property rather than the field hooks the collection and each
            // pin's PropertyChanged.
            this.Pins = pins;
        }

        public ICommand AcceptCommand
        {
            // Counts only visible pins below the current size. Above 50 it asks for confirmation,
            // and any answer but Yes leaves the dialog open. Otherwise it closes the dialog with a
            // true result.
            get { return this._acceptCommand ?? (this._acceptCommand = new RelayCommand<Window>(delegate (Window window)
            {
                if (this.Pins.Count(x => x.IsVisible && x.Index < this.CollectionSize) > 50 &&
                    MessageBoxHelper.ShowQuestion(
                        string.Format(Resources.ThisWouldSetVisibleALargeNumberOfPinsWhichMight,
                            Locator.Current.GetInstance<ISystemInformation>().Name), Resources.AreYouSure) != MessageBoxResult.Yes)
                    return;

                window.DialogResult = true;
                window.Close();
            })); }
        }

        public ICommand AddFilterCommand
        {
            get { return this._addFilterCommand ?? (this._addFilterCommand = new RelayCommand(delegate (object p)
            {
                // Clearing the text first means a newly shown filter matches every pin within the
                // size.
                this.FilterText = string.Empty;
                this.FilterVisible = true;
            })); }
        }

        public ICommand CancelCommand
        {
            get { return this._cancelCommand ?? (this._cancelCommand = new RelayCommand<Window>(delegate (Window window)
            {
                window.DialogResult = false;
                window.Close();

            })); }
        }

        public int CollectionSize
        {
            get { return this._collectionSize; }
            set
            {
                // UpdatePins only grows the list. The notifications after it are raised because
                // FilteredPins and IsAllChecked both depend on the size.
                if (this._collectionSize == value)
                    return;

                this._collectionSize = value;
                this.UpdatePins();
                this.OnPropertyChanged(() => this.CollectionSize);
                this.OnPropertyChanged(() => this.FilteredPins);
                this.OnPropertyChanged(nameof(IsAllChecked));
            }
        }

        public CollectionType? CollectionType
        {
            get { return this._collectionType; }
            set
            {
                if (this._collectionType == value)
                    return;

                this._collectionType = value;
                this.OnPropertyChanged(() => this.CollectionType);
            }
        }

        public bool CollectionTypeEditable
        {
            // True only when the model supplied a collection type.
            get { return this.CollectionType != null; }
        }

        public Type ElementType
        {
            get { return this._elementType; }
            set
            {
                if (this._elementType == value)
                    return;

                this._elementType = value;
                this.OnPropertyChanged(() => this.ElementType);
            }
        }

        /// <summary>
        /// Builds a new collection on every read, so bound views must be told via FilteredPins
        /// notifications to re-read it.
        /// </summary>
        public ObservableCollection<PinVisibilityViewModel> FilteredPins
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.FilterText))
                {
                    return new ObservableCollection<PinVisibilityViewModel>(
                        this.Pins.Where(x => x.Index < this.CollectionSize));
                }

                // Both ',' and ';' separate entries, and empty pieces are dropped. Entries that
                // FilterRange.TryParse rejects are silently ignored.
                var filterStrings = this.FilterText.Trim().Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);

                var filterRanges = new List<FilterRange>();

                foreach (var filterString in filterStrings)
                {
                    FilterRange filter;
                    if (FilterRange.TryParse(filterString, out filter))
                        filterRanges.Add(filter);
                }

                // A pin passes if its index lies inclusively inside any parsed range and below the
                // size. If ranges [2,4] and [8,8] are parsed with size 6, only pins 2, 3 and 4
                // remain. If nothing parses, the result is empty.
                return new ObservableCollection<PinVisibilityViewModel>(this.Pins
                    .Where(p => filterRanges.Any(f => f.MinIndex <= p.Index && f.MaxIndex >= p.Index) && p.Index < CollectionSize));
            }
        }

        public string FilterText
        {
            get { return this._filterText; }
            set
            {
                if (this._filterText == value)
                    return;

                this._filterText = value;

                this.OnPropertyChanged(() => this.FilterText);
                this.OnPropertyChanged(() => this.FilteredPins);
                this.OnPropertyChanged(nameof(IsAllChecked));
            }
        }

        public bool FilterVisible
        {
            get { return this._filterVisible; }
            set
            {
                if (this._filterVisible == value)
                    return;

                this._filterVisible = value;
                this.OnPropertyChanged(() => this.FilterVisible);
            }
        }

        /// <summary>
        /// Returns null both when no pin passes the filter and when the filtered pins are mixed. It
        /// returns true or false only when all filtered pins agree.
        /// </summary>
        public bool? IsAllChecked
        {
            get
            {
                var filtered = this.FilteredPins;
                if (!filtered.Any())
                    return null;
                if (filtered.All(p => p.IsVisible))
                {
                    return true;
                }
                if (filtered.All(p => !p.IsVisible))
                {
                    return false;
                }

                return null;
            }
            set
            {
                // A null value, such as the indeterminate checkbox state, changes nothing.
                if (value != null)
                {
                    foreach (var pin in this.FilteredPins)
                    {
                        // The handler is detached while each pin is set so that a bulk change
                        // raises one IsAllChecked notification after the loop instead of one per
                        // pin. Only filtered pins change, and hidden ones keep their state.
                        pin.PropertyChanged -= this.Pin_PropertyChanged;
                        pin.IsVisible = value.Value;
                        pin.PropertyChanged += this.Pin_PropertyChanged;
                    }
                    OnPropertyChanged(nameof(IsAllChecked));
                }
            }
        }

        public ObservableCollection<PinVisibilityViewModel> Pins
        {
            get { return this._pins; }
            set
            {
                if (this._pins == value)
                    return;

                // The old collection is kept so its handlers can be removed before the new
                // collection is hooked.
                var oldPins = this._pins;
                this._pins = value;
                HookCollectionEvents(oldPins, this._pins);
                this.OnPropertyChanged(() => this.Pins);
                this.OnPropertyChanged(() => this.FilteredPins);
                this.OnPropertyChanged(nameof(IsAllChecked));
            }
        }

        public ICommand RemoveFilterCommand
        {
            get { return this._removeFilterCommand ?? (this._removeFilterCommand = new RelayCommand(delegate (object p)
            {
                this.FilterText = string.Empty;
                this.FilterVisible = false;
            })); }
        }

        /// <summary>
        /// VisibleIndexes is a deferred LINQ query over the view model's Pins. It is evaluated when
        /// enumerated, not at the time of the cast.
        /// </summary>
        public static explicit operator PinCollectionVisibilitySettings(CollectionSettingsWindowViewModel viewModel)
        {
            return new PinCollectionVisibilitySettings
            {
                CollectionSize = viewModel.CollectionSize,
                CollectionType = viewModel.CollectionType,
                ElementType = viewModel.ElementType,
                VisibleIndexes = viewModel.Pins.Where(p => p.IsVisible && p.Index<viewModel.CollectionSize).Select(p => p.Index)
            };
        }

        /// <summary>
        /// Never removes pins. Shrinking the size leaves the extra pins in place with their
        /// visibility, so growing back restores them. Growing from 5 pins to size 8 appends pins 5,
        /// 6 and 7 as visible.
        /// </summary>
        private void UpdatePins()
        {
            var pinCount = Pins.Count;

            if (CollectionSize >= pinCount)
            {
                // CollectionChanged is unhooked during the loop because each new pin is hooked
                // here directly. Otherwise Pins_CollectionChanged would subscribe it a second time
                // and raise IsAllChecked on every add.
                Pins.CollectionChanged -= Pins_CollectionChanged;
                for (int i = pinCount; i < CollectionSize; i++)
                {
                    var pin = new PinVisibilityViewModel(i, true);
                    pin.PropertyChanged += Pin_PropertyChanged;
                    Pins.Add(pin);
                }
                Pins.CollectionChanged += Pins_CollectionChanged;
            }
        }

        /// <summary>
        /// Moves both the collection handler and every per-pin handler from the old list to the new
        /// one. Either list may be null, as on the first assignment from the constructor.
        /// </summary>
        private void HookCollectionEvents(ObservableCollection<PinVisibilityViewModel> oldPins, ObservableCollection<PinVisibilityViewModel> newPins)
        {
            if (oldPins != null)
            {
                oldPins.CollectionChanged -= Pins_CollectionChanged;
                foreach (var item in oldPins)
                {
                    item.PropertyChanged -= Pin_PropertyChanged;
                }
            }
            if (newPins != null)
            {
                newPins.CollectionChanged += Pins_CollectionChanged;
                foreach (var item in newPins)
                {
                    item.PropertyChanged += Pin_PropertyChanged;
                }
            }
            OnPropertyChanged(nameof(IsAllChecked));
        }

        /// <summary>
        /// Any pin property change may alter the tri-state summary, so IsAllChecked is re-raised.
        /// </summary>
        private void Pin_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(IsAllChecked));
        }

        /// <summary>
        /// Keeps the per-pin subscriptions in step with membership when items are added or removed
        /// while this handler is attached.
        /// </summary>
        private void Pins_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (PinVisibilityViewModel pin in e.OldItems)
                {
                    pin.PropertyChanged -= Pin_PropertyChanged;
                }
            }
            if (e.NewItems != null)
            {
                foreach (PinVisibilityViewModel pin in e.NewItems)
                {
                    pin.PropertyChanged += Pin_PropertyChanged;
                }
            }
            OnPropertyChanged(nameof(IsAllChecked));
        }
    }
}
