/*
 * Motion system kinds; NoData aliases Unknown, the zero default value.
 */
namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    public enum eMotionControlSystemType
    {
        Unknown,
        LinearStage,
        ConveyorBelt,
        MultiAxisRobot,
        NoData = Unknown
    }
}
