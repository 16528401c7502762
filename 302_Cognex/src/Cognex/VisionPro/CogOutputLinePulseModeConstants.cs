/*
 * Enumerates how a discrete output line is pulsed after its Value changes: not at all, or by
 * returning to its resting level once the pulse duration expires.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System.Security.Permissions;

#pragma warning disable 1591

namespace Cognex.VisionPro
{
/// <summary>
/// Unlike the input trigger modes, this enum has no Flags attribute, so High and Low are exclusive
/// choices and 3 is not a named mode.
/// </summary>
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogOutputLinePulseModeConstants\"]/CONTENT' />")]
[CogDocSummary("Enumeration of pulse modes for discrete outputs.")]
public enum CogOutputLinePulseModeConstants
{
#region Constants
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogOutputLinePulseModeConstants\"]/constant[@name=\"cogOutputLinePulseModeNone\"]/CONTENT' />")]
    [CogDocSummary("The output is not pulsed, and remains in whatever state is specified by its Value property.")]
	None=0,

    [CogDocSummary("When the output's Value is changed from False to True, it returns to False after the pulse duration expires.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogOutputLinePulseModeConstants\"]/constant[@name=\"cogOutputLinePulseModeHigh\"]/CONTENT' />")]
	High=1,

    /// <summary>
    /// Low mirrors High: the resting level is True and the pulse is the drop to False.
    /// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogOutputLinePulseModeConstants\"]/constant[@name=\"cogOutputLinePulseModeLow\"]/CONTENT' />")]
    [CogDocSummary("When the output's Value is changed from True to False, it returns to True after the pulse duration expires.")]
	Low=2,
#endregion

}
}
