using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.ImageProcessing
{
  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertRunModeConstants"]/CONTENT' />
  [CogDocSummaryAttribute("Enumeration of the ways that the input image may be processed by the CogImageConvertTool.")]
  public enum CogImageConvertRunModeConstants
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertRunModeConstants"]/constant[@name="cogImageConvertIntensity"]/CONTENT' />
    [CogDocSummaryAttribute("If InputImage is an ICogImage24PlanarColor of type RGB then output a computed ICogImage8Grey that represents the greyscale intensity of this color image. If InputImage is an ICogImag24PlanarColor of type HSI then output an ICogImage8Grey that represents its intensity plane. If InputImage is an ICogImage16Grey then right shift each pixel according to the Encoding property to place the 8 most significant active bits in the output image. And if InputImage is already an ICogImage8Grey then output an ICogImage8Grey that is equivalent to the input image.")]
    Intensity = 1,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertRunModeConstants"]/constant[@name="cogImageConvertHSI"]/CONTENT' />
    [CogDocSummaryAttribute("If InputImage is an ICogImage24PlanarColor of type RGB then output a computed ICogImage24PlanarColor of type HSI. If InputImage is already an ICogImage24PlanarColor of type HSI then output an ICogImage24PlanarColor that is equivalent to the input image. Throw an exception at run time if InputImage is any other type.")]
    HSI,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertRunModeConstants"]/constant[@name="cogImageConvertIntensityFromBayer"]/CONTENT' />
    [CogDocSummaryAttribute("InputImage must be an ICogImage8Grey and is assumed to be organized in the Bayer manner. Output a computed ICogImage8Grey that represents the computed greyscale intensity of this input image.")]
    IntensityFromBayer,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertRunModeConstants"]/constant[@name="cogImageConvertRGBFromBayer"]/CONTENT' />
    [CogDocSummaryAttribute("InputImage must be an ICogImage8Grey and is assumed to be organized in the Bayer manner. Output a computed ICogImage24PlanarColor of type RGB.")]
    RGBFromBayer,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertRunModeConstants"]/constant[@name="cogImageConvertHSIFromBayer"]/CONTENT' />
    [CogDocSummaryAttribute("InputImage must be an ICogImage8Grey and is assumed to be organized in the Bayer manner. Output a computed ICogImage24PlanarColor of type HSI.")]
    HSIFromBayer,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertRunModeConstants"]/constant[@name="cogImageConvertPlane0"]/CONTENT' />
    [CogDocSummaryAttribute("InputImage must be an ICogImage24PlanarColor. Output an ICogImage8Grey that represents plane 0 of the input image.")]
    Plane0,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertRunModeConstants"]/constant[@name="cogImageConvertPlane1"]/CONTENT' />
    [CogDocSummaryAttribute("InputImage must be an ICogImage24PlanarColor. Output an ICogImage8Grey that represents plane 1 of the input image.")]
    Plane1,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertRunModeConstants"]/constant[@name="cogImageConvertPlane2"]/CONTENT' />
    [CogDocSummaryAttribute("InputImage must be an ICogImage24PlanarColor. Output an ICogImage8Grey that represents plane 2 of the input image.")]
    Plane2,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertRunModeConstants"]/constant[@name="cogImageConvertConvertRGB"]/CONTENT' />
    [CogDocSummaryAttribute("If InputImage is an ICogImage24PlanarColor of type HSI then output a computed ICogImage24PlanarColor of type RGB. If InputImage is already an ICogImage24PlanarColor of type RGB then output an ICogImage24PlanarColor that is equivalent to the input image. Throw an exception at run time if InputImage is any other type.")]
    RGB,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertRunModeConstants"]/constant[@name="cogImageConvertIntensityFromWeightedRGB"]/CONTENT' />
    [CogDocSummaryAttribute("If InputImage is an ICogImage24PlanarColor of type RGB then output a computed ICogImage8Grey that represents the greyscale intensity of this color image using customer provided RGB weighting factors.")]
    IntensityFromWeightedRGB,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertRunModeConstants"]/constant[@name="cogImageConvertPixelFromRange"]/CONTENT' />
    [CogDocSummaryAttribute("If the InputImage is a CogImage16Range then output a CogImage16Grey corresponding to the height data.")]
    PixelFromRange,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertRunModeConstants"]/constant[@name="cogImageConvertMaskFromRange"]/CONTENT' />
    [CogDocSummaryAttribute("If InputImage is a CogImage16Range then output a CogImage8Grey corresponding to the mask data.")]
    MaskFromRange
  }

}
