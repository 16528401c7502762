/*
 * Ellipse degree-of-freedom bit values; All (-1) sets every bit, and Position sets the top bit.
 */
namespace Cognex.VisionPro.Interop {
    public enum CogEllipseDOFConstants {
        cogEllipseDOFNone = 0,
        cogEllipseDOFPosition = -2147483648,
        cogEllipseDOFRotation = 4,
        cogEllipseDOFScale = 2,
        cogEllipseDOFSize = 1,
        cogEllipseDOFAll = -1
    }
}
