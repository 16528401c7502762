/*
 * Bit flags for a composite shape's degrees of freedom, combined with bitwise OR; Position takes
 * the int sign bit, and All (-1) sets every bit, Position included.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogCompositeShapeDOFConstants
    {
        cogCompositeShapeDOFNone = 0,
        cogCompositeShapeDOFSize = 1,
        cogCompositeShapeDOFRotation = 2,
        cogCompositeShapeDOFSkew = 4,
        cogCompositeShapeDOFScale = 8,
        cogCompositeShapeDOFPosition = -2147483648,
        cogCompositeShapeDOFAll = -1,
    }
}
