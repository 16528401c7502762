/*
 * Pairs each sensor model with a direction, laser-to-lens or lens-to-laser, numbered implicitly
 * from zero. Each model's two members sit next to each other, with Laser_To_Lens at an even value
 * and Lens_To_Laser at the following odd value, for example DS925 at 2 and 3.
 */
namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    public enum eSensorModel_Motion
    {
        Unknown_Laser_To_Lens,
        Unknown_Lens_To_Laser,
        DS925_Laser_To_Lens,
        DS925_Lens_To_Laser,
        DS1050_Laser_To_Lens,
        DS1050_Lens_To_Laser,
        DS1101_Laser_To_Lens,
        DS1101_Lens_To_Laser,
        DS1101R_Laser_To_Lens,
        DS1101R_Lens_To_Laser,
        DS1300_Laser_To_Lens,
        DS1300_Lens_To_Laser,
        L4050_Laser_To_Lens,
        L4050_Lens_To_Laser,
        L4100_Laser_To_Lens,
        L4100_Lens_To_Laser,
        L4300_Laser_To_Lens,
        L4300_Lens_To_Laser,
        L38_Laser_To_Lens,
        L38_Lens_To_Laser
    }
}
