/*
 * Exposes a region COM object to managed code through a dispatch-only interface that extends
 * ICogRegion. It redeclares the shape operations (point distance, mapping, fitting and the
 * enclosing rectangle) next to region members such as SelectedSpaceName, CreateRLE and the
 * event-delivery calls. Every member is an InternalCall stub with no managed body, so the runtime
 * callable wrapper forwards each call to the COM object. Arguments are marshaled exactly as the
 * attributes declare them.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop;

/// <summary>
/// The GUID must equal the COM interface's IID, because the runtime passes it to QueryInterface
/// when a COM object is cast to this type; with any other value the cast fails.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("F9313194-9EED-11D4-8F1C-0060083ECB43")]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | 
                                            System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
[System.Security.SuppressUnmanagedCodeSecurity]
public interface ICogRegion_Disp : ICogRegion
{
    /// <summary>
    /// The DispId is the identifier used for late-bound calls to this property. The string crosses
    /// as a BSTR in both directions, and the setter only passes the value in.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16846857)]
    string SelectedSpaceName
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }
    /// <summary>
    /// Members with no DispId still get a slot from their declared position, so reordering them
    /// changes which native method each call reaches.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    double DistanceToPoint([In] double X, [In] double Y);
    /// <summary>
    /// The result comes back as a COM interface pointer typed as ICogShape. When CopyFlags is
    /// omitted, cogCopyShapeAll is passed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ICogShape Map([In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
    /// <summary>
    /// If the scales are omitted, both XScale and YScale are passed as 1.0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void FitToImage([In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage Image, [In] double XScale = 1.0, [In] double YScale = 1.0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void FitToBoundingBox([In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRectangle BoundingRectangle);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    CogRectangle EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
    /// <summary>
    /// TypeLibFunc FHidden hides this method in the type library but does not stop managed callers
    /// from using it. If the defaults are left in place, 255 is passed as InsidePelValue and 0 as
    /// OutsidePelValue.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    CogRLEBuffer CreateRLE([In] byte InsidePelValue = (byte)255, [In] byte OutsidePelValue = (byte)0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void SuspendEventDelivery();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void ResumeAndFireEvent();
    /// <summary>
    /// Read-only, and typed as a 32-bit int rather than bool, so callers compare it with an
    /// integer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16789511)]
    int EventDeliverySuspended { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
}
