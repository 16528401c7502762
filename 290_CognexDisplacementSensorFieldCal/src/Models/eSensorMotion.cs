/*
 * Direction choices, laser-to-lens or lens-to-laser, with Unknown as zero.
 */
namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    public enum eSensorMotion
    {
        Unknown,
        Laser_To_Lens,
        Lens_To_Laser
    }
}
