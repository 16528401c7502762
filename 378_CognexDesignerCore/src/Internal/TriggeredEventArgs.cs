using System;

namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// Trigged event arguments.
    /// </summary>
    public class TriggeredEventArgs : EventArgs
    {
        private readonly IEvent _event;
        private readonly int _index;

        /// <summary>
        /// Creates instance of <see cref="TriggeredEventArgs"/>
        /// </summary>
        /// <param name="event">Event.</param>
        public TriggeredEventArgs(IEvent @event)
        {
            _event = @event;
            var numIndex = string.Empty;
            if (_event.EventName.Length >= 1)
            {
                // Only the last character is read: "Trigger3" gives 3 and "Trigger12" gives 2.
                numIndex = _event.EventName.Substring(_event.EventName.Length - 1, 1);
            }
            // A non-digit or empty last character leaves EventIndex at 0, because TryParse sets
            // its output to 0 on failure.
            int.TryParse(numIndex, out _index);
        }

        /// <summary>
        /// Gets an event.
        /// </summary>
        public IEvent Event
        {
            get { return _event; }
        }

        /// <summary>
        /// Gets an event index.
        /// </summary>
        public int EventIndex
        {
            get { return _index; }
        }
    }
}
