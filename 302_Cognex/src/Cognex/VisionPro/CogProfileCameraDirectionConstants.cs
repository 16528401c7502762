namespace Cognex.VisionPro;

/// <summary>
/// Scene motion directions for profile cameras.
/// </summary>
public enum CogProfileCameraDirectionConstants
{
    /// <summary>
    /// Scene moves in the lens-to-laser direction.
    /// </summary>
    LensToLaser = 0,

    /// <summary>
    /// Scene moves in the laser-to-lens direction.
    /// </summary>
    LaserToLens = 1,

    /// <summary>
    /// Scene moves in the sensor's positive (or negative) direction.
    /// </summary>
    Positive = 2,
    Negative = 3
}
