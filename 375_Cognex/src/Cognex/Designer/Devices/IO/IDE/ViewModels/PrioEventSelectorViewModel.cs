using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Helpers;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels
{
    /// <summary>
    /// ViewModel used by the view PrioEventSelectorView in order to select a prio event of a precision I/O device.
    /// </summary>
    public class PrioEventSelectorViewModel : ThreadAwareNotificationObject
    {
        private bool _configurationEnabled;
        private ICommand _configureCommand;
        private EditablePrioEventID _prioEvent;
        /// <summary>
        /// A single "None" instance, always placed first, so index 0 of SelectableEvents is always
        /// "None".
        /// </summary>
        private readonly PrioEventIDViewModel _defaultValue = new PrioEventIDViewModel();
        private ObservableCollection<PrioEventIDViewModel> _selectableEvents = new ObservableCollection<PrioEventIDViewModel>();
        private int _selectedIndex;

        /// <summary>
        /// This property manages if the configuration button of the view Sequences will allow the component
        /// to be configured or not.
        /// </summary>
        public bool ConfigurationEnabled
        {
            get => _configurationEnabled;
            set
            {
                if (_configurationEnabled == value)
                {
                    return;
                }

                _configurationEnabled = value;
                OnPropertyChanged(() => ConfigurationEnabled);
            }
        }

        /// <summary>
        /// A list of all available prio events the user can select from.
        /// </summary>
        public ObservableCollection<PrioEventIDViewModel> SelectableEvents
        {
            get => _selectableEvents;
            set
            {
                if (_selectableEvents == value)
                {
                    return;
                }

                _selectableEvents = value;
                OnPropertyChanged(() => SelectableEvents);
            }
        }

        /// <summary>
        /// The index of the currently selected prio event of the device.
        /// </summary>
        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                if (_selectedIndex == value)
                {
                    return;
                }

                _selectedIndex = value;
                OnPropertyChanged(() => SelectedIndex);
                // Each index change also writes the chosen Id to the edited setting, including
                // changes made while the list is rebuilt, except the fallback to "None".
                UpdateSelection();
            }
        }

        /// <summary>
        /// This command opens the selected prio event identification, if possible.
        /// </summary>
        public ICommand ConfigureCommand
        {
            get => _configureCommand ?? (_configureCommand = new RelayCommand(OnConfigureEvent));
        }

        /// <summary>
        /// Moves the PrioEventsChanged handler from the old setting to the new one, then rebuilds
        /// the list for the new one.
        /// </summary>
        internal void SetEditableEvent(EditablePrioEventID oldEvent, EditablePrioEventID newEvent)
        {
            _prioEvent = newEvent;

            if (oldEvent != null)
            {
                oldEvent.PrioEventsChanged -= OnUpdateAvailablePrioEvents;
            }

            if (newEvent != null)
            {
                newEvent.PrioEventsChanged += OnUpdateAvailablePrioEvents;
            }

            UpdateSelectionValues();
        }

        internal void AttachPrioEventsChanged()
        {
            if (_prioEvent == null)
            {
                UpdateSelectionValues();
                return;
            }

            // Removing before adding stops repeated attach calls from adding the handler twice.
            _prioEvent.PrioEventsChanged -= OnUpdateAvailablePrioEvents;
            _prioEvent.PrioEventsChanged += OnUpdateAvailablePrioEvents;

            UpdateSelectionValues();
        }

        internal void DetachPrioEventsChanged()
        {
            if (_prioEvent != null)
            {
                _prioEvent.PrioEventsChanged -= OnUpdateAvailablePrioEvents;
            }
        }

        private void OnConfigureEvent(object obj)
        {
            // Requires an edited setting whose Device implements IPrecisionIOEventProvider.
            var device = (IPrecisionIOEventProvider)_prioEvent.Device;
            string eventId = null;

            // Index 0 ("None") and -1 (no selection) both navigate with a null EventId, opening
            // the device without a specific event.
            if (SelectedIndex > 0)
            {
                eventId = SelectableEvents[SelectedIndex].Id;
            }

            var navigationService = Locator.Current.GetInstance<ISystemNavigationService>();
            var deviceName = device.Handle.Name;
            var parameters = new NavigationParameterDictionary { { "EventId", eventId } };
            navigationService.NavigateTo(deviceName, parameters);
        }

        private void UpdateSelection()
        {
            if (_prioEvent == null)
            {
                return;
            }

            // With no selection (-1), the setting's EventID is cleared to null.
            _prioEvent.EventID = SelectedIndex == -1 ? null : SelectableEvents[SelectedIndex].Id;
        }

        private void UpdateSelectionValues()
        {
            if (_prioEvent == null)
            {
                // With no edited setting, only "None" is offered and configuration stays off.
                SelectableEvents = new ObservableCollection<PrioEventIDViewModel> { _defaultValue };
                SelectedIndex = 0;
                ConfigurationEnabled = false;
                return;
            }

            // Looks up the stored EventID among the events the device currently offers.
            var selectedID = _prioEvent.GetSelectableEvents().FirstOrDefault(e => e.EventID == _prioEvent.EventID);

            // The selected ID might be missing in the available information
            if (selectedID == null)
            {
                SelectableEvents = new ObservableCollection<PrioEventIDViewModel>(
                    new[] { _defaultValue }.Union(
                        _prioEvent.GetSelectableEvents().Select(e => new PrioEventIDViewModel(e))));
                // The stored ID is not offered, so the list shows "None" and the stored ID is kept.
                _selectedIndex = 0;
                OnPropertyChanged(() => SelectedIndex);
            }
            else
            {
                SelectableEvents = new ObservableCollection<PrioEventIDViewModel>(
                    new[] { _defaultValue }.Union(
                        _prioEvent.GetSelectableEvents().Select(e => new PrioEventIDViewModel(e))));
                // Indexes are shifted by one for "None". For example, the device's third event
                // sits at index 3.
                SelectedIndex = SelectableEvents.IndexOf(SelectableEvents.FirstOrDefault(e => e.Id == selectedID.EventID));
            }

            // Configuring needs a device to navigate to.
            ConfigurationEnabled = _prioEvent.Device != null;
        }

        private void OnUpdateAvailablePrioEvents(object sender, EventArgs e)
        {
            // PrioEventsChanged may be raised off the UI thread. The bound list is rebuilt on the
            // dispatcher, and Invoke waits for it to finish.
            if (RootingDispatcher.CheckAccess())
            {
                UpdateSelectionValues();
            }
            else
            {
                RootingDispatcher.Invoke(() => UpdateSelectionValues());
            }
        }
    }
}
