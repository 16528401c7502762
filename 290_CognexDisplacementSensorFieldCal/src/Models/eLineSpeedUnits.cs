/*
 * Line speed units; MilimetersPerSecond aliases the mm-per-second member, which has value zero.
 */
namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    public enum eLineSpeedUnits
    {
        LineSpeedUnits_mm_per_sec,
        LineSpeedUnits_ft_per_min,
        MilimetersPerSecond = LineSpeedUnits_mm_per_sec,
    }
}
