/*
 * Explicit, non-contiguous values identify coordinate-space data states, and they do not follow
 * declaration order (Add is 0x1014028 while Move is 0x1014081). Compare them by name, never by
 * position or arithmetic.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.InteropServices;

    [TypeLibType(0x10)]
    public enum CogDisplayCoordinateSpaceDataStateIDs
    {
        cogDisplayCoordinateSpaceData_CoordinateSpaceMove = 0x1014081,
        cogDisplayCoordinateSpaceData_CoordinateSpaceAdd = 0x1014028,
        cogDisplayCoordinateSpaceData_CoordinateSpaceChange = 0x1014078,
        cogDisplayCoordinateSpaceData_CoordinateSpaceDelete = 0x101402b,
        cogDisplayCoordinateSpaceData_DisplayFromPercentTransform = 0x1014089,
        cogDisplayCoordinateSpaceData_Image = 0x1014072,
        cogDisplayCoordinateSpaceData_DisplayFromPixelTransform = 0x1014073,
        cogDisplayCoordinateSpaceData_UserDisplayTree = 0x1014074,
        cogDisplayCoordinateSpaceData_UserPixelTree = 0x1014075,
        cogDisplayCoordinateSpaceData_SelectedSpaceName = 0x1014077
    }
}
