using System;
using Cognex.VisionPro;	
using Cognex.VisionPro.Implementation.Internal;
using System.Drawing;
using Cognex.VisionPro.ImageProcessingDev.Internal;

namespace Cognex.VisionPro.ImageProcessing
{
  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertLastRunRecordConstants"]/CONTENT' />
  [Flags]
  [CogDocSummaryAttribute("Enumeration of Non-Diagnostic data that can be included in the tool's LastRunRecord.")]
  public enum CogImageConvertLastRunRecordConstants 
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertLastRunRecordConstants"]/constant[@name="None"]/CONTENT' />
    [CogDocSummaryAttribute("Do not include any of the non-diagnostic data in the LastRunRecord.")]
    None = 0,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertLastRunRecordConstants"]/constant[@name="OutputImage"]/CONTENT' />
    [CogDocSummaryAttribute("Include a reference to the output image in the LastRunRecord.")]
    OutputImage = 0x01,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertLastRunRecordConstants"]/constant[@name="All"]/CONTENT' />
    [CogDocSummaryAttribute("Include all of the non-diagnostic data in the LastRunRecord.")]
    All = -1
  }






  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertLastRunRecordDiagConstants"]/CONTENT' />
  [CogDocSummaryAttribute("Enumeration of Diagnostic data that can be included in the tool's LastRunRecord.")]
  [Flags]
  public enum CogImageConvertLastRunRecordDiagConstants 
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertLastRunRecordDiagConstants"]/constant[@name="None"]/CONTENT' />
    [CogDocSummaryAttribute("Do not include any of the diagnostic data in the LastRunRecord.")]
    None = 0,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertLastRunRecordDiagConstants"]/constant[@name="InputImageByReference"]/CONTENT' />
    [CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
    InputImageByReference = 0x01,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertLastRunRecordDiagConstants"]/constant[@name="InputImageDeepCopy"]/CONTENT' />
    [CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
    InputImageDeepCopy = 0x02,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertLastRunRecordDiagConstants"]/constant[@name="Region"]/CONTENT' />
    [CogDocSummaryAttribute("Generate a record containing the Region.")]
    Region = 0x04,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertLastRunRecordDiagConstants"]/constant[@name="All"]/CONTENT' />
    [CogDocSummaryAttribute("Include all of the diagnostic data in the LastRunRecord.")]
    All = -1
  }





}
