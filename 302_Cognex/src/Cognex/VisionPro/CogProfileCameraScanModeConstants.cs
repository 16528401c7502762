namespace Cognex.VisionPro;

/// <summary>
/// Trigger behavior for profile cameras.
/// </summary>
public enum CogProfileCameraScanModeConstants
{
    /// <summary>
    /// Only use scan region 1.
    /// </summary>
    OneOnly = 0,

    /// <summary>
    /// Only use scan region 2.
    /// </summary>
    TwoOnly = 1,

    /// <summary>
    /// Enable both scan regions.
    /// </summary>
    Both = 2,

    /// <summary>
    /// One scan region covering the full extent of both individual regions.
    /// </summary>
    Union = 3
}
