namespace Cognex.Designer.Devices.IO.Helpers
{
    /// <summary>
    /// Describes an event scheduling type.
    /// </summary>
    public enum PrioEventScheduleType
    {
        /// <summary>
        /// The event has encoder.
        /// </summary>
        Encoder,
        /// <summary>
        /// The event has a timer.
        /// </summary>
        Time
    }
}
