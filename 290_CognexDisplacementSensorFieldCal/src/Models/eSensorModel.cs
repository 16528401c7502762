/*
 * Lists the sensor models; Unknown comes first, so it is 0 and the enum's default value.
 */
namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    public enum eSensorModel
    {
        Unknown,
        DS925,
        DS1050,
        DS1101,
        DS1101R,
        DS1300,
        DS950
    }
}
