/*
 * Length unit choice of millimeters or inches; Millimeters is an alias that shares value zero with
 * the mm member.
 */
namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    public enum eDistanceBetweenFirstAndLastFrutrumsUnits
    {
        DistanceBetweenFirstAndLastFrutrumsUnits_mm,
        DistanceBetweenFirstAndLastFrutrumsUnits_inch,
        Millimeters = DistanceBetweenFirstAndLastFrutrumsUnits_mm
    }
}
