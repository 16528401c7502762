/*
 * IDs for the element's state properties, each set explicitly; the gap after Type keeps them
 * non-consecutive.
 */
namespace Cognex.VisionPro.Interop {
    public enum CogIPOneImageGreyMorphology3x3ElementStateIDs {
        cogIPOneImageGreyMorphology3x3Element_Type = 16863611,
        cogIPOneImageGreyMorphology3x3Element_MemberValue = 16863614,
        cogIPOneImageGreyMorphology3x3Element_MemberMask = 16863615,
    }
}
