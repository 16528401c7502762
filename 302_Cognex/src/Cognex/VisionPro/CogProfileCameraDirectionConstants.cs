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

    // the names 222's camera-setup wizard gives the scan directions it tells apart
    Negative = 2,
    Forward = 3,
    Backward = 4,

    /// <summary>
    /// Scene moves in the sensor's positive direction.
    /// </summary>
    Positive = 5
}
