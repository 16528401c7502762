/*
 * Declares managed bindings for two COM coclasses, a circular annulus section shape and an
 * end-point handle for it, plus two enums that set how the section is decorated and which of its
 * parts can be edited. Each method is an extern with no body. The runtime routes each call to the
 * COM object through the vtable slot of the interface it implements, marshaling doubles, enums,
 * strings and interface pointers as the attributes specify. Because no method uses PreserveSig, a
 * failing HRESULT comes back as an exception rather than a return code. The shape's geometry and
 * settings live in the native object, so every setter, mapper and persistence call acts on that
 * one shared native state.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;


    /// <summary>
    /// Constructing this class with new asks COM to create the coclass named by the Guid, and the
    /// runtime then forwards each extern call to it. The ComSourceInterfaces string lists the event
    /// source interfaces separated by a null character and ends with two, the format that attribute
    /// expects. ClassInterfaceType.None means no class interface is generated, so late-bound and
    /// COM callers reach members only through the listed interfaces. SuppressUnmanagedCodeSecurity
    /// skips the unmanaged-code permission stack walk on each call into native code.
    /// </summary>
    [ComImport]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [SuppressUnmanagedCodeSecurity]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8DFD059A-1879-4F0A-981D-182907D09CF7")]
    public class CogCircularAnnulusSectionClass : ICogCircularAnnulusSection, CogCircularAnnulusSection, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogRegion, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event
    {
        /// <summary>
        /// Sets all six parameters in one call. AngleStart defaults to 0.0, AngleSpan to
        /// 1.5707963705062866 and RadialScale to 0.5, so a call with only a center and a radius
        /// still defines a complete section.
        /// </summary>
        [DispId(16990260)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetCenterRadiusAngleStartAngleSpanRadialScale([In] double CenterX, [In] double CenterY, [In] double Radius, [In] double AngleStart = 0.0, [In] double AngleSpan = 1.5707963705062866, [In] double RadialScale = 0.5);

        /// <summary>
        /// Returns the same six values through out parameters, which the type library marks as
        /// optional. A set followed by a get reads back the native values, including any change the
        /// native side made to them.
        /// </summary>
        [DispId(16990261)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetCenterRadiusAngleStartAngleSpanRadialScale([Optional] out double CenterX, [Optional] out double CenterY, [Optional] out double Radius, [Optional] out double AngleStart, [Optional] out double AngleSpan, [Optional] out double RadialScale);

        /// <summary>
        /// Returns an elliptical section rather than a circular one, because a general linear
        /// transform such as unequal X and Y scaling turns a circle into an ellipse. CopyFlags
        /// defaults to copying everything.
        /// </summary>
        [DispId(16990262)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogEllipticalAnnulusSection MapLinear([In, MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        /// <summary>
        /// Returns a new native section typed as CogCircularAnnulusSection. CopyFlags controls
        /// which parts are duplicated, and the default copies them all.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(16990263)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogCircularAnnulusSection Copy([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        /// <summary>
        /// RadialFraction defaults to 0.5, the same value as the RadialScale default of the setter
        /// above. CopyFlags defaults to a full copy of the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(16990264)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogCircularArc CreateCircularArc([In] double RadialFraction = 0.5, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        /// <summary>
        /// The native side returns a BSTR, which the marshaler turns into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        /// <summary>
        /// Comes back typed only as ICogObject, so a caller that needs section members must cast or
        /// query for the wanted interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern ICogObject Clone();

        /// <summary>
        /// Takes either a ProgID or a class ID as text and returns the raw IUnknown as object. The
        /// caller must cast it to a known interface before using it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// A by-value property put for Tag. The object is marshaled as a VARIANT, so only values
        /// that a VARIANT can hold will cross.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Options defaults to the constant for all persist options, so a call without it writes or
        /// reads the full state through the given archive.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

        /// <summary>
        /// PreLoad, then PostLoad: both are exposed for the persistence sequence, and PostLoad
        /// receives a flag for whether the object was created while loading.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void PreLoad();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);

        /// <summary>
        /// Fills the out Guid with the class ID of the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetClassID(out Guid pClassID);

        /// <summary>
        /// Declared as void, so the runtime turns only a failing HRESULT into an exception. A
        /// success code from the native side is not passed back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void IsDirty();

        /// <summary>
        /// Load and Save work on a COM IStream. The fClearDirty argument is an int used as a Win32
        /// BOOL, so any nonzero value counts as true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

        /// <summary>
        /// Reports the maximum save size through a 64-bit unsigned structure rather than a managed
        /// integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// A separate explicit slot for IPersist. A call made through an IPersist reference lands
        /// here rather than on the public GetClassID above, although both reach the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        extern void IPersist.GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();

        /// <summary>
        /// Takes X and Y in the shape's own coordinate space and returns a double distance computed
        /// on the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern double DistanceToPoint([In] double X, [In] double Y);

        /// <summary>
        /// Accepts any 2D transform, so the result is typed as the general ICogShape. A caller must
        /// test the concrete type, unlike with MapLinear.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogShape Map([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        /// <summary>
        /// XScale and YScale both default to 1.0, so by default the scale factors leave the fit
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void FitToImage([In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In] double XScale = 1.0, [In] double YScale = 1.0);

        /// <summary>
        /// Fits the section to the given rectangle, which is passed as a COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void FitToBoundingBox([In, MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);

        /// <summary>
        /// Returns a new rectangle object, and CopyFlags defaults to copying all of its parts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        /// <summary>
        /// This and the following explicit ICogRegion members repeat public members above. They
        /// exist so that calls through an ICogRegion reference bind to that interface's own vtable
        /// slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        extern double ICogRegion.DistanceToPoint([In] double X, [In] double Y);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        extern ICogShape ICogRegion.Map([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        extern void ICogRegion.FitToImage([In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In] double XScale = 1.0, [In] double YScale = 1.0);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        extern void ICogRegion.FitToBoundingBox([In, MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        extern CogRectangle ICogRegion.EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        /// <summary>
        /// Hidden from the type library browser. Region pixels get InsidePelValue, 255 by default,
        /// and all others get OutsidePelValue, 0 by default.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRLEBuffer CreateRLE([In] byte InsidePelValue = 255, [In] byte OutsidePelValue = 0);

        /// <summary>
        /// Takes mapping info and returns the rectangle that the graphic covers under it. Like the
        /// other hidden members, it is left out of type library listings.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Maps the graphic through a transform together with map info and returns a new
        /// ICogGraphic.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Renders into the given render context on the native side.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

        /// <summary>
        /// Unlike Copy, CopyFlags has no default here, so every caller must supply it. The result
        /// is typed only as ICogGraphic.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// This and the three following members are explicit ICogGraphicInteractive slots that
        /// repeat the public ones, so calls made through that interface bind correctly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern CogRectangle ICogGraphicInteractive.GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        extern void ICogGraphicInteractive.Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.CopyBase([In] CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// Takes a location as XLoc and YLoc and returns a distance from the graphic.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);

        /// <summary>
        /// Receives the drag start point and the current point, a flag for whether this is the
        /// primary graphic, the map info, and a collection that gathers animation graphics.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

        /// <summary>
        /// Ends a drag with start and end points. It has no animation collection, which separates
        /// it from DragAnimate.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Toggles handle display through a single bool.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ShowHandles([In] bool On);

        /// <summary>
        /// Takes the handle target as an X and Y pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([In] double X, [In] double Y);

        /// <summary>
        /// Passes the point twice, once in shape coordinates as doubles and once in screen
        /// coordinates as ints, along with the transform from shape space to screen space.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

        /// <summary>
        /// Takes no arguments and ends the highlighter advice set up by AdviseHighlighter.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void UnadviseHighlighter();

        /// <summary>
        /// Returns the transform from child to parent computed for the given map info.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern ICogTransform2D GetParentFromChildTransform([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }

    /// <summary>
    /// A handle coclass, hidden in the type library, that exposes only interactive graphic, change
    /// event and event configuration members. Its ComSourceInterfaces string lists a single event
    /// interface and ends with a double null. As with the section class, new creates the native
    /// object from the Guid.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComImport]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [Guid("BB3305A7-76DD-4FF8-946C-956BD5A8AA1C")]
    [ClassInterface(ClassInterfaceType.None)]
    [SuppressUnmanagedCodeSecurity]
    public class CogCircularAnnulusSectionEndPointHandleClass : ICogGraphicInteractiveHandle, CogCircularAnnulusSectionEndPointHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        /// <summary>
        /// These handle members carry their own DispIds, so late-bound dispatch on this class
        /// resolves them independently of the section class members with the same names.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(16846853)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(16846883)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846855)]
        public virtual extern void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

        /// <summary>
        /// CopyFlags has no default here either, so callers must pass it.
        /// </summary>
        [DispId(16846946)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// The drag, highlighter and distance members below have the same signatures as on the
        /// section class.
        /// </summary>
        [DispId(16846929)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);

        [DispId(16846930)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

        [DispId(16846931)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [DispId(16846932)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ShowHandles([In] bool On);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(16847023)]
        public virtual extern void SetHandleTarget([In] double X, [In] double Y);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(16846889)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846890)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void UnadviseHighlighter();

        /// <summary>
        /// Sets the lock state and the visibility together in one native call.
        /// </summary>
        [DispId(16879839)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetLockAndVisible([In] bool Lock, [In] bool Visible);

        /// <summary>
        /// This pair has no DispId, so only early-bound calls through ICogChangeEventConfiguration
        /// reach it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();
    }

    /// <summary>
    /// The values 0, 1 and 2 run in sequence and are not bit flags, so a setting takes exactly one
    /// of them.
    /// </summary>
    public enum CogCircularAnnulusSectionDirectionAdornmentConstants
    {
        cogCircularAnnulusSectionDirectionAdornmentNone = 0,
        cogCircularAnnulusSectionDirectionAdornmentArrow = 1,
        cogCircularAnnulusSectionDirectionAdornmentSolidArrow = 2
    }

    /// <summary>
    /// A bit-flag set: members combine with bitwise OR, so SectionSpan together with Radii gives 1
    /// | 8 = 9.
    /// </summary>
    public enum CogCircularAnnulusSectionDOFConstants
    {
        cogCircularAnnulusSectionDOFNone = 0,
        cogCircularAnnulusSectionDOFSectionSpan = 1,
        cogCircularAnnulusSectionDOFEndPoints = 2,
        cogCircularAnnulusSectionDOFBend = 4,
        cogCircularAnnulusSectionDOFRadii = 8,
        /// <summary>
        /// 0x20 is 32, a single bit of its own, so it can be combined with the lower flags.
        /// </summary>
        cogCircularAnnulusSectionDOFSectionSpanFourPi = 0x20,
        /// <summary>
        /// -2147483648 is int.MinValue, which sets only the top bit, 0x80000000, of the 32-bit
        /// value.
        /// </summary>
        cogCircularAnnulusSectionDOFPosition = -2147483648,
        /// <summary>
        /// -1 has all 32 bits set, so it includes every other member, Position among them.
        /// </summary>
        cogCircularAnnulusSectionDOFAll = -1
    }
}
