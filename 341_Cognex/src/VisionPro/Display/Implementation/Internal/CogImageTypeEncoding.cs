namespace Cognex.VisionPro.Display.Implementation.Internal
{
    /// <summary>The pixel type of a displayed image (and, for 16-bit images, the bits in use).</summary>
    public enum CogImageTypeEncoding
    {
        None,
        Unknown,
        Grey8,
        Grey16_8bit,
        Grey16_10bit,
        Grey16_12bit,
        Grey16_14bit,
        Grey16_16bit,
        Range16_8bit,
        Range16_10bit,
        Range16_12bit,
        Range16_14bit,
        Range16_16bit,
        Color24Planar
    }
}
