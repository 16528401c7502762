/*
 * Polygon bit flags: bit 0 and bit 31 are single flags, -1 sets all.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogPolygonDOFConstants
    {
        cogPolygonDOFNone = 0,
        cogPolygonDOFVertexPositions = 1,
        cogPolygonDOFPosition = -2147483648,
        cogPolygonDOFAll = -1,
    }
}
