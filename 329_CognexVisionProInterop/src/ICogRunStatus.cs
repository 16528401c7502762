/*
 * Declares the dual COM interface that sets a run status in one call from an error code, an error
 * string and two time values.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23FC8DA6-1AA6-11D3-855B-00104B1CAA62")]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | 
                                            System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | 
                                            System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
[System.Security.SuppressUnmanagedCodeSecurity]
public interface ICogRunStatus
{
    /// <summary>
    /// All four parameters carry OptionalAttribute in metadata, so late-bound callers may leave
    /// them out. ErrorString crosses as a BSTR, and the two doubles are passed by value.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16834567)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Init(
      [Optional] [In] int ErrorCode, 
      [Optional] [In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ErrorString, 
      [Optional] [In] double TimeRaw, 
      [Optional] [In] double Time);
}
