/*
 * Declares the managed view of a native circular annulus section shape, exposed through COM. It
 * covers the shape's geometry (center, radius, start angle, angle span, radial scale) and its
 * display and selection styling. It also covers copying, mapping, hit-distance, drag,
 * event-suspension and parent/child members. Every member is an InternalCall extern: the runtime
 * forwards each call across COM to the native object and converts arguments and results by the
 * MarshalAs and In rules written on them. The managed side holds no state, so each property read
 * or write is a separate round trip to the native object.
 */
namespace Cognex.VisionPro.Interop {
    using System.Runtime.InteropServices;
    using System.Security;
    using System;
    
    
    /// <summary>
    /// ComImport with the Guid makes this a COM interface with that IID, and casting a COM object
    /// to it performs QueryInterface for that IID, so the Guid must stay as written. No
    /// InterfaceType attribute is given, so the runtime treats the interface as dual and binds
    /// members to vtable slots in declaration order. Reordering, inserting or removing members
    /// therefore shifts every later slot. SuppressUnmanagedCodeSecurity skips the per-call stack
    /// walk for unmanaged-code permission under code access security, and the TypeLibType flags are
    /// type-library metadata.
    /// </summary>
    [ComImport()]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("7202FA65-1879-4F0A-981D-182907D09CF7")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface ICogCircularAnnulusSection_Disp : ICogCircularAnnulusSection {
        /// <summary>
        /// The DispId gives the dispatch id used for late-bound calls. Every DispId in this
        /// interface is distinct, and a new member must not reuse one. The @ prefix only lets an
        /// identifier be written verbatim and does not change the member name.
        /// </summary>
        [DispId(16846863)]
        bool @Interactive {
            // The accessor has no body because InternalCall hands its implementation to the
            // runtime's COM call stub; the same holds for every accessor and method below.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // In on the implicit value parameter marshals it to the native side only, with nothing
            // copied back after the call.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The string travels as a BSTR both ways. On set, the runtime allocates a BSTR copy for
        /// the call and frees it afterwards. On get, it builds a new managed string from the
        /// returned BSTR and frees the native one.
        /// </summary>
        [DispId(16846871)]
        string @TipText {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [DispId(16846857)]
        string @SelectedSpaceName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [DispId(16846858)]
        bool @Visible {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The enum crosses COM as its underlying integer. A value the native side returns without
        /// a named member in CogColorConstants still arrives as a valid enum instance, so a switch
        /// over it needs a default branch.
        /// </summary>
        [DispId(16846859)]
        CogColorConstants @Color {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846860)]
        CogGraphicLineStyleConstants @LineStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846861)]
        int @LineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Declared apart from GraphicDOFEnableBase further down, which has its own dispatch id and
        /// a different enum type, CogGraphicDOFConstants. The two are separate members with
        /// separate calls.
        /// </summary>
        [DispId(16846875)]
        CogCircularAnnulusSectionDOFConstants @GraphicDOFEnable {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// CenterX through RadialScale each read or write one geometric value per COM call. Reading
        /// all six this way costs six round trips, while
        /// GetCenterRadiusAngleStartAngleSpanRadialScale returns them in one.
        /// </summary>
        [DispId(16990250)]
        double @CenterX {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16990251)]
        double @CenterY {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16990252)]
        double @Radius {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16990253)]
        double @AngleStart {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16990254)]
        double @AngleSpan {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16990255)]
        double @RadialScale {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Optional parameter defaults are compiled into each calling site. A caller passing only
        /// CenterX, CenterY and Radius sends AngleStart 0, AngleSpan 1.5707963705062866 and
        /// RadialScale 0.5 exactly as written here. Changing a default therefore reaches only
        /// callers that are recompiled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetCenterRadiusAngleStartAngleSpanRadialScale([In()] double CenterX, [In()] double CenterY, [In()] double Radius, [In()] double AngleStart = 0, [In()] double AngleSpan = 1.5707963705062866, [In()] double RadialScale = 0.5);
        
        /// <summary>
        /// All six values come back through out parameters filled by one native call. The Optional
        /// attribute marks each of them as optional in the COM signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetCenterRadiusAngleStartAngleSpanRadialScale([Optional()] out double CenterX, [Optional()] out double CenterY, [Optional()] out double Radius, [Optional()] out double AngleStart, [Optional()] out double AngleSpan, [Optional()] out double RadialScale);
        
        /// <summary>
        /// ArcDirectionAdornment and RadialDirectionAdornment share one enum type but are separate
        /// members with separate dispatch ids, so each must be set on its own.
        /// </summary>
        [DispId(16990256)]
        CogCircularAnnulusSectionDirectionAdornmentConstants @ArcDirectionAdornment {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16990257)]
        CogCircularAnnulusSectionDirectionAdornmentConstants @RadialDirectionAdornment {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16990258)]
        CogCircularAnnulusSectionCenterArcAdornmentConstants @CenterArcAdornment {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The declared return type is CogEllipticalAnnulusSection, not the circular type. It comes
        /// back as an interface pointer wrapped by the runtime. CopyFlags defaults to
        /// cogCopyShapeAll, fixed at each call site like the other defaults.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogEllipticalAnnulusSection MapLinear([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogTransform2DLinear Transform, [In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Copy, Clone and CopyBase are distinct COM members with different declared return types.
        /// Only Copy's result is typed as CogCircularAnnulusSection; Clone returns ICogObject and
        /// CopyBase returns ICogGraphic, so callers of those two need a cast to reach annulus
        /// members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogCircularAnnulusSection Copy([In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Both defaults are inserted at the call site: omitting them sends RadialFraction 0.5 and
        /// CopyFlags cogCopyShapeAll.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogCircularArc CreateCircularArc([In()] double RadialFraction = 0.5, [In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Area and Perimeter declare only getters, so the compiler rejects any assignment to them.
        /// Each read is a fresh COM call rather than a cached value.
        /// </summary>
        [DispId(16990274)]
        double @Area {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(16990275)]
        double @Perimeter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// TypeLibFunc FHidden on both accessors only hides them from type-library browsers.
        /// Managed code can still read and write ManipArcFraction like any other property.
        /// </summary>
        [DispId(16990276)]
        double @ManipArcFraction {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The returned BSTR is copied into a new managed string and the native one is freed by the
        /// runtime.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetLocalComputerName();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICogObject Clone();
        
        /// <summary>
        /// The ProgIDOrClassID string is sent as a BSTR, and the result is a bare IUnknown pointer
        /// typed as object. A caller must cast it to a specific interface, which performs
        /// QueryInterface and throws InvalidCastException if the object does not support that
        /// interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object CreateObject([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Tag is the only property here without a DispId attribute. Both accessors marshal object
        /// as a VARIANT (UnmanagedType.Struct), so managed primitives, strings and COM objects map
        /// to the matching VARIANT kinds and back.
        /// </summary>
        object Tag {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// let_Tag is a plain method in C# with its own vtable slot, separate from Tag's setter, so
        /// it must be called explicitly. Its argument is marshaled as a VARIANT exactly as Tag's
        /// setter marshals its value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        void let_Tag([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// HasChanged has a setter as well as a getter, so a caller can assign it directly through
        /// this interface.
        /// </summary>
        [DispId(16822289)]
        bool @HasChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// SuspendEventDelivery and ResumeAndFireEvent take no arguments and return nothing. Their
        /// effect is visible only through later reads of EventDeliverySuspended.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        
        /// <summary>
        /// The getter is declared int, not bool, so its value may be any integer. Testing it
        /// against zero is the reading that holds for every value, whereas comparing it to 1 would
        /// miss other nonzero values.
        /// </summary>
        [DispId(16789511)]
        int @EventDeliverySuspended {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DistanceToPoint and DistanceFrom are separate members taking two doubles each, and
        /// neither has a DispId attribute. Each result is whatever the native call returns, with no
        /// managed-side computation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double DistanceToPoint([In()] double X, [In()] double Y);
        
        /// <summary>
        /// Map accepts any ICogTransform2D and returns the general ICogShape type, while MapLinear
        /// takes only CogTransform2DLinear and returns a typed elliptical annulus section. Callers
        /// of Map must cast to reach shape-specific members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICogShape Map([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// XScale and YScale default to 1 at the call site, so FitToImage(image) sends 1 and 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitToImage([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage Image, [In()] double XScale = 1, [In()] double YScale = 1);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitToBoundingBox([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogRectangle EnclosingRectangle([In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// With no arguments, the call sends InsidePelValue 255 and OutsidePelValue 0. Either byte
        /// may be overridden independently by naming the parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogRLEBuffer CreateRLE([In()] byte InsidePelValue = ((byte)(255)), [In()] byte OutsidePelValue = ((byte)(0)));
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Both arguments cross as interface pointers. The returned ICogGraphic is a new runtime
        /// wrapper around whatever native object comes back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICogGraphic MapGraphic([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Draw([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICogGraphic CopyBase([In()] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Selected and the Selected, Drag and plain style properties below are independent
        /// members, so each has its own setter and dispatch id.
        /// </summary>
        [DispId(16846864)]
        bool @Selected {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846865)]
        CogColorConstants @SelectedColor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846866)]
        CogGraphicLineStyleConstants @SelectedLineStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846867)]
        int @SelectedLineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846868)]
        CogColorConstants @DragColor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846869)]
        CogGraphicLineStyleConstants @DragLineStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846870)]
        int @DragLineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// ComAliasName records that this member's type stands for stdole.IPictureDisp in the type
        /// library. The value crosses as an interface pointer in both directions.
        /// </summary>
        [DispId(16846872)]
        [ComAliasName("stdole.IPictureDisp")]
        stdole.IPictureDisp MouseCursor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [return: ComAliasName("stdole.IPictureDisp")]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [param: ComAliasName("stdole.IPictureDisp")]
            set;
        }
        
        /// <summary>
        /// This is a distinct member from GraphicDOFEnable, with its own dispatch id and the
        /// broader CogGraphicDOFConstants enum.
        /// </summary>
        [DispId(16847022)]
        CogGraphicDOFConstants @GraphicDOFEnableBase {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double DistanceFrom([In()] double XLoc, [In()] double YLoc);
        
        /// <summary>
        /// StartX and StartY are passed alongside the current NowX and NowY, and the collection
        /// goes in as an interface pointer. In controls only the direction of the pointer itself,
        /// so the native side can still change the collection's contents during the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DragAnimate([In()] double StartX, [In()] double StartY, [In()] double NowX, [In()] double NowY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicCollection Animation);
        
        /// <summary>
        /// DragStop takes the same start point, PrimaryGraphic flag and MapInfo as DragAnimate,
        /// with EndX and EndY in place of the current point and no animation collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DragStop([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowHandles([In()] bool On);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetHandleTarget([In()] double X, [In()] double Y);
        
        /// <summary>
        /// Shape coordinates are doubles and screen coordinates are 32-bit ints. ScreenFromShape is
        /// passed as an interface pointer alongside them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AdviseHighlighter([In()] double ShapeX, [In()] double ShapeY, [In()] int ScreenX, [In()] int ScreenY, [In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnadviseHighlighter();
        
        /// <summary>
        /// Parent is an interface-typed property. Assigning null passes a null interface pointer to
        /// the native setter.
        /// </summary>
        [DispId(16846873)]
        ICogGraphicParentChild Parent {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Children has only a getter. Each read makes a COM call and yields a runtime wrapper for
        /// the returned collection object.
        /// </summary>
        [DispId(16846874)]
        CogGraphicChildren Children {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// MapInfo goes in as an interface pointer, and the returned transform comes back wrapped
        /// as the general ICogTransform2D type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICogTransform2D GetParentFromChildTransform([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}
