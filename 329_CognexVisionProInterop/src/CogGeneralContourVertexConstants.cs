/*
 * Vertex flags use the distinct bits 1 and 2, with 0 meaning no flag is set.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogGeneralContourVertexConstants
    {
        cogGeneralContourVertexClosed = 2,
        cogGeneralContourVertexConnected = 1,
        cogGeneralContourVertexFlagNone = 0
    }
}
