namespace Cognex.VisionPro;

/// <summary>
/// Trigger behavior for profile cameras.
/// </summary>
public enum CogProfileCameraTriggerTypeConstants
{
    /// <summary>
    /// Image acquisition only occurs on an active-going edge of the trigger signal.
    /// </summary>
    EdgeOnly = 0,

    /// <summary>
    /// The first image is acquired on an active-going edge of the trigger signal, and as
    /// long as the trigger signal remains active subsequent images will be acquired in a
    /// continuous fashion.
    /// </summary>
    EdgeAndLevel = 1
}
