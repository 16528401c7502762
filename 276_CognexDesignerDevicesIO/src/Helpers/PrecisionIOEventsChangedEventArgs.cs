/*
 * Event arguments carrying one settable PrioEventChangeCause telling handlers why the events
 * changed.
 */
namespace Cognex.Designer.Devices.IO.Helpers
{
    using System;

    public class PrecisionIOEventsChangedEventArgs : EventArgs
    {
private PrioEventChangeCause eventCause;

public PrioEventChangeCause EventCause
{
get
{
return this.eventCause;
}
set
{
this.eventCause = value;
}
}
    }
}
