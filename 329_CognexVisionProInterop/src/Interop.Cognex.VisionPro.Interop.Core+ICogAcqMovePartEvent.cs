/*
 * Pure-dispatch COM callback interface with one method, MovePart, which receives a ticket and a
 * trigger number; because it is InterfaceIsIDispatch, the runtime reaches the method through
 * IDispatch by its dispatch ID rather than by vtable position.
 */
namespace Cognex.VisionPro.Interop
{
    [global::System.Runtime.InteropServices.ComImport, global::System.Security.SuppressUnmanagedCodeSecurity]
    [global::System.Runtime.InteropServices.Guid("3E35E250-6D3E-11D3-8512-0060082EB7E8")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICogAcqMovePartEvent
    {
        /// <summary>
        /// PreserveSig keeps this void signature as declared, with no hidden HRESULT return to
        /// translate.
        /// </summary>
        [global::System.Runtime.InteropServices.PreserveSig]
        [global::System.Runtime.InteropServices.DispId(1)]
        void MovePart([global::System.Runtime.InteropServices.In] int Ticket, [global::System.Runtime.InteropServices.In] int TriggerNumber);
    }
}
