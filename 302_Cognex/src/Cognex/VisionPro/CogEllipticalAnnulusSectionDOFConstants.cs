/*
 * Defines bit flags that choose which parts of an interactive elliptical annulus section a user
 * may drag on a display. Callers combine members with bitwise OR to enable several at once.
 * EndPoints, SectionSpan, Bend, ConstrainedSpan, Radii and SectionSpanFourPi each take one low bit
 * (1, 2, 4, 8, 16, 32). Position takes the sign bit and All sets every bit. Because of the Flags
 * attribute, ToString lists combined names, so EndPoints | Bend prints as "EndPoints, Bend".
 */
namespace Cognex.VisionPro
{
  using System;
  using Cognex.VisionPro.Implementation.Internal;
  
  [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalAnnulusSectionDOFConstants""]/CONTENT' />")]
  [CogDocSummaryAttribute("Enumeration for the degree of freedom constants of an interactive elliptical annulus section shape.  These constants control how the shape can be manipulated on a display.")]
  [Flags]
  public enum CogEllipticalAnnulusSectionDOFConstants
  {
    /// <summary>
    /// Position uses the sign bit, so any mask that includes it is negative as an int. For example,
    /// Position | SectionSpan | Radii is 0x80000012, which is -2147483630. Test for it with a
    /// bitwise AND against Position, never with a greater-than-zero check.
    /// </summary>
    [CogDocSummaryAttribute("Enables interactive manipulation of the X,Y position of the elliptical annulus section.  Changing the position will not affect the radii, rotation, start, span or radial scale of the annulus.")]
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalAnnulusSectionDOFConstants""]/constant[@name=""cogEllipticalAnnulusSectionDOFPosition""]/CONTENT' />")]
    Position = Int32.MinValue, // 0x80000000
    /// <summary>
    /// None is zero, so HasFlag(None) is true for every value. Test for "no freedom at all" with
    /// equality to None instead.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalAnnulusSectionDOFConstants""]/constant[@name=""cogEllipticalAnnulusSectionDOFNone""]/CONTENT' />")]
    [CogDocSummaryAttribute("Disables interactive manipulation of the elliptical annulus section.")]
    None = 0,
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalAnnulusSectionDOFConstants""]/constant[@name=""cogEllipticalAnnulusSectionDOFEndPoints""]/CONTENT' />")]
    [CogDocSummaryAttribute("Enables interactive manipulation of the endpoints of the manipulation arc in the annulus section.  Notice that changing an endpoint is likely to affect the center, radii, rotation, start, span and radial scale of the annulus, but not the other endpoint.")]
    EndPoints = 1,
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalAnnulusSectionDOFConstants""]/constant[@name=""cogEllipticalAnnulusSectionDOFSectionSpan""]/CONTENT' />")]
    [CogDocSummaryAttribute("Enables interactive manipulation of the arc length of the elliptical annulus section.  Either end of the section can be slid along the underlying ellipse, without changing ellipse's center, radii, or rotation.")]
    SectionSpan = 2,
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalAnnulusSectionDOFConstants""]/constant[@name=""cogEllipticalAnnulusSectionDOFBend""]/CONTENT' />")]
    [CogDocSummaryAttribute("Enables interactive manipulation of the curvature of the annulus section.  Changing the curvature is likely to affect the center, radii, rotation, start, span and radial scale of the annulus, but will not modify the endpoints of the manipulation arc.")]
    Bend = 4,
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalAnnulusSectionDOFConstants""]/constant[@name=""cogEllipticalAnnulusSectionDOFConstrainedSpan""]/CONTENT' />")]
    [CogDocSummaryAttribute("Enables interactive manipulation of the curvature of the elliptical annulus section while constraining the manipulation arc to pass through the endpoints and the bend handle.  Changes the fraction of the full ellipse that appears between the endpoints.")]
    ConstrainedSpan = 8,
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalAnnulusSectionDOFConstants""]/constant[@name=""cogEllipticalAnnulusSectionDOFRadii""]/CONTENT' />")]
    [CogDocSummaryAttribute("Enables interactive manipulation of the radii of the elliptical annulus section.  Changing one radius will not affect the center, rotation, start or span of the annulus, nor will it modify the other radius.")]
    Radii = 16,
    /// <summary>
    /// By its summary, SectionSpanFourPi changes the span limits only when span manipulation is
    /// also enabled, so it is used together with that bit: SectionSpan | SectionSpanFourPi is 34.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalAnnulusSectionDOFConstants""]/constant[@name=""cogEllipticalAnnulusSectionDOFSectionSpanFourPi""]/CONTENT' />")]
    [CogDocSummaryAttribute("If interactive manipulation of the annulus section's span is enabled, setting this bit allows the span to vary between 4 * Pi and -4 * Pi.  The limits for interactive manipulation are 2 * Pi and -2 * Pi if this bit is not set.")]
    SectionSpanFourPi = 32,
    /// <summary>
    /// All is -1, which sets all 32 bits. That includes SectionSpanFourPi and every bit no member
    /// names (64 and up, below the sign bit). Any member added later with a new bit is therefore
    /// already part of All without editing this line.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalAnnulusSectionDOFConstants""]/constant[@name=""cogEllipticalAnnulusSectionDOFAll""]/CONTENT' />")]
    [CogDocSummaryAttribute("Enables interactive manipulation of all degrees of freedom for the elliptical annulus section.")]
    All = -1
  }
}
