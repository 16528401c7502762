/*
 * Declares the COM-imported dual interface through which managed code reads and sets the geometry
 * of an elliptical annulus section, and derives transformed copies, plain copies and elliptical
 * arcs from it. Geometry is exchanged in one of two forms: explicit center, radii, rotation and
 * angles, or unit-circle angles plus a linear transform. Every member is InternalCall with runtime
 * code, so none has a managed body and the CLR's runtime-callable wrapper forwards each call to
 * the COM object.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, SuppressUnmanagedCodeSecurity, TypeLibType((TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)), Guid("929B505B-5476-49F1-A28C-89CA37C9FD04")]
    public interface ICogEllipticalAnnulusSection
    {
        /// <summary>
        /// All eight values are out parameters filled by the COM object. C# callers must still pass
        /// a variable for each one, because Optional does not let out arguments be left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1033031)]
        void GetCenterRadiusXYRotationAngleStartAngleSpanRadialScale([Optional, Out] out double CenterX, [Optional, Out] out double CenterY, [Optional, Out] out double RadiusX, [Optional, Out] out double RadiusY, [Optional, Out] out double Rotation, [Optional, Out] out double AngleStart, [Optional, Out] out double AngleSpan, [Optional, Out] out double RadialScale);
        /// <summary>
        /// Only the first four arguments are required. A call that gives just the center and radii
        /// sets rotation, angle start, angle span and radial scale to the defaults shown.
        /// </summary>
        [DispId(0x1033032), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale([In] double CenterX, [In] double CenterY, [In] double RadiusX, [In] double RadiusY, [In] double Rotation = 0.0, [In] double AngleStart = 0.0, [In] double AngleSpan = 1.5707963705062866, [In] double RadialScale = 0.5);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x103302c)]
        void GetUnitCircleParams([Optional, Out] out double UnitCircleAngleStart, [Optional, Out] out double UnitCircleAngleSpan, [Optional, Out] out double RadialScale, [Optional, Out, MarshalAs(UnmanagedType.Interface)] out CogTransform2DLinear EllipseFromUnitCircle);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1033033)]
        void SetFromUnitCircleParams([In] double UnitCircleAngleStart, [In] double UnitCircleAngleSpan, [In] double RadialScale, [In, MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear EllipseFromUnitCircle);
        /// <summary>
        /// The section comes back through an interface pointer wrapped by the runtime. CopyFlags
        /// defaults to copying everything, as in CreateEllipticalArc and Copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1033034)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogEllipticalAnnulusSection MapLinear([In, MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        [DispId(0x1033035), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogEllipticalArc CreateEllipticalArc([In] double RadialFraction = 0.5, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1033036)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogEllipticalAnnulusSection Copy([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
    }
}
