/*
 * Dual COM interface for geometric shapes. It covers distance from a point, mapping through a 2D
 * transform into a returned shape, fitting to an image or a rectangle, and computing an enclosing
 * rectangle. Late-bound calls use the DispIds, which do not follow declaration order. Vtable calls
 * use declaration order, so members must keep their positions.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("BB24ADBB-CBD3-4669-8A18-BE1BCC6FF58C")]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
[System.Security.SuppressUnmanagedCodeSecurity]
public interface ICogShape
{
    /// <summary>
    /// Both coordinates are passed as doubles and the distance comes back as a double.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16879639)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    double DistanceToPoint([In] double X, [In] double Y);

    /// <summary>
    /// The mapped shape is returned as a COM interface pointer. CopyFlags becomes cogCopyShapeAll
    /// when the caller omits it.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16879641)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ICogShape Map([In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

    /// <summary>
    /// XScale and YScale each default to 1.0 when they are omitted.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16879804)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void FitToImage([In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage Image, [In] double XScale = 1.0, [In] double YScale = 1.0);

    /// <summary>
    /// CogRectangle is passed as a COM interface pointer, not copied as a value.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16879805)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void FitToBoundingBox([In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRectangle BoundingRectangle);

    /// <summary>
    /// The DispId 16879640 lies between the ones for DistanceToPoint and Map even though this
    /// member is declared last; dispatch goes by the ID, not by position.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16879640)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    CogRectangle EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
}
