namespace Cognex.VisionPro.PixelMap
{
    /// <summary>
    /// The depth of the pixel map's input or output image. The parts name one depth by more than one name
    /// (Eight, UInt8; Grey10, Ten, UInt10; ...): those are the same value.
    /// </summary>
    public enum CogPixelMapImageDepthConstants
    {
        SameAsInput = 0, Grey = SameAsInput, Unknown = SameAsInput,
        UInt8 = 1, Eight = UInt8,
        UInt10 = 2, Ten = UInt10, Grey10 = UInt10,
        UInt12 = 3, Twelve = UInt12, Grey12 = UInt12,
        UInt14 = 4, Fourteen = UInt14, Grey14 = UInt14,
        UInt16 = 5, Grey16 = UInt16,
        Bgr24 = 6,
        Rgb24 = 7,
        SixDecimalPlacesInRange = 8,
    }
}
