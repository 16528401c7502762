namespace Cognex.Designer.InSight.IO
{
    /// <summary>
    /// The state of the precision I/O lines that a scheduled event is timed against. This device's
    /// precision I/O is inert: ReadState gives null, and a null state means "now".
    /// </summary>
    public class PrioState
    {
    }

    /// <summary>
    /// Identifies an event scheduled with ScheduleEvent, so that CancelEvent can name it.
    /// </summary>
    public class PrioScheduledEventToken
    {
    }
}
