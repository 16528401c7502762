using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Cognex.Designer.UI.Utils;
using System.ComponentModel;
using AttachedCommandBehavior;
using System.Windows;
using Cognex.Designer.Sequences.Internal;
using static Cognex.Designer.Sequences.Internal.MultiEventGenerator;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel
{
    /// <summary>
    /// ViewModel for the window listing all universal event watchers. 
    /// </summary>
    public class CompositeEventEditorViewModel : ViewModelBase
    {
        //Lists of all of the available universal event watchers, already configured.
        private readonly ObservableCollection<CompositeEventEditorItemViewModel> _nonSelectedEvents;
        private readonly ObservableCollection<CompositeEventEditorItemViewModel> _selectedEvents;

        //Commands for adding and removing items.
        private SimpleCommand _addCommand;
        private IEnumerable<CompositeEventEditorItemViewModel> _events;
        private RelayCommand _moveCommand;
        private SimpleCommand _removeCommand;
        private MultiEventMode _mode;
        private int _debounceDelay;
        private readonly IReadOnlyList<MultiEventMode> _modes;

        public CompositeEventEditorViewModel(IEnumerable<EventWatcher> avail)
        {
            _nonSelectedEvents = new ObservableCollection<CompositeEventEditorItemViewModel>();
            _selectedEvents = new ObservableCollection<CompositeEventEditorItemViewModel>();
            _debounceDelay = 20; //Default value of 20 ms
            // Modes lists every MultiEventMode member in order of underlying value, for the mode
            // picker.
            _modes = (MultiEventMode[])Enum.GetValues(typeof(MultiEventMode));

            // Select is deferred, so enumerating _events again would build new item view models
            // that are not the instances held in the lists.
            _events = avail.Select(p => new CompositeEventEditorItemViewModel(p));
            foreach (var evt in _events)
                _nonSelectedEvents.Add(evt);
        }

        /// <summary>
        /// The events that are selected.
        /// </summary>
        public ObservableCollection<CompositeEventEditorItemViewModel> SelectedEvents => _selectedEvents;

        /// <summary>
        /// The available events that are not selected.
        /// </summary>
        public ObservableCollection<CompositeEventEditorItemViewModel> NonSelectedEvents => _nonSelectedEvents;

        public MultiEventMode Mode
        {
            get => _mode;
            set
            {
                // Skips notifications when the mode is unchanged. IsDebounceDelayVisible is raised
                // too because it is derived from _mode.
                if (_mode == value)
                    return;
                _mode = value;
                OnPropertyChanged(nameof(IsDebounceDelayVisible));
                OnPropertyChanged(nameof(Mode));
            }
        }

        public int DebounceDelay
        {
            get => _debounceDelay;
            set
            {
                _debounceDelay = value;
                OnPropertyChanged(nameof(DebounceDelay));
            }
        }

        public bool IsDebounceDelayVisible => _mode == MultiEventMode.DebounceTriggerSignal;

        public IReadOnlyList<MultiEventMode> Modes => _modes;
        /// <summary>
        /// Command controlling the button for adding an item.
        /// </summary>
        public SimpleCommand AddCommand => _addCommand ?? (_addCommand = new SimpleCommand { ExecuteDelegate = x => MoveAllToBottom() });

        /// <summary>
        /// Command controlling the button for removing an item.
        /// </summary>
        public SimpleCommand RemoveCommand => _removeCommand ?? (_removeCommand = new SimpleCommand { ExecuteDelegate = x => MoveAllToTop() });

        /// <summary>
        /// Command controlling the button for moving universal event watchers between the greater and lesser lists.
        /// </summary>
        public RelayCommand MoveCommand => _moveCommand ?? (_moveCommand = new RelayCommand(MoveItem));

        public override void SetModel(object model)
        {
        }

        /// <summary>
        /// Moves the matching items of the universal event watcher lists to the selected list.
        /// </summary>
        /// <param name="items"></param>
        public void ActivateEvents(IEnumerable<EventWatcher> items)
        {
            // A null sequence is ignored. Watchers with no match among the non-selected items are
            // skipped one by one in ActivateItem.
            if (items == null)
                return;
            foreach (var item in items)
                ActivateItem(item);
        }

        /// <summary>
        /// Moves all of the highlighted items from the non-selected list
        /// to the selected list.
        /// </summary>
        private void MoveAllToBottom()
        {
            // ToList snapshots the highlighted items first, because moving them changes
            // NonSelectedEvents, and changing it during enumeration would throw.
            foreach (var item in NonSelectedEvents.Where(p => p.IsSelected).ToList())
                MoveItemToSelected(item);
        }

        /// <summary>
        /// Moves all of the highlighted items from the selected list
        /// to the non-selected list.
        /// </summary>
        private void MoveAllToTop()
        {
            // Snapshot for the same reason: each move removes from SelectedEvents while it is
            // being scanned.
            foreach (var item in SelectedEvents.Where(p => p.IsSelected).ToList())
                MoveItemToNonSelected(item);
        }

        private void MoveItem(object a)
        {
            var vmItem = a as CompositeEventEditorItemViewModel;
            if (vmItem == null)
                return;

            // An item found in the selected list goes back to the available list; otherwise it is
            // looked up among the available events.
            var item = SelectedEvents.FirstOrDefault(p => p == vmItem);
            if (item != null)
            {
                MoveItemToNonSelected(item);
                OnPropertyChanged(nameof(SelectedEvents));
            }
            else
            {
                item = NonSelectedEvents.FirstOrDefault(p => p == vmItem);
                MoveItemToSelected(item);
                OnPropertyChanged(nameof(NonSelectedEvents));
            }

            OnPropertyChanged("SelectAll");
        }

        /// <summary>
        /// Moves the matching item of the universal event watcher lists to the selected list.
        /// </summary>
        /// <param name="item"></param>
        private void ActivateItem(EventWatcher item)
        {
            if (item == null)
                return;

            // Matches on event name and source rather than on instance, since the watchers passed
            // in are not the wrapped objects. Only the first match moves.
            var listItem = NonSelectedEvents.FirstOrDefault(p => p.Event.EventName == item.EventName && p.Event.EventSource == item.EventSource);

            if (listItem == null)
                return;

            MoveItemToSelected(listItem);
        }

        /// <summary>
        /// Remove does nothing when the item is absent, so the caller must pass an item from the
        /// non-selected list or it would be listed twice.
        /// </summary>
        private void MoveItemToSelected(CompositeEventEditorItemViewModel itemToUpdate)
        {
            NonSelectedEvents.Remove(itemToUpdate);
            SelectedEvents.Add(itemToUpdate);
        }

        private void MoveItemToNonSelected(CompositeEventEditorItemViewModel itemToUpdate)
        {
            SelectedEvents.Remove(itemToUpdate);
            NonSelectedEvents.Add(itemToUpdate);
        }
    }
}
