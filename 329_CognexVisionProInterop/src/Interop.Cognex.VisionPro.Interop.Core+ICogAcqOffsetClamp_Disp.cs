/*
 * Hidden, dispatchable COM interface that adds a read-write OffsetClampMode, typed by
 * CogAcqOffsetClampConstants, to ICogAcqOffsetClamp.
 */
namespace Cognex.VisionPro.Interop
{
    [global::System.Runtime.InteropServices.ComImport,
     global::System.Runtime.InteropServices.Guid("4C40A257-2DF5-40F7-824F-9B8A3CBDD6E8"),
     global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable),
     global::System.Security.SuppressUnmanagedCodeSecurity]
    public interface ICogAcqOffsetClamp_Disp : ICogAcqOffsetClamp
    {
        /// <summary>
        /// The enum type limits values at compile time, but on the COM side they cross as plain
        /// integers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x010010E6)]
        global::Cognex.VisionPro.Interop.CogAcqOffsetClampConstants OffsetClampMode { get; [param: global::System.Runtime.InteropServices.In] set; }
    }
}
