/*
 * Defines flags that choose what a tool's CurrentRecord references: the input image and the input
 * circle graphic. Both are single bits, so InputImage | InputCircle = 0x3 asks for both. None and
 * All mark the empty and full selections.
 */
using System;

namespace Cognex.VisionPro.Dimensioning;

using CogDocSummaryAttribute=Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute;
using CogDocRemarksAttribute=Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute;

/// <summary>
/// Flags makes ToString list the set bits by name. For example, 0x3 prints as "InputImage,
/// InputCircle".
/// </summary>
[Flags]
[CogDocSummaryAttribute("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
[CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateCircleCurrentRecordConstants\"]/CONTENT' />")]
public enum
    CogCreateCircleCurrentRecordConstants
{
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateCircleCurrentRecordConstants\"]/constant[@name=\"cogCreateCircleCurrentRecordNone\"]/CONTENT' />")]
    None = 0x0,
    [CogDocSummaryAttribute("Include a reference to the input image in the CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateCircleCurrentRecordConstants\"]/constant[@name=\"cogCreateCircleCurrentRecordInputImage\"]/CONTENT' />")]
    InputImage = 0x1,
    [CogDocSummaryAttribute("Include a reference to the input circle graphic in the CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateCircleCurrentRecordConstants\"]/constant[@name=\"cogCreateCircleCurrentRecordInputCircle\"]/CONTENT' />")]
    InputCircle = 0x2,
    /// <summary>
    /// -1 sets every bit, so All contains both named flags and every bit above 0x2. Because of
    /// those extra bits, All &amp; 0x3 equals 0x3, not All.
    /// </summary>
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateCircleCurrentRecordConstants\"]/constant[@name=\"cogCreateCircleCurrentRecordAll\"]/CONTENT' />")]
    All = -1,
}
