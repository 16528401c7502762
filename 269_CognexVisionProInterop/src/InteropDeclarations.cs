// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [CoClass(typeof(CogAffineTransformClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAffineTransform : ICogAffineTransform, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogAffineTransformParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAffineTransformParams : ICogAffineTransformParams, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogAffineTransformToolClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAffineTransformTool : ICogAffineTransformTool, ICogToolEvents_Event
    {
    }

    [CoClass(typeof(CogCopyRegionClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCopyRegion : ICogCopyRegion, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogCopyRegionParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCopyRegionParams : ICogCopyRegionParams, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogHistogramClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogHistogram : ICogHistogram, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogHistogramParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogHistogramParams : ICogHistogramParams, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogHistogramResultClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogHistogramResult : ICogHistogramResult
    {
    }

    [CoClass(typeof(CogHistogramToolClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogHistogramTool : ICogHistogramTool, ICogToolEvents_Event
    {
    }

    [CoClass(typeof(CogIPOneImageAddSubtractConstantClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageAddSubtractConstant : ICogIPOneImageAddSubtractConstant, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogIPOneImageConvolve3x3Class))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageConvolve3x3 : ICogIPOneImageConvolve3x3, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogIPOneImageConvolveNxMClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageConvolveNxM : ICogIPOneImageConvolveNxM, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogIPOneImageEqualizeClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageEqualize : ICogIPOneImageOperator, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogIPOneImageExpandClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageExpand : ICogIPOneImageExpand, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogIPOneImageFlipRotateClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageFlipRotate : ICogIPOneImageFlipRotate, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogIPOneImageGaussSamplerClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageGaussSampler : ICogIPOneImageGaussSampler, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("1A7981E2-06EF-4C2F-A5D4-6A629973D578")]
    [CoClass(typeof(CogIPOneImageGreyMorphologyClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageGreyMorphology : ICogIPOneImageGreyMorphology, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogIPOneImageGreyMorphology3x3ElementClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageGreyMorphology3x3Element : ICogIPOneImageGreyMorphology3x3Element, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("0992AD2D-525F-4DCA-BBF0-D3C5B111F463")]
    [CoClass(typeof(CogIPOneImageGreyMorphology3x3ElementsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageGreyMorphology3x3Elements : ICogIPOneImageGreyMorphology3x3Elements, ICogCollectionEvents_Event
    {
    }

    [ComImport]
    [Guid("B463A33E-106C-491D-8AD5-07DD89B10B6F")]
    [CoClass(typeof(CogIPOneImageGreyMorphologyNxMClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageGreyMorphologyNxM : ICogIPOneImageGreyMorphologyNxM, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("56A1C1AA-389D-41E1-8012-51E5DD73B80F")]
    [CoClass(typeof(CogIPOneImageHighPassFilterClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageHighPassFilter : ICogIPOneImageHighPassFilter, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogIPOneImageMedian3x3Class))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageMedian3x3 : ICogIPOneImageOperator, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogIPOneImageMedianNxMClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageMedianNxM : ICogIPOneImageMedianNxM, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogIPOneImageMultiplyConstantClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageMultiplyConstant : ICogIPOneImageMultiplyConstant, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogIPOneImageOperatorClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageOperator : ICogIPOneImageOperator, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogIPOneImageOperatorParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageOperatorParams : ICogIPOneImageOperatorParams, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("93DFEB3F-2A4C-498A-AE2C-762A13C5784C")]
    [CoClass(typeof(CogIPOneImageOperatorsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageOperators : ICogIPOneImageOperators, ICogCollectionEvents_Event
    {
    }

    [ComImport]
    [Guid("E98DCC3E-5C59-4B8F-B505-1C4DD67328C7")]
    [CoClass(typeof(CogIPOneImagePixelMapClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImagePixelMap : ICogIPOneImagePixelMap, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("EF093C19-B17A-498C-B37E-EE80EC27879F")]
    [CoClass(typeof(CogIPOneImageQuantizeClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageQuantize : ICogIPOneImageQuantize, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogIPOneImageSubSamplerClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageSubSampler : ICogIPOneImageSubSampler, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogIPOneImageToolClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageTool : ICogIPOneImageTool, ICogToolEvents_Event
    {
    }

    [CoClass(typeof(CogIPTwoImageAddClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPTwoImageAdd : ICogIPTwoImageAdd, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogIPTwoImageAddParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPTwoImageAddParams : ICogIPTwoImageAddParams, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogIPTwoImageMinMaxClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPTwoImageMinMax : ICogIPTwoImageMinMax, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogIPTwoImageMinMaxParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPTwoImageMinMaxParams : ICogIPTwoImageMinMaxParams, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogIPTwoImageSubtractToolClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPTwoImageSubtractTool : ICogIPTwoImageSubtractTool, ICogToolEvents_Event
    {
    }

    [CoClass(typeof(CogImageAverageClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImageAverage : ICogImageAverage, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogImageAverageParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImageAverageParams : ICogImageAverageParams, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogImageAverageToolClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImageAverageTool : ICogImageAverageTool, ICogToolEvents_Event
    {
    }

    [CoClass(typeof(CogImageSharpnessClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImageSharpness : ICogImageSharpness, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogImageSharpnessParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImageSharpnessParams : ICogImageSharpnessParams, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogImageSharpnessToolClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImageSharpnessTool : ICogImageSharpnessTool, ICogToolEvents_Event
    {
    }

    [CoClass(typeof(CogPolarUnwrapClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogPolarUnwrap : ICogPolarUnwrap, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogPolarUnwrapParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogPolarUnwrapParams : ICogPolarUnwrapParams, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogPolarUnwrapToolClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogPolarUnwrapTool : ICogPolarUnwrapTool, ICogToolEvents_Event
    {
    }

    [CoClass(typeof(CogSobelEdgeClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogSobelEdge : ICogSobelEdge, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogSobelEdgeParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogSobelEdgeParams : ICogSobelEdgeParams, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogSobelEdgeResultClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogSobelEdgeResult : ICogSobelEdgeResult
    {
    }

    public interface ICogAffineTransform
    {
    }

    public interface ICogAffineTransformParams
    {
    }

    public interface ICogAffineTransformTool
    {
    }

    public interface ICogCopyRegion
    {
    }

    public interface ICogCopyRegionParams
    {
        void ComputeDestinationRegion([In] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, 
                                                              [In] [Optional()] [MarshalAs(UnmanagedType.Interface)] ICogRegion Region, 
                                                              [In] [Optional()] [MarshalAs(UnmanagedType.Interface)] ICogImage DestinationImage, 
                                                              [Optional()] out bool SourceClipped, 
                                                              [Optional()] out bool DestinationClipped, 
                                                              [Optional()] [MarshalAs(UnmanagedType.Interface)] out ICogRegion DestinationRegion);
    }

    public interface ICogCopyRegionTool
    {
    }

    public interface ICogHistogram
    {
    }

    public interface ICogHistogramParams
    {
    }

    public interface ICogHistogramResult
    {
    }

    public interface ICogHistogramTool
    {
    }

    public interface ICogIPOneImageAddSubtractConstant
    {
    }

    public interface ICogIPOneImageConvolve3x3
    {
    }

    public interface ICogIPOneImageConvolveNxM
    {
    }

    public interface ICogIPOneImageExpand
    {
    }

    public interface ICogIPOneImageFlipRotate
    {
    }

    public interface ICogIPOneImageGaussSampler
    {
    }

    public interface ICogIPOneImageGreyMorphology3x3Element
    {
    }

    public interface ICogIPOneImageMedianNxM
    {
    }

    public interface ICogIPOneImageMultiplyConstant
    {
    }

    public interface ICogIPOneImageOperator
    {
        ICogImage Execute([MarshalAs(UnmanagedType.Interface), In] ICogImage InputImage, [DefaultParameterValue(CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask), In, System.Runtime.InteropServices.OptionalAttribute] CogRegionModeConstants RegionMode, [MarshalAs(UnmanagedType.Interface), In, System.Runtime.InteropServices.OptionalAttribute] ICogRegion Region);
    }

    public interface ICogIPOneImageOperatorParams
    {
    }

    public interface ICogIPOneImageSubSampler
    {
    }

    public interface ICogIPOneImageTool
    {
    }

    public interface ICogIPTwoImageAdd
    {
    }

    public interface ICogIPTwoImageAddParams
    {
    }

    public interface ICogIPTwoImageAddTool
    {
    }

    public interface ICogIPTwoImageMinMax
    {
    }

    public interface ICogIPTwoImageMinMaxParams
    {
    }

    public interface ICogIPTwoImageSubtractTool
    {
    }

    public interface ICogImageAverage
    {
    }

    public interface ICogImageAverageParams
    {
    }

    public interface ICogImageAverageTool
    {
    }

    public interface ICogImageSharpness
    {
    }

    public interface ICogImageSharpnessParams
    {
    }

    public interface ICogImageSharpnessTool
    {
    }

    public interface ICogPolarUnwrap
    {
    }

    public interface ICogPolarUnwrapParams
    {
        void GetInputPointFromOutputPoint([In, MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In, MarshalAs(UnmanagedType.Interface)] ICogRegion AnnularRegion, [In] double OutputPointX, [In] double OutputPointY, out double InputPointX, out double InputPointY);
        void GetOutputPointFromInputPoint([In, MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In, MarshalAs(UnmanagedType.Interface)] ICogRegion AnnularRegion, [In] double InputPointX, [In] double InputPointY, out double OutputPointX, out double OutputPointY, [In] int Revolution = 0);
    }

    public interface ICogPolarUnwrapTool
    {
    }

    public interface ICogSobelEdge
    {
    }

    public interface ICogSobelEdgeParams
    {
        void SetHysteresisThresholds([In] int HysteresisThresholdLow, [In] int HysteresisThresholdHigh);
    }

    public interface ICogSobelEdgeResult
    {
    }
}
