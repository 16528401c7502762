/*
 * Keeps every available event in exactly one of two observable lists, unselected or selected, and
 * moves item view models between them. The constructor wraps each EventWatcher in an item view
 * model and puts them all in the unselected list. ActivateEvents preselects events from a model,
 * and the add, remove and move commands move items as the user acts. Each move goes through
 * ActivateItem or DeactivateItem, so an item leaves one list before it joins the other.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel
{
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.UI.Utils;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    public class CompositeEventEditorViewModel : ViewModelBase
    {
        public CompositeEventEditorViewModel(IEnumerable<EventWatcher> avail)
        {
            this.nonSelectedEvents = new ObservableCollection<CompositeEventEditorItemViewModel>();
            this.selectedEvents = new ObservableCollection<CompositeEventEditorItemViewModel>();
            // Select is lazy, so this creates no view models yet. The items put in the list are
            // the ones built during the single enumeration below.
            this.allItems =
                avail.Select(p => new CompositeEventEditorItemViewModel(p));

            foreach (var item in this.allItems)
            {
                this.nonSelectedEvents.Add(item);
            }
        }

        public ObservableCollection<CompositeEventEditorItemViewModel> SelectedEvents
        {
            get
            {
                return this.selectedEvents;
            }
        }

        public ObservableCollection<CompositeEventEditorItemViewModel> NonSelectedEvents
        {
            get
            {
                return this.nonSelectedEvents;
            }
        }

        /// <summary>
        /// The command is built on first access and then cached, so bindings that read the property
        /// again get the same instance.
        /// </summary>
        public AttachedCommandBehavior.SimpleCommand AddCommand
        {
            get
            {
                if (this.addCommand == null)
                {
                    this.addCommand = new AttachedCommandBehavior.SimpleCommand();
                    this.addCommand.ExecuteDelegate = this.OnAdd;
                }

                return this.addCommand;
            }
        }

        public AttachedCommandBehavior.SimpleCommand RemoveCommand
        {
            get
            {
                if (this.removeCommand == null)
                {
                    this.removeCommand = new AttachedCommandBehavior.SimpleCommand();
                    this.removeCommand.ExecuteDelegate = this.OnRemove;
                }

                return this.removeCommand;
            }
        }

        /// <summary>
        /// Caches one RelayCommand that toggles the item passed as the command parameter between
        /// the two lists.
        /// </summary>
        public RelayCommand MoveCommand
        {
            get
            {
                if (this.moveCommand == null)
                {
                    this.moveCommand = new RelayCommand(this.MoveItem);
                }

                return this.moveCommand;
            }
        }

        public override void SetModel(object model)
        {
        }

        /// <summary>
        /// Initially activate some events.
        /// </summary>
        /// <param name="items">Events to activate.</param>
        public void ActivateEvents(IEnumerable<EventWatcher> items)
        {
            // A null sequence means there is nothing to preselect. It is ignored rather than
            // treated as an error.
            if (items == null)
            {
                return;
            }

            foreach (var item in items)
            {
                // Events with no match in the unselected list are skipped silently, for example
                // ones already selected or not among the available events.
                this.ActivateControl(item);
            }
        }

        private void OnAdd(object arg)
        {
            // ToList takes a snapshot first. ActivateItem removes items from NonSelectedEvents,
            // and changing an ObservableCollection while enumerating it throws
            // InvalidOperationException.
            var items = this.NonSelectedEvents.Where(p => p.IsSelected).ToList();

            foreach (var item in items)
            {
                this.ActivateItem(item);
            }
        }

        private void OnRemove(object arg)
        {
            // Snapshots the highlighted items for the same reason as OnAdd, because DeactivateItem
            // removes from SelectedEvents during the loop.
            var items = this.SelectedEvents.Where(p => p.IsSelected).ToList();

            foreach (var item in items)
            {
                this.DeactivateItem(item);
            }
        }

        private void MoveItem(object arg)
        {
            var parentItem = arg as CompositeEventEditorItemViewModel;
            if (parentItem == null)
            {
                return;
            }

            var selectedItem = this.SelectedEvents.FirstOrDefault(p => p == parentItem);
            var nonSelectedItem = this.NonSelectedEvents.FirstOrDefault(p => p == parentItem);
            // An item found in the selected list is moved back to unselected. Otherwise the item
            // is taken to be unselected and is activated.
            if (selectedItem != null)
            {
                this.DeactivateItem(selectedItem);
            }
            else
            {
                this.ActivateItem(nonSelectedItem);
            }

            this.OnPropertyChanged("SelectedEvents");
            this.OnPropertyChanged("MoveCommand");
        }

        private void ActivateControl(EventWatcher control)
        {
            // Matches by event name and source rather than by instance, because the caller's
            // EventWatcher objects are different from the ones wrapped at construction.
            var item = this.NonSelectedEvents.FirstOrDefault(p => p.Event.EventName == control.EventName && p.Event.EventSource == control.EventSource);
            if (item != null)
            {
                this.ActivateItem(item);
            }
        }

        private void DeactivateControl(EventWatcher control)
        {
            // Matches on the Event object and the source, whereas ActivateControl compares event
            // names.
            var item = this.SelectedEvents.FirstOrDefault(p => p.Event.Event == control.Event && p.Event.EventSource == control.EventSource);
            if (item != null)
            {
                this.DeactivateItem(item);
            }
        }

        private void ActivateItem(CompositeEventEditorItemViewModel item)
        {
            // Removing before adding keeps the item in one list at a time. IsSelected is not
            // reset, so a moved item stays highlighted in its new list.
            this.NonSelectedEvents.Remove(item);
            this.SelectedEvents.Add(item);
        }

        private void DeactivateItem(CompositeEventEditorItemViewModel item)
        {
            this.SelectedEvents.Remove(item);
            this.NonSelectedEvents.Add(item);
        }

        private readonly ObservableCollection<CompositeEventEditorItemViewModel> nonSelectedEvents;

        private readonly ObservableCollection<CompositeEventEditorItemViewModel> selectedEvents;

        /// <summary>
        /// The add selected command.
        /// </summary>
        private AttachedCommandBehavior.SimpleCommand addCommand;

        /// <summary>
        /// All items.
        /// </summary>
        private IEnumerable<CompositeEventEditorItemViewModel> allItems;

        /// <summary>
        /// The remove selected command.
        /// </summary>
        private AttachedCommandBehavior.SimpleCommand removeCommand;

        /// <summary>
        /// The move command.
        /// </summary>
        private RelayCommand moveCommand;
    }
}
