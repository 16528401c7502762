/*
 * Exposes a COM parameter object whose only declared calls control change-event delivery. Handlers
 * attach through ICogChangeEvent_Event, which the runtime wires to the event interface named in
 * ComSourceInterfaces, a null-separated list closed by a double null. Suspension state is held by
 * the COM object, not on the managed side.
 */
namespace Cognex.VisionPro.Interop
{
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("231991C0-C1EE-417B-84A9-C900DB7355FC")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version" +
        "=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogCaliperParamsClass : ICogCaliperParams, CogCaliperParams, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        
        /// <summary>
        /// Nothing managed records whether delivery is suspended; read get_EventDeliverySuspended
        /// to find out.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// Returns an int, not a bool, so compare it with zero rather than casting.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_EventDeliverySuspended();
    }
}
