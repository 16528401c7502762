/*
 * Defines which edges of a discrete input line raise events, as bit flags that callers test or
 * combine with bitwise operators. The two edge bits combine into All, while Any sits on a bit of
 * its own.
 */
using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System.Security.Permissions;

#pragma warning disable 1591

namespace Cognex.VisionPro
{
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogInputLineTriggerModeConstants\"]/CONTENT' />")]
[CogDocSummary("Enumeration of trigger modes for discrete inputs.")]
[Flags]
public enum CogInputLineTriggerModeConstants
{

#region Constants
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogInputLineTriggerModeConstants\"]/constant[@name=\"cogInputLineTriggerModeNone\"]/CONTENT' />")]
    [CogDocSummary("Changes to the input do not cause events to be fired.")]
	None=0,

    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogInputLineTriggerModeConstants\"]/constant[@name=\"cogInputLineTriggerModeLowToHigh\"]/CONTENT' />")]
    [CogDocSummary("A LowToHigh event is fired when the input changes from low to high.")]
	LowToHigh=1,

    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogInputLineTriggerModeConstants\"]/constant[@name=\"cogInputLineTriggerModeHighToLow\"]/CONTENT' />")]
    [CogDocSummary("A HighToLow event is fired when the input changes from high to low.")]
	HighToLow=2,

    /// <summary>
    /// All equals LowToHigh | HighToLow (1 | 2 = 3), so a test such as (mode &amp; LowToHigh) != 0
    /// is true for All as well as for LowToHigh.
    /// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogInputLineTriggerModeConstants\"]/constant[@name=\"cogInputLineTriggerModeAll\"]/CONTENT' />")]
    [CogDocSummary("LowToHigh and HighToLow events are fired.")]
	All=3,

    /// <summary>
    /// Any takes bit 4 rather than combining the edge bits, so it is not contained in All: (All
    /// &amp; Any) is 0, and (Any &amp; LowToHigh) is 0 too.
    /// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogInputLineTriggerModeConstants\"]/constant[@name=\"cogInputLineTriggerModeAny\"]/CONTENT' />")]
    [CogDocSummary("LowToHigh event is fired for any transition on the input line.")]
	Any=4,
#endregion

}
}
