/*
 * Lists the arrow styles an elliptical arc can draw to mark its start-to-end direction, as
 * implicit sequential values None 0, Arrow 1 and SolidArrow 2, without Flags. The numbering
 * matches the annulus section direction adornment enum and the first three values of the arc
 * endpoint adornment enum.
 */
namespace Cognex.VisionPro
{
  using Cognex.VisionPro.Implementation.Internal;
  
  [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalArcDirectionAdornmentConstants""]/CONTENT' />")]
  [CogDocSummaryAttribute("Enumeration for elliptical arc direction adornments.  These adornment arrows indicate the direction from the start point of the arc to its end point.")]
  public enum CogEllipticalArcDirectionAdornmentConstants
  {
    /// <summary>
    /// None is 0 and so is the default value of this type.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalArcDirectionAdornmentConstants""]/constant[@name=""cogEllipticalArcDirectionAdornmentNone""]/CONTENT' />")]
    [CogDocSummaryAttribute("Configure the elliptical arc to show no direction adornment.")]
    None,
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalArcDirectionAdornmentConstants""]/constant[@name=""cogEllipticalArcDirectionAdornmentArrow""]/CONTENT' />")]
    [CogDocSummaryAttribute("Configure the elliptical arc to show an open arrow adornment.")]
    Arrow,
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalArcDirectionAdornmentConstants""]/constant[@name=""cogEllipticalArcDirectionAdornmentSolidArrow""]/CONTENT' />")]
    [CogDocSummaryAttribute("Configure the elliptical arc to show a solid arrow adornment.")]
    SolidArrow
  }
}
