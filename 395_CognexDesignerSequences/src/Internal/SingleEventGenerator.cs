using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Implementation;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// Sequencer's TaskStartGenerator for events.
    /// If invoked, the trigger will be raised.
    /// </summary>
    [DataContract(Name = "SingleEventGenerator")]
    public class SingleEventGenerator : TaskStartGenerator
    {
        #region Constructor

        /// <summary>
        /// Creates the generator with an unbound event source reference
        /// </summary>
        public SingleEventGenerator()
        {
            _objectRef = new Reference<IEventSource>((IRegister)null);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Name of the event source
        /// </summary>
        [DataMember(Order = 2)]
        public string EventSource
        {
            get
            {
                return _objectRef.Address;
            }
            set
            {
                _objectRef.Address = value;
            }
        }

        /// <summary>
        /// Name of the Event (as it is found in the EventSource)
        /// </summary>
        [DataMember(Order = 3)]
        public string EventName
        {
            get
            {
                // Returns the name of the selected event, or the stored name while no event is
                // selected, so it is kept even while the source is not connected or holds no event
                // with that name.
                return SelectedEvent?.EventName ?? _eventName;
            }

            set
            {
                _eventName = value;
                // Resolves at once only if the source is already connected; otherwise
                // OnSourceConnected does it.
                UpdateSelectedEvent();
            }
        }

        /// <summary>
        /// Selected event instance; will be used for trigger handling
        /// </summary>
        public IEvent SelectedEvent { get; set; }

        /// <summary>
        /// Gets or sets source
        /// </summary>
        private IEventSource _eventSource
        {
            get => _eventSourceBacking;

            set
            {
                // Unhook the old source before hooking the new one, so that a replaced source
                // stops delivering triggers and no source ever gets OnTriggered twice.
                if (_eventSourceBacking != null)
                {
                    _eventSourceBacking.Triggered -= OnTriggered;
                }

                _eventSourceBacking = value;

                if (_eventSourceBacking != null)
                {
                    _eventSourceBacking.Triggered += OnTriggered;
                }
            }
        }

        /// <summary>
        /// Gets or sets _objectRef
        /// </summary>
        private Reference<IEventSource> _objectRef
        {
            get => _objectRefBacking;

            set
            {
                // Same swap pattern as _eventSource, so only the current reference drives connect
                // and disconnect.
                if (_objectRefBacking != null)
                {
                    _objectRefBacking.Connected -= OnSourceConnected;
                    _objectRefBacking.Disconnected -= OnSourceDisconnected;
                }

                _objectRefBacking = value;

                if (_objectRefBacking != null)
                {
                    _objectRefBacking.Connected += OnSourceConnected;
                    _objectRefBacking.Disconnected += OnSourceDisconnected;
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Human-readable representation
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
        {
            // For source "S" and event "E" this gives "Event S.E". With no event selected and no
            // name set it gives "Event S.".
            return $"Event {EventSource}.{EventName}";
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// triggers the event
        /// </summary>
        /// <param name="sender">sender of the callback</param>
        /// <param name="e">triggered event args</param>
        private void OnTriggered(object sender, TriggeredEventArgs e)
        {
            // Compares against EventName: while no event is selected and no name is set, it is
            // null, Equals(null) is false, and every trigger is dropped.
            if (e.Event == null || !e.Event.EventName.Equals(EventName))
            {
                return;
            }

            NotifyTrigger(e);
        }

        /// <summary>
        /// Updates internal source connection
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void OnSourceConnected(object sender, EventArgs e)
        {
            // The source must be set before resolving, because UpdateSelectedEvent reads
            // _eventSource.Events.
            _eventSource = _objectRef.Source;
            UpdateSelectedEvent();
        }

        /// <summary>
        /// Disconnects the event
        /// </summary>
        /// <param name="sender">the sender of the callback</param>
        /// <param name="e">evnet arguments</param>
        private void OnSourceDisconnected(object sender, EventArgs e)
        {
            // Going through the setter removes the Triggered handler from the departing source.
            _eventSource = null;
        }

        /// <summary>
        /// Updates the selected event.
        /// </summary>
        private void UpdateSelectedEvent()
        {
            if (!_objectRef.IsConnected)
            {
                return;
            }

            // Becomes null when the source has no event with the stored name. The name itself is
            // kept so a later connect can resolve it again.
            SelectedEvent = _eventSource.Events.FirstOrDefault(b => b.EventName == _eventName);
        }

        #endregion

        #region Fields
        /// <summary>
        /// Existing event source instance
        /// </summary>
        private IEventSource _eventSourceBacking;

        /// <summary>
        /// Reference for the event source
        /// </summary>
        private Reference<IEventSource> _objectRefBacking;

        /// <summary>
        /// Name of the event (as found in the event source)
        /// </summary>
        private string _eventName;
        #endregion
    }
}
