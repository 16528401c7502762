/*
 * Lets the user pick an event source, where each entry pairs a source name with an `IEvent`.
 * Entries are kept in a `HashSet` and exposed through its default collection view. `SourceData` is
 * a dependency property holding the chosen entry. `DataContext` is the control itself, so its own
 * properties are the binding targets. `SelectionChanged` is raised only through
 * `OnSelectionChanged`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Data;

using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.IDE.Controls.Internal
{
    public partial class EventSourceSelector : UserControl
    {
        public class EventSourceData
        {
            public EventSourceData(string eventSource, IEvent @event)
            {
                EventSource = eventSource;
                Event = @event;

                // The address is null if either part is missing; otherwise source "Camera1" with
                // event "Triggered" gives "Camera1.Triggered".
                Address = eventSource == null || @event == null
                    ? null
                    : EventSource + "." + Event.EventName;
            }

            public string EventSource { get; private set; }

            public IEvent Event { get; private set; }

            public string Address { get; private set; }

            public override string ToString()
            {
                return Address;
            }

            public override bool Equals(object obj)
            {
                if (ReferenceEquals(this, obj))
                    return true;

                var other = obj as EventSourceData;

                if (other == null)
                    return false;

                // Two entries match when the other's event equals this one's and the source names
                // are equal.
                if (other.Event != null && other.Event.Equals(Event) && other.EventSource == EventSource)
                    return true;

                // If only one event is null, or both are set but the first test failed, the
                // entries differ.
                if (other.Event != null || Event != null)
                    return false;

                // With both events null, entries are equal only if both sources are null as well,
                // so a null-event entry with a source equals only itself.
                return other.EventSource == null && EventSource == null;
            }

            public override int GetHashCode()
            {
                var e = Event;

                // The hash uses only `Event`, which equal entries always share, so entries
                // differing only by source land in one bucket but stay distinct.
                return e == null
                    ? 0
                    : e.GetHashCode();
            }

        }

        public EventSourceSelector()
        {
            InitializeComponent();
            // The set drops entries that `Equals` deems duplicates, and the view made from it is
            // what the XAML can bind through `EventsView`.
            _sourceEvents = new HashSet<EventSourceData>();
            _eventsView = CollectionViewSource.GetDefaultView(_sourceEvents);
            DataContext = this;
        }

        static EventSourceSelector()
        {
            // The default is a single (null, null) entry whose `Address` and `ToString` are null.
            SourceDataProperty = DependencyProperty.Register(
                "SourceData",
                typeof (EventSourceData),
                typeof (EventSourceSelector),
                new PropertyMetadata(new EventSourceData(null,null)));
        }

        public event EventHandler SelectionChanged;

        public ICollectionView EventsView
        {
            get { return _eventsView; }
        }

        public EventSourceData SourceData
        {
            get { return (EventSourceData) GetValue(SourceDataProperty); }
            set { SetValue(SourceDataProperty, value); }
        }

        protected virtual void OnSelectionChanged(EventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(this, e);
        }


        public static readonly DependencyProperty SourceDataProperty;

        private readonly ICollection<EventSourceData> _sourceEvents;

        private readonly ICollectionView _eventsView;
    }
}
