namespace Cognex.VisionPro.Display
{
    // The display's own constants, by the names its callers use; the values are those of the native display's
    // constants of the same meaning (Cognex.VisionPro.Interop), to which the display casts them.

    /// <summary>What a mouse drag on the display does.</summary>
    public enum CogDisplayMouseModeConstants
    {
        Pointer = 0,
        Pan = 1,
        ZoomIn = 2,
        ZoomOut = 3,
        UserDefined = 4,
        Touch = 5
    }

    /// <summary>How the display scales the image to the zoom.</summary>
    public enum CogDisplayScalingMethodConstants
    {
        Integer = 0,
        Continuous = 1,
        ContinuousBilinear = 2
    }

    /// <summary>Where a search through the display's graphics starts.</summary>
    public enum CogDisplayZOrderConstants
    {
        Front = 0,
        Back = 1
    }

    /// <summary>What a bitmap made from the display's content holds.</summary>
    public enum CogDisplayContentBitmapConstants
    {
        Image = 0,
        Display = 1,
        Custom = 2,
        Export = 3
    }

    /// <summary>Whether pan anchor coordinates are absolute or relative.</summary>
    public enum CogDisplayPanAnchorConstants
    {
        Absolute = 0,
        Relative = 1
    }
}
