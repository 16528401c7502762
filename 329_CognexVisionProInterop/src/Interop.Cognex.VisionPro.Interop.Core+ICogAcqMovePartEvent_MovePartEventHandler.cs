/*
 * Delegate whose two Int32 parameters match ICogAcqMovePartEvent.MovePart; ComVisible(false) keeps
 * it from being exposed to COM.
 */
namespace Cognex.VisionPro.Interop
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ICogAcqMovePartEvent_MovePartEventHandler ([global::System.Runtime.InteropServices.In] global::System.Int32 Ticket, [global::System.Runtime.InteropServices.In] global::System.Int32 TriggerNumber);
}
