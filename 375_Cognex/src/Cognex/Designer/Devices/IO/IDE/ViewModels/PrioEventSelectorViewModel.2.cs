/*
 * Presents a drop-down of selectable priority events for one EditablePrioEventID model, with a
 * "none" entry always first, and writes the chosen entry's id back to that model.
 * SubscribeToModelChanges attaches a model, moves the PrioEventsChanged handler from the old model
 * to the new one and rebuilds the list. Each later PrioEventsChanged rebuilds the list again, and
 * the rebuild is marshalled onto RootingDispatcher when the event is raised on another thread.
 * ConfigureCommand navigates to the model's device with the selected event id preselected.
 */
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Helpers;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using System.Windows.Threading;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels {
    public class PrioEventSelectorViewModel : ThreadAwareNotificationObject {
        private bool configurationEnabled;
        private ICommand configureCommand;
        private EditablePrioEventID defaultPrioEvent;
        /// <summary>
        /// One instance is created in the constructor and placed at index 0 by every rebuild, so
        /// index 0 always means "no event".
        /// </summary>
        private readonly PrioEventIDViewModel noPrioEventIDViewModel;
        private ObservableCollection<PrioEventIDViewModel> selectableEvents;
        /// <summary>
        /// This is an index into SelectableEvents, where 0 is the "none" entry and -1 is no
        /// selection.
        /// </summary>
        private int selectedIndex;

        public bool ConfigurationEnabled {
            get {
                return this.configurationEnabled;
            }
            set {
                if (this.configurationEnabled == value)
                    return;
                this.configurationEnabled = value;
                this.OnPropertyChanged((Expression<System.Func<object>>) (() => this.ConfigurationEnabled));
            }
        }

        public ObservableCollection<PrioEventIDViewModel> SelectableEvents {
            get {
                return this.selectableEvents;
            }
            set {
                if (this.selectableEvents == value)
                    return;
                this.selectableEvents = value;
                this.OnPropertyChanged((Expression<System.Func<object>>) (() => this.SelectableEvents));
            }
        }

        /// <summary>
        /// Every change of the index through this setter, including one made by a refresh, is
        /// written back to the model; the refresh's fallback to "none" bypasses it.
        /// </summary>
        public int SelectedIndex {
            get {
                return this.selectedIndex;
            }
            set {
                if (this.selectedIndex == value)
                    return;
                this.selectedIndex = value;
                this.OnPropertyChanged((Expression<System.Func<object>>) (() => this.SelectedIndex));
                // Runs after the notification, so listeners see the new index before the model's
                // EventID changes.
                this.SyncSelectionToModel();
            }
        }

        public ICommand ConfigureCommand {
            get {
                // The command is created on first access and the same instance is returned
                // afterwards.
                return this.configureCommand ?? (this.configureCommand = (ICommand) new RelayCommand(new Action<object>(this.configure)));
            }
        }

        /// <summary>
        /// The new model is stored before the handlers move, so the rebuild below reads it. A null
        /// model leaves only the "none" entry and disables configuration.
        /// </summary>
        internal void SubscribeToModelChanges(EditablePrioEventID oldModel, EditablePrioEventID newModel) {
            this.defaultPrioEvent = newModel;
            if (oldModel != null)
                oldModel.PrioEventsChanged -= new EventHandler(this.defaultPrioEvent_PrioEventsChanged);
            if (newModel != null)
                newModel.PrioEventsChanged += new EventHandler(this.defaultPrioEvent_PrioEventsChanged);
            this.defaultPrioEvent_UpdateSelectedItem();
        }

        /// <summary>
        /// Removes the handler but keeps the model reference, so a later DetachEventSource or
        /// SubscribeToModelChanges can still reach it.
        /// </summary>
        internal void UnsubscribeFromEvents() {
            if (this.defaultPrioEvent == null)
                return;
            this.defaultPrioEvent.PrioEventsChanged -= new EventHandler(this.defaultPrioEvent_PrioEventsChanged);
        }

        /// <summary>
        /// Removing the handler before adding it leaves it registered only once on the current
        /// model. The list is then rebuilt.
        /// </summary>
        internal void DetachEventSource() {
            if (this.defaultPrioEvent != null) {
                this.defaultPrioEvent.PrioEventsChanged -= new EventHandler(this.defaultPrioEvent_PrioEventsChanged);
                this.defaultPrioEvent.PrioEventsChanged += new EventHandler(this.defaultPrioEvent_PrioEventsChanged);
            }
            this.defaultPrioEvent_UpdateSelectedItem();
        }

        private void configure(object context) {
            // An index of 0 ("none") or -1 gives a null id, so navigation has no preselection.
            // Index 2 passes SelectableEvents[2].Id. This needs a model with a Device, which is
            // the only case in which ConfigurationEnabled is set true.
            string eventId = this.SelectedIndex > 0 ? (string) this.SelectableEvents[this.SelectedIndex].Id : (string) null;
            Locator.Current.GetInstance<ISystemNavigationService>().NavigateTo(this.defaultPrioEvent.Device.Handle.Name, new NavigationParameterDictionary() {
                {
                    "preselected-io",
                    (object) eventId
                }
            });
        }

        /// <summary>
        /// Index -1 writes null. Index 0 writes the "none" entry's empty id, not null.
        /// </summary>
        private void SyncSelectionToModel() {
            if ((PrioEventID) this.defaultPrioEvent == (PrioEventID) null)
                return;
            ((PrioEventID) this.defaultPrioEvent).EventID = this.SelectedIndex == -1 ? (string) null : (string) this.SelectableEvents[this.SelectedIndex].Id;
        }

        private void defaultPrioEvent_UpdateSelectedItem() {
            if (this.defaultPrioEvent == null) {
                this.SelectableEvents = new ObservableCollection<PrioEventIDViewModel>((IEnumerable<PrioEventIDViewModel>) new List<PrioEventIDViewModel>() {
          this.noPrioEventIDViewModel
        });
                // The setter calls SyncSelectionToModel, which returns without writing because
                // there is no model.
                this.SelectedIndex = 0;
                this.ConfigurationEnabled = false;
                return;
            }
            // The stored id is looked up before the list is replaced, and the result is null when
            // no selectable event carries it.
            PrioEventID selectedEvent = ((IEnumerable<PrioEventID>) this.defaultPrioEvent.GetSelectableEvents()).FirstOrDefault<PrioEventID>((Func<PrioEventID, bool>) (o => o.EventID == ((PrioEventID) this.defaultPrioEvent).EventID));
            this.SelectableEvents = new ObservableCollection<PrioEventIDViewModel>((IEnumerable<PrioEventIDViewModel>) new List<PrioEventIDViewModel>() {
          this.noPrioEventIDViewModel
        }.Union<PrioEventIDViewModel>(this.defaultPrioEvent.GetSelectableEvents().Select<PrioEventID, PrioEventIDViewModel>((System.Func<PrioEventID, PrioEventIDViewModel>) (e => new PrioEventIDViewModel(e)))));
            // A stored id that matches no selectable event shows "none" and the stored id is kept.
            if (selectedEvent == null) {
                // The field is assigned directly so the stored id is not overwritten, but the
                // notification is still raised so the view shows "none".
                this.selectedIndex = 0;
                this.OnPropertyChanged((Expression<System.Func<object>>) (() => this.SelectedIndex));
            } else {
                PrioEventIDViewModel id = ((IEnumerable<PrioEventIDViewModel>) this.SelectableEvents).FirstOrDefault<PrioEventIDViewModel>((Func<PrioEventIDViewModel, bool>) (e => e.Id == selectedEvent.EventID));
                // If the stored id belongs to the first selectable event, the index is 1. When the
                // index differs from the current one, the setter writes the id back to the model.
                this.SelectedIndex = this.SelectableEvents.IndexOf(id);
            }
            // Configuration needs a device to navigate to.
            this.ConfigurationEnabled = this.defaultPrioEvent.Device != null;
        }

        public PrioEventSelectorViewModel() {
            this.noPrioEventIDViewModel = new PrioEventIDViewModel();
            this.selectableEvents = new ObservableCollection<PrioEventIDViewModel>();
        }

        private void defaultPrioEvent_PrioEventsChanged(object sender, EventArgs e) {
            // CheckAccess is false when the event comes from another thread. Invoke then blocks
            // until the rebuild has run on the dispatcher thread.
            if (!this.RootingDispatcher.CheckAccess()) {
                this.RootingDispatcher.Invoke((Action) (() => this.defaultPrioEvent_UpdateSelectedItem()));
            }
            else
            {
                this.defaultPrioEvent_UpdateSelectedItem();
            }
        }
    }
}
