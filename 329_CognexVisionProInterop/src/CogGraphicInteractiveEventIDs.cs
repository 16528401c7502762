/*
 * Dispatch IDs 1 and 2 for the events raised while a graphic is dragged and when the drag stops,
 * hidden from type-library browsers.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public enum CogGraphicInteractiveEventIDs
    {
        cogGraphicInteractiveEvents_Dragging = 1,
        cogGraphicInteractiveEvents_DraggingStopped = 2
    }
}
