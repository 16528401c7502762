/*
 * Defines flags that choose what a tool's CurrentRecord references: the input image, the
 * start-point graphic and the end-point graphic. Each item is one bit, so a selection is an OR of
 * items. None and All mark the empty and the full set.
 */
using System;
using CogDocSummaryAttribute=Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute;
using CogDocRemarksAttribute=Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute;

namespace Cognex.VisionPro.Dimensioning;

[Flags]
[CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAnglePointPointCurrentRecordConstants\"]/CONTENT' />")]
[CogDocSummaryAttribute("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
public enum
    CogAnglePointPointCurrentRecordConstants
{
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAnglePointPointCurrentRecordConstants\"]/constant[@name=\"cogAnglePointPointCurrentRecordNone\"]/CONTENT' />")]
    None = 0x0,
    [CogDocSummaryAttribute("Include a reference to the input image in the CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAnglePointPointCurrentRecordConstants\"]/constant[@name=\"cogAnglePointPointCurrentRecordInputImage\"]/CONTENT' />")]
    InputImage = 0x1,
    /// <summary>
    /// StartPoint | EndPoint = 0x2 | 0x4 = 0x6, which selects both point graphics and leaves out
    /// the input image (0x1).
    /// </summary>
    [CogDocSummaryAttribute("Include a reference to the given start-point graphic in the CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAnglePointPointCurrentRecordConstants\"]/constant[@name=\"cogAnglePointPointCurrentRecordStartPoint\"]/CONTENT' />")]
    StartPoint = 0x2,
    [CogDocSummaryAttribute("Include a reference to the given end-point graphic in the CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAnglePointPointCurrentRecordConstants\"]/constant[@name=\"cogAnglePointPointCurrentRecordEndPoint\"]/CONTENT' />")]
    EndPoint = 0x4,
    /// <summary>
    /// -1 sets every bit, so All contains each named flag. Because of the extra bits,
    /// ((Constants)0x7).HasFlag(All) is false even though 0x7 is the OR of every named item.
    /// </summary>
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAnglePointPointCurrentRecordConstants\"]/constant[@name=\"cogAnglePointPointCurrentRecordAll\"]/CONTENT' />")]
    All = -1,
}
