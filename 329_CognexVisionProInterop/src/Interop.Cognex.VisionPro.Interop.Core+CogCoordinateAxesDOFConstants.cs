/*
 * Degree-of-freedom choices for coordinate axes. Scale, Aspect, Rotation and Skew each take a
 * single low bit, Position takes the sign bit, None is zero and All sets all 32 bits.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogCoordinateAxesDOFConstants
    {
        cogCoordinateAxesDOFNone = 0,
        cogCoordinateAxesDOFScale = 1,
        cogCoordinateAxesDOFAspect = 2,
        cogCoordinateAxesDOFRotation = 4,
        cogCoordinateAxesDOFSkew = 8,
        cogCoordinateAxesDOFPosition = -2147483648,
        cogCoordinateAxesDOFAll = -1,
    }
}
