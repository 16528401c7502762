/*
 * Numbers the contour change events; members are listed alphabetically, so SegmentsChanged, value
 * 0, sits between 1 and 2.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public enum CogGeneralContourEventIDs
    {
        cogGeneralContourEvents_SegmentAdded = 1,
        cogGeneralContourEvents_SegmentsChanged = 0,
        cogGeneralContourEvents_SegmentsRemoved = 2
    }
}
