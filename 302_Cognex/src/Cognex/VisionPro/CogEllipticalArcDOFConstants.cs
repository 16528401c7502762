/*
 * Defines bit flags that choose which parts of an interactive elliptical arc a user may drag on a
 * display, combined with bitwise OR. The values match the elliptical annulus section
 * degree-of-freedom flags bit for bit, except that bit 16 (Radii there) has no member here. A cast
 * between the two enums therefore maps each member onto the one with the same number, for example
 * ArcSpan (2) onto SectionSpan and ArcSpanFourPi (32) onto SectionSpanFourPi.
 */
namespace Cognex.VisionPro
{
  using System;
  using Cognex.VisionPro.Implementation.Internal;
  
  [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalArcDOFConstants""]/CONTENT' />")]
  [CogDocSummaryAttribute("Enumeration for the degree of freedom constants of an interactive elliptical arc shape.  These constants control how the shape can be manipulated on a display.")]
  [Flags]
  public enum CogEllipticalArcDOFConstants
  {
    /// <summary>
    /// Position sits on the sign bit 0x80000000, so any mask containing it is a negative int. For
    /// example, Position | EndPoints is 0x80000001, or -2147483647.
    /// </summary>
    [CogDocSummaryAttribute("Enables interactive manipulation of the X,Y position of the elliptical arc.  Changing the position will not affect the radii, rotation, start or span of the arc.")]
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalArcDOFConstants""]/constant[@name=""cogEllipticalArcDOFPosition""]/CONTENT' />")]
    Position = Int32.MinValue, // 0x80000000
    /// <summary>
    /// Because None is 0, HasFlag(None) returns true for every value. Compare with == None to
    /// detect an arc that cannot be manipulated.
    /// </summary>
    [CogDocSummaryAttribute("Disables interactive manipulation of the elliptical arc.")]
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalArcDOFConstants""]/constant[@name=""cogEllipticalArcDOFNone""]/CONTENT' />")]
    None = 0,
    [CogDocSummaryAttribute("Enables interactive manipulation of both endpoints of the elliptical arc.  Notice that changing an endpoint is likely to affect the center, radii, rotation, start and span of the arc, but will not modify the other endpoint.")]
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalArcDOFConstants""]/constant[@name=""cogEllipticalArcDOFEndPoints""]/CONTENT' />")]
    EndPoints = 1,
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalArcDOFConstants""]/constant[@name=""cogEllipticalArcDOFArcSpan""]/CONTENT' />")]
    [CogDocSummaryAttribute("Enables interactive manipulation of the length of the elliptical arc.  Either end of the arc can be slid along the underlying ellipse, without changing the ellipse's center, radii or rotation.")]
    ArcSpan = 2,
    [CogDocSummaryAttribute("Enables interactive manipulation of the curvature of the elliptical arc.  Notice that changing the curvature is likely to affect the center, radii, rotation, start and span of the arc, but will not modify its endpoints.")]
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalArcDOFConstants""]/constant[@name=""cogEllipticalArcDOFBend""]/CONTENT' />")]
    Bend = 4,
    /// <summary>
    /// ConstrainedSpan takes bit 8. Bit 16 is left unnamed in this enum, so the next member jumps
    /// to 32.
    /// </summary>
    [CogDocSummaryAttribute("Enables interactive manipulation of the curvature of the elliptical arc while constraining it to pass through the endpoints and the bend handle.  This DOF allows the user to change the fraction of the full ellipse that appears between the arc endpoints.")]
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalArcDOFConstants""]/constant[@name=""cogEllipticalArcDOFConstrainedSpan""]/CONTENT' />")]
    ConstrainedSpan = 8,
    /// <summary>
    /// By its summary, ArcSpanFourPi widens the span limits only when span manipulation is also
    /// enabled. ArcSpan | ArcSpanFourPi is 34.
    /// </summary>
    [CogDocSummaryAttribute("If interactive manipulation of the arc's span is enabled, setting this bit allows the span to vary between 4 * Pi and -4 * Pi.  The limits for interactive manipulation are 2 * Pi and -2 * Pi if this bit is not set.")]
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalArcDOFConstants""]/constant[@name=""cogEllipticalArcDOFArcSpanFourPi""]/CONTENT' />")]
    ArcSpanFourPi = 32,
    /// <summary>
    /// All is -1 and sets every bit, including ArcSpanFourPi and the unnamed bit 16. It therefore
    /// also selects the wider span range.
    /// </summary>
    [CogDocSummaryAttribute("Enables interactive manipulation of all degrees of freedom for the elliptical arc.")]
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalArcDOFConstants""]/constant[@name=""cogEllipticalArcDOFAll""]/CONTENT' />")]
    All = -1
  }
}
