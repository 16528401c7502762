// The event ids of RbbtRecordDisplay, in the order of its events (the same ids that
// RbbtRecordCollectionDisplay subscribes with).
namespace MivaNix.Display.Private
{
    internal enum RbbtRecordDisplayTaggedEvents : long
    {
        Changed = 0,
        Click = 1,
        ContextMenu = 2,
        DoubleClick = 3,
        MouseMove = 4,
        MouseDown = 5,
        MouseUp = 6,
        KeyDown = 7,
        KeyUp = 8,
        KeyPress = 9,
        DraggingStopped = 10,
        ShapeClick = 11,
        ShapeDragStop = 12,
    }
}
