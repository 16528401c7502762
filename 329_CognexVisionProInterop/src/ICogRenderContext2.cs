/*
 * Extends the render-context COM interface with DrawIcon8, which takes an 8-bit grey image, a
 * color array, a transparency array, a position and a scale. Because the interface is dual, it can
 * be called through its vtable or late-bound by its DispId.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("F57FEC6F-A90A-478A-AC47-21840F2E5F42")]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | 
                                            System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | 
                                            System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
[System.Security.SuppressUnmanagedCodeSecurity]
public interface ICogRenderContext2 : ICogRenderContext
{
    /// <summary>
    /// ColorMap and TransparencyMap are passed by ref even though they are marked In, so each array
    /// is marshaled by reference rather than by value.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16846850)]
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
