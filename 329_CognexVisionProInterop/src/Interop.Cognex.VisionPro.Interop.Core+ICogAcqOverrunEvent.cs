/*
 * Pure-dispatch COM callback interface whose single method, Overrun, takes a ticket and a trigger
 * number; calls arrive through IDispatch::Invoke with dispatch ID 1, so member order here does not
 * decide routing.
 */
namespace Cognex.VisionPro.Interop
{
    [global::System.Runtime.InteropServices.ComImport, global::System.Security.SuppressUnmanagedCodeSecurity]
    [global::System.Runtime.InteropServices.Guid("6E50365E-DA37-430E-B49B-8B2CD1CC6880")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICogAcqOverrunEvent
    {
        /// <summary>
        /// PreserveSig leaves this void method free of HRESULT rewriting.
        /// </summary>
        [global::System.Runtime.InteropServices.PreserveSig]
        [global::System.Runtime.InteropServices.DispId(1)]
        void Overrun([global::System.Runtime.InteropServices.In] int Ticket, [global::System.Runtime.InteropServices.In] int TriggerNumber);
    }
}
