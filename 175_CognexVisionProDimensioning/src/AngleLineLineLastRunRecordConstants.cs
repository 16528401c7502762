/*
 * Defines the non-diagnostic LastRunRecord selection flags, which name only the two ends of the
 * range: nothing or everything.
 */
using System;
using CogDocSummaryAttribute=Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute;
using CogDocRemarksAttribute=Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute;

namespace Cognex.VisionPro.Dimensioning;

[Flags]
[CogDocSummaryAttribute("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
[CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAngleLineLineLastRunRecordConstants\"]/CONTENT' />")]
public enum
    CogAngleLineLineLastRunRecordConstants
{
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAngleLineLineLastRunRecordConstants\"]/constant[@name=\"cogAngleLineLineLastRunRecordNone\"]/CONTENT' />")]
    None = 0x0,
    /// <summary>
    /// With every bit set, All passes a bitwise test for any flag. No single-bit member is named,
    /// so any value other than None or All prints as a bare number.
    /// </summary>
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAngleLineLineLastRunRecordConstants\"]/constant[@name=\"cogAngleLineLineLastRunRecordAll\"]/CONTENT' />")]
    All = -1,
}
