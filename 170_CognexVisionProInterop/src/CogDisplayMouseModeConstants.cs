/*
 * Mouse interaction modes numbered implicitly 0 to 5, with Touch last at 5.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogDisplayMouseModeConstants
    {
        cogDisplayMouseModePointer,
        cogDisplayMouseModePan,
        cogDisplayMouseModeZoomIn,
        cogDisplayMouseModeZoomOut,
        cogDisplayMouseModeUserDefined,
        cogDisplayMouseModeTouch
    }
}
