/*
 * Flags that pick which items go into a fit-circle tool's CurrentRecord, combined by bitwise OR:
 * InputImage 1 and InputPoints 2, so both together give 3.
 */
namespace Cognex.VisionPro
{
  using System;
  using Cognex.VisionPro.Implementation.Internal;
  
  [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleCurrentRecordConstants""]/CONTENT' />")]
  [CogDocSummaryAttribute("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
  [Flags]
  public enum CogFitCircleCurrentRecordConstants
  {
    /// <summary>
    /// None is 0, so test for it with equality, since HasFlag(None) is true for every value.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleCurrentRecordConstants""]/constant[@name=""cogFitCircleCurrentRecordNone""]/CONTENT' />")]
    None = 0,
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleCurrentRecordConstants""]/constant[@name=""cogFitCircleCurrentRecordInputImage""]/CONTENT' />")]
    [CogDocSummaryAttribute("Include the graphics image in the CurrentRecord.")]
    InputImage = 1,
    [CogDocSummaryAttribute("Include a manipulable point marker for each input point in the current record.")]
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleCurrentRecordConstants""]/constant[@name=""cogFitCircleCurrentRecordInputPoints""]/CONTENT' />")]
    InputPoints = 2,
    /// <summary>
    /// All is -1 and sets every bit, so beyond 1 and 2 it also carries bits no member names.
    /// Compare with All rather than with 3 to detect it.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleCurrentRecordConstants""]/constant[@name=""cogFitCircleCurrentRecordAll""]/CONTENT' />")]
    All = -1
  }
}
