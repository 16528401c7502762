using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Opaque 8-byte handles for the dispatch interfaces of the image processing tools and operators;
// the wrappers hold them only behind pointers (their native COM objects).
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogAffineTransformTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogCopyRegionTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogCopyRegion_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogHistogramResult_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogHistogramTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogHistogram_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageAddSubtractConstant_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageConvolve3x3_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageConvolveNxM_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageEqualize_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageExpand_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageFlipRotate_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageGaussSampler_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageGreyMorphology3x3Element_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageGreyMorphology3x3Elements_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageGreyMorphologyNxM_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageGreyMorphology_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageHighPassFilter_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageMedian3x3_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageMedianNxM_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageMissingPixel_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageMultiplyConstant_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageOperators_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImagePelSet_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImagePixelMap_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageQuantize_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageSampleConvolve_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageSubSampler_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPOneImageTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPTwoImageAddTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPTwoImageAdd_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPTwoImageMinMaxTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPTwoImageMinMax_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPTwoImageSubtractTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogIPTwoImageSubtract_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogImageAverageTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogImageAverage_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogImageSharpnessTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogImageSharpness_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogPolarUnwrapTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogPolarUnwrap_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogSobelEdgeResult_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogSobelEdgeTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogSobelEdge_Disp
{
    private long data;
}
