using Cognex.Designer.Core;

namespace Cognex.Designer.Devices.IO.Helpers
{
    /// <summary>
    /// Enumeration list of possible notification methods.
    /// </summary>
    public enum NotificationMethodTypeConstants
    {
        /// <summary>
        /// Acquisition failed to complete.
        /// </summary>
        AcquisitionError,
        /// <summary>
        /// The acquisition is disabled.
        /// </summary>
        AcquisitionDisabled,
        /// <summary>
        /// The acquisition is ready to be performed.
        /// </summary>
        AcquisitionReady,
        /// <summary>
        /// Acquisition has been started.
        /// </summary>
        AcquisitionStarted,
        /// <summary>
        /// Acquisition has been completed.
        /// </summary>
        AcquisitionComplete,
        /// <summary>
        /// Acquisition is now using another input data.
        /// </summary>
        AcquisitionMovePart,
        /// <summary>
        /// An asynchronous soft event has been completed.
        /// Signifies to the host that an asynchronous
        /// soft event has completed.
        /// </summary>
        AsyncSoftEventComplete,
        /// <summary>
        /// An error occurred.
        /// Signifies to the host that an error has occurred with
        /// the given error code.
        /// </summary>
        Error,
        /// <summary>
        /// Inspection has completed.
        /// Signifies to the host that an inspection has completed.
        /// </summary>
        InspectionComplete,
        /// <summary>
        /// Inspection has completed, In-Sight variant.
        /// Displayed with the same name as <see cref="InspectionComplete"/>.
        /// </summary>
        [DisplayName(typeof(Properties.Resources), "InspectionComplete")]
        InspectionCompleteInSight,
        /// <summary>
        /// Visionpro job state.
        /// Signifies to the host that system level job reset has occurred.
        /// </summary>
        JobState,
        /// <summary>
        /// Running.
        /// Signifies to the host that the vision system is running.
        /// </summary>
        Running,
        /// <summary>
        /// Stopped
        /// Signifies to the host that the inspection system ended with the given stopped code.
        /// </summary>
        Stopped,
        /// <summary>
        /// System status ready.
        /// Notifies to the host that the vision system is ready.
        /// </summary>
        SystemStatus,
    }
}
