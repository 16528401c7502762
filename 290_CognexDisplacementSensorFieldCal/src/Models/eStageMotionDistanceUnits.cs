/*
 * Stage travel units, millimeters or inches; Millimeters aliases the mm member, value zero.
 */
namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    public enum eStageMotionDistanceUnits 
    {
        StageMotionDistanceUnits_mm,
        StageMotionDistanceUnits_inch,
        Millimeters = StageMotionDistanceUnits_mm
    }
}
