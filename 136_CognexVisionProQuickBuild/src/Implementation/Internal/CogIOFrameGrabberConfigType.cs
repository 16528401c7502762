namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// Frame grabber I/O configuration; Undefined is the default value zero.
    /// </summary>
    public enum CogIOFrameGrabberConfigType
    {
        Undefined,
        Standard,
        External,
        Split,
        LVDS,
        TTL,
        DualLVDS,
        Smart_IO
    }
}
