/*
 * Defines flags that choose the diagnostic items kept in a tool's LastRunRecord: the input image
 * by reference or as a deep copy, copies of the start-point and end-point graphics, and an arrow
 * graphic for the angle. Every member is a separate bit, so a selection is any OR of them. None
 * and All cover the empty and full cases.
 */
using System;
using CogDocSummaryAttribute=Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute;
using CogDocRemarksAttribute=Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute;

namespace Cognex.VisionPro.Dimensioning;

[Flags]
[CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAnglePointPointLastRunRecordDiagConstants\"]/CONTENT' />")]
[CogDocSummaryAttribute("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
public enum
    CogAnglePointPointLastRunRecordDiagConstants
{
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAnglePointPointLastRunRecordDiagConstants\"]/constant[@name=\"cogAnglePointPointLastRunRecordDiagNone\"]/CONTENT' />")]
    None = 0x0,
    /// <summary>
    /// The by-reference bit and the deep-copy bit (0x4) are independent, so 0x5 is a valid value
    /// that asks for both. This type does not pick one over the other.
    /// </summary>
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAnglePointPointLastRunRecordDiagConstants\"]/constant[@name=\"cogAnglePointPointLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
    InputImageByReference = 0x1,
    [CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAnglePointPointLastRunRecordDiagConstants\"]/constant[@name=\"cogAnglePointPointLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
    InputImageDeepCopy = 0x4,
    /// <summary>
    /// The graphic bits start at 0x10, which leaves 0x2 and 0x8 unnamed. For example, StartPoint |
    /// EndPoint | Arrow = 0x10 | 0x20 | 0x40 = 0x70.
    /// </summary>
    [CogDocSummaryAttribute("Include a copy of the given start-point graphic in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAnglePointPointLastRunRecordDiagConstants\"]/constant[@name=\"cogAnglePointPointLastRunRecordDiagStartPoint\"]/CONTENT' />")]
    StartPoint = 0x10,
    [CogDocSummaryAttribute("Include a copy of the given end-point graphic in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAnglePointPointLastRunRecordDiagConstants\"]/constant[@name=\"cogAnglePointPointLastRunRecordDiagEndPoint\"]/CONTENT' />")]
    EndPoint = 0x20,
    [CogDocSummaryAttribute("Include an arrow graphic indicating the angle in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAnglePointPointLastRunRecordDiagConstants\"]/constant[@name=\"cogAnglePointPointLastRunRecordDiagArrow\"]/CONTENT' />")]
    Arrow = 0x40,
    /// <summary>
    /// At -1, All also carries the unnamed bits. The named members OR to 0x75, so All &amp; 0x75
    /// gives 0x75, which no longer compares equal to All.
    /// </summary>
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAnglePointPointLastRunRecordDiagConstants\"]/constant[@name=\"cogAnglePointPointLastRunRecordDiagAll\"]/CONTENT' />")]
    All = -1,
}
