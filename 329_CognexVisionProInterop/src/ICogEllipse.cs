/*
 * Declares a dual COM interface for a shape whose geometry is set and read in three forms: center,
 * radii and rotation; a bounding affine rectangle; or a linear transform from the unit circle. It
 * also builds shape models, mapped shapes and copies from that geometry. Every call forwards to
 * the COM object, and shape results come back as interface pointers.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;

    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity, Guid("CF258F3D-0198-428C-BA7A-CC37808595BF"), ComImport]
    public interface ICogEllipse
    {
        /// <summary>
        /// All three parameters have defaults, so MakeShapeModel() is called with Weight 1.0, an
        /// undefined polarity and CopyShape true.
        /// </summary>
        [DispId(16879790), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogShapeModel MakeShapeModel([In] double Weight = 1.0, [In] CogShapeModelPolarityConstants Polarity = CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined, [In] bool CopyShape = true);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16879744)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangleAffine GetBoundingRectangleAffine([In] bool DeSkew = false);
        [DispId(16879745), MethodImpl(MethodImplOptions.InternalCall)]
        void SetFromBoundingRectangleAffine([MarshalAs(UnmanagedType.Interface), In] CogRectangleAffine NewBoundingRect);
        /// <summary>
        /// Each out parameter is marked Optional for COM callers, but C# callers must still supply
        /// every one. Use discards such as out _ for values you do not need.
        /// </summary>
        [DispId(16879746), MethodImpl(MethodImplOptions.InternalCall)]
        void GetCenterXYRadiusXYRotation([Optional] out double CenterX, [Optional] out double CenterY, [Optional] out double RadiusX, [Optional] out double RadiusY, [Optional] out double Rotation);
        /// <summary>
        /// Rotation defaults to 0.0, so a call with only four arguments passes zero rotation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16879747)]
        void SetCenterXYRadiusXYRotation([In] double CenterX, [In] double CenterY, [In] double RadiusX, [In] double RadiusY, [In] double Rotation = 0.0);
        [DispId(16879777), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogTransform2DLinear GetUnitCircleTransform();
        [DispId(16879735), MethodImpl(MethodImplOptions.InternalCall)]
        void SetFromUnitCircleTransform([In, MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear EllipseFromUnitCircle);
        /// <summary>
        /// CopyFlags defaults to cogCopyShapeAll here and in Copy below, so a call without flags
        /// passes that value.
        /// </summary>
        [DispId(16879748), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogEllipse MapLinear([In, MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        [DispId(16879831), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogEllipse Copy([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
    }
}
