/*
 * Defines flags that choose the diagnostic items kept in a tool's LastRunRecord: the input image,
 * either by reference or as a deep copy, copies of the line A and line B graphics, and copies of
 * the label graphics. Each member is a separate bit, so a selection is any OR of them. None is the
 * empty selection and All the full one.
 */
using System;
using CogDocSummaryAttribute=Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute;
using CogDocRemarksAttribute=Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute;

namespace Cognex.VisionPro.Dimensioning;

[Flags]
[CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAngleLineLineLastRunRecordDiagConstants\"]/CONTENT' />")]
[CogDocSummaryAttribute("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
public enum
    CogAngleLineLineLastRunRecordDiagConstants
{
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAngleLineLineLastRunRecordDiagConstants\"]/constant[@name=\"cogAngleLineLineLastRunRecordDiagNone\"]/CONTENT' />")]
    None = 0x0,
    [CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAngleLineLineLastRunRecordDiagConstants\"]/constant[@name=\"cogAngleLineLineLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
    InputImageByReference = 0x1,
    /// <summary>
    /// The deep-copy bit is separate from the by-reference bit, so the enum allows both at once
    /// (0x1 | 0x4 = 0x5). Nothing in this type chooses between them.
    /// </summary>
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAngleLineLineLastRunRecordDiagConstants\"]/constant[@name=\"cogAngleLineLineLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
    InputImageDeepCopy = 0x4,
    /// <summary>
    /// The graphic flags start at 0x10, which leaves 0x2 and 0x8 unnamed. For example,
    /// InputImageDeepCopy | LineA | LineLabels = 0x4 | 0x10 | 0x40 = 0x54.
    /// </summary>
    [CogDocSummaryAttribute("Include a copy of the given line A graphic in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAngleLineLineLastRunRecordDiagConstants\"]/constant[@name=\"cogAngleLineLineLastRunRecordDiagLineA\"]/CONTENT' />")]
    LineA = 0x10,
    [CogDocSummaryAttribute("Include a copy of the given line B graphic in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAngleLineLineLastRunRecordDiagConstants\"]/constant[@name=\"cogAngleLineLineLastRunRecordDiagLineB\"]/CONTENT' />")]
    LineB = 0x20,
    [CogDocSummaryAttribute("Include a copy of the label graphics in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAngleLineLineLastRunRecordDiagConstants\"]/constant[@name=\"cogAngleLineLineLastRunRecordDiagLineLabels\"]/CONTENT' />")]
    LineLabels = 0x40,
    /// <summary>
    /// At -1, All also sets the unnamed bits 0x2 and 0x8. All &amp; 0x75, the OR of the named bits,
    /// gives 0x75, and that result no longer equals All.
    /// </summary>
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAngleLineLineLastRunRecordDiagConstants\"]/constant[@name=\"cogAngleLineLineLastRunRecordDiagAll\"]/CONTENT' />")]
    All = -1,
}
