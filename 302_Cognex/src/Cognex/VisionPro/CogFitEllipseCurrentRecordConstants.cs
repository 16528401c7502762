/*
 * Flags choosing what goes into a fit-ellipse tool's CurrentRecord, with the same numbers as the
 * fit-circle CurrentRecord flags: InputImage 1 and InputPoints 2, combined by OR so that both give
 * 3.
 */
namespace Cognex.VisionPro
{
  using System;
  using Cognex.VisionPro.Implementation.Internal;
  
  [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitEllipseCurrentRecordConstants""]/CONTENT' />")]
  [CogDocSummaryAttribute("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
  [Flags]
  public enum CogFitEllipseCurrentRecordConstants
  {
    /// <summary>
    /// None is 0. Since HasFlag(None) is always true, check for it with equality.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitEllipseCurrentRecordConstants""]/constant[@name=""cogFitEllipseCurrentRecordNone""]/CONTENT' />")]
    None = 0,
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitEllipseCurrentRecordConstants""]/constant[@name=""cogFitEllipseCurrentRecordInputImage""]/CONTENT' />")]
    [CogDocSummaryAttribute("Include the graphics image in the CurrentRecord.")]
    InputImage = 1,
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitEllipseCurrentRecordConstants""]/constant[@name=""cogFitEllipseCurrentRecordInputPoints""]/CONTENT' />")]
    [CogDocSummaryAttribute("Include a manipulable point marker for each input point in the current record.")]
    InputPoints = 2,
    /// <summary>
    /// All is -1 and so also sets bits beyond the two named ones. Masking it with InputImage |
    /// InputPoints yields 3.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitEllipseCurrentRecordConstants""]/constant[@name=""cogFitEllipseCurrentRecordAll""]/CONTENT' />")]
    All = -1
  }
}
