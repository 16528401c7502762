/*
 * Lists three center-arc adornment choices, 0 none, 1 solid, 2 dotted, passed as 32-bit ints.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogEllipticalAnnulusSectionCenterArcAdornmentConstants : int
    {
        cogEllipticalAnnulusSectionCenterArcAdornmentNone = 0,
        cogEllipticalAnnulusSectionCenterArcAdornmentSolidArc = 1,
        cogEllipticalAnnulusSectionCenterArcAdornmentDottedArc = 2
    }
}
