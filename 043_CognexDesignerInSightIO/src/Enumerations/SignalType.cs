using System.Runtime.Serialization;
using Cognex.Designer.Core;
using Cognex.Designer.InSight.IO.Properties;

namespace Cognex.Designer.InSight.IO.Enumerations
{
    using Resources = Cognex.Designer.InSight.IO.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    // Deliberately cannot use [EditorBrowsable(EditorBrowsableState.Never)] here because controls do not support it.
    /// <summary>
    /// The values that are supported for the function type of a signal.
    /// </summary>
    [DataContract(Name = "SignalType")]
    public enum SignalType
    {
        /// <summary>
        /// The enumeration value that is returned when the function type has not yet been defined.
        /// </summary>
        None = 0, // DO NOT DOCUMENT

        /// <summary>
        /// Programmed function is defined via script. The available actions that can be executed are identical to an output being linked to an output event in the ASC.
        /// </summary>
        [DisplayName(typeof(Resources), "Programmed")]
        [Details(SignalTypeDetails.Programmed, false, LineDirection.Output)]
        [SignalDirection(IsOutput = true, IsInput = true)]
        Programmed = 1,

        /// <summary>
        /// Indicates a trigger signal that requests an acquisition.
        /// </summary>
        [DisplayName(typeof(Resources), "Trigger")]
        [Details(SignalTypeDetails.None)]
        [SignalDirection(IsInput = true)]
        Trigger = 2,

        /// <summary>
        /// Indicates an encoder signal, typically a quadrature encoder.
        /// </summary>
        [DisplayName(typeof(Resources), "Encoder")]
        [Details(SignalTypeDetails.None)]
        [SignalDirection(IsInput = true)]
        Encoder = 3,

        /// <summary>
        /// Indicates an input event.
        /// </summary>
        [DisplayName(typeof(Resources), "Event")]
        [Details(SignalTypeDetails.InputEvent)]
        [SignalDirection(IsInput = true)]
        Event = 4,

        /// <summary>
        /// Indicates the high signal of a high/low line pair (for example, LED or image ok indications).
        /// </summary>
        [DisplayName(typeof(Resources), "High")]
        [Details(SignalTypeDetails.LedColors, true)]
        [SignalDirection(IsOutput = true)]
        High = 5,

        /// <summary>
        /// Indicates the low signal of a high/low line pair (for example, LED or image ok indications).
        /// </summary>
        [DisplayName(typeof(Resources), "Low")]
        [Details(SignalTypeDetails.LedColors, true)]
        [SignalDirection(IsOutput = true)]
        Low = 6,

        /// <summary>
        /// Indicates that this signal is used to indicate the start of an acquisition.
        /// </summary>
        [DisplayName(typeof(Resources), "AcquisitionStart")]
        [Details(SignalTypeDetails.Signal)]
        [SignalDirection(IsOutput = true)]
        AcqStart = 7,

        /// <summary>
        /// Indicates that this signal is used to indicate the end of an acquisition.
        /// </summary>
        [DisplayName(typeof(Resources), "AcquisitionEnd")]
        [Details(SignalTypeDetails.Signal)]
        [SignalDirection(IsOutput = true)]
        AcqEnd = 8,

        /// <summary>
        /// Indicates that this signal is used to indicate a missed acquisition.
        /// </summary>
        [DisplayName(typeof(Resources), "AcquisitionMissed")]
        [Details(SignalTypeDetails.Signal)]
        [SignalDirection(IsOutput = true)]
        AcqMissed = 9,

        /// <summary>
        /// Specifies a timing event to control illumination.
        /// </summary>
        [DisplayName(typeof(Resources), "Strobe")]
        [Details(SignalTypeDetails.Strobe)]
        [SignalDirection(IsOutput = true)]
        Strobe = 10,

        /// <summary>
        /// Indicates that the job is completed. The signal will be set to High when a respective event happens and will go to Low on next scheduled acquisition.
        /// </summary>
        [DisplayName(typeof(Resources), "JobCompleted")]
        [Details(SignalTypeDetails.JobCompleted)]
        [SignalDirection(IsOutput = true)]
        JobCompleted = 11,

        /// <summary>
        /// Specifies State Online signal indications.
        /// </summary>
        [DisplayName(typeof(Resources), "Online")]
        [Details(SignalTypeDetails.LedColors, true, LineDirection.Output)]
        [SignalDirection(IsOutput = true, IsInput = true)]
        Online = 12,

        /// <summary>
        /// Indicates signal states when the device is busy with an operation such as processing an image.
        /// </summary>
        [DisplayName(typeof(Resources), "Busy")]
        [Details(SignalTypeDetails.Busy)]
        [SignalDirection(IsOutput = true)]
        Busy = 13,

        /// <summary>
        /// Indicates that the device has loaded a job file successfully. 
        /// </summary>
        [DisplayName(typeof(Resources), "JobLoadOK")]
        [Details(SignalTypeDetails.Signal)]
        [SignalDirection(IsOutput = true)]
        JobLoadOK = 14,

        /// <summary>
        /// Indicates that the device completed the job file load attempt and detected a problem with the file. 
        /// </summary>
        [DisplayName(typeof(Resources), "JobLoadFail")]
        [Details(SignalTypeDetails.Signal)]
        [SignalDirection(IsOutput = true)]
        JobLoadFail = 15,
    }
}
