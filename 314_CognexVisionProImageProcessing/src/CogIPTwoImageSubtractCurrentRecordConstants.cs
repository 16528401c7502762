using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System.ComponentModel.Design;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ImageProcessingDev;
using Cognex.VisionPro.ImageProcessingDev.Internal;




namespace Cognex.VisionPro.ImageProcessing
{
  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractCurrentRecordConstants"]/CONTENT' />
  [Flags]
  [CogDocSummaryAttribute("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractCurrentRecordConstants\"]/CONTENT' />")]
  public enum CogIPTwoImageSubtractCurrentRecordConstants 
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractCurrentRecordConstants"]/constant[@name="cogIPTwoImageSubtractCurrentRecordNone"]/CONTENT' />
    [CogDocSummaryAttribute("Do not include any records in the CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractCurrentRecordConstants\"]/constant[@name=\"cogIPTwoImageSubtractCurrentRecordNone\"]/CONTENT' />")]
    None = 0,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractCurrentRecordConstants"]/constant[@name="cogIPTwoImageSubtractCurrentRecordInputImages"]/CONTENT' />
    [CogDocSummaryAttribute("Include the input images in the CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractCurrentRecordConstants\"]/constant[@name=\"cogIPTwoImageSubtractCurrentRecordInputImages\"]/CONTENT' />")]
    InputImages = 0x01,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractCurrentRecordConstants"]/constant[@name="cogIPTwoImageSubtractCurrentRecordRegions"]/CONTENT' />
    [CogDocSummaryAttribute("Include the (interactive) regions to be used image processing in the CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractCurrentRecordConstants\"]/constant[@name=\"cogIPTwoImageSubtractCurrentRecordRegions\"]/CONTENT' />")]
    Regions = 0x02,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractCurrentRecordConstants"]/constant[@name="cogIPTwoImageSubtractCurrentRecordAlignmentPoints"]/CONTENT' />
    [CogDocSummaryAttribute("Include the alignment axes (if enabled) in the CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractCurrentRecordConstants\"]/constant[@name=\"cogIPTwoImageSubtractCurrentRecordAlignmentPoints\"]/CONTENT' />")]
    AlignmentPoints =0x04,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSubtractCurrentRecordConstants"]/constant[@name="cogIPTwoImageSubtractCurrentRecordAll"]/CONTENT' />
    [CogDocSummaryAttribute("Include all possible records in the CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSubtractCurrentRecordConstants\"]/constant[@name=\"cogIPTwoImageSubtractCurrentRecordAll\"]/CONTENT' />")]
    All = -1
  }





}
