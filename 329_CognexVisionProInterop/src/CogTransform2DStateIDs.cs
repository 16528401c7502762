/*
 * Holds a single state ID, cogTransform2D_Linear, as a fixed integer.
 */
namespace Cognex.VisionPro.Interop {
    public enum CogTransform2DStateIDs : int {
        cogTransform2D_Linear = 16838683,
    }
}
