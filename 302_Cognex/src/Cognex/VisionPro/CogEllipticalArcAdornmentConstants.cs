/*
 * Enumerates the marks that can be drawn at the end of an elliptical arc: none, open arrow, solid
 * arrow, solid square and solid circle. The members take implicit sequential values from 0 to 4
 * and are not flags, so a value picks one mark, not a combination.
 */
namespace Cognex.VisionPro
{
  using Cognex.VisionPro.Implementation.Internal;
  
  [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalArcAdornmentConstants""]/CONTENT' />")]
  [CogDocSummaryAttribute("Enumeration for elliptical arc endpoint adornments.")]
  public enum CogEllipticalArcAdornmentConstants
  {
    /// <summary>
    /// None takes 0, which is also the value of any uninitialized field of this type.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalArcAdornmentConstants""]/constant[@name=""cogEllipticalArcAdornmentNone""]/CONTENT' />")]
    [CogDocSummaryAttribute("Show no adornments at the end of the elliptical arc.")]
    None,
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalArcAdornmentConstants""]/constant[@name=""cogEllipticalArcAdornmentArrow""]/CONTENT' />")]
    [CogDocSummaryAttribute("Show an open arrow head at the end of the elliptical arc.")]
    Arrow,
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalArcAdornmentConstants""]/constant[@name=""cogEllipticalArcAdornmentSolidArrow""]/CONTENT' />")]
    [CogDocSummaryAttribute("Show a solid (filled) arrow head at the end of the elliptical arc.")]
    SolidArrow,
    /// <summary>
    /// SolidSquare and SolidCircle follow the three arrow values and so take 3 and 4. Any member
    /// inserted above them renumbers them, along with every stored number that relies on them.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalArcAdornmentConstants""]/constant[@name=""cogEllipticalArcAdornmentSolidSquare""]/CONTENT' />")]
    [CogDocSummaryAttribute("Show a solid (filled) square at the end of the elliptical arc.")]
    SolidSquare,
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalArcAdornmentConstants""]/constant[@name=""cogEllipticalArcAdornmentSolidCircle""]/CONTENT' />")]
    [CogDocSummaryAttribute("Show a solid (filled) circle at the end of the elliptical arc.")]
    SolidCircle
  }
}
