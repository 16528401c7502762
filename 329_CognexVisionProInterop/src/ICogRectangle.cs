/*
 * Gives managed code a dual COM interface to a native rectangle shape. Its position and size can
 * be set and read either as a corner point with width and height or as a center with width and
 * height. The shape can be intersected, dilated, eroded or united with another rectangle, mapped
 * through a linear transform, or copied. Each of these calls hands back an interface pointer to a
 * shape.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security;
    
    /// <summary>
    /// FDual makes members reachable both through vtable slots, which follow declaration order, and
    /// through IDispatch by DispId. FNonExtensible tells late-bound clients that the member set is
    /// fixed.
    /// </summary>
    [Guid("0AB5F961-33B2-40F6-9CB6-BDDF14476653")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable|TypeLibTypeFlags.FNonExtensible|TypeLibTypeFlags.FDual)]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogRectangle
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879654)]
        void SetXYWidthHeight([In] double X, [In] double Y, [In] double Width, [In] double Height);
        
        /// <summary>
        /// Returns through out parameters the same four values, in the same order, that
        /// SetXYWidthHeight takes. GetCenterWidthHeight below mirrors SetCenterWidthHeight the same
        /// way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879655)]
        void GetXYWidthHeight([Optional] [Out] out double X, [Optional] [Out] out double Y, [Optional] [Out] out double Width, [Optional] [Out] out double Height);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879656)]
        void SetCenterWidthHeight([In] double CenterX, [In] double CenterY, [In] double Width, [In] double Height);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879657)]
        void GetCenterWidthHeight([Optional] [Out] out double CenterX, [Optional] [Out] out double CenterY, [Optional] [Out] out double Width, [Optional] [Out] out double Height);
        
        /// <summary>
        /// When CopyFlags is omitted it is cogCopyShapeAll, and every method below that takes
        /// CopyFlags uses the same default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879658)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle Intersect([In] [MarshalAs(UnmanagedType.Interface)] CogRectangle Other, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879659)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle Dilate([In] [MarshalAs(UnmanagedType.Interface)] CogRectangle Other, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879660)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle Erode([In] [MarshalAs(UnmanagedType.Interface)] CogRectangle Other, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Union's DispId is out of sequence with its neighbours, but its vtable slot still comes
        /// from its place after Erode. Moving it would break early-bound calls even though
        /// late-bound ones would still work.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879980)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle Union([In] [MarshalAs(UnmanagedType.Interface)] CogRectangle Other, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Mapping through a linear transform returns a CogRectangleAffine, not a CogRectangle, so
        /// the result has the affine member set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879661)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangleAffine MapLinear([In] [MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879835)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle Copy([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
    }
}
