namespace Cognex.VisionPro;

/// <summary>
/// Binary mode constants and limits.
/// </summary>
public enum CogProfileCameraBinaryModeConstants
{
    /// <summary>
    /// Lower limit for Minimum Binarization Linewidth.
    /// </summary>
    MinimumBinarizationLineWidthMin = 1,

    /// <summary>
    /// Default Minimum Binarization Linewidth.
    /// </summary>
    MinimumBinarizationLineWidthDefault = 2,

    /// <summary>
    /// Upper limit for Minimum Binarization Linewidth.
    /// </summary>
    MinimumBinarizationLineWidthMax = 5,

    /// <summary>
    /// Default value for Binarization Threshold.
    /// </summary>
    BinarizationThresholdDefault = 40
}
