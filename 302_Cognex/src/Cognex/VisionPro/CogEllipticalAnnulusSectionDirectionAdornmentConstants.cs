/*
 * Lists the arrow styles an elliptical annulus section can draw on its arcs or radial lines to
 * show direction. The values are implicit and sequential: None 0, Arrow 1, SolidArrow 2. There is
 * no Flags attribute, so a value names one style rather than a combination.
 */
namespace Cognex.VisionPro
{
  using Cognex.VisionPro.Implementation.Internal;
  
  [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalAnnulusSectionDirectionAdornmentConstants""]/CONTENT' />")]
  [CogDocSummaryAttribute("Enumeration for elliptical annulus section direction adornments.  These adornment arrows can be used indicate the radial or arc direction.")]
  public enum CogEllipticalAnnulusSectionDirectionAdornmentConstants
  {
    /// <summary>
    /// None is 0, so a default-initialized field of this type means no adornment. Inserting a
    /// member before it, or between members, would shift the number of every member after it.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalAnnulusSectionDirectionAdornmentConstants""]/constant[@name=""cogEllipticalAnnulusSectionDirectionAdornmentNone""]/CONTENT' />")]
    [CogDocSummaryAttribute("Configure the elliptical annulus arcs, or radial lines, to show no direction adornment.")]
    None,
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalAnnulusSectionDirectionAdornmentConstants""]/constant[@name=""cogEllipticalAnnulusSectionDirectionAdornmentArrow""]/CONTENT' />")]
    [CogDocSummaryAttribute("Configure the elliptical annulus arcs, or radial lines, to show an open arrow adornment.")]
    Arrow,
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEllipticalAnnulusSectionDirectionAdornmentConstants""]/constant[@name=""cogEllipticalAnnulusSectionDirectionAdornmentSolidArrow""]/CONTENT' />")]
    [CogDocSummaryAttribute("Configure the elliptical annulus arcs, or radial lines, to show a solid arrow adornment.")]
    SolidArrow
  }
}
