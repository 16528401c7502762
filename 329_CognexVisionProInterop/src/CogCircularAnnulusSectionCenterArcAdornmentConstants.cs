/*
 * Defines three integer enum values, zero through two, passed across COM as 32-bit values.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogCircularAnnulusSectionCenterArcAdornmentConstants
    {
        
        cogCircularAnnulusSectionCenterArcAdornmentNone = 0,
        
        cogCircularAnnulusSectionCenterArcAdornmentSolidArc = 1,
        
        cogCircularAnnulusSectionCenterArcAdornmentDottedArc = 2,
    }
}
