namespace Cognex.Designer.InSight.IO.Enumerations
{
    /// <summary>
    /// Contains a subset of function types.
    /// </summary>
    public enum SignalTypeDetails
    {
        /// <summary>
        /// The enumeration value that is returned when the function type has not yet been defined.
        /// </summary>
        None = 0, // DO NOT DOCUMENT

        /// <summary>
        /// Indicates an input event.
        /// </summary>
        InputEvent,

        /// <summary>
        /// Programmed function is defined via script. The available actions that can be executed are identical to an output being linked to an output event in the ASC.
        /// </summary>
        Programmed,

        /// <summary>
        /// Indicates the high/low signal of a pair of lines (for example, LED indications).
        /// </summary>
        LedColors,

        /// <summary>
        /// Indicates that this signal is used to specify start/end/missed acquisition.
        /// </summary>
        Signal,

        /// <summary>
        /// Indicates that the job is completed. The signal will be set to High when a respective event happens and will go to Low on next scheduled acquisition.
        /// </summary>
        JobCompleted,

        /// <summary>
        /// Specifies a timing event to control illumination.
        /// </summary>
        Strobe,

        /// <summary>
        /// Indicates signal states when the device is busy with an operation such as processing an image.
        /// </summary>
        Busy,
    }
}
