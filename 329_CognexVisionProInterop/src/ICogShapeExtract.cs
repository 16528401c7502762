/*
 * Dual COM interface with one operation, Execute, which takes an input image and an optional
 * region and returns a collection of shape models.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("FF784F21-94C5-4BAA-9BB0-D98B4B157057")]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
[System.Security.SuppressUnmanagedCodeSecurity]
public interface ICogShapeExtract
{
    /// <summary>
    /// ExtractRegion carries OptionalAttribute in metadata, so late-bound callers may leave it out.
    /// Both arguments and the returned ICogShapeModelCollection cross as COM interface pointers.
    /// </summary>
    [System.Runtime.InteropServices.DispId(17068053)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ICogShapeModelCollection Execute(
      [In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, 
      [Optional] [In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogRegion ExtractRegion);
}
