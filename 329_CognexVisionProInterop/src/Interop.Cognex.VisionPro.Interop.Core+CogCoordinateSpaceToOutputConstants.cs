/*
 * Selects whether output is expressed in the child space or the parent space.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogCoordinateSpaceToOutputConstants
    {
        cogCoordinateSpaceToOutputChildSpace = 0,
        cogCoordinateSpaceToOutputParentSpace = 1,
    }
}
