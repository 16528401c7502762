#pragma warning disable 1591

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// The GUID below is the interface identity the runtime passes to QueryInterface when a COM
    /// object is cast to this type, so changing it makes that cast fail. The type-library flags are
    /// carried over as given. SuppressUnmanagedCodeSecurity skips the unmanaged-code permission
    /// stack walk on each call on runtimes that enforce code access security.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("512AC35E-8DD9-4858-AF20-B078FE634547")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogEllipticalArc
    {
        
        /// <summary>
        /// With no InterfaceType attribute the runtime treats this interface as dual and binds
        /// early-bound calls by vtable position, so the order of declarations must match the COM
        /// object's slots; inserting or reordering a member shifts every later slot. The DispId
        /// values are what late-bound callers dispatch on and must stay as they are. Weight,
        /// Polarity and CopyShape default to 1, undefined polarity and true; C# writes those
        /// defaults into each caller's call site.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16986184)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.ICogShapeModel MakeShapeModel(
                    [System.Runtime.InteropServices.InAttribute()] double Weight = 1, 
                    [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogShapeModelPolarityConstants Polarity = Cognex.VisionPro.Interop.CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined, 
                    [System.Runtime.InteropServices.InAttribute()] bool CopyShape = true);
        
        /// <summary>
        /// Each value comes back through an out parameter, so the caller gets seven doubles in one
        /// COM round trip instead of seven property calls; the order matches the setter below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16986133)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetCenterRadiusXYRotationAngleStartAngleSpan(
                    [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.OptionalAttribute()] out double CenterX, 
                    [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.OptionalAttribute()] out double CenterY, 
                    [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.OptionalAttribute()] out double RadiusX, 
                    [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.OptionalAttribute()] out double RadiusY, 
                    [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.OptionalAttribute()] out double Rotation, 
                    [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.OptionalAttribute()] out double AngleStart, 
                    [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.OptionalAttribute()] out double AngleSpan);
        
        /// <summary>
        /// Only the first four arguments are required. For example, a call with (10, 20, 5, 3)
        /// binds Rotation to 0, AngleStart to 0 and AngleSpan to 1.5707963705062866, because C#
        /// fills the omitted trailing arguments from these defaults.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16986134)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetCenterRadiusXYRotationAngleStartAngleSpan(
                    [System.Runtime.InteropServices.InAttribute()] double CenterX, 
                    [System.Runtime.InteropServices.InAttribute()] double CenterY, 
                    [System.Runtime.InteropServices.InAttribute()] double RadiusX, 
                    [System.Runtime.InteropServices.InAttribute()] double RadiusY, 
                    [System.Runtime.InteropServices.InAttribute()] double Rotation = 0, 
                    [System.Runtime.InteropServices.InAttribute()] double AngleStart = 0, 
                    [System.Runtime.InteropServices.InAttribute()] double AngleSpan = 1.5707963705062866);
        
        /// <summary>
        /// Returns the two endpoint coordinates as four out doubles, start point first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16986135)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetStartEnd(
                    [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.OptionalAttribute()] out double StartX, 
                    [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.OptionalAttribute()] out double StartY, 
                    [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.OptionalAttribute()] out double EndX, 
                    [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.OptionalAttribute()] out double EndY);
        
        /// <summary>
        /// This is the second way to describe the arc: two angles plus a CogTransform2DLinear,
        /// returned as a COM interface pointer wrapped for managed use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16986128)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetUnitCircleParams(
                    [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.OptionalAttribute()] out double UnitCircleAngleStart, 
                    [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.OptionalAttribute()] out double UnitCircleAngleSpan, 
                    [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.OptionalAttribute()] out Cognex.VisionPro.Interop.CogTransform2DLinear EllipseFromUnitCircle);
        
        /// <summary>
        /// Takes the same three values in the same order that GetUnitCircleParams hands out. The
        /// transform is passed as an interface pointer, so the callee receives a reference to the
        /// caller's object rather than a marshaled copy.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16986136)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetFromUnitCircleParams(
                    [System.Runtime.InteropServices.InAttribute()] double UnitCircleAngleStart, 
                    [System.Runtime.InteropServices.InAttribute()] double UnitCircleAngleSpan, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogTransform2DLinear EllipseFromUnitCircle);
        
        /// <summary>
        /// Returns a separate CogEllipticalArc object. CopyFlags defaults to cogCopyShapeAll when
        /// the caller omits it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16986137)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.CogEllipticalArc MapLinear(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogTransform2DLinear Transform, 
                    [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Returns a CogEllipse object. As in MapLinear and Copy, CopyFlags defaults to
        /// cogCopyShapeAll.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16986138)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.CogEllipse CreateEllipse(
                    [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Returns a CogEllipticalArc that is a distinct COM reference from the one this call is
        /// made on.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16986139)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.CogEllipticalArc Copy(
                    [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
    }
}
