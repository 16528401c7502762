/*
 * Declares managed views of native COM interfaces so .NET code can drive a graphic object,
 * configure change events and work with a circle shape through runtime callable wrappers. Every
 * interface carries ComImport and a Guid, and no managed code supplies a body: each call crosses
 * into native code, marshaled as each parameter and return states. Strings travel as BSTR, object
 * values as VARIANT and the other COM types as interface pointers. The two _Disp interfaces
 * redeclare inherited members with new, because a ComImport interface does not take its base
 * interface's slots, so the declaration order inside each interface is the binding contract.
 */
namespace Cognex.VisionPro.Interop {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// With no InterfaceTypeAttribute the runtime treats this interface as dual: early-bound calls
    /// use each member's position after the IDispatch slots, and late-bound calls use the DispId.
    /// The Guid is the IID sent to QueryInterface when a wrapper is cast to this interface, and a
    /// native object that lacks it makes the cast throw InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("766F1457-DD10-4B1C-935C-46F6C02B9DB2")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(0x1010)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogNORBELORGraphic_Disp : ICogNORBELORGraphic {
        
        /// <summary>
        /// Members without "new" exist only on this dispinterface view. Members marked "new"
        /// restate the inherited ICogNORBELORGraphic slot so that this interface keeps the full vtable
        /// layout in the native order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x1011009)]
        string SelectedSpaceName {
            // The getter receives a BSTR from native code, and the marshaler turns it into a
            // managed string and releases the native buffer; a null BSTR comes back as null.
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter builds a BSTR from the managed string for the duration of the call; In
            // marks it input only, so nothing is marshaled back afterwards.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Because PreserveSig is absent, the native HRESULT is hidden from the signature: a
        /// failure code turns into a thrown exception, and only on success does the double result
        /// reach the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new double DistanceToPoint([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        
        /// <summary>
        /// C# bakes the default cogCopyShapeAll into each call site, so Map(t) compiles as Map(t,
        /// cogCopyShapeAll); changing the default here reaches only callers that are recompiled.
        /// The returned interface pointer arrives wrapped as ICogShape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new ICogShape Map([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Omitted trailing optionals take their defaults in order: FitToImage(image) sends XScale
        /// 1 and YScale 1, while FitToImage(image, 2) sends 2 and 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void FitToImage([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage Image, [System.Runtime.InteropServices.In()] double XScale = 1, [System.Runtime.InteropServices.In()] double YScale = 1);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void FitToBoundingBox([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        
        /// <summary>
        /// Same default rule as Map: EnclosingRectangle() sends cogCopyShapeAll, and the
        /// CogRectangle result is an interface pointer, not a struct.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new CogRectangle EnclosingRectangle([System.Runtime.InteropServices.In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new string GetLocalComputerName();
        
        /// <summary>
        /// The clone comes back typed only as ICogObject; reaching a graphic-specific interface on
        /// it takes a further cast, which performs another QueryInterface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new ICogObject Clone();
        
        /// <summary>
        /// The result is marshaled as a bare IUnknown, so the managed object is a wrapper with no
        /// interface chosen yet, and callers must cast it to what they need; a failed cast throws
        /// InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        new object CreateObject([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Both accessors marshal object as a VARIANT: a boxed int arrives natively as VT_I4, a
        /// string as VT_BSTR and null as VT_EMPTY.
        /// </summary>
        new object Tag {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// A COM property can have both a put and a putref accessor. The importer exposes one as
        /// the Tag setter and the other as this separate let_Tag slot, and SpecialName marks it as
        /// an accessor rather than an ordinary method. It must stay right after the Tag accessors
        /// to keep slot order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        new void let_Tag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Declared without new, so it belongs only to this view. A bool on a COM interface
        /// marshals by default as VARIANT_BOOL, where true is -1 and false is 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x100B011)]
        bool HasChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// SuspendEventDelivery, ResumeAndFireEvent and EventDeliverySuspended appear here in the
        /// same order as in ICogChangeEventConfiguration_Disp. Since declaration order maps to slot
        /// order, moving any of them shifts the slot that every later member calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void SuspendEventDelivery();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void ResumeAndFireEvent();
        
        /// <summary>
        /// Read-only, and it carries DispId 0x1003007, the same value
        /// ICogChangeEventConfiguration_Disp gives its EventDeliverySuspended.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x1003007)]
        new int EventDeliverySuspended {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x101100A)]
        bool Visible {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Enum-typed properties marshal as their underlying integer with no managed range check,
        /// so a value outside the declared CogColorConstants members still passes through to native
        /// code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x101100B)]
        CogColorConstants Color {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x101100C)]
        CogGraphicLineStyleConstants LineStyle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain 32-bit int with no managed validation; any handling of zero or negative widths
        /// happens, if at all, on the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x101100D)]
        int LineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICogGraphic MapGraphic([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// RenderContext passes as an interface pointer, and a failing HRESULT from drawing
        /// surfaces as an exception like any other member here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Draw([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        /// <summary>
        /// Unlike Map and EnclosingRectangle, CopyFlags has no default here, so every caller must
        /// pass it explicitly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICogGraphic CopyBase([System.Runtime.InteropServices.In()] CogCopyShapeConstants CopyFlags);
        
        [System.Runtime.InteropServices.DispIdAttribute(0x101100F)]
        bool Interactive {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// TipText carries DispId 0x1011017 yet is declared before Selected, whose DispId is
        /// 0x1011010. This shows the two orders are independent: IDispatch callers go by DispId,
        /// vtable callers by declaration position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x1011017)]
        string TipText {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Selected, SelectedColor, SelectedLineStyle and SelectedLineWidthInScreenPixels mirror
        /// the Visible, Color, LineStyle and LineWidthInScreenPixels group in type, with
        /// consecutive DispIds 0x1011010 to 0x1011013.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x1011010)]
        bool Selected {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x1011011)]
        CogColorConstants SelectedColor {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x1011012)]
        CogGraphicLineStyleConstants SelectedLineStyle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x1011013)]
        int SelectedLineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The Drag group repeats the same color, line style and width triple with DispIds
        /// 0x1011014 to 0x1011016, and it marshals the same way as the groups above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x1011014)]
        CogColorConstants DragColor {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x1011015)]
        CogGraphicLineStyleConstants DragLineStyle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x1011016)]
        int DragLineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ComAliasName records the type-library name stdole.IPictureDisp for tools. The value
        /// travels as an interface pointer in both directions, and assigning null sends a null
        /// pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x1011018)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
        stdole.IPictureDisp MouseCursor {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
            set;
        }
        
        /// <summary>
        /// CogGraphicDOFConstants crosses as its underlying integer, so any combination of values
        /// the caller builds is passed unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x10110AE)]
        CogGraphicDOFConstants GraphicDOFEnableBase {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new double DistanceFrom([System.Runtime.InteropServices.In()] double XLoc, [System.Runtime.InteropServices.In()] double YLoc);
        
        /// <summary>
        /// Seven arguments in fixed native order: two start doubles, two current doubles, a bool
        /// sent as VARIANT_BOOL and two interface pointers. Animation is an In interface pointer,
        /// so the caller owns the collection object that native code receives.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void DragAnimate([System.Runtime.InteropServices.In()] double StartX, [System.Runtime.InteropServices.In()] double StartY, [System.Runtime.InteropServices.In()] double NowX, [System.Runtime.InteropServices.In()] double NowY, [System.Runtime.InteropServices.In()] bool PrimaryGraphic, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicCollection Animation);
        
        /// <summary>
        /// Has the same leading six parameters as DragAnimate, with EndX and EndY in the place of
        /// NowX and NowY and no Animation collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void DragStop([System.Runtime.InteropServices.In()] double StartX, [System.Runtime.InteropServices.In()] double StartY, [System.Runtime.InteropServices.In()] double EndX, [System.Runtime.InteropServices.In()] double EndY, [System.Runtime.InteropServices.In()] bool PrimaryGraphic, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void ShowHandles([System.Runtime.InteropServices.In()] bool On);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void SetHandleTarget([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        
        /// <summary>
        /// Shape coordinates are doubles while screen coordinates are 32-bit ints, and
        /// ScreenFromShape is passed as an interface pointer alongside them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void AdviseHighlighter([System.Runtime.InteropServices.In()] double ShapeX, [System.Runtime.InteropServices.In()] double ShapeY, [System.Runtime.InteropServices.In()] int ScreenX, [System.Runtime.InteropServices.In()] int ScreenY, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void UnadviseHighlighter();
        
        /// <summary>
        /// Parent is a settable interface-pointer property: assigning null sends a null pointer,
        /// and the getter returns a new wrapper or null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x1011019)]
        ICogGraphicParentChild Parent {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Read-only, and each read returns the native collection wrapped as CogGraphicChildren.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x101101A)]
        CogGraphicChildren Children {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This is the last slot of the interface, and each member declared above it keeps its
        /// position only while the order above stays unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new ICogTransform2D GetParentFromChildTransform([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
    
    /// <summary>
    /// InterfaceIsIDispatch makes this a pure dispinterface, so every call goes through
    /// IDispatch::Invoke with the member's DispId. Here the DispId, not declaration order, is what
    /// binds a call.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("84C4FDD8-23F2-11D3-8561-00104B1CAA62")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogChangeEvent {
        
        /// <summary>
        /// PreserveSig keeps the marshaler from turning the returned status into an exception. The
        /// arguments go out as two ints around a VARIANT, so a boxed value in Value arrives with
        /// its matching VARIANT type.
        /// </summary>
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x1D20)]
        void Change([System.Runtime.InteropServices.In()] int StateID, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Value, [System.Runtime.InteropServices.In()] int FunctionalArea);
    }
    
    /// <summary>
    /// No InterfaceTypeAttribute, so the interface is dual, and 4288 combines
    /// TypeLibTypeFlags.FDispatchable, FDual and FNonExtensible. Its two methods fill the first
    /// slots after IDispatch in declaration order.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("AA40C132-B293-411C-B840-4E4AE5CC82BB")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogChangeEventConfiguration {
        
        /// <summary>
        /// The DispIds 0x1003005 and 0x1003006 serve late-bound callers; early-bound calls use the
        /// slot order of these two methods.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x1003005)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        [System.Runtime.InteropServices.DispIdAttribute(0x1003006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
    }
    
    /// <summary>
    /// Redeclares both inherited methods with new in the same order, because a ComImport interface
    /// does not take its base's slots, then appends EventDeliverySuspended as a third slot. Casting
    /// needs the native object to answer this interface's own IID.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9E084B43-8FF8-4B1C-97AE-DF984F5B0DA5")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(0x1010)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogChangeEventConfiguration_Disp : ICogChangeEventConfiguration {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void SuspendEventDelivery();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void ResumeAndFireEvent();
        
        /// <summary>
        /// EventDeliverySuspended is a read-only int with DispId 0x1003007, declared after the two
        /// redeclared methods so it takes the slot that follows them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x1003007)]
        int EventDeliverySuspended {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// A dual interface with no base, whose four methods take the slots after IDispatch in the
    /// order written; each DispId serves late-bound callers.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("FFD09C8F-10B5-41E2-AF45-F9ACA6EE004E")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogCircle {
        
        /// <summary>
        /// Every argument has a default, so MakeShapeModel() sends Weight 1,
        /// cogShapeModelPolarityUndefined and CopyShape true, with the bool sent as VARIANT_BOOL
        /// -1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x10190B8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICogShapeModel MakeShapeModel([System.Runtime.InteropServices.In()] double Weight = 1, [System.Runtime.InteropServices.In()] CogShapeModelPolarityConstants Polarity = CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined, [System.Runtime.InteropServices.In()] bool CopyShape = true);
        
        /// <summary>
        /// Three doubles passed by value in the order CenterX, CenterY, Radius, the same order that
        /// GetCenterRadius returns them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x101908C)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetCenterRadius([System.Runtime.InteropServices.In()] double CenterX, [System.Runtime.InteropServices.In()] double CenterY, [System.Runtime.InteropServices.In()] double Radius);
        
        /// <summary>
        /// All three values come back through out parameters, so each call makes one native round
        /// trip, for example GetCenterRadius(out var x, out var y, out var r).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x101908D)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetCenterRadius([System.Runtime.InteropServices.OptionalAttribute()] out double CenterX, [System.Runtime.InteropServices.OptionalAttribute()] out double CenterY, [System.Runtime.InteropServices.OptionalAttribute()] out double Radius);
        
        /// <summary>
        /// The transform parameter is the narrower CogTransform2DLinear rather than Map's
        /// ICogTransform2D, and the result is typed as CogEllipse, not CogCircle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x101908E)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogEllipse MapLinear([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogTransform2DLinear Transform, [System.Runtime.InteropServices.In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// CopyFlags defaults to cogCopyShapeAll, so Copy() and Copy(cogCopyShapeAll) send the same
        /// value, and the result comes back wrapped as CogCircle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x10190D6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogCircle Copy([System.Runtime.InteropServices.In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
    }
}
