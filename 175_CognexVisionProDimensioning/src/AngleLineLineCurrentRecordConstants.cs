/*
 * Defines bit flags that choose what a tool's CurrentRecord holds: a reference to the input image
 * and the line A and line B graphics. Each named item has its own bit, so callers combine choices
 * with | and test them with &. None and All stand for the empty and the full selection.
 */
using System;

namespace Cognex.VisionPro.Dimensioning;

using CogDocSummaryAttribute=Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute;
using CogDocRemarksAttribute=Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute;

/// <summary>
/// Because of the Flags attribute, ToString and Enum.Parse treat a value as a comma-separated set
/// of names. For example, InputImage | LineB is 0x1 | 0x4 = 0x5, which prints as "InputImage,
/// LineB".
/// </summary>
[Flags]
[CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAngleLineLineCurrentRecordConstants\"]/CONTENT' />")]
[CogDocSummaryAttribute("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
public enum
    CogAngleLineLineCurrentRecordConstants
{
    /// <summary>
    /// Zero selects nothing, and x.HasFlag(None) is true for every x, so test for an empty
    /// selection with == None rather than with HasFlag.
    /// </summary>
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAngleLineLineCurrentRecordConstants\"]/constant[@name=\"cogAngleLineLineCurrentRecordNone\"]/CONTENT' />")]
    None = 0x0,
    [CogDocSummaryAttribute("Include a reference to the input image in the CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAngleLineLineCurrentRecordConstants\"]/constant[@name=\"cogAngleLineLineCurrentRecordInputImage\"]/CONTENT' />")]
    InputImage = 0x1,
    [CogDocSummaryAttribute("Include a reference to the given line A graphic in the CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAngleLineLineCurrentRecordConstants\"]/constant[@name=\"cogAngleLineLineCurrentRecordLineA\"]/CONTENT' />")]
    LineA = 0x2,
    [CogDocSummaryAttribute("Include a reference to the given line B graphic in the CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAngleLineLineCurrentRecordConstants\"]/constant[@name=\"cogAngleLineLineCurrentRecordLineB\"]/CONTENT' />")]
    LineB = 0x4,
    /// <summary>
    /// -1 has all 32 bits set, so All contains InputImage, LineA, LineB and every unnamed bit. A
    /// test such as (value &amp; LineA) != 0 passes for All, but All &amp; 0x7 gives 0x7, which no
    /// longer equals All.
    /// </summary>
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogAngleLineLineCurrentRecordConstants\"]/constant[@name=\"cogAngleLineLineCurrentRecordAll\"]/CONTENT' />")]
    All = -1,
}
