/*
 * Preset durations from one to thirty seconds, numbered 1 to 5, so Seconds_30 has value 5; Unknown
 * is zero.
 */
namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    public enum eTimeForObjectAsWideAsSensorArrayToPassUnderSensor
    {
        Unknown,
        Seconds_1,
        Seconds_5,
        Seconds_10,
        Seconds_20,
        Seconds_30
    }

}
