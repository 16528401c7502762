/*
 * Defines the three analysis outcome codes, Pass, Warn and Reject, as fixed integer values.
 */
using System.Drawing.Drawing2D;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
/// <summary>
/// Pass is zero, and Reject (0x00040410) is Warn (0x00040400) with the extra bit 0x10 set. A test
/// that masks with Warn's bits therefore also matches Reject, so exact comparison is needed to tell
/// the two apart.
/// </summary>
[CogDocSummary("Constants describing the outcome of an analysis.")]
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAnalysisConstants\"]/CONTENT' />")]
public enum CogAnalysisConstants
{
/// <summary>
/// Pass
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAnalysisConstants\"]/constant[@name=\"cogAnalysisPass\"]/CONTENT' />")] 
Pass = 0x00000000,

/// <summary>
/// Warn
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAnalysisConstants\"]/constant[@name=\"cogAnalysisWarn\"]/CONTENT' />")] 
Warn = 0x00040400,

/// <summary>
/// Reject
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAnalysisConstants\"]/constant[@name=\"cogAnalysisReject\"]/CONTENT' />")] 
Reject = 0x00040410,
}
}
