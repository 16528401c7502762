using System;
using System.Linq;
using System.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// Provides functionality for monitoring the occurrence of event.
    /// </summary>
    /// <remarks>
    ///     <para>EventWatcher wraps an IEvent object exposed by data source; with it's help it becomes possible to subscribe to the event before the data source is created.</para>
    /// </remarks>
    public class EventWatcher
    {
        private IEvent _event;
        private Reference<IEventSource> _eventSource;
        /// <summary>
        /// Name looked up among the source's events whenever the source connects.
        /// </summary>
        private readonly string _eventName;
        private EventHandler _triggered;

        /// <summary>
        /// Watches the event <paramref name="eventName"/> of the event source named
        /// <paramref name="eventSource"/>; the source is looked up now and again whenever it connects.
        /// </summary>
        public EventWatcher(string eventSource, string eventName)
        {
            _eventName = eventName;
            Reference = new Reference<IEventSource>();
            Reference.Address = eventSource;
        }

        /// <summary>
        /// Occurs when event is received or event argument is changed.
        /// </summary>
        public event EventHandler Triggered
        {
            add
            {
                // Lock-free add: builds a combined delegate and retries if another thread changed
                // _triggered in between.
                EventHandler triggered = _triggered;
                EventHandler comparand;
                do
                {
                    comparand = triggered;
                    var newTriggered = (EventHandler) Delegate.Combine(comparand, value);
                    triggered = Interlocked.CompareExchange(ref _triggered, newTriggered, comparand);
                }
                while (triggered != comparand);
            }
            remove
            {
                // The same compare-and-retry loop as in add, so concurrent adds and removes are
                // not lost.
                EventHandler triggered = _triggered;
                EventHandler comparand;
                do
                {
                    comparand = triggered;
                    var newTriggered = (EventHandler) Delegate.Remove(comparand, value);
                    triggered = Interlocked.CompareExchange(ref _triggered, newTriggered, comparand);
                }
                while (triggered != comparand);
            }
        }

        /// <summary>
        /// Gets an address of source that publishes the <see cref="Event"/>.
        /// </summary>
        public string EventSource
        {
            get { return Reference.Address; }
        }

        /// <summary>
        /// Gets an event object represented by the <see cref="EventWatcher"/> instance.
        /// </summary>
        public IEvent Event
        {
            get { return _event; }
            private set { _event = value; }
        }

        /// <summary>
        /// Gets a full path to the <see cref="Event"/> object.
        /// </summary>
        public string FullPath
        {
            // Requires Reference to be set.
            get { return Reference.Address + "." + EventName; }
        }

        /// <summary>
        /// Gets a name of the event object represented by the <see cref="EventWatcher"/> instance.
        /// </summary>
        public string EventName
        {
            // Falls back to the stored name until the event has been resolved on a connected
            // source.
            get { return _event != null ? _event.EventName : _eventName; }
        }

        /// <summary>
        /// Gets <see cref="Cognex.Designer.Core.Reference{T}"/> of <see cref="IEventSource"/> to which this object belongs.
        /// </summary>
        /// <returns>if event source exists, returns reference to event source; otherwise, returns a null reference.</returns>
        public Reference<IEventSource> Reference
        {
            get { return _eventSource; }
            private set
            {
                // Detaching from the previous reference stops a replaced source from still calling
                // into this watcher.
                if (_eventSource == value)
                    return;
                if (_eventSource != null)
                {
                    _eventSource.Connected -= EventSourceConnected;
                    _eventSource.Disconnected -= EventSourceDisconnected;
                }

                _eventSource = value;

                if (_eventSource != null)
                {
                    _eventSource.Connected += EventSourceConnected;
                    _eventSource.Disconnected += EventSourceDisconnected;
                }
            }
        }

        private void EventSourceEventTriggered(object sender, TriggeredEventArgs e)
        {
            // The source raises Triggered for all of its events; only the one this watcher
            // resolved is forwarded.
            if (e.Event != _event)
                return;

            if (_triggered == null)
                return;
            // TriggeredObjectEventArgs are passed through unchanged; any other args become
            // EventArgs.Empty.
            if (e is TriggeredObjectEventArgs)
                _triggered(this, e);
            else
                _triggered(this, EventArgs.Empty);
        }

        private void EventSourceConnected(object sender, EventArgs e)
        {
            if (Reference.Source != null)
            {
                Reference.Source.Triggered += EventSourceEventTriggered;
                LookupEvent();
            }
        }

        private void LookupEvent()
        {
            // SingleOrDefault leaves Event null when no event matches and throws if two events
            // share the name.
            if (Reference.IsConnected && _eventName != null)
                Event =
                    Reference.Source.Events.SingleOrDefault(s => s.EventName == _eventName);
        }

        private void EventSourceDisconnected(object sender, EventArgs e)
        {
            if (Reference.Source != null)
                Reference.Source.Triggered -= EventSourceEventTriggered;
        }
    }
}
