namespace Cognex.VisionPro;

/// <summary>
/// Options for laser detection mode.
/// </summary>
public enum CogProfileCameraLaserDetectionModeConstants
{
    /// <summary>
    /// Provides the best possible accuracy, with a lower maximum line rate.
    /// </summary>
    Standard = 0,

    /// <summary>
    /// Allows higher line rates than Standard mode, but with less accuracy.
    /// </summary>
    Fast = 1,

    /// <summary>
    /// Binary detection mode. Allows higher line rates than Fast mode, but with less accuracy.
    /// </summary>
    Binary = 2
}
