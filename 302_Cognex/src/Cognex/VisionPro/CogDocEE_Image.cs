using Cognex.VisionPro.Implementation.Internal;

using System;

namespace Cognex.VisionPro
{
    // COGDOC:  Enum CogImageConvertBayerTypeConstants
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageConvertBayerTypeConstants"]/summary/node()' />
    [CogDocSummary("Enumeration of Bayer image types.")]
    public enum CogImageConvertBayerTypeConstants
    {
        // COGDOC:  Enum Value GR
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageConvertBayerTypeConstants"]/constant[@name="cogImageConvertBayerTypeGR"]/summary/node()' />
        [CogDocSummary("Upper left pixel is Green followed by Red.")]
        GR = 0,
        // COGDOC:  Enum Value RG
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageConvertBayerTypeConstants"]/constant[@name="cogImageConvertBayerTypeRG"]/summary/node()' />
        [CogDocSummary("Upper left pixel is Red followed by Green.")]
        RG = 1,
        // COGDOC:  Enum Value BG
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageConvertBayerTypeConstants"]/constant[@name="cogImageConvertBayerTypeBG"]/summary/node()' />
        [CogDocSummary("Upper left pixel is Blue followed by Green.")]
        BG = 2,
        // COGDOC:  Enum Value GB
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageConvertBayerTypeConstants"]/constant[@name="cogImageConvertBayerTypeGB"]/summary/node()' />
        [CogDocSummary("Upper left pixel is Green followed by Blue.")]
        GB = 3,
    }

    // COGDOC:  Enum CogImageDataModeConstants
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageDataModeConstants"]/summary/node()' />
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageDataModeConstants"]/CONTENT' />
    [CogDocSummary("Enumeration of modes for accessing pixel data of an image.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogImageDataModeConstants\"]/CONTENT' />")]
    public enum CogImageDataModeConstants
    {
        // COGDOC:  Enum Value Read
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageDataModeConstants"]/constant[@name="cogImageDataModeRead"]/summary/node()' />
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageDataModeConstants"]/constant[@name="cogImageDataModeRead"]/CONTENT' />
        [CogDocSummary("Data are read-only.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogImageDataModeConstants\"]/constant[@name=\"cogImageDataModeRead\"]/CONTENT' />")]
        Read = 1,
        // COGDOC:  Enum Value Write
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageDataModeConstants"]/constant[@name="cogImageDataModeWrite"]/summary/node()' />
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageDataModeConstants"]/constant[@name="cogImageDataModeWrite"]/CONTENT' />
        [CogDocSummary("Data are write-only.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogImageDataModeConstants\"]/constant[@name=\"cogImageDataModeWrite\"]/CONTENT' />")]
        Write = 2,
        // COGDOC:  Enum Value ReadWrite
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageDataModeConstants"]/constant[@name="cogImageDataModeReadWrite"]/summary/node()' />
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageDataModeConstants"]/constant[@name="cogImageDataModeReadWrite"]/CONTENT' />
        [CogDocSummary("Data can be both read and written.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogImageDataModeConstants\"]/constant[@name=\"cogImageDataModeReadWrite\"]/CONTENT' />")]
        ReadWrite = 3
    }

    // COGDOC:  Enum CogImageInterlacedLightingSequenceTypeConstants
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageInterlacedLightingSequenceTypeConstants"]/summary/node()' />
    [CogDocSummary("Enumeration of interlaced image lighting sequence types.")]
    public enum CogImageInterlacedLightingSequenceTypeConstants
    {
        // COGDOC:  Enum Value Diagonal
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageInterlacedLightingSequenceTypeConstants"]/constant[@name="cogImageInterlacedLightingSequenceTypeDiagonal"]/summary/node()' />
        [CogDocSummary("Lighting sequence is diagonal.")]
        Diagonal = 1,
        // COGDOC:  Enum Value Axial
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageInterlacedLightingSequenceTypeConstants"]/constant[@name="cogImageInterlacedLightingSequenceTypeAxial"]/summary/node()' />
        [CogDocSummary("Lighting sequence is axial.")]
        Axial = 2,
    }

    // COGDOC:  Enum CogImageInterlacedScanTypeConstants
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageInterlacedScanTypeConstants"]/summary/node()' />
    [CogDocSummary("Enumeration of interlaced image scan types.")]
    public enum CogImageInterlacedScanTypeConstants
    {
        // COGDOC:  Enum Value Areascan
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageInterlacedScanTypeConstants"]/constant[@name="cogImageInterlacedScanTypeAreascan"]/summary/node()' />
        [CogDocSummary("Images are stacked.")]
        Areascan = 1,
        // COGDOC:  Enum Value Linescan
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImageInterlacedScanTypeConstants"]/constant[@name="cogImageInterlacedScanTypeLinescan"]/summary/node()' />
        [CogDocSummary("Images are interlaced line at a time.")]
        Linescan = 2,
    }

    // COGDOC:  Enum CogImagePixelFormatConstants
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/summary/node()' />
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/CONTENT' />
    [CogDocSummary("Enumeration of how pixel information can be stored.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogImagePixelFormatConstants\"]/CONTENT' />")]
    public enum CogImagePixelFormatConstants
    {
        // COGDOC:  Enum Value Grey8
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatGrey8"]/summary/node()' />
        [CogDocSummary("Monochrome, 8bits/pixel, ICogImage8Grey.")]
        Grey8 = 1,
        // COGDOC:  Enum Value Grey16
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatGrey16"]/summary/node()' />
        [CogDocSummary("Monochrome, 16bits/pixel, ICogImage16Grey.")]
        Grey16 = 2,
        // COGDOC:  Enum Value PackedRGB16
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatPackedRGB16"]/summary/node()' />
        [CogDocSummary("Color, [R,G,B]=[5,6,5], 16bits/pixel, no ICogImage support.")]
        PackedRGB16 = 3,
        // COGDOC:  Enum Value PackedRGB32
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatPackedRGB32"]/summary/node()' />
        [CogDocSummary("Color, [a,R,G,B]=[8,8,8,8], 32bits/pixel, no ICogImage support.")]
        PackedRGB32 = 4,
        // COGDOC:  Enum Value Bayer8
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatBayer8"]/summary/node()' />
        [CogDocSummary("Color, Bayer, 8bits/pixel, ICogImage24PlanarColor.")]
        Bayer8 = 5,
        // COGDOC:  Enum Value Bayer16
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatBayer16"]/summary/node()' />
        [CogDocSummary("Color, Bayer, 16bits/pixel, no ICogImage support.")]
        Bayer16 = 6,
        // COGDOC:  Enum Value UYYVYY
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatUYYVYY"]/summary/node()' />
        [CogDocSummary("Color, YUV 4:1:1, 12bits/pixel (average), ICogImage24PlanarColor.")]
        UYYVYY = 7,
        // COGDOC:  Enum Value UYVY
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatUYVY"]/summary/node()' />
        [CogDocSummary("Color, YUV 4:2:2 (UYVY), 16bits/pixel (average), ICogImage24PlanarColor.")]
        UYVY = 8,
        // COGDOC:  Enum Value UYV
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatUYV"]/summary/node()' />
        [CogDocSummary("Color, YUV 4:4:4, 24bits/pixel, ICogImage24PlanarColor.")]
        UYV = 9,
        // COGDOC:  Enum Value PackedRGB24
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatPackedRGB24"]/summary/node()' />
        [CogDocSummary("Color, [R,G,B]=[8,8,8], 24bits/pixel, ICogImage24PlanarColor.")]
        PackedRGB24 = 10,
        // COGDOC:  Enum Value PackedRGB48
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatPackedRGB48"]/summary/node()' />
        [CogDocSummary("Color, [R,G,B=[16,16,16], 48bits/pixel, ICogImage24PlanarColor.")]
        PackedRGB48 = 11,
        // COGDOC:  Enum Value PlanarRGB8
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatPlanarRGB8"]/summary/node()' />
        [CogDocSummary("Color, R=G=B=8bits, 8bits/pixel * 3, ICogImage24PlanarColor.")]
        PlanarRGB8 = 12,
        // COGDOC:  Enum Value Grey10
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatGrey10"]/summary/node()' />
        [CogDocSummary("Monochrome, 10bits/pixel, ICogImage16Grey.")]
        Grey10 = 13,
        // COGDOC:  Enum Value Grey12
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatGrey12"]/summary/node()' />
        [CogDocSummary("Monochrome, 12bits/pixel, ICogImage16Grey.")]
        Grey12 = 14,
        // COGDOC:  Enum Value PackedBGR24
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatPackedBGR24"]/summary/node()' />
        [CogDocSummary("Color, [B,G,R]=[8,8,8], 24bits/pixel, no ICogImage support.")]
        PackedBGR24 = 15,
        // COGDOC:  Enum Value Grey16BigEndian
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatGrey16BigEndian"]/summary/node()' />
        [CogDocSummary("Monochrome (Big Endian), 16bits/pixel, ICogImage16Grey.")]
        Grey16BigEndian = 16,
        // COGDOC:  Enum Value Grey14
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatGrey14"]/summary/node()' />
        [CogDocSummary("Monochrome, 14bits/pixel, ICogImage16Grey.")]
        Grey14 = 17,
        // COGDOC:  Enum Value Grey10Packed
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatGrey10Packed"]/summary/node()' />
        [CogDocSummary("Monochrome, 10bits/pixel, 2pixels/3bytes, ICogImage16Grey.")]
        Grey10Packed = 18,
        // COGDOC:  Enum Value Grey12Packed
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatGrey12Packed"]/summary/node()' />
        [CogDocSummary("Monochrome, 12bits/pixel, 2pixels/3bytes, ICogImage16Grey.")]
        Grey12Packed = 19,
        // COGDOC:  Enum Value Grey8_2Byte
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatGrey8_2Byte"]/summary/node()' />
        [CogDocSummary("Monochrome, 8bits/pixel, 2bytes/pixel, no ICogImage support.")]
        Grey8_2Byte = 20,
        // COGDOC:  Enum Value Range16
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatRange16"]/summary/node()' />
        [CogDocSummary("Height data, Cognex internal use only.")]
        Range16 = 21,
        // COGDOC:  Enum Value Peak16
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatPeak16"]/summary/node()' />
        [CogDocSummary("Height data, Cognex internal use only.")]
        Peak16 = 22,
        // COGDOC:  Enum Value Mask8
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatMask8"]/summary/node()' />
        [CogDocSummary("Monochrome mask, Cognex internal use only, 8bits/pixel.")]
        Mask8 = 23,
        // COGDOC:  Enum Value Stork
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatStork"]/summary/node()' />
        [CogDocSummary("Height data, Cognex internal use only.")]
        Stork = 24,
        // COGDOC:  Enum Value PointCloud
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatPointCloud"]/summary/node()' />
        [CogDocSummary("3D data, Cognex internal use only.")]
        PointCloud = 25,
        // COGDOC:  Enum Value Grey10p
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatGrey10p"]/summary/node()' />
        [CogDocSummary("Monochrome, 10bits/pixel, 4pixels/5bytes, ICogImage16Grey.")]
        Grey10p = 26,
        // COGDOC:  Enum Value Grey12p
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatGrey12p"]/summary/node()' />
        [CogDocSummary("Monochrome, 12bits/pixel, 2pixels/3bytes, ICogImage16Grey.")]
        Grey12p = 27,
        // COGDOC:  Enum Value BayerGR8
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatBayerGR8"]/summary/node()' />
        [CogDocSummary("Color, BayerGR8, 8bits/pixel, ICogImage24PlanarColor.")]
        BayerGR8 = 28,
        // COGDOC:  Enum Value BayerRG8
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatBayerRG8"]/summary/node()' />
        [CogDocSummary("Color, BayerRG8, 8bits/pixel, ICogImage24PlanarColor.")]
        BayerRG8 = 29,
        // COGDOC:  Enum Value BayerGB8
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatBayerGB8"]/summary/node()' />
        [CogDocSummary("Color, BayerGB8, 8bits/pixel, ICogImage24PlanarColor.")]
        BayerGB8 = 30,
        // COGDOC:  Enum Value BayerBG8
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatBayerBG8"]/summary/node()' />
        [CogDocSummary("Color, BayerBG8, 8bits/pixel, ICogImage24PlanarColor.")]
        BayerBG8 = 31,
        // COGDOC:  Enum Value YCbCr422_8
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatYCbCr422_8"]/summary/node()' />
        [CogDocSummary("Color, YCbCr 4:2:2 (YCbYCr), 16bits/pixel (average), no ICogImage support.")]
        YCbCr422_8 = 32,
        // COGDOC:  Enum Value YCbCr422_8_CbYCrY
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatYCbCr422_8_CbYCrY"]/summary/node()' />
        [CogDocSummary("Color, CbCr 4:2:2 (CbYCrY), 16bits/pixel (average), ICogImage24PlanarColor.")]
        YCbCr422_8_CbYCrY = 33,
        // COGDOC:  Enum Value YUV422_8
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatYUV422_8"]/summary/node()' />
        [CogDocSummary("Color, YUV 4:2:2 (YUYV), 16bits/pixel (average), no ICogImage support.")]
        YUV422_8 = 34,
        // the range format 222's camera-setup wizard sets on a profile camera
        RangeTwo = 35,
        // COGDOC:  Enum Value PlanarHSI8
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatPlanarHSI8"]/summary/node()' />
        [CogDocSummary("Color, H=S=I=8bits, 8bits/pixel * 3, ICogImage24PlanarColor.")]
        PlanarHSI8 = 4096,
        // COGDOC:  Enum Value Variable
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatVariable"]/summary/node()' />
        [CogDocSummary("Image type is determined after acquisition.")]
        Variable = 65534,
        // COGDOC:  Enum Value Unknown
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePixelFormatConstants"]/constant[@name="cogImagePixelFormatUnknown"]/summary/node()' />
        [CogDocSummary("Native or Unknown Pixel Format.")]
        Unknown = 65535
    }

    // COGDOC:  Enum CogImagePlaneConstants
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePlaneConstants"]/summary/node()' />
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePlaneConstants"]/CONTENT' />
    [CogDocSummary("Enumeration of image planes.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogImagePlaneConstants\"]/CONTENT' />")]
    public enum CogImagePlaneConstants
    {
        // COGDOC:  Enum Value Red
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePlaneConstants"]/constant[@name="cogImagePlaneRed"]/summary/node()' />
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePlaneConstants"]/constant[@name="cogImagePlaneRed"]/CONTENT' />
        [CogDocSummary("Red image plane within a cogImageColorSpaceRGB image.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogImagePlaneConstants\"]/constant[@name=\"cogImagePlaneRed\"]/CONTENT' />")]
        Red = 0,
        // COGDOC:  Enum Value Green
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePlaneConstants"]/constant[@name="cogImagePlaneGreen"]/summary/node()' />
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePlaneConstants"]/constant[@name="cogImagePlaneGreen"]/CONTENT' />
        [CogDocSummary("Green image plane within a cogImageColorSpaceRGB image.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogImagePlaneConstants\"]/constant[@name=\"cogImagePlaneGreen\"]/CONTENT' />")]
        Green = 1,
        // COGDOC:  Enum Value Blue
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePlaneConstants"]/constant[@name="cogImagePlaneBlue"]/summary/node()' />
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePlaneConstants"]/constant[@name="cogImagePlaneBlue"]/CONTENT' />
        [CogDocSummary("Blue image plane within a cogImageColorSpaceRGB image.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogImagePlaneConstants\"]/constant[@name=\"cogImagePlaneBlue\"]/CONTENT' />")]
        Blue = 2,
        // COGDOC:  Enum Value Hue
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePlaneConstants"]/constant[@name="cogImagePlaneHue"]/summary/node()' />
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePlaneConstants"]/constant[@name="cogImagePlaneHue"]/CONTENT' />
        [CogDocSummary("Hue image plane within a cogImageColorSpaceHSI image.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogImagePlaneConstants\"]/constant[@name=\"cogImagePlaneHue\"]/CONTENT' />")]
        Hue = 4,
        // COGDOC:  Enum Value Saturation
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePlaneConstants"]/constant[@name="cogImagePlaneSaturation"]/summary/node()' />
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePlaneConstants"]/constant[@name="cogImagePlaneSaturation"]/CONTENT' />
        [CogDocSummary("Saturation image plane within a cogImageColorSpaceHSI image.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogImagePlaneConstants\"]/constant[@name=\"cogImagePlaneSaturation\"]/CONTENT' />")]
        Saturation = 5,
        // COGDOC:  Enum Value Intensity
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePlaneConstants"]/constant[@name="cogImagePlaneIntensity"]/summary/node()' />
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogImagePlaneConstants"]/constant[@name="cogImagePlaneIntensity"]/CONTENT' />
        [CogDocSummary("Intensity image plane within a cogImageColorSpaceHSI image.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogImagePlaneConstants\"]/constant[@name=\"cogImagePlaneIntensity\"]/CONTENT' />")]
        Intensity = 6
    }
}
