/*
 * Fires a task start when a chosen, named event is raised by an event source that is found through
 * a reference. The reference's address (EventSource) and the event name are the serialized state.
 * When the reference connects, the generator subscribes to the source's Triggered event and looks
 * up the matching event by name. When it disconnects, that subscription is dropped. Each trigger
 * whose event name matches EventName calls NotifyTrigger.
 */
using System;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using System.Runtime.Serialization;

namespace Cognex.Designer.Sequences.Internal
{
    [DataContract(Name = "SingleEventGenerator")]
    public class SingleEventGenerator : TaskStartGenerator
    {
        private IEventSource _eventSource;

        private Reference<IEventSource> _objectReference;

        private Reference<IEventSource> _objectRef
        {
            get { return _objectReference; }
            // Moves the Connected and Disconnected handlers from the old reference to the new one,
            // so a replaced reference no longer drives this generator.
            set
            {
                if (_objectReference != null)
                {
                    _objectReference.Connected -= OnConnected;
                    _objectReference.Disconnected -= OnDisconnected;
                }

                _objectReference = value;

                if (_objectReference != null)
                {
                    _objectReference.Connected += OnConnected;
                    _objectReference.Disconnected += OnDisconnected;
                }
            }
        }

        private string _evenName;

        private IEvent _selectedEvent;

        public SingleEventGenerator()
        {
            // Assigns through the _objectRef setter so the handlers are attached from the start;
            // the cast selects the constructor overload that takes an IRegister.
            _objectRef = new Reference<IEventSource>((IRegister)null);
        }

        [DataMember(Order = 2)]
        public string EventSource
        {
            get { return (string)_objectReference.Address; }
            // Changing the address does not re-resolve the event itself; resolution follows from
            // the reference's Connected notification.
            set { _objectReference.Address = value; }
        }

        [DataMember(Order = 3)]
        public string EventName
        {
            // Serializes the name of the resolved event, or the set name while no event is
            // resolved, so the name is kept while no source is connected.
            get { return SelectedEvent == null ? _evenName : (string)SelectedEvent.EventName; }
            set
            {
                _evenName = value;

                // Resolves the event at once if the source is already connected; otherwise the
                // stored name waits for OnConnected.
                OnEventSourceChanged();
            }
        }

        /// <summary>
        /// Gets or sets the selected event.
        /// </summary>
        /// <value>The selected event.</value>
        public IEvent SelectedEvent
        {
            get { return _selectedEvent; }
            set { _selectedEvent = value; }
        }

        private IEventSource EventSources
        {
            get
            {
                return _eventSource;
            }
            // Swaps the Triggered subscription so only the current source reaches OnTriggered.
            set
            {
                if (_eventSource != null)
                    _eventSource.Triggered -= OnTriggered;

                _eventSource = value;

                if (_eventSource != null)
                    _eventSource.Triggered += OnTriggered;
            }
        }

        void OnTriggered(object sender, TriggeredEventArgs eventArgs)
        {
            if (eventArgs.Event == null)
                return;

            // Fires only when the raised event's name equals EventName; with no selected event
            // and no set name, EventName is null and nothing fires.
            if (((string)eventArgs.Event.EventName).Equals(EventName))
                NotifyTrigger();
        }

        private void OnConnected(object sender, EventArgs eventArgs)
        {
            // The source must be stored first, because OnEventSourceChanged reads _eventSource for
            // the lookup.
            EventSources = _objectReference.Source;

            OnEventSourceChanged();
        }

        private void OnEventSourceChanged()
        {
            if (_objectRef.IsConnected)
                SelectedEvent = _eventSource.Events.FirstOrDefault(e => e.EventName == _evenName);
        }

        private void OnDisconnected(object sender, EventArgs eventArgs)
        {
            // Setting null through the property detaches OnTriggered from the old source.
            EventSources = null;
        }
    }
}
