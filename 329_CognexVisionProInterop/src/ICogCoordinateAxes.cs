/*
 * Declares a dual COM interface for coordinate axes. Managed code can set and read the geometry
 * either as origin, x-axis length, aspect, rotation and skew, or as an origin plus two corner
 * points, and can obtain mapped or plain copies. Every call goes through InternalCall to the
 * native object.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("2F01384D-3F6E-11D3-8CEB-006008C06765"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity]
    public interface ICogCoordinateAxes
    {
        /// <summary>
        /// C# callers may omit Aspect, Rotation and Skew, and the defaults are compiled into the
        /// call site, so passing only origin and length sends 1.0, 0.0 and 0.0.
        /// </summary>
        [DispId(16879699)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetOriginLengthAspectRotationSkew([In] double OriginX, [In] double OriginY, [In] double XAxisLength, [In] double Aspect = 1.0, [In] double Rotation = 0.0, [In] double Skew = 0.0);
        /// <summary>
        /// Optional only lets COM clients omit the outs, so C# callers must still supply every out
        /// variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879700)]
        void GetOriginLengthAspectRotationSkew([Optional, Out] out double OriginX, [Optional, Out] out double OriginY, [Optional, Out] out double XAxisLength, [Optional, Out] out double Aspect, [Optional, Out] out double Rotation, [Optional, Out] out double Skew);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879701)]
        void SetOriginCornerXCornerY([In] double OriginX, [In] double OriginY, [In] double CornerX_X, [In] double CornerX_Y, [In] double CornerY_X, [In] double CornerY_Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879702)]
        void GetOriginCornerXCornerY([Optional, Out] out double OriginX, [Optional, Out] out double OriginY, [Optional, Out] out double CornerX_X, [Optional, Out] out double CornerX_Y, [Optional, Out] out double CornerY_X, [Optional, Out] out double CornerY_Y);
        /// <summary>
        /// When CopyFlags is omitted, cogCopyShapeAll is sent, and the result arrives wrapped as a
        /// COM interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(16879797)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogCoordinateAxes MapLinear([In, MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879837)]
        CogCoordinateAxes Copy([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
    }
}
