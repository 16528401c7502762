/*
 * Mouse and key event kinds with implicit values 0 to 11 in declared order, so inserting a member
 * would renumber every member after it.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogDisplayEventConstants
    {
        cogDisplayEventMouseMove,
        cogDisplayEventLMouseDown,
        cogDisplayEventLMouseUp,
        cogDisplayEventLMouseDblClick,
        cogDisplayEventMMouseDown,
        cogDisplayEventMMouseUp,
        cogDisplayEventMMouseDblClick,
        cogDisplayEventRMouseDown,
        cogDisplayEventRMouseUp,
        cogDisplayEventRMouseDblClick,
        cogDisplayEventKeyDown,
        cogDisplayEventKeyUp
    }
}
