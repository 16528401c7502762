// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
















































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
