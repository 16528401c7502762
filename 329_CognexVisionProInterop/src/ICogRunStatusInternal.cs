/*
 * A hidden COM interface that adds InitWithSource, which takes the same four values as
 * ICogRunStatus.Init plus an ErrorSource string. It is declared IUnknown-based, so managed calls
 * go only through the vtable and its DispId plays no part in dispatch from managed code.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("B04DE69D-3D6A-4CE2-9A58-E882DDC883D9")]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | 
                                            System.Runtime.InteropServices.TypeLibTypeFlags.FDual | 
                                            System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible)]
[System.Security.SuppressUnmanagedCodeSecurity]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface ICogRunStatusInternal
{
    /// <summary>
    /// ErrorSource is the fifth and last parameter. The native signature depends on parameter
    /// order, so the parameters must not be reordered. Both string parameters cross as BSTRs.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16834718)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void InitWithSource(
      [Optional] [In] int ErrorCode, 
      [Optional] [In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ErrorString, 
      [Optional] [In] double TimeRaw, 
      [Optional] [In] double Time, 
      [Optional] [In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ErrorSource);
}
