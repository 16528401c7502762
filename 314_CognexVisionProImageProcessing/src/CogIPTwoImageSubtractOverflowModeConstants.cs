using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ImageProcessingDev;

namespace Cognex.VisionPro.ImageProcessing
{
  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractOverflowModeConstants"]/CONTENT' />
  [CogDocSummaryAttribute("Enumeration of two image subtraction overflow modes.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractOverflowModeConstants\"]/CONTENT' />")]
  public enum CogIPTwoImageSubtractOverflowModeConstants
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractOverflowModeConstants"]/constant[@name="cogIPTwoImageSubtractOverflowModeBounded"]/CONTENT' />
    [CogDocSummaryAttribute("Limit the pixel values to low and high values.  For 8 bit unsigned images, this is 0 and 255, respectively.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractOverflowModeConstants\"]/constant[@name=\"cogIPTwoImageSubtractOverflowModeBounded\"]/CONTENT' />")]
    Bounded = 0,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractOverflowModeConstants"]/constant[@name="cogIPTwoImageSubtractOverflowModeWrap"]/CONTENT' />
    [CogDocSummaryAttribute("Wrap pixel values that overflow from the subtract operation.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractOverflowModeConstants\"]/constant[@name=\"cogIPTwoImageSubtractOverflowModeWrap\"]/CONTENT' />")]
    Wrap = 1,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractOverflowModeConstants"]/constant[@name="cogIPTwoImageSubtractOverflowModeShift"]/CONTENT' />
    [CogDocSummaryAttribute("Divide the signed pixel value result by two.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractOverflowModeConstants\"]/constant[@name=\"cogIPTwoImageSubtractOverflowModeShift\"]/CONTENT' />")]
    Shift = 2,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractOverflowModeConstants"]/constant[@name="cogIPTwoImageSubtractOverflowModeAbsolute"]/CONTENT' />
    [CogDocSummaryAttribute("Generate pixel values from the absolute value of the result of the subtract operation.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractOverflowModeConstants\"]/constant[@name=\"cogIPTwoImageSubtractOverflowModeAbsolute\"]/CONTENT' />")]
    Absolute = 3
  }
}
