/*
 * Declares the dual COM interface for a region shape: distance to a point, mapping through a
 * transform, fitting to an image or bounding box, the enclosing rectangle, and conversion to an
 * RLE buffer. Each member is an InternalCall stub with an explicit DispId, so early-bound and
 * late-bound calls reach the same COM method.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// FNonExtensible marks the dispatch interface as having no members beyond those declared.
    /// </summary>
    [ComImport, SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("34859A6C-8E85-408F-8972-611444AEC3E7")]
    public interface ICogRegion : ICogShape
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1019017)]
        double DistanceToPoint([In] double X, [In] double Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1019019)]
        ICogShape Map([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        [DispId(0x10190bc), MethodImpl(MethodImplOptions.InternalCall)]
        void FitToImage([In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In] double XScale = 1, [In] double YScale = 1);
        [DispId(0x10190bd), MethodImpl(MethodImplOptions.InternalCall)]
        void FitToBoundingBox([In, MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1019018), MethodImpl(MethodImplOptions.InternalCall)]
        CogRectangle EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// TypeLibFunc FHidden marks CreateRLE as hidden in browsers, but it can still be called
        /// normally.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x101901d), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRLEBuffer CreateRLE([In] byte InsidePelValue = 0xff, [In] byte OutsidePelValue = 0);
    }
}
