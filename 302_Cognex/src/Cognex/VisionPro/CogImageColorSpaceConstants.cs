namespace Cognex.VisionPro
{
    /// <summary>
    /// Enumeration of color spaces.
    /// </summary>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageColorSpaceConstants"]/CONTENT' />
    /// </remarks>
    public enum CogImageColorSpaceConstants
    {
        /// <summary>
        /// Red Green Blue (RGB) color space.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageColorSpaceConstants"]/constant[@name="cogImageColorSpaceRGB"]/CONTENT' />
        /// </remarks>
        RGB = 1,
        /// <summary>
        /// Hue Saturation Intensity (HSI) color space.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageColorSpaceConstants"]/constant[@name="cogImageColorSpaceHSI"]/CONTENT' />
        /// </remarks>
        HSI = 2
    }
}
