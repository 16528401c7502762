/*
 * Graphics frame states numbered implicitly 0 to 3, with Disabled first and Dragging last.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogDisplayGraphicsFrameStateConstants
    {
        cogDisplayGraphicsFrameStateDisabled,
        cogDisplayGraphicsFrameStateReady,
        cogDisplayGraphicsFrameStateAttention,
        cogDisplayGraphicsFrameStateDragging
    }
}
