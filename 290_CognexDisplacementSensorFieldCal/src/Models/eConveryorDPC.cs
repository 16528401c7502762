/*
 * Two explicitly numbered choices: Distance is 0 and Time is 1.
 */
namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    public enum eConveryorDPC
    {
        Distance = 0,
        Time = 1
    }
}
