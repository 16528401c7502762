/*
 * Collects shared limits, localized message texts, editor keys, and the notification modes and
 * schedule types offered as supported; most of these are static fields and properties with
 * defaults, and the properties are settable.
 */
using System.Collections.Generic;
using Cognex.Designer.Devices.IO.Properties;

namespace Cognex.Designer.Devices.IO.Helpers
{
    public abstract class Constants
    {
        /// <summary>
        /// Both limits can be reassigned at run time; the defaults are four cameras and 32 for user
        /// data size.
        /// </summary>
        public static int MaximumNumberOfCameras { get; set; } = 4;
        public static int UserDataMaximumSize { get; set; } = 32;

        /// <summary>
        /// These texts are read from resources once, when the type initializes, so a later culture
        /// change does not alter them.
        /// </summary>
        public static readonly string ERROR_NO_DEVICE_SELECTED = Resources.NoDeviceSelected;
        public static readonly string ERROR_DEVICE_IS_DISCONNECTED = Resources.TheCardIsDisconnected;
        public static readonly string ERROR_FAILED_TO_EXECUTE = Resources.FailedToExecuteTheRequestedOperation0;
        public static readonly string ERROR_UNASSIGNED_PIN = Resources.PleaseAssignAValueFor0Pin;
        public static readonly string ERROR_UNASSIGNED_ARGUMENT = Resources.PleaseSpecifyAValueFor0Argument;
        public static readonly string DEPRECATED_PIN_WARNING = Resources.A0InstanceIsDetectedWithPinsThatHaveBeenReplaced;
        public static readonly string INCONSISTENT_PIN_WARNING = Resources.A0InstanceIsDetectedWithInconsistentPin;
        /// <summary>
        /// Used by DoubleExtensions.IsNear with a strict less-than: 1.0 and 1.0000001 differ by
        /// 1e-7, which is not below 1e-50, so they are not near.
        /// </summary>
        public static readonly double DOUBLE_EQUAL_THRESHOLD = 1e-50;
        public static readonly string ERROR_CANCEL_WITHOUT_EVENT_TOKEN = Resources.PleaseProvideAnEventTokenToIdentifyThePrecisionIO;
        public static readonly string ERROR_ACQ_ID_CAMERA_INDEX_INCONSISTENCY = Resources.PleaseProvideBothOrNeitherAcquisitionIDAndCamera;
        public static readonly string ERROR_NO_SUCH_ARGUMENT = Resources.NoSuchArgument;

        /// <summary>
        /// These are const, so their values are compiled into every caller that references them.
        /// </summary>
        public const string NOTIFICATION_MODE_EDITOR_KEY = "notificationModeEditor";
        public const string SCHEDULE_TYPE_EDITOR_KEY = "scheduleTypeEditor";

        /// <summary>
        /// Typed as IEnumerable with a setter, so callers may replace the whole set; by default it
        /// holds thirteen modes.
        /// </summary>
        public static IEnumerable<NotificationMethodTypeConstants> SupportedNotificationModes { get; set; } = new List<NotificationMethodTypeConstants> {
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
        /// Only time and encoder scheduling are listed by default.
        /// </summary>
        public static IEnumerable<PrioEventScheduleType> SupportedEventScheduleTypes { get; set; } = new List<PrioEventScheduleType> {
            PrioEventScheduleType.Time,
            PrioEventScheduleType.Encoder,
        };
    } 
}
