using Cognex.Designer.Devices.IO.Properties;
using System.Collections.Generic;

namespace Cognex.Designer.Devices.IO.Helpers
{
    using Resources = Cognex.Designer.Devices.IO.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Constants used for a class.
    /// </summary>
    public abstract class Constants
    {
        /// <summary>
        /// The name the script service is registered under (the other copy of Utils looks it up so).
        /// </summary>
        public const string KScriptService = "ScriptService";

        /// <summary>
        /// The message that will be shown when no device is selected
        /// </summary>
        public static readonly string ERROR_NO_DEVICE_SELECTED = Resources.NoDeviceSelected;

        /// <summary>
        /// The message that will be when the AscynConnect fails
        /// </summary>
        public static readonly string ERROR_DEVICE_IS_DISCONNECTED = Resources.TheCardIsDisconnected;

        /// <summary>
        /// The message that will be shown when a method fails to execute.
        /// </summary>
        public static readonly string ERROR_FAILED_TO_EXECUTE = Resources.FailedToExecuteTheRequestedOperation0;

        /// <summary>
        /// The message that will be shown when a pin is left unassigned.
        /// </summary>
        public static readonly string ERROR_UNASSIGNED_PIN = Resources.PleaseAssignAValueFor0Pin;

        /// <summary>
        /// The message that will be shown when an argument is left unassigned with a null value.
        /// </summary>
        public static readonly string ERROR_UNASSIGNED_ARGUMENT = Resources.PleaseSpecifyAValueFor0Argument;

        /// <summary>
        /// The message that will be shown when an instance has been created with DeprecatedHardwareTrigger.
        /// </summary>
        public static readonly string DEPRECATED_PIN_WARNING = Resources.A0InstanceIsDetectedWithPinsThatHaveBeenReplaced;

        /// <summary>
        /// The message that will be shown when an instance has been created with pins from different command instructions.
        /// </summary>
        public static readonly string INCONSISTENT_PIN_WARNING = Resources.A0InstanceIsDetectedWithInconsistentPin;

        /// <summary>
        /// The error margin for comparing doubles.
        /// </summary>
        public static readonly double DOUBLE_EQUAL_THRESHOLD = 1e-50;

        /// <summary>
        /// The message that will be shown when trying to cancel without an event token
        /// </summary>
        public static readonly string ERROR_CANCEL_WITHOUT_EVENT_TOKEN = Resources.PleaseProvideAnEventTokenToIdentifyThePrecisionIO;

        /// <summary>
        /// The message that will be shown when only one of camera and acquisition ID is specified.
        /// </summary>
        public static readonly string ERROR_ACQ_ID_CAMERA_INDEX_INCONSISTENCY = Resources.PleaseProvideBothOrNeitherAcquisitionIDAndCamera;

        /// <summary>
        /// The message that will be shown when trying to use an Argument that doesn't exist.
        /// </summary>
        public static readonly string ERROR_NO_SUCH_ARGUMENT = Resources.NoSuchArgument;

        /// <summary>
        /// The key fro getting custom editors for Notification Mode.
        /// </summary>
        public const string NOTIFICATION_MODE_EDITOR_KEY = "notificationModeEditor";

        /// <summary>
        /// The key for getting custom editors for Schedule Type.
        /// </summary>
        public const string SCHEDULE_TYPE_EDITOR_KEY = "scheduleTypeEditor";

        /// <summary>
        /// Gets or sets the maximum number of cameras.
        /// </summary>
        public static int MaximumNumberOfCameras { get; set; }

        /// <summary>
        /// Gets or sets the maximum user data size.
        /// </summary>
        public static int UserDataMaximumSize { get; set; }

        /// <summary>
        /// Gets or sets the supported notification modes.
        /// </summary>
        public static IEnumerable<NotificationMethodTypeConstants> SupportedNotificationModes { get; set; } = new List<NotificationMethodTypeConstants>
        {
            NotificationMethodTypeConstants.AcquisitionError,
            NotificationMethodTypeConstants.AcquisitionDisabled,
            NotificationMethodTypeConstants.AcquisitionReady,
            NotificationMethodTypeConstants.AcquisitionStarted,
            NotificationMethodTypeConstants.AcquisitionComplete,
            NotificationMethodTypeConstants.AcquisitionMovePart,
            NotificationMethodTypeConstants.AsyncSoftEventComplete,
            NotificationMethodTypeConstants.Error,
            NotificationMethodTypeConstants.InspectionComplete,
            NotificationMethodTypeConstants.JobState,
            NotificationMethodTypeConstants.Running,
            NotificationMethodTypeConstants.Stopped,
            NotificationMethodTypeConstants.SystemStatus,
        };

        /// <summary>
        /// Gets or sets the supported event schedule types.
        /// </summary>
        public static IEnumerable<PrioEventScheduleType> SupportedEventScheduleTypes { get; set; } = new List<PrioEventScheduleType>
        {
            PrioEventScheduleType.Time,
            PrioEventScheduleType.Encoder,
        };

        // The notification pins' names (not in the sources; {0} is the camera's index).
        public const string RESULT_PIN_NAME = "Result code";
        public const string NODE_SUCCESS_PIN_NAME = "Node success";
        public const string NR_OF_OK_PIN_NAME = "Number of OK";
        public const string PASS_FAIL_PIN_NAME = "Pass/Fail";
        public const string ASYNCHRONOUS_MARKER_PIN_NAME = "Asynchronous marker";
        public const string SCORE_PREFIX_PIN_NAME = "Score {0}";
        public const string ACQ_ID_PREFIX_PIN_NAME = "Acquisition ID {0}";

        /// <summary>The name of the PLC user data block's pin.</summary>
        public const string Pin = "Pin";
    }
}
