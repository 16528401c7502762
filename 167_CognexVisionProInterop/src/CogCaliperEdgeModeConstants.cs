/*
 * Edge modes 1 and 2; default(enum), 0, matches neither.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogCaliperEdgeModeConstants
    {
        cogCaliperEdgeModeSingle = 1,
        cogCaliperEdgeModePair = 2,
    }
}
