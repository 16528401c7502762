using System;
using Cognex.VisionPro;	
using Cognex.VisionPro.Implementation.Internal;
using System.Drawing;
using Cognex.VisionPro.ImageProcessingDev.Internal;

namespace Cognex.VisionPro.ImageProcessing
{
  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageAverageLastRunRecordConstants"]/CONTENT' />
  [Flags]
  [CogDocSummaryAttribute("Enumeration of Non-Diagnostic data that can be included in the tool's LastRunRecord.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageAverageLastRunRecordConstants\"]/CONTENT' />")]
  public enum CogImageAverageLastRunRecordConstants 
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageAverageLastRunRecordConstants"]/constant[@name="cogImageAverageLastRunRecordNone"]/CONTENT' />
    [CogDocSummaryAttribute("Do not include any of the non-diagnostic data in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageAverageLastRunRecordConstants\"]/constant[@name=\"cogImageAverageLastRunRecordNone\"]/CONTENT' />")]
    None = 0,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageAverageLastRunRecordConstants"]/constant[@name="cogImageAverageLastRunRecordAverageImage"]/CONTENT' />
    [CogDocSummaryAttribute("Include in the LastRunRecord a reference to the AverageImage.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageAverageLastRunRecordConstants\"]/constant[@name=\"cogImageAverageLastRunRecordAverageImage\"]/CONTENT' />")]
    AverageImage = 0x02,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageAverageLastRunRecordConstants"]/constant[@name="cogImageAverageLastRunRecordStandardDeviationImage"]/CONTENT' />
    [CogDocSummaryAttribute("Include in the LastRunRecord a reference to the StandardDeviationImage.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageAverageLastRunRecordConstants\"]/constant[@name=\"cogImageAverageLastRunRecordStandardDeviationImage\"]/CONTENT' />")]
    StandardDeviationImage = 0x04,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageAverageLastRunRecordConstants"]/constant[@name="cogImageAverageLastRunRecordAll"]/CONTENT' />
    [CogDocSummaryAttribute("Include all of the non-diagnostic data in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageAverageLastRunRecordConstants\"]/constant[@name=\"cogImageAverageLastRunRecordAll\"]/CONTENT' />")]
    All = -1
  }






  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageAverageLastRunRecordDiagConstants"]/CONTENT' />
  [Flags]
  [CogDocSummaryAttribute("Enumeration of Diagnostic data that can be included in the tool's LastRunRecord.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageAverageLastRunRecordDiagConstants\"]/CONTENT' />")]
  public enum CogImageAverageLastRunRecordDiagConstants 
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageAverageLastRunRecordDiagConstants"]/constant[@name="cogImageAverageLastRunRecordDiagNone"]/CONTENT' />
    [CogDocSummaryAttribute("Do not include any of the diagnostic data in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageAverageLastRunRecordDiagConstants\"]/constant[@name=\"cogImageAverageLastRunRecordDiagNone\"]/CONTENT' />")]
    None = 0,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageAverageLastRunRecordDiagConstants"]/constant[@name="cogImageAverageLastRunRecordDiagInputImageByReference"]/CONTENT' />
    [CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageAverageLastRunRecordDiagConstants\"]/constant[@name=\"cogImageAverageLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
    InputImageByReference = 0x01,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageAverageLastRunRecordDiagConstants"]/constant[@name="cogImageAverageLastRunRecordDiagInputImageDeepCopy"]/CONTENT' />
    [CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageAverageLastRunRecordDiagConstants\"]/constant[@name=\"cogImageAverageLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
    InputImageDeepCopy = 0x04,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageAverageLastRunRecordDiagConstants"]/constant[@name="cogImageAverageLastRunRecordDiagRegion"]/CONTENT' />
    [CogDocSummaryAttribute("Generate a record containing the Region.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageAverageLastRunRecordDiagConstants\"]/constant[@name=\"cogImageAverageLastRunRecordDiagRegion\"]/CONTENT' />")]
    Region = 0x10,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageAverageLastRunRecordDiagConstants"]/constant[@name="cogImageAverageLastRunRecordDiagTransformedRegionPixels"]/CONTENT' />
    [CogDocSummaryAttribute("Generate a record containing the pixels within the Region.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageAverageLastRunRecordDiagConstants\"]/constant[@name=\"cogImageAverageLastRunRecordDiagTransformedRegionPixels\"]/CONTENT' />")]
    TransformedRegionPixels = 0x20,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageAverageLastRunRecordDiagConstants"]/constant[@name="cogImageAverageLastRunRecordDiagAll"]/CONTENT' />
    [CogDocSummaryAttribute("Include all of the diagnostic data in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageAverageLastRunRecordDiagConstants\"]/constant[@name=\"cogImageAverageLastRunRecordDiagAll\"]/CONTENT' />")]
    All = -1
  }





}
