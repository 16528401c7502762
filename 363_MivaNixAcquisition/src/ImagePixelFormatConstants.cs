/*
 * Names the pixel formats that IAcqFifo uses in OutputPixelFormat and AcquiredPixelFormat.
 */
namespace MivaNix.Acquisition
{
    public enum ImagePixelFormatConstants
    {
        Grey8 = 1,
        Grey16 = 2,
        PackedRGB16 = 3,
        PackedRGB32 = 4,
        Bayer8 = 5,
        Bayer16 = 6,
        UYYVYY = 7,
        UYVY = 8,
        UYV = 9,
        PackedRGB24 = 10,
        PackedRGB48 = 11,
        PlanarRGB8 = 12,
        Grey10 = 13,
        Grey12 = 14,
        PackedBGR24 = 15,
        Grey16BigEndian = 16,
        Grey14 = 17,
        Grey10Packed = 18,
        Grey12Packed = 19,
        Grey8_2Byte = 20,
        BayerGR8 = 28,
        BayerRG8 = 29,
        BayerGB8 = 30,
        BayerBG8 = 31,
        YCbCr422_8_CbYCrY = 33,
        PlanarHSI8 = 4096, // 0x00001000
        /// <summary>
        /// Variable and Unknown are the only negative members, which keeps them apart from every
        /// concrete format.
        /// </summary>
        Variable = -2,
        Unknown = -1,
    }
}
