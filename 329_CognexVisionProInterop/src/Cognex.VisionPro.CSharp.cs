/*
 * Declares managed bindings for VisionPro COM graphics objects: two interactive handle coclasses
 * and two enums used with elliptical annulus sections and elliptical arcs. Neither class has
 * managed method bodies. Every method is extern with InternalCall, so the runtime forwards each
 * call to the underlying COM object and marshals interface arguments as COM interface pointers.
 * Creating either class with new activates the COM class named by its Guid attribute.
 * ComSourceInterfaces lets managed code subscribe to the object's change event through
 * ICogChangeEvent_Event. Both classes declare the same member list with the same dispatch ids,
 * differing only in class GUID and in the handle interface they implement.
 */
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// ComImport makes this a wrapper for an existing COM class. SuppressUnmanagedCodeSecurity
    /// skips the unmanaged-code permission stack walk on each call. ClassInterfaceType.None means
    /// no extra class interface is generated, so the listed interfaces are the whole COM-visible
    /// surface. The ComSourceInterfaces string lists source interface names separated by null
    /// characters and ends with a double null, so a second event interface would go before the
    /// final pair.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [System.Runtime.InteropServices.Guid("2EC604D8-FD89-4DFC-9A7F-754B2CEBE388")]
    public class CogEllipticalAnnulusSectionSpanHandleClass : ICogGraphicInteractiveHandle, CogEllipticalAnnulusSectionSpanHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        /// <summary>
        /// None of these methods has PreserveSig, so a failing HRESULT from the COM object reaches
        /// managed callers as a COMException, and the managed return value is the COM method's
        /// out-retval. Here the map info goes in as an interface pointer and the rectangle comes
        /// back the same way, wrapped in a runtime callable wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispId(16846853)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// The result is typed as ICogGraphic, not as this handle class. A caller that needs handle
        /// members must cast the returned wrapper, which makes the runtime query the COM object for
        /// that interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispId(16846883)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Draw returns nothing. Any failure inside the COM renderer can therefore reach managed
        /// code only as an exception thrown from the translated HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispId(16846855)]
        public virtual extern void Draw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext);

        /// <summary>
        /// Unlike most members here, CopyBase lacks the FHidden flag, so type library browsers list
        /// it. The CogCopyShapeConstants argument crosses as the enum's underlying integer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16846946)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// Both coordinates go in by value and the distance comes back as the retval. The signature
        /// fixes no unit or coordinate space for them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16846929)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([System.Runtime.InteropServices.In] double XLoc, [System.Runtime.InteropServices.In] double YLoc);

        /// <summary>
        /// Animation is marked In, but In only governs how the interface pointer is marshaled. The
        /// COM side still works on the caller's collection object, not on a copy of its contents.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16846930)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double NowX, [System.Runtime.InteropServices.In] double NowY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicCollection Animation);

        /// <summary>
        /// Takes the same start coordinates, flag and map info as DragAnimate, but with End
        /// positions in place of Now positions and with no animation collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16846931)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double EndX, [System.Runtime.InteropServices.In] double EndY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// With no MarshalAs, a bool parameter in COM interop crosses as a VARIANT_BOOL, where true
        /// is -1, not 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16846932)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([System.Runtime.InteropServices.In] bool On);

        /// <summary>
        /// The target arrives as two doubles by value with no return. If the COM object rejects the
        /// point, the caller learns it only through an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16847023)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y);

        /// <summary>
        /// Shape coordinates arrive as doubles, but screen coordinates arrive as 32-bit ints. A
        /// caller holding double screen positions must convert them explicitly before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16846889)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([System.Runtime.InteropServices.In] double ShapeX, [System.Runtime.InteropServices.In] double ShapeY, [System.Runtime.InteropServices.In] int ScreenX, [System.Runtime.InteropServices.In] int ScreenY, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

        /// <summary>
        /// Takes no arguments, so the signature cannot name which earlier AdviseHighlighter call it
        /// ends. Any such pairing rests with the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16846890)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();

        /// <summary>
        /// Passes both flags in one call, each as a VARIANT_BOOL. Like CopyBase it has no FHidden
        /// flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16879839)]
        public virtual extern void SetLockAndVisible([System.Runtime.InteropServices.In] bool Lock, [System.Runtime.InteropServices.In] bool Visible);

        /// <summary>
        /// Unlike every other member, this one carries neither a DispId nor a TypeLibFunc
        /// attribute. It takes no parameters and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        /// <summary>
        /// Declared exactly like SuspendEventDelivery, with no DispId or TypeLibFunc attribute. Any
        /// link between the two exists only on the COM side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }

    /// <summary>
    /// Every member has an explicit value, so reordering or inserting members leaves existing
    /// values unchanged. The values are not contiguous. The first eight sit in a lower block with
    /// gaps, and CenterX through UnitCircleParams run consecutively from 16986142.
    /// </summary>
    public enum CogEllipticalAnnulusSectionStateIDs
    {
        cogEllipticalAnnulusSection_Interactive = 16846863,
        cogEllipticalAnnulusSection_TipText = 16846871,
        cogEllipticalAnnulusSection_SelectedSpaceName = 16846857,
        cogEllipticalAnnulusSection_Visible = 16846858,
        cogEllipticalAnnulusSection_Color = 16846859,
        cogEllipticalAnnulusSection_LineStyle = 16846860,
        cogEllipticalAnnulusSection_LineWidthInScreenPixels = 16846861,
        cogEllipticalAnnulusSection_GraphicDOFEnable = 16846875,
        /// <summary>
        /// CenterX begins the consecutive run. A member appended after UnitCircleParams would keep
        /// the run unbroken only if given 16986157.
        /// </summary>
        cogEllipticalAnnulusSection_CenterX = 16986142,
        cogEllipticalAnnulusSection_CenterY = 16986143,
        cogEllipticalAnnulusSection_RadiusX = 16986144,
        cogEllipticalAnnulusSection_RadiusY = 16986145,
        cogEllipticalAnnulusSection_Rotation = 16986146,
        cogEllipticalAnnulusSection_AngleStart = 16986147,
        cogEllipticalAnnulusSection_AngleSpan = 16986148,
        cogEllipticalAnnulusSection_RadialScale = 16986149,
        cogEllipticalAnnulusSection_Area = 16986150,
        cogEllipticalAnnulusSection_Perimeter = 16986151,
        cogEllipticalAnnulusSection_ArcDirectionAdornment = 16986152,
        cogEllipticalAnnulusSection_RadialDirectionAdornment = 16986153,
        cogEllipticalAnnulusSection_CenterArcAdornment = 16986154,
        cogEllipticalAnnulusSection_ManipArcFraction = 16986155,
        cogEllipticalAnnulusSection_UnitCircleParams = 16986156,
    }

    /// <summary>
    /// None is 0, which is also the enum's default value. An unset field or a zero-initialized
    /// array element of this type therefore means no adornment. Defined values run 0 to 4 without
    /// gaps, but casting any other int still compiles and yields an unnamed value.
    /// </summary>
    public enum CogEllipticalArcAdornmentConstants
    {
        cogEllipticalArcAdornmentNone = 0,
        cogEllipticalArcAdornmentArrow = 1,
        cogEllipticalArcAdornmentSolidArrow = 2,
        cogEllipticalArcAdornmentSolidSquare = 3,
        cogEllipticalArcAdornmentSolidCircle = 4,
    }

    /// <summary>
    /// Repeats the attributes and member list of CogEllipticalAnnulusSectionSpanHandleClass, but
    /// with its own CLSID and the CogEllipticalArcBendHandle interface, so new activates a
    /// different COM class. C# forbids a user-defined constructor on a ComImport class, so creation
    /// always goes through that activation.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [System.Runtime.InteropServices.Guid("D78B193C-A858-4895-8FD5-38CE4869A85F")]
    public class CogEllipticalArcBendHandleClass : ICogGraphicInteractiveHandle, CogEllipticalArcBendHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        /// <summary>
        /// Carries the same DispId as GraphicRectangle in the section-span class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispId(16846853)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Because both parameters use MarshalAs Interface, a null argument passes as a null
        /// interface pointer. What the COM object does with a null pointer is not settled by this
        /// declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispId(16846883)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Carries the same DispId as Draw in the section-span class. Rendering is done entirely by
        /// the COM object's implementation, not by managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispId(16846855)]
        public virtual extern void Draw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext);

        /// <summary>
        /// The copy comes back as ICogGraphic. Treating it as a bend handle requires a cast, which
        /// triggers an interface query on the COM object and throws InvalidCastException if the
        /// object does not support that interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16846946)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// The double result is the COM method's out-retval after the runtime translates the
        /// HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16846929)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([System.Runtime.InteropServices.In] double XLoc, [System.Runtime.InteropServices.In] double YLoc);

        /// <summary>
        /// Start and Now positions share DragStop's parameter style. Of the seven arguments, only
        /// MapInfo and Animation are passed as interface pointers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16846930)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double NowX, [System.Runtime.InteropServices.In] double NowY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicCollection Animation);

        /// <summary>
        /// EndX and EndY replace DragAnimate's NowX and NowY, and no animation collection is
        /// passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16846931)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double EndX, [System.Runtime.InteropServices.In] double EndY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16846932)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([System.Runtime.InteropServices.In] bool On);

        /// <summary>
        /// Shares the first class's DispId for SetHandleTarget, which lies outside the block used
        /// by the neighbouring drag members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16847023)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y);

        /// <summary>
        /// Screen coordinates are ints here as in the section-span class, so converting from double
        /// positions needs an explicit cast or rounding before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16846889)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([System.Runtime.InteropServices.In] double ShapeX, [System.Runtime.InteropServices.In] double ShapeY, [System.Runtime.InteropServices.In] int ScreenX, [System.Runtime.InteropServices.In] int ScreenY, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16846890)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();

        /// <summary>
        /// Like CopyBase, this member is not hidden, so it appears in the type library. Its DispId
        /// matches the section-span class's SetLockAndVisible.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16879839)]
        public virtual extern void SetLockAndVisible([System.Runtime.InteropServices.In] bool Lock, [System.Runtime.InteropServices.In] bool Visible);

        /// <summary>
        /// As in the section-span class, this member declares no DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        /// <summary>
        /// This is the last member of the class. Like every other member here, it has no managed
        /// body.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
