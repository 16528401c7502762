/*
 * Event data that reports why precision IO events changed, through a settable PrioEventChangeCause
 * value, with nothing else attached.
 */
namespace Cognex.Designer.Devices.IO.Helpers
{
    using System;

    public class PrecisionIOEventsChangedEventArgs : EventArgs
    {
        private PrioEventChangeCause _eventCause;

        public PrioEventChangeCause EventCause
        {
            get { return _eventCause;   }
            set { _eventCause = value; }
        }

        public PrecisionIOEventsChangedEventArgs()
        {
        }
    }
}
