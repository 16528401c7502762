namespace Cognex.VisionPro
{
    /// <summary>
    /// Enumeration of modes that image copying supports.
    /// </summary>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageCopyModeConstants"]/CONTENT' />
    /// </remarks>
    public enum CogImageCopyModeConstants
    {
        /// <summary>
        /// Copying the image copies the pixel data too.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageCopyModeConstants"]/constant[@name="cogImageCopyModeCopyPixels"]/CONTENT' />
        /// </remarks>
        CopyPixels,
        /// <summary>
        /// Copying the image shares the pixel data with original image.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageCopyModeConstants"]/constant[@name="cogImageCopyModeSharePixels"]/CONTENT' />
        /// </remarks>
        SharePixels,
        /// <summary>
        /// Copies everything in the image except the pixels.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageCopyModeConstants"]/constant[@name="cogImageCopyModeNoPixels"]/CONTENT' />
        /// </remarks>
        NoPixels
    }
}
