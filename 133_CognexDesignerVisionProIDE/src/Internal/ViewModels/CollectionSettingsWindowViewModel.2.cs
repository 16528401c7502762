/*
 * Backs a dialog that edits which indexes of a pin collection are visible. The constructor copies
 * size, collection type and element type from a PinCollectionVisibilitySettings and builds one
 * PinVisibilityViewModel per index; the explicit conversion builds a new settings object from the
 * edited state. FilteredPins and IsAllChecked are not stored: they are recomputed from Pins,
 * CollectionSize and FilterText on every read, so each setter that affects them raises their
 * change notifications. Each pin's PropertyChanged is hooked so that toggling a pin refreshes
 * IsAllChecked, and Accept and Cancel close the window passed as the command parameter.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.VisionPro.Internal.Helpers;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    public class CollectionSettingsWindowViewModel : NotifyObject
    {
        #region Constructor

        public CollectionSettingsWindowViewModel(PinCollectionVisibilitySettings model)
        {
            // The fields are set directly rather than through the properties, because the
            // CollectionSize setter calls addMissingPins, which reads Pins while it is still null.
            collectionSize = model.CollectionSize;
            collectionType = model.CollectionType;
            elementType = model.ElementType;

            ObservableCollection<PinVisibilityViewModel> pins = new ObservableCollection<PinVisibilityViewModel>();

            // A pin is visible only if its index appears in VisibleIndexes; for example, size 3
            // with visible {0, 2} gives pins 0 and 2 visible and pin 1 hidden.
            for (int i = 0; i < model.CollectionSize; i++)
                pins.Add(new PinVisibilityViewModel(i, model.VisibleIndexes.Contains(i)));

            // Assigning through the property lets onPinsChanged subscribe to the collection and to
            // every pin in a single pass.
            Pins = pins;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Each command is created on first access and cached in its field; Accept and Cancel
        /// expect the dialog Window as the parameter.
        /// </summary>
        public ICommand AcceptCommand => cmdAccept ?? (cmdAccept = new RelayCommand<Window>(p => acceptWindow(p)));

        public ICommand AddFilterCommand => cmdAddFilter ?? (cmdAddFilter = new RelayCommand(p => addFilter(p)));

        public ICommand CancelCommand => cmdCancel ?? (cmdCancel = new RelayCommand<Window>(p => cancelWindow(p)));

        public int CollectionSize
        {
            get
            {
                return collectionSize;
            }
            set
            {
                if (collectionSize == value)
                    return;

                // Shrinking the size removes no pins, so their states return if the size grows
                // again: going from 5 to 3 keeps pins 3 and 4, and going back to 5 reuses them.
                // Every consumer therefore filters on Index < CollectionSize.
                collectionSize = value;

                addMissingPins();

                OnPropertyChanged(() => CollectionSize);
                OnPropertyChanged(() => FilteredPins);
                OnPropertyChanged(() => IsAllChecked);
            }
        }

        public CollectionType? CollectionType
        {
            get
            {
                return collectionType;
            }
            set
            {
                if (collectionType == value)
                    return;

                collectionType = value;
                OnPropertyChanged(() => CollectionType);
            }
        }

        /// <summary>
        /// The type can be edited only when the model supplied one.
        /// </summary>
        public bool CollectionTypeEditable => CollectionType != null;

        public Type ElementType
        {
            get
            {
                return elementType;
            }
            set
            {
                if (elementType == value)
                    return;

                elementType = value;
                OnPropertyChanged(() => ElementType);
            }
        }

        public ObservableCollection<PinVisibilityViewModel> FilteredPins
        {
            get
            {
                // A null, empty or whitespace filter shows every pin within the current size.
                if (string.IsNullOrWhiteSpace(FilterText))
                    return new ObservableCollection<PinVisibilityViewModel>(Pins.Where(p => p.Index < CollectionSize));

                // Tokens are separated by commas or semicolons, and tokens that
                // FilterRange.TryParse rejects are dropped. If every token is rejected, the filter
                // list is empty and no pin matches.
                string[] filterElements = FilterText.Trim().Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                var filters = new List<FilterRange>();

                foreach (var filterElement in filterElements)
                {
                    if (FilterRange.TryParse(filterElement, out FilterRange filter))
                        filters.Add(filter);
                }

                // A pin matches if its index lies inside any range, with both MinIndex and
                // MaxIndex included. The result is a new collection that shares the pin objects,
                // so adding to it or removing from it does not change Pins.
                return new ObservableCollection<PinVisibilityViewModel>(Pins.Where(p => p.Index < CollectionSize && filters.Any(f => f.MinIndex <= p.Index && f.MaxIndex >= p.Index)));
            }
        }

        public string FilterText
        {
            get
            {
                return filterText;
            }
            set
            {
                if (filterText == value)
                    return;

                filterText = value;
                OnPropertyChanged(() => FilterText);
                OnPropertyChanged(() => FilteredPins);
                OnPropertyChanged(() => IsAllChecked);
            }
        }

        public bool FilterVisible
        {
            get
            {
                return filterVisible;
            }
            set
            {
                if (filterVisible == value)
                    return;

                filterVisible = value;
                OnPropertyChanged(() => FilterVisible);
            }
        }

        public bool? IsAllChecked
        {
            get
            {
                var pins = FilteredPins;

                // Returns null for an empty filtered set and for a mix of visible and hidden pins,
                // which the checkbox shows as its indeterminate state.
                if (!pins.Any())
                    return null;
                else if (pins.All(p => p.IsVisible))
                    return true;
                else if (pins.All(p => !p.IsVisible))
                    return false;

                return null;
            }
            set
            {
                // The indeterminate value cannot be applied to pins, so it is ignored.
                if (!value.HasValue)
                    return;

                var filteredPins = FilteredPins;

                foreach (var pin in filteredPins)
                {
                    // The handler is detached while each pin is set, so a bulk change does not
                    // raise IsAllChecked, and recompute FilteredPins, once per pin; a single
                    // notification follows the loop.
                    pin.PropertyChanged -= onPinPropertyChanged;
                    pin.IsVisible = value.Value;
                    pin.PropertyChanged += onPinPropertyChanged;
                }

                OnPropertyChanged(() => IsAllChecked);
            }
        }

        public ObservableCollection<PinVisibilityViewModel> Pins
        {
            get
            {
                return pins;
            }
            set
            {
                if (pins == value)
                    return;

                // The old collection is kept so that its handlers can be removed before the new
                // one is hooked.
                var oldValue = pins;

                pins = value;
                onPinsChanged(oldValue, pins);

                OnPropertyChanged(() => Pins);
                OnPropertyChanged(() => FilteredPins);
                OnPropertyChanged(() => IsAllChecked);
            }
        }

        public ICommand RemoveFilterCommand => cmdRemoveFilter ?? (cmdRemoveFilter = new RelayCommand(p => removeFilter(p)));

        public static explicit operator PinCollectionVisibilitySettings(CollectionSettingsWindowViewModel viewModel)
        {
            var settings = new PinCollectionVisibilitySettings();
            settings.CollectionSize = viewModel.CollectionSize;
            settings.CollectionType = viewModel.CollectionType;
            settings.ElementType = viewModel.ElementType;
            // Pins beyond CollectionSize are left out. VisibleIndexes receives a LINQ query over
            // the view model's Pins, which is evaluated only when it is enumerated.
            settings.VisibleIndexes = viewModel.Pins.Where(p => p.IsVisible && p.Index < viewModel.CollectionSize).Select(p => p.Index);

            return settings;
        }
        #endregion

        #region Private Methods

        private void acceptWindow(Window window)
        {
            // More than 50 visible pins within the size triggers a confirmation; any answer other
            // than Yes returns and leaves the dialog open.
            if (Pins.Count(p => p.IsVisible && p.Index < CollectionSize) > 50)
            {
                var result = MessageBoxHelper.ShowQuestion(string.Format(Resources.ThisWouldSetVisibleALargeNumberOfPinsWhichMight, Locator.Current.GetInstance<ISystemInformation>().Name), Resources.AreYouSure);
                if (result != MessageBoxResult.Yes)
                    return;
            }

            window.DialogResult = true;
            window.Close();
        }

        private void addFilter(object window)
        {
            // Clearing the text makes the filter show all pins while the filter input is shown.
            FilterText = string.Empty;
            FilterVisible = true;
        }

        private void addMissingPins()
        {
            int count = Pins.Count;

            // Pins are only ever added here. When the size equals the count, the loop below does
            // nothing.
            if (CollectionSize < count)
                return;

            // The collection handler is detached while pins are added, so adding pins does not
            // raise IsAllChecked once per pin. The pin handler is therefore attached by hand, and
            // the CollectionSize setter raises one notification afterwards.
            Pins.CollectionChanged -= onPinsCollectionChanged;

            for (int i = count; i < CollectionSize; i++)
            {
                // New pins start visible; for example, a count of 3 and a size of 5 add pins 3 and
                // 4.
                var pin = new PinVisibilityViewModel(i, isVisible: true);
                pin.PropertyChanged += onPinPropertyChanged;
                Pins.Add(pin);
            }

            Pins.CollectionChanged += onPinsCollectionChanged;
        }

        private void cancelWindow(Window window)
        {
            window.DialogResult = false;
            window.Close();
        }

        private void onPinPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            OnPropertyChanged(() => IsAllChecked);
        }

        private void onPinsChanged(ObservableCollection<PinVisibilityViewModel> oldPins, ObservableCollection<PinVisibilityViewModel> newPins)
        {
            // Either collection may be null: on first assignment the old one is null.
            if (oldPins != null)
            {
                oldPins.CollectionChanged -= onPinsCollectionChanged;

                foreach (var pin in oldPins)
                    pin.PropertyChanged -= onPinPropertyChanged;
            }

            if (newPins != null)
            {
                newPins.CollectionChanged += onPinsCollectionChanged;

                foreach (var pin in newPins)
                    pin.PropertyChanged += onPinPropertyChanged;
            }

            OnPropertyChanged(() => IsAllChecked);
        }

        /// <summary>
        /// Keeps pin subscriptions in step with items added to or removed from Pins.
        /// </summary>
        private void onPinsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            if (args.OldItems != null)
            {
                foreach (PinVisibilityViewModel pin in args.OldItems)
                    pin.PropertyChanged -= onPinPropertyChanged;
            }

            if (args.NewItems != null)
            {
                foreach(PinVisibilityViewModel pin in args.NewItems)
                {
                    pin.PropertyChanged += onPinPropertyChanged;
                }
            }

            OnPropertyChanged(() => IsAllChecked);
        }

        private void removeFilter(object window)
        {
            // Clearing the text restores the unfiltered view as the filter input is hidden.
            FilterText = string.Empty;
            FilterVisible = false;
        }

        #endregion

        #region Private Fields

        private ICommand cmdAccept = null;

        private ICommand cmdAddFilter = null;

        private ICommand cmdCancel = null;

        private int collectionSize = 0;

        private CollectionType? collectionType = null;

        private Type elementType = null;

        /// <summary>
        /// A null filter is treated the same as empty text by FilteredPins.
        /// </summary>
        private string filterText = null;

        private bool filterVisible = false;

        /// <summary>
        /// Null until the constructor assigns the collection through the Pins property.
        /// </summary>
        private ObservableCollection<PinVisibilityViewModel> pins = null;

        private ICommand cmdRemoveFilter = null;

        #endregion
    }
}
