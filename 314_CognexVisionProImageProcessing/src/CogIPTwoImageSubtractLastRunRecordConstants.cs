using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System.Drawing;
using Cognex.VisionPro.ImageProcessingDev.Internal;

namespace Cognex.VisionPro.ImageProcessing
{
  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractLastRunRecordConstants"]/CONTENT' />
  [Flags]
  [CogDocSummaryAttribute("Enumeration of Non-Diagnostic data that can be provided in the Tool's LastRunRecord.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractLastRunRecordConstants\"]/CONTENT' />")]
  public enum CogIPTwoImageSubtractLastRunRecordConstants 
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractLastRunRecordConstants"]/constant[@name="cogIPTwoImageSubtractLastRunRecordNone"]/CONTENT' />
    [CogDocSummaryAttribute("Do not include any of the non-diagnostic data in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractLastRunRecordConstants\"]/constant[@name=\"cogIPTwoImageSubtractLastRunRecordNone\"]/CONTENT' />")]
    None = 0,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractLastRunRecordConstants"]/constant[@name="cogIPTwoImageSubtractLastRunRecordOutputImage"]/CONTENT' />
    [CogDocSummaryAttribute("Include the OutputImage in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractLastRunRecordConstants\"]/constant[@name=\"cogIPTwoImageSubtractLastRunRecordOutputImage\"]/CONTENT' />")]
    OutputImage = 0x02,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractLastRunRecordConstants"]/constant[@name="cogIPTwoImageSubtractLastRunRecordAll"]/CONTENT' />
    [CogDocSummaryAttribute("Include all of the non-diagnostic data in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractLastRunRecordConstants\"]/constant[@name=\"cogIPTwoImageSubtractLastRunRecordAll\"]/CONTENT' />")]
    All = -1
  }






  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractLastRunRecordDiagConstants"]/CONTENT' />
  [Flags]
  [CogDocSummaryAttribute("Enumeration of Diagnostic data that can be provided in the Tool's LastRunRecord.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractLastRunRecordDiagConstants\"]/CONTENT' />")]
  public enum CogIPTwoImageSubtractLastRunRecordDiagConstants 
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageSubtractLastRunRecordDiagNone"]/CONTENT' />
    [CogDocSummaryAttribute("Do not include any of the diagnostic data in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractLastRunRecordDiagConstants\"]/constant[@name=\"cogIPTwoImageSubtractLastRunRecordDiagNone\"]/CONTENT' />")]
    None = 0,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageSubtractLastRunRecordDiagInputImagesByReference"]/CONTENT' />
    [CogDocSummaryAttribute("Include references to the input images in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractLastRunRecordDiagConstants\"]/constant[@name=\"cogIPTwoImageSubtractLastRunRecordDiagInputImagesByReference\"]/CONTENT' />")]
    InputImagesByReference = 0x01,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageSubtractLastRunRecordDiagInputImagesDeepCopy"]/CONTENT' />
    [CogDocSummaryAttribute("Include deep copies of the input images in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractLastRunRecordDiagConstants\"]/constant[@name=\"cogIPTwoImageSubtractLastRunRecordDiagInputImagesDeepCopy\"]/CONTENT' />")]
    InputImagesDeepCopy =0x04,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageSubtractLastRunRecordDiagTransformedRegionImages"]/CONTENT' />
    [CogDocSummaryAttribute("Generate records containing the pixels within the Region of the corresponding input image.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractLastRunRecordDiagConstants\"]/constant[@name=\"cogIPTwoImageSubtractLastRunRecordDiagTransformedRegionImages\"]/CONTENT' />")]
    TransformedRegionImages = 0x20,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageSubtractLastRunRecordDiagRegions"]/CONTENT' />
    [CogDocSummaryAttribute("Include the regions used for image processing in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractLastRunRecordDiagConstants\"]/constant[@name=\"cogIPTwoImageSubtractLastRunRecordDiagRegions\"]/CONTENT' />")]
    Regions = 0x100,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageSubtractLastRunRecordDiagImageAlignmentPoints"]/CONTENT' />
    [CogDocSummaryAttribute("Include alignment axes (if enabled) in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractLastRunRecordDiagConstants\"]/constant[@name=\"cogIPTwoImageSubtractLastRunRecordDiagImageAlignmentPoints\"]/CONTENT' />")]
    ImageAlignmentPoints = 0x200,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageSubtractLastRunRecordDiagOverlapMasks"]/CONTENT' />
    [CogDocSummaryAttribute("Include overlap masking on either the last run input images or last run region transformed images.  If no region was specified, then the overlap will be displayed on the corresponding input image.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractLastRunRecordDiagConstants\"]/constant[@name=\"cogIPTwoImageSubtractLastRunRecordDiagOverlapMasks\"]/CONTENT' />")]
    OverlapMasks = 0x400,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageSubtractLastRunRecordDiagAll"]/CONTENT' />
    [CogDocSummaryAttribute("Include all of the diagnostic data in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractLastRunRecordDiagConstants\"]/constant[@name=\"cogIPTwoImageSubtractLastRunRecordDiagAll\"]/CONTENT' />")]
    All = -1
  }





}
