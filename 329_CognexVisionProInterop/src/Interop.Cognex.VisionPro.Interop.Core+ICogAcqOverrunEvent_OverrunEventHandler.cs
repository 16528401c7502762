/*
 * Delegate matching the Int32 Ticket and TriggerNumber parameters of ICogAcqOverrunEvent.Overrun,
 * hidden from COM by ComVisible(false).
 */
namespace Cognex.VisionPro.Interop
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ICogAcqOverrunEvent_OverrunEventHandler([global::System.Runtime.InteropServices.In] global::System.Int32 Ticket, [global::System.Runtime.InteropServices.In] global::System.Int32 TriggerNumber);
}
