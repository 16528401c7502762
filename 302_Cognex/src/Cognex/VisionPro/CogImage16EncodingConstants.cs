namespace Cognex.VisionPro
{
    /// <summary>
    /// Enumeration of 16 bit image encoding.
    /// </summary>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImage16EncodingConstants"]/CONTENT' />
    /// </remarks>
    public enum CogImage16EncodingConstants
    {
        /// <summary>
        /// Greyscale, 10 bit pixel.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImage16EncodingConstants"]/constant[@name="cogImage16EncodingGrey10"]/CONTENT' />
        /// </remarks>
        Grey10 = 1,
        /// <summary>
        /// Greyscale, 12 bit pixel.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImage16EncodingConstants"]/constant[@name="cogImage16EncodingGrey12"]/CONTENT' />
        /// </remarks>
        Grey12 = 2,
        /// <summary>
        /// Greyscale, 14 bit pixel.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImage16EncodingConstants"]/constant[@name="cogImage16EncodingGrey14"]/CONTENT' />
        /// </remarks>
        Grey14 = 3,
        /// <summary>
        /// Greyscale, 16 bit pixel.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImage16EncodingConstants"]/constant[@name="cogImage16EncodingGrey16"]/CONTENT' />
        /// </remarks>
        Grey16 = 4,
        /// <summary>
        /// Greyscale, 8 bit pixel.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImage16EncodingConstants"]/constant[@name="cogImage16EncodingGrey8"]/CONTENT' />
        /// </remarks>
        Grey8 = 5,

        // The names the display (part 341) gives the same encodings.
        Normal8Bit = Grey8,
        Dicom10bit = Grey10,
        Dicom12bit = Grey12,
        Dicom14bit = Grey14,
        Dicom16bit = Grey16
    }
}
