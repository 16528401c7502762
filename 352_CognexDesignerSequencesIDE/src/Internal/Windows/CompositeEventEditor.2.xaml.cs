/*
 * Lets the user choose a set of event watchers from all events that registered event-source
 * components expose. The constructor gathers the candidate watchers, gives them to the view model
 * that becomes the data context, and wires the OK button. Callers preset the choice and read it
 * back through SelectedEvents, which passes values to and from the view model.
 */
using System.Collections.Generic;
using System.Linq;

using SIC = System.Collections.ObjectModel;
using STW = System.Windows;
using SWC = System.Windows.Controls;
using static Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel;
using Cognex.Designer.Themes.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows
{
    /// <summary>
    /// Interaction logic for CompositeEventEditor.xaml
    /// </summary>
    internal partial class CompositeEventEditor : DesignerDialogWindow
    {
        CompositeEventEditorViewModel _viewModel;

        public CompositeEventEditor()
        {
            InitializeComponent();

            // The available list is built only here, so sources registered after the dialog is
            // created are not offered.
            _viewModel = new CompositeEventEditorViewModel(GetAvailableEvents());

            DataContext = _viewModel;

            Initialize();
        }

        public Cognex.Designer.Sequences.Internal.EventWatcher[] SelectedEvents
        {
            // Each read builds a new array holding the Event of every selected item.
            get { return _viewModel.SelectedEvents.Select(p => p.Event).ToArray(); }
            set { _viewModel.ActivateEvents(value); }
        }

        void OnOkButtonClicked(object sender, STW.RoutedEventArgs e)
        {
            // Setting DialogResult on a window shown with ShowDialog closes it and makes
            // ShowDialog return true.
            DialogResult = true;
        }

        static IEnumerable<Cognex.Designer.Sequences.Internal.EventWatcher> GetAvailableEvents()
        {
            var eventSources = Register.FindComponents(typeof(Cognex.Designer.Core.Internal.IEventSource));

            var eventWatchers = new List<Cognex.Designer.Sequences.Internal.EventWatcher>();

            foreach(var eventSource in eventSources)
            {
                foreach (var e in ((Cognex.Designer.Core.Internal.IEventSource)eventSource).Events)
                {
                    // One watcher is added for each event of each source, named by the source's
                    // handle name and the event name; a source with no events adds nothing.
                    eventWatchers.Add(new Cognex.Designer.Sequences.Internal.EventWatcher(eventSource.Handle.Name, e.EventName));
                }
            }

            return eventWatchers;
        }

        void Initialize()
        {
            OkButtonClicked += OnOkButtonClicked;
        }
    }
}
