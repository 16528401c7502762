/*
 * Declares a COM-imported dual interface for setting and reading a circular arc by center, radius,
 * start angle and span, getting its end points, and obtaining copies, a linearly mapped arc or a
 * circle. Every method is an InternalCall, so the runtime forwards each call to the COM object and
 * there is no managed body. The declaration order fixes the vtable slots, so reordering or
 * inserting members breaks early-bound calls.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("31D02318-FCE7-4CBF-9AC2-FBE76C74D27F"), SuppressUnmanagedCodeSecurity, ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ICogCircularArc
    {
        /// <summary>
        /// The AngleStart and AngleSpan defaults are compiled into each calling site, so changing
        /// them here affects only callers that are recompiled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1034014)]
        void SetCenterRadiusAngleStartAngleSpan([In] double CenterX, [In] double CenterY, [In] double Radius, [In] double AngleStart = 0.0, [In] double AngleSpan = 1.5707963705062866);
        /// <summary>
        /// Optional does not make these skippable in C#: callers must pass a variable for each out
        /// parameter.
        /// </summary>
        [DispId(0x1034015), MethodImpl(MethodImplOptions.InternalCall)]
        void GetCenterRadiusAngleStartAngleSpan([Out, Optional] out double CenterX, [Out, Optional] out double CenterY, [Out, Optional] out double Radius, [Out, Optional] out double AngleStart, [Out, Optional] out double AngleSpan);
        [DispId(0x1034016), MethodImpl(MethodImplOptions.InternalCall)]
        void GetStartEnd([Out, Optional] out double StartX, [Out, Optional] out double StartY, [Out, Optional] out double EndX, [Out, Optional] out double EndY);
        /// <summary>
        /// A linear transform can stretch a circle unevenly, so the result is typed as an
        /// elliptical arc.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1034017)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogEllipticalArc MapLinear([MarshalAs(UnmanagedType.Interface), In] CogTransform2DLinear Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        [DispId(0x1034018), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogCircularArc Copy([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        [DispId(0x1034019), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogCircle CreateCircle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
    }
}
