/*
 * Identifies a reference range handle: four corner resize handles, four edge move handles, the
 * center, or None as -1.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal enum ReferenceRangeHandles
    {
        None = -1,
        ResizeLeftTop = 0,
        ResizeRightTop = 1,
        ResizeLeftBottom = 2,
        ResizeRightBottom = 3,
        MoveLeft = 4,
        MoveTop = 5,
        MoveRight = 6,
        MoveBottom = 7,
        MoveCenter = 8,
    }
}
