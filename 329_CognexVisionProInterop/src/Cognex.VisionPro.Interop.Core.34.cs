/*
 * Declares the COM interface through which managed code drives a native shape model: its weight
 * and polarity, the shape it wraps, sub-feature iteration, display styling, selection and drag
 * handling, event suspension, geometry queries and its place in a graphic parent-child tree. No
 * member has a managed body, because each one is marked InternalCall and the runtime forwards the
 * call to the COM object. Strings cross as BSTRs and objects as interface pointers or VARIANTs.
 * Because the interface is imported with ComImport and a fixed GUID, casting a COM object to it
 * makes the runtime query the object for that interface identity. Calls bind to the native vtable
 * in declaration order, so inserting, removing or reordering members shifts every later slot.
 */
namespace Cognex.VisionPro.Interop {
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// The TypeLibType flags only describe the type library entry as metadata and do not change how
    /// calls are dispatched. Under .NET Framework code access security,
    /// SuppressUnmanagedCodeSecurity removes the unmanaged-code permission stack walk on each call.
    /// </summary>
    [ComImport()]
    [Guid("031AA350-278A-4AFB-8CA3-46ED6B5F013E")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden))]
    [SuppressUnmanagedCodeSecurity()]
    public interface ICogShapeModel_Disp : ICogShapeModel {
        
        /// <summary>
        /// This is read-only, and no member here sets it. The result comes back as a COM interface
        /// pointer wrapped in a runtime callable wrapper.
        /// </summary>
        [DispId(17043462)]
        ICogModelFeature ParentFeature {
            [return: MarshalAs(UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The value is read and written as a plain double with no managed range check, so any
        /// rejection of a value comes from the COM object as an exception.
        /// </summary>
        [DispId(17043459)]
        double Weight {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The enum crosses the boundary as its underlying integer, so a value cast from an
        /// undefined integer reaches the native side unchanged.
        /// </summary>
        [DispId(17043460)]
        CogShapeModelPolarityConstants Polarity {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// This is a separate call from the Weight getter and carries no DispId here. Code that
        /// needs the value this call reports must call it instead of reading Weight.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetEffectiveWeight();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CogShapeModelPolarityConstants GetEffectivePolarity();
        
        /// <summary>
        /// This is read-only. The shape is returned as an interface pointer, so changes made
        /// through the returned object act on whatever object the native side hands back.
        /// </summary>
        [DispId(17043466)]
        ICogShape Shape {
            [return: MarshalAs(UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// In COM interop a bool defaults to VARIANT_BOOL, so true crosses as -1 and false as 0.
        /// </summary>
        [DispId(16846863)]
        bool Interactive {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The marshaler allocates a BSTR for the setter and converts the returned BSTR into a
        /// managed string. A null string passes as a null BSTR.
        /// </summary>
        [DispId(16846871)]
        string TipText {
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(16846857)]
        string SelectedSpaceName {
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(16846858)]
        bool Visible {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846859)]
        CogColorConstants Color {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846860)]
        CogGraphicLineStyleConstants LineStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// This is a 32-bit signed value with no managed check, so zero or negative widths go
        /// straight to the COM object.
        /// </summary>
        [DispId(16846861)]
        int LineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// This is read-only and sits next to CreateSubFeatureIterator, which takes a starting
        /// index.
        /// </summary>
        [DispId(17043473)]
        int SubFeatureCount {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// InitialIndex is a C# optional parameter, so a call with no argument passes 0. That
        /// default is compiled into each caller, so changing it takes effect only after the callers
        /// are recompiled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogModelFeatureIterator CreateSubFeatureIterator([In()] int InitialIndex = 0);
        
        [DispId(17043472)]
        CogShapeModelPolarityAdornmentConstants PolarityAdornment {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The returned BSTR is converted into a managed string. This call has no DispId attribute
        /// here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();
        
        /// <summary>
        /// The result is typed as ICogObject, so callers must cast it. Each cast triggers a
        /// QueryInterface on the clone and throws InvalidCastException if the interface is not
        /// supported.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        
        /// <summary>
        /// The result is marshaled as IUnknown and arrives as a plain object wrapper. Casting it to
        /// a specific interface performs a QueryInterface, which fails with InvalidCastException
        /// when the created object does not implement that interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Values cross as VARIANTs. For example, a boxed int 5 becomes VT_I4 and a string becomes
        /// VT_BSTR, and the same conversion runs in reverse on get.
        /// </summary>
        object Tag {
            [return: MarshalAs(UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// This assigns Tag through its own method, separate from the property's set accessor.
        /// SpecialName marks it as accessor-style metadata rather than an ordinary call, but it
        /// still occupies its own vtable slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// This property can be both read and written, so callers can clear or raise the flag
        /// themselves.
        /// </summary>
        [DispId(16822289)]
        bool HasChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// This takes no arguments and returns nothing, so its effect shows only through
        /// EventDeliverySuspended and later event behaviour.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        /// <summary>
        /// This is the call declared alongside SuspendEventDelivery for ending suspension. Like it,
        /// it takes no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        
        /// <summary>
        /// This is read-only and typed int rather than bool, so callers should compare it against
        /// zero instead of treating it as a flag.
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This takes two doubles and returns a double. It is a separate vtable entry from
        /// DistanceFrom, which has the same shape of arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double DistanceToPoint([In()] double X, [In()] double Y);
        
        /// <summary>
        /// CopyFlags defaults to cogCopyShapeAll, so Map(t) compiles to Map(t,
        /// CogCopyShapeConstants.cogCopyShapeAll). The transform is passed by interface pointer,
        /// not copied.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogShape Map([In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Both scales default to 1, so FitToImage(image) sends 1 and 1. Passing only XScale, as in
        /// FitToImage(image, 2), sends 2 and 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitToImage([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In()] double XScale = 1, [In()] double YScale = 1);
        
        /// <summary>
        /// The rectangle is passed as an interface pointer, so the native side works on the
        /// caller's rectangle object itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitToBoundingBox([In()] [MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        
        /// <summary>
        /// This uses the same cogCopyShapeAll default as Map. The rectangle comes back as a new
        /// interface reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle EnclosingRectangle([In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// The result depends on the supplied map info, which is passed as an interface pointer and
        /// can be null only if the COM object accepts null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// This takes both a transform and map info, both by interface pointer. The mapped graphic
        /// is returned as ICogGraphic, which callers must cast for more specific members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic MapGraphic([In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Rendering goes entirely through the supplied render context. Nothing is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Draw([In()] [MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        /// <summary>
        /// Unlike Map and EnclosingRectangle, CopyFlags has no default here, so every caller must
        /// pass it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase([In()] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// This and the next four properties are independent get/set pairs, one per styling value.
        /// Setting one does not set the others through this interface.
        /// </summary>
        [DispId(16846864)]
        bool Selected {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846865)]
        CogColorConstants SelectedColor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846866)]
        CogGraphicLineStyleConstants SelectedLineStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846867)]
        int SelectedLineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846868)]
        CogColorConstants DragColor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846869)]
        CogGraphicLineStyleConstants DragLineStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846870)]
        int DragLineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// ComAliasName keeps the stdole.IPictureDisp type name in the metadata. The picture
        /// crosses as an interface pointer in both directions.
        /// </summary>
        [DispId(16846872)]
        [System.Runtime.InteropServices.ComAliasName("stdole.IPictureDisp")]
        stdole.IPictureDisp MouseCursor {
            [return: MarshalAs(UnmanagedType.Interface)]
            [return: System.Runtime.InteropServices.ComAliasName("stdole.IPictureDisp")]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: System.Runtime.InteropServices.ComAliasName("stdole.IPictureDisp")]
            set;
        }
        
        /// <summary>
        /// The flags enum is sent as its integer value, so combined flags pass through unchanged as
        /// one number.
        /// </summary>
        [DispId(16847022)]
        CogGraphicDOFConstants GraphicDOFEnableBase {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// This takes two doubles and returns a double like DistanceToPoint, but binds to its own
        /// vtable slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double DistanceFrom([In()] double XLoc, [In()] double YLoc);
        
        /// <summary>
        /// The four coordinates are passed by value. The Animation collection is passed as an
        /// interface pointer, so anything the native side adds to it is visible to the caller
        /// afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DragAnimate([In()] double StartX, [In()] double StartY, [In()] double NowX, [In()] double NowY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

        /// <summary>
        /// This takes End coordinates in place of Now and has no Animation collection, so it cannot
        /// add to the collection that DragAnimate filled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DragStop([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// This takes a single VARIANT_BOOL and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowHandles([In()] bool On);
        
        /// <summary>
        /// This is a coordinate pair with no return value, so success is signalled only by the
        /// absence of a COM exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetHandleTarget([In()] double X, [In()] double Y);
        
        /// <summary>
        /// The shape position is given in doubles but the screen position in ints, so fractional
        /// screen positions must be rounded before the call. The transform is passed by interface
        /// pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AdviseHighlighter([In()] double ShapeX, [In()] double ShapeY, [In()] int ScreenX, [In()] int ScreenY, [In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        /// <summary>
        /// This takes no arguments, so it cannot name which earlier AdviseHighlighter call it
        /// reverses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnadviseHighlighter();
        
        /// <summary>
        /// This is settable, so the graphic's parent can be replaced or cleared by assigning
        /// another ICogGraphicParentChild or null.
        /// </summary>
        [DispId(16846873)]
        ICogGraphicParentChild Parent {
            [return: MarshalAs(UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// This is read-only. The children collection is returned as an interface, so callers
        /// change its contents through the collection's own members.
        /// </summary>
        [DispId(16846874)]
        CogGraphicChildren Children {
            [return: MarshalAs(UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The transform is worked out for the given map info and returned as an ICogTransform2D
        /// interface reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D GetParentFromChildTransform([In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}
