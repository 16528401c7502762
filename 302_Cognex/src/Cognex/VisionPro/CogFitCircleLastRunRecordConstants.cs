/*
 * Flags choosing which non-diagnostic results go into a fit-circle tool's LastRunRecord, ORed
 * together: used points 1, ignored points 2 and the fitted circle 4. Diagnostic content is chosen
 * through the separate diagnostic flags enum.
 */
namespace Cognex.VisionPro
{
  using System;
  using Cognex.VisionPro.Implementation.Internal;
  
  [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleLastRunRecordConstants""]/CONTENT' />")]
  [CogDocSummaryAttribute("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
  [Flags]
  public enum CogFitCircleLastRunRecordConstants
  {
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleLastRunRecordConstants""]/constant[@name=""cogFitCircleLastRunRecordNone""]/CONTENT' />")]
    None = 0,
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleLastRunRecordConstants""]/constant[@name=""cogFitCircleLastRunRecordUsedPoints""]/CONTENT' />")]
    [CogDocSummaryAttribute("Include a point marker for each point used in the fitting in the LastRunRecord.")]
    UsedPoints = 1,
    [CogDocSummaryAttribute("Include a point marker for each point ignored in the fitting in the LastRunRecord.")]
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleLastRunRecordConstants""]/constant[@name=""cogFitCircleLastRunRecordIgnoredPoints""]/CONTENT' />")]
    IgnoredPoints = 2,
    /// <summary>
    /// Each member owns one bit, so UsedPoints | Circle is 5, which asks for the fitted shape with
    /// only the used points.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleLastRunRecordConstants""]/constant[@name=""cogFitCircleLastRunRecordCircle""]/CONTENT' />")]
    [CogDocSummaryAttribute("Include the fitted shape in the LastRunRecord.")]
    Circle = 4,
    /// <summary>
    /// All is -1, so it holds bits 1, 2 and 4 and every unnamed bit too. It equals 7 only after
    /// masking with UsedPoints | IgnoredPoints | Circle.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleLastRunRecordConstants""]/constant[@name=""cogFitCircleLastRunRecordAll""]/CONTENT' />")]
    All = -1
  }
}
