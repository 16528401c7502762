using System;
using System.Xml.Serialization;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
/// <summary>
/// Position is 0x80000000, the int sign bit, so it needs unchecked and reads as int.MinValue. Any
/// mask that includes Position is negative; for example, Radius | Position =
/// unchecked((int)0x80000001). All = -1 sets every bit, so Radius | Position does not equal All,
/// and single bits should be tested instead.
/// </summary>
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircleDOFConstants\"]/CONTENT' />")] 
[CogDocSummary("Enumeration for the graphic degree of freedom enable constants of an interactive circle shape.")]
[Flags]
public enum CogCircleDOFConstants
{
/// <summary>
/// Disables interactive manipulation of all degrees of freedom of the circle.
/// </summary>
    [CogDocSummary("Disables interactive manipulation of all degrees of freedom of the circle.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircleDOFConstants\"]/constant[@name=\"cogCircleDOFNone\"]/CONTENT' />")] 
None = 0x00000000,

/// <summary>
/// Enables interactive manipulation of the circle's radius.
/// </summary>
    [CogDocSummary("Enables interactive manipulation of the circle's radius.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircleDOFConstants\"]/constant[@name=\"cogCircleDOFRadius\"]/CONTENT' />")] 
Radius = 0x00000001,

/// <summary>
/// Enables interactive manipulation of the X,Y position of the circle's center.
/// </summary>
    [CogDocSummary("Enables interactive manipulation of the X,Y position of the circle's center.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircleDOFConstants\"]/constant[@name=\"cogCircleDOFPosition\"]/CONTENT' />")] 
Position = unchecked((int)0x80000000),

/// <summary>
/// Enables interactive manipulation of all degrees of freedom of the circle.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircleDOFConstants\"]/constant[@name=\"cogCircleDOFAll\"]/CONTENT' />")] 
    [CogDocSummary("Enables interactive manipulation of all degrees of freedom of the circle.")]
All = -1,
}

}
