namespace Cognex.VisionPro;

/// <summary>
/// Enumeration of profile camera trigger signals.
/// </summary>
public enum CogProfileCameraTriggerSignalConstants
{
    /// <summary>
    /// Opto trigger signal.
    /// </summary>
    Opto = 0,

    /// <summary>
    /// Differential trigger signal.
    /// </summary>
    Differential = 1
}
