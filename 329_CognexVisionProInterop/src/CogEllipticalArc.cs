/*
 * Declares the managed wrapper for a COM elliptical-arc class, plus two integer enums used with
 * it. Every method is declared extern with InternalCall and MethodCodeType.Runtime, so none has a
 * managed body. The runtime marshals arguments as their In, Out and MarshalAs attributes say, then
 * forwards the call to the underlying COM object, which holds all state. The arc geometry, mapping
 * and copying members, persistence through ICogPersistArchive and IPersistStream, drawing,
 * interactive dragging and event-delivery control all reach that one object. No call order is
 * enforced on the managed side.
 */
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// ComImport with this Guid makes the runtime create the COM object by that CLSID when code
    /// calls new, and FCanCreate marks the class as creatable. ComSourceInterfaces lists the two
    /// event source interfaces as a NUL-separated string ending in a double NUL, which lets the
    /// runtime connect ICogChangeEvent_Event and ICogGraphicInteractiveEvents_Event to COM
    /// connection points. ClassInterfaceType.None means no class interface is generated, so the
    /// object is reached only through the listed interfaces or these declared methods.
    /// SuppressUnmanagedCodeSecurity skips the code-access security stack walk on each call into
    /// unmanaged code.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.Guid("5285FD5C-7091-4879-AEAA-601F7AF95399")]
    public class @CogEllipticalArcClass : ICogEllipticalArc, CogEllipticalArc, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event
    {
        /// <summary>
        /// Every trailing parameter has a default, so each one can be omitted. MakeShapeModel()
        /// sends Weight 1, Polarity cogShapeModelPolarityUndefined and CopyShape true. The result
        /// comes back as a COM interface pointer wrapped as ICogShapeModel. The DispId fixes the
        /// dispatch number that late-bound callers use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16986184)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogShapeModel MakeShapeModel([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(1d)] double Weight, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(Cognex.VisionPro.Interop.CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined)] Cognex.VisionPro.Interop.CogShapeModelPolarityConstants Polarity, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)] bool CopyShape);
        /// <summary>
        /// All seven values are Out only, so nothing is sent in. Each value is written when the COM
        /// call returns, in the same order that the matching setter takes them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16986133)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void GetCenterRadiusXYRotationAngleStartAngleSpan([System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional] out double CenterX, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional] out double CenterY, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional] out double RadiusX, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional] out double RadiusY, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional] out double Rotation, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional] out double AngleStart, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional] out double AngleSpan);
        /// <summary>
        /// CenterX, CenterY, RadiusX and RadiusY are required, while Rotation and AngleStart
        /// default to 0 and AngleSpan defaults to the value in its attribute. The compiler
        /// substitutes these defaults, so a call such as (10, 20, 5, 3) sends rotation 0, start 0
        /// and that default span rather than the arc's current values. To change only the center or
        /// radii, read the other three values first with the getter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16986134)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetCenterRadiusXYRotationAngleStartAngleSpan([System.Runtime.InteropServices.In] double CenterX, [System.Runtime.InteropServices.In] double CenterY, [System.Runtime.InteropServices.In] double RadiusX, [System.Runtime.InteropServices.In] double RadiusY, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(0d)] double Rotation, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(0d)] double AngleStart, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(1.5707963705062866)] double AngleSpan);
        /// <summary>
        /// Takes no input and returns four coordinates through out parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16986135)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void GetStartEnd([System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional] out double StartX, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional] out double StartY, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional] out double EndX, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional] out double EndY);
        /// <summary>
        /// Returns two angles and a CogTransform2DLinear through out parameters. The transform is
        /// marshaled as an interface pointer, so the caller receives a wrapper around whatever COM
        /// object the call hands back.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16986128)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void GetUnitCircleParams([System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional] out double UnitCircleAngleStart, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional] out double UnitCircleAngleSpan, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Cognex.VisionPro.Interop.CogTransform2DLinear EllipseFromUnitCircle);
        /// <summary>
        /// Takes the same three values that GetUnitCircleParams returns, all required, so the
        /// output of one can be passed straight to the other.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16986136)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetFromUnitCircleParams([System.Runtime.InteropServices.In] double UnitCircleAngleStart, [System.Runtime.InteropServices.In] double UnitCircleAngleSpan, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogTransform2DLinear EllipseFromUnitCircle);
        /// <summary>
        /// Transform is required and CopyFlags defaults to cogCopyShapeAll. Unlike Map, this method
        /// accepts only a linear transform and returns its result already typed as
        /// CogEllipticalArc, so no cast is needed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16986137)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.CogEllipticalArc MapLinear([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogTransform2DLinear Transform, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll)] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// CopyFlags defaults to cogCopyShapeAll. The result is marshaled as an interface pointer
        /// and typed as CogEllipse.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16986138)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.CogEllipse CreateEllipse([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll)] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// Returns its result typed as CogEllipticalArc, whereas Clone returns ICogObject, so Copy
        /// avoids a cast. CopyFlags defaults to cogCopyShapeAll.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16986139)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.CogEllipticalArc Copy([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll)] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// Has no DispId attribute here. The BStr return value is converted to a .NET string by the
        /// marshaler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        /// <summary>
        /// Returns the base ICogObject interface, so callers cast the result to reach the arc
        /// members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogObject Clone();
        /// <summary>
        /// The string is passed as a BStr, and the result is marshaled as IUnknown and surfaces as
        /// object. Callers must cast it to the interface they expect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// SpecialName marks this as an accessor-style method rather than an ordinary method. The
        /// object is marshaled as UnmanagedType.Struct, meaning a COM VARIANT, so the value must be
        /// convertible to a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void let_Tag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// Archive is required and Options defaults to cogPersistOptionAll when omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Persist([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogArchive Archive, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll)] Cognex.VisionPro.Interop.CogPersistOptionConstants Options);
        /// <summary>
        /// Takes no arguments and is forwarded directly. Any order relative to PostLoad is up to
        /// the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void PreLoad();
        /// <summary>
        /// Passes a single required bool, CreatedDuringLoad, to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void PostLoad([System.Runtime.InteropServices.In] bool CreatedDuringLoad);
        /// <summary>
        /// The class lists both IPersistStream and IPersist, each with a GetClassID of this
        /// signature. IPersist is given its own explicit implementation, so this public method is
        /// the implicit match for every other listed interface with this signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void IsDirty();
        /// <summary>
        /// The IStream is passed as an interface pointer, and the data is read by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Load([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
        /// <summary>
        /// fClearDirty is an int in the COM BOOL convention, so any nonzero value asks the object
        /// to clear its dirty state after writing and 0 leaves it unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Save([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.In] int fClearDirty);
        /// <summary>
        /// Returns the size through an out _ULARGE_INTEGER, a 64-bit unsigned value in COM.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        /// <summary>
        /// Explicit implementation that fills only the IPersist slot. A call through an IPersist
        /// reference lands here, while calls through the class go to the public GetClassID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        extern void IPersist.GetClassID(out System.Guid pClassID);
        /// <summary>
        /// Takes no arguments. Nothing on the managed side tracks whether delivery is suspended or
        /// pairs this call with ResumeAndFireEvent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();
        /// <summary>
        /// Forwarded without any managed bookkeeping, so an unmatched call behaves however the COM
        /// object decides.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();
        /// <summary>
        /// Takes a point as two doubles and returns a double. It has the same shape as
        /// DistanceFrom, which is marked hidden.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern double DistanceToPoint([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y);
        /// <summary>
        /// Accepts any ICogTransform2D, and CopyFlags defaults to cogCopyShapeAll. The result is
        /// typed only as ICogShape, so use MapLinear when the transform is linear and an arc-typed
        /// result is wanted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogShape Map([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll)] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// Image is required, and XScale and YScale each default to 1 when omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void FitToImage([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage Image, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(1d)] double XScale, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(1d)] double YScale);
        /// <summary>
        /// Takes a required CogRectangle marshaled as an interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void FitToBoundingBox([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRectangle BoundingRectangle);
        /// <summary>
        /// CopyFlags defaults to cogCopyShapeAll, and the rectangle returns as an interface
        /// wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.CogRectangle EnclosingRectangle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll)] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// The class lists both ICogGraphic and ICogGraphicInteractive. GraphicRectangle,
        /// MapGraphic, Draw and CopyBase each appear twice: once as a public virtual method and
        /// once as an explicit ICogGraphicInteractive implementation. Calls through an
        /// ICogGraphicInteractive reference go to the explicit versions, while class-typed calls
        /// and other interfaces with the same signature use these public ones. FHidden keeps the
        /// method out of type-library browsers.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.CogRectangle GraphicRectangle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        /// <summary>
        /// Both arguments are required interface pointers. The result is typed as ICogGraphic.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogGraphic MapGraphic([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        /// <summary>
        /// Takes a required CogRenderContext. Drawing is done entirely by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Draw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRenderContext RenderContext);
        /// <summary>
        /// CopyFlags is required here, unlike Copy and MapLinear, where it defaults to
        /// cogCopyShapeAll.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogGraphic CopyBase([System.Runtime.InteropServices.In] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// Explicit ICogGraphicInteractive slot for GraphicRectangle. It is only reachable through
        /// a reference of that interface type.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern Cognex.VisionPro.Interop.CogRectangle Cognex.VisionPro.Interop.ICogGraphicInteractive.GraphicRectangle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        /// <summary>
        /// Explicit ICogGraphicInteractive slot for MapGraphic, with the same parameters as the
        /// public method.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern Cognex.VisionPro.Interop.ICogGraphic Cognex.VisionPro.Interop.ICogGraphicInteractive.MapGraphic([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        /// <summary>
        /// Explicit ICogGraphicInteractive slot for Draw. It is reached only through that
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        extern void Cognex.VisionPro.Interop.ICogGraphicInteractive.Draw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRenderContext RenderContext);
        /// <summary>
        /// Explicit ICogGraphicInteractive slot for CopyBase. Unlike the other explicit members, it
        /// has no FHidden flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern Cognex.VisionPro.Interop.ICogGraphic Cognex.VisionPro.Interop.ICogGraphicInteractive.CopyBase([System.Runtime.InteropServices.In] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// Has the same signature as DistanceToPoint but is hidden from type-library browsers.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern double DistanceFrom([System.Runtime.InteropServices.In] double XLoc, [System.Runtime.InteropServices.In] double YLoc);
        /// <summary>
        /// Takes the drag start and current position, a PrimaryGraphic flag, MapInfo and an
        /// Animation collection. DragStop takes the same inputs with EndX and EndY in place of NowX
        /// and NowY, but has no Animation argument.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void DragAnimate([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double NowX, [System.Runtime.InteropServices.In] double NowY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicCollection Animation);
        /// <summary>
        /// All six arguments are required, and the final position arrives as EndX and EndY.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void DragStop([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double EndX, [System.Runtime.InteropServices.In] double EndY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        /// <summary>
        /// Takes one required bool that is forwarded to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void ShowHandles([System.Runtime.InteropServices.In] bool On);
        /// <summary>
        /// Passes a single point as two doubles.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetHandleTarget([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y);
        /// <summary>
        /// Mixes shape-space doubles (ShapeX, ShapeY) with integer screen coordinates, and passes
        /// the ScreenFromShape transform that relates the two.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void AdviseHighlighter([System.Runtime.InteropServices.In] double ShapeX, [System.Runtime.InteropServices.In] double ShapeY, [System.Runtime.InteropServices.In] int ScreenX, [System.Runtime.InteropServices.In] int ScreenY, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);
        /// <summary>
        /// Takes no arguments. Nothing on the managed side checks that AdviseHighlighter was called
        /// first.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void UnadviseHighlighter();
        /// <summary>
        /// Has no DispId attribute here. It takes MapInfo and returns the transform as an
        /// ICogTransform2D wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogTransform2D GetParentFromChildTransform([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
    }
    /// <summary>
    /// Values run 0, 1, 2 and are not bit flags, so a variable holds exactly one of them rather
    /// than a combination.
    /// </summary>
    public enum CogEllipticalArcDirectionAdornmentConstants
    {
        cogEllipticalArcDirectionAdornmentNone = 0,
        cogEllipticalArcDirectionAdornmentArrow = 1,
        cogEllipticalArcDirectionAdornmentSolidArrow = 2,
    }
    /// <summary>
    /// Apart from None and All, each member is a single bit, so members can be combined with |. For
    /// example, EndPoints | Bend is 1 | 4 = 5. Test membership with (value &amp; flag) != 0. None
    /// is 0, so it cannot be tested that way and has to be compared with ==.
    /// </summary>
    public enum CogEllipticalArcDOFConstants
    {
        cogEllipticalArcDOFNone = 0,
        cogEllipticalArcDOFEndPoints = 1,
        cogEllipticalArcDOFArcSpan = 2,
        cogEllipticalArcDOFBend = 4,
        cogEllipticalArcDOFConstrainedSpan = 8,
        cogEllipticalArcDOFArcSpanFourPi = 32,
        /// <summary>
        /// This is int.MinValue, the sign bit, so any combination that includes it is negative.
        /// Test for it with &amp; rather than with &lt; or &gt; comparisons.
        /// </summary>
        cogEllipticalArcDOFPosition = -2147483648,
        /// <summary>
        /// -1 has every bit set, so (All &amp; x) == x for every member of this enum.
        /// </summary>
        cogEllipticalArcDOFAll = -1,
    }
}
