/*
 * Names thirteen notification kinds; no values are given, so each takes its position from 0, and
 * inserting a member renumbers the later ones.
 */
namespace Cognex.Designer.ProjectConverter.DataContracts.Devices.IO.Helpers
{
    public enum NotificationMethodTypeConstants
    {
        AcquisitionError,
        AcquisitionDisabled,
        AcquisitionReady,
        AcquisitionStarted,
        AcquisitionComplete,
        AcquisitionMovePart,
        AsyncSoftEventComplete,
        Error,
        InspectionComplete,
        JobState,
        Running,
        Stopped,
        SystemStatus
    }
}
