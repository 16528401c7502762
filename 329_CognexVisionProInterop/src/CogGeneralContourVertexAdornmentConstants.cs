/*
 * Picks the marker drawn at vertices; only 0, 3 and 4 are named, so values 1 and 2 have no member.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogGeneralContourVertexAdornmentConstants
    {
        cogGeneralContourVertexAdornmentNone = 0,
        cogGeneralContourVertexAdornmentSolidCircle = 4,
        cogGeneralContourVertexAdornmentSolidSquare = 3
    }
}
