namespace Cognex.VisionPro;

/// <summary>
/// This class holds data that describes a single run within a run length encoded image (CogRLEBuffer).
/// Note that a run is limited to a maximum length of 255 pixels, so an actual run may be represented
/// by several adjacent instances of this object. A default constructed CogRLERun (value and length both
/// zero) is used to denote the end of each row within a CogRLEBuffer.
/// </summary>
public struct CogRLERun
{
    /// <summary>
    /// The greyscale value of this run.
    /// </summary>
    public byte Value;

    /// <summary>
    /// The length in pixels of this run. Maximum value is 255.
    /// </summary>
    public byte Length;
}
