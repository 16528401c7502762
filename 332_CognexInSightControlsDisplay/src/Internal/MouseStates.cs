/*
 * Enumerates mouse interaction states, one value at a time: idle, clicking or dragging cells,
 * rows, columns, sheets, reference ranges, a magnify rectangle or the image, and resizing.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal enum MouseStates
    {
        MouseNormal = 0,
        MouseClickedOnCell = 1,
        MouseDraggingCell = 2,
        MouseDraggingRow = 3,
        MouseDraggingColumn = 4,
        MouseDraggingSheet = 5,
        MouseResizingRow = 6,
        MouseResizingColumn = 7,
        MouseDraggingReferenceRange = 8,
        MouseResizingReferenceRange = 9,
        MouseDraggingMagnifyRectangle = 10,
        MouseDraggingImage = 11,
    }
}
