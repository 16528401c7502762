/*
 * Adds a read-only DCHandle property to ICogRenderContext2 for dispatch callers and redeclares
 * DrawIcon8 with the same parameters. Under C# rules the redeclaration hides the inherited member,
 * so a call made through this interface type binds to this interface's slot.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("6044DEE2-AB52-42E4-A726-48336E966121")]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | 
                                            System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
[System.Security.SuppressUnmanagedCodeSecurity]
public interface ICogRenderContext2_Disp : ICogRenderContext2
{
    /// <summary>
    /// The value is returned as a 64-bit long. It uses the same DispId as DCHandle on
    /// ICogRenderContext_Disp.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16846877)]
    long DCHandle { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// This redeclaration has no DispId and only differs from the inherited DrawIcon8 by its slot
    /// in this interface.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void DrawIcon8(
      [In] [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage8Grey IconData, 
      [In] ref int[] ColorMap, 
      [In] ref byte[] TransparencyMap, 
      [In] double X, 
      [In] double Y, 
      [In] double Scale);
}
