/*
 * A dialog for choosing the events that make up a composite event, together with its mode and
 * debounce delay. On construction it builds a watcher for every event offered by each registered
 * event-source component and hands that list to a view model, which becomes the data context. It
 * also wires the OK handler. Callers set and read the settings through properties that forward to
 * the view model. The exception is Mode's getter, which reads the mode combo box selection
 * instead. Pressing OK closes the dialog with DialogResult true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Themes.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows
{
    internal partial class CompositeEventEditor : DesignerDialogWindow
    {
        /// <summary>
        /// Set on the first AttachHandlers call so a repeated call cannot subscribe
        /// OnOkButtonClicked a second time.
        /// </summary>
        private bool _handlersAttached;

        private readonly CompositeEventEditorViewModel _viewModel;

        public CompositeEventEditor()
        {
            InitializeComponent();
            // The event list is gathered once, here, so components registered after the dialog
            // opens do not appear.
            _viewModel = new CompositeEventEditorViewModel(FindAvailableEvents());
            DataContext = _viewModel;
            AttachHandlers();
        }

        public int DebounceDelay
        {
            get { return _viewModel.DebounceDelay; }
            set { _viewModel.DebounceDelay = value; }
        }

        public MultiEventGenerator.MultiEventMode Mode
        {
            get
            {
                // If nothing is selected, or the selection is not a mode value, the default mode
                // is returned.
                object selected = cmbMode.SelectedItem;
                if (selected is MultiEventGenerator.MultiEventMode)
                {
                    return (MultiEventGenerator.MultiEventMode)selected;
                }
                return default(MultiEventGenerator.MultiEventMode);
            }
            set { _viewModel.Mode = value; }
        }

        public EventWatcher[] SelectedEvents
        {
            // Each read builds a new array holding the watcher of each selected item.
            get { return _viewModel.SelectedEvents.Select(item => item.Event).ToArray(); }
            set { _viewModel.ActivateEvents(value); }
        }

        private void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void ModeSelected(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged also fires when the selection is cleared; with no added item, the
            // view model keeps its last mode.
            if (e.AddedItems.Count <= 0)
            {
                return;
            }

            object selected = e.AddedItems[0];
            if (selected is MultiEventGenerator.MultiEventMode)
            {
                _viewModel.Mode = (MultiEventGenerator.MultiEventMode)selected;
            }
        }

        private static IEnumerable<EventWatcher> FindAvailableEvents()
        {
            // Each source gives one watcher per event, named by its handle name and event name;
            // two sources with three events each yield six watchers, and no sources yield an empty
            // list.
            IApplicationComponent[] sources = Register.FindComponents(typeof(IEventSource));
            List<EventWatcher> events = new List<EventWatcher>();
            foreach (IApplicationComponent source in sources)
            {
                foreach (IEvent sourceEvent in ((IEventSource)source).Events)
                {
                    events.Add(new EventWatcher(source.Handle.Name, sourceEvent.EventName));
                }
            }
            return events;
        }

        private void AttachHandlers()
        {
            if (_handlersAttached)
            {
                return;
            }
            _handlersAttached = true;
            OkButtonClicked += OnOkButtonClicked;
        }
    }
}
