/*
 * Three accuracy levels, numbered 0 to 2 from Minimum to Maximum.
 */
namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    public enum eCalibrationAccuracyLevel
    {
        Minimum = 0,
        Typical,
        Maximum
    }
}
