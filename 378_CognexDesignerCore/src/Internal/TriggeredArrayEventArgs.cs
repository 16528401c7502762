using System;

namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// Event args used for array events.
    /// </summary>
    public class TriggeredArrayEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the array as assigned, without copying it; null until DataItems is set.
        /// </summary>
        private EventArgs[] _eventTriggerArgs;

        /// <summary>
        /// Gets or sets the child <see cref="EventArgs" /> items in this array of events.
        /// </summary>
        /// <value>The array child <see cref="EventArgs" /> items.</value>
        public EventArgs[] DataItems
        {
            get { return _eventTriggerArgs; }
            set { _eventTriggerArgs = value; }
        }
    }
}
