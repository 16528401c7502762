namespace Cognex.VisionPro;

/// <summary>
/// Options for peak detection mode.
/// </summary>
public enum CogProfileCameraPeakDetectionModeConstants
{
    /// <summary>
    /// Uses peak of maximum strength for height calculation. The default.
    /// </summary>
    Max = 0,

    /// <summary>
    /// Uses peak closest to camera for height calculation.
    /// </summary>
    Closest = 1,

    /// <summary>
    /// Uses peak farthest from camera for height calculation.
    /// </summary>
    Farthest = 2
}
