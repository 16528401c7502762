/*
 * Flags choosing diagnostic content for a fit-circle tool's LastRunRecord, namely how the input
 * image is included: by reference at bit 1 or as a deep copy at bit 4. Bit 2 has no member.
 */
namespace Cognex.VisionPro
{
  using System;
  using Cognex.VisionPro.Implementation.Internal;
  
  [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleLastRunRecordDiagConstants""]/CONTENT' />")]
  [CogDocSummaryAttribute("Enumeration of Diagnostic data that can be provided in the Tool's LastRunRecord.")]
  [Flags]
  public enum CogFitCircleLastRunRecordDiagConstants
  {
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleLastRunRecordDiagConstants""]/constant[@name=""cogFitCircleLastRunRecordDiagNone""]/CONTENT' />")]
    None = 0,
    [CogDocSummaryAttribute("Include a reference to the graphics image in the LastRunRecord.")]
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleLastRunRecordDiagConstants""]/constant[@name=""cogFitCircleLastRunRecordDiagInputImageByReference""]/CONTENT' />")]
    InputImageByReference = 1,
    /// <summary>
    /// InputImageDeepCopy is 4, not 2, so the two image options never share a bit. Both can still
    /// be set in one value, giving 5.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleLastRunRecordDiagConstants""]/constant[@name=""cogFitCircleLastRunRecordDiagInputImageDeepCopy""]/CONTENT' />")]
    [CogDocSummaryAttribute("Include a deep copy of the graphics image in the LastRunRecord.")]
    InputImageDeepCopy = 4,
    /// <summary>
    /// All is -1 and so sets both image bits at once.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleLastRunRecordDiagConstants""]/constant[@name=""cogFitCircleLastRunRecordDiagAll""]/CONTENT' />")]
    All = -1
  }
}
