/*
 * Cursor choices with implicit values 0 to 6; Pointer is the default 0 and UserDefined is 6.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogDisplayMouseCursorConstants
    {
        cogDisplayMouseCursorPointer,
        cogDisplayMouseCursorAttention,
        cogDisplayMouseCursorPanUp,
        cogDisplayMouseCursorPanDown,
        cogDisplayMouseCursorZoomIn,
        cogDisplayMouseCursorZoomOut,
        cogDisplayMouseCursorUserDefined
    }
}
