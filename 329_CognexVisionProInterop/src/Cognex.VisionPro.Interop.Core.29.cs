#pragma warning disable 1591

namespace Cognex.VisionPro.Interop {
    /// <summary>
    /// The Guid is the interface ID the runtime passes to QueryInterface when a COM object's
    /// wrapper is cast to this type, so a wrong value makes that cast throw InvalidCastException.
    /// ComImport gives the interface no managed body, and the TypeLibType flags mark it hidden and
    /// callable through IDispatch. SuppressUnmanagedCodeSecurity drops the runtime's stack walk for
    /// unmanaged-code permission on these calls. Because the interface is dual by default, members
    /// must stay in this exact order: inserting, removing or reordering one shifts every later
    /// vtable slot and sends early-bound calls to the wrong method.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("7D095012-F8CF-4D61-A6FB-32546E0C3F3E")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogMaskGraphic_Disp : Cognex.VisionPro.Interop.ICogMaskGraphic {
        
        /// <summary>
        /// The DispId is what late-bound callers use to reach this property, so it has to match the
        /// number in the object's type library. A C# bool crosses COM as a VARIANT_BOOL, which is
        /// two bytes, with -1 for true and 0 for false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846863)]
        bool Interactive {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The In attribute marshals the new value into the object only, and nothing comes back
            // through the setter.
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The tip text crosses as a BSTR in both directions, and a null string is sent as a null
        /// BSTR pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846871)]
        string TipText {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The name is marshaled as a BSTR, like TipText. The runtime does no check on the string,
        /// so an unknown or empty name reaches the object unchanged, and any failure HRESULT comes
        /// back as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846857)]
        string SelectedSpaceName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Visible is a separate entry from Interactive, and the two are set independently, each
        /// with its own DispId and vtable slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846858)]
        bool Visible {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Enum values such as this color cross as their underlying integer, so a value cast from
        /// an int outside the enum's named members still reaches the object unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846859)]
        Cognex.VisionPro.Interop.CogColorConstants Color {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The line style enum is marshaled as a plain integer, like Color.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846860)]
        Cognex.VisionPro.Interop.CogGraphicLineStyleConstants LineStyle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The width is a 32-bit int with no managed range check, so zero or a negative number is
        /// passed straight through, and an error HRESULT from the object surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846861)]
        int LineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// GraphicDOFEnable and GraphicDOFEnableBase are two distinct properties with different
        /// DispIds and slots, and they are read and written separately.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846875)]
        Cognex.VisionPro.Interop.CogGraphicDOFConstants GraphicDOFEnable {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The mask image crosses as an interface pointer, so the caller hands over a reference
        /// rather than pixel data. Null goes as a null pointer, and the COM side decides whether it
        /// keeps the image or copies it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16879635)]
        Cognex.VisionPro.Interop.ICogImage8Grey Image {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The offset is a 32-bit int passed by value, with no range check on this side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16879636)]
        int OffsetX {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// OffsetY follows the same rules as OffsetX, but its DispId is not adjacent to OffsetX's,
        /// so each number has to be kept as written.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16879690)]
        int OffsetY {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The indexer is keyed by a byte, so only mask values 0 to 255 can be addressed. For
        /// example, an unchecked (byte)300 becomes 44 and writes entry 44. IndexerName gives the
        /// property the metadata name ColorMap, so its accessors are get_ColorMap and set_ColorMap
        /// instead of Item.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16879691)]
        [System.Runtime.CompilerServices.IndexerNameAttribute("ColorMap")]
        Cognex.VisionPro.Interop.CogColorConstants this[[System.Runtime.InteropServices.In()] byte MaskVal] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter takes the mask value as the index and the color as the value, for example
            // graphic[3] = someColor. It occupies its own slot after the getter.
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The transparency map is declared as a pair of explicit accessor methods rather than an
        /// indexer, because C# allows only one indexer with this signature. It is called as
        /// graphic.set_TransparencyMap(maskVal, value), with the value last as COM property puts
        /// expect, and this setter sits before the getter in slot order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        void set_TransparencyMap([System.Runtime.InteropServices.In()] byte MaskVal, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogMaskGraphicTransparencyConstants Transparency);
        
        /// <summary>
        /// The getter takes the same byte key as the setter. For example, get_TransparencyMap(3)
        /// reads the entry that set_TransparencyMap(3, ...) wrote.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        Cognex.VisionPro.Interop.CogMaskGraphicTransparencyConstants get_TransparencyMap([System.Runtime.InteropServices.In()] byte MaskVal);
        
        /// <summary>
        /// Takes no arguments and returns a BSTR, which the runtime converts to a managed string
        /// and then frees.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetLocalComputerName();
        
        /// <summary>
        /// The copy comes back typed as the general ICogObject interface, so getting this interface
        /// back takes a cast, which runs QueryInterface and throws InvalidCastException if the copy
        /// does not support it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// The identifier string goes in as a BSTR, and the result is marshaled as a bare IUnknown.
        /// The caller receives an untyped wrapper that must be cast to a specific interface before
        /// any member can be used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object CreateObject([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Tag crosses as a VARIANT, so managed values such as int, string or null are converted to
        /// matching VARIANT types. No DispId is declared for Tag or let_Tag, so both are reached
        /// only through their slot positions.
        /// </summary>
        object Tag {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// let_Tag is its own vtable slot, distinct from the Tag setter above, and takes the value
        /// as a VARIANT. Both must stay in place because removing either shifts every later slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        void let_Tag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// HasChanged is a read-write flag, so callers can clear it as well as read it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16822289)]
        bool HasChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// SuspendEventDelivery and ResumeAndFireEvent take no arguments, and any failure HRESULT
        /// is thrown as an exception. Their relation to the EventDeliverySuspended count is set by
        /// the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        
        /// <summary>
        /// EventDeliverySuspended has only a getter, so it cannot be assigned through this
        /// interface. It returns an int rather than a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16789511)]
        int EventDeliverySuspended {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The map info goes in as an interface pointer, and the rectangle comes back as a new
        /// wrapper around the returned pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogRectangle GraphicRectangle([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// The arguments keep this order, the transform first and then the map info. Swapping them
        /// in a declaration change would still compile against callers that use named arguments,
        /// but it would break the slot's parameter layout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogGraphic MapGraphic([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Takes a render context interface and returns nothing, so an error HRESULT from drawing
        /// is the only failure signal and arrives as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Draw([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRenderContext RenderContext);
        
        /// <summary>
        /// The copy flags enum crosses as an integer, so flags combined with the bitwise OR
        /// operator reach the object as one combined value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogGraphic CopyBase([System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// The selection members that follow, Selected and the selected color, line style and
        /// width, have consecutive DispIds after Interactive's. Each of them is a separate
        /// read-write entry.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846864)]
        bool Selected {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16846865)]
        Cognex.VisionPro.Interop.CogColorConstants SelectedColor {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16846866)]
        Cognex.VisionPro.Interop.CogGraphicLineStyleConstants SelectedLineStyle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The selected line width is an unchecked int, like LineWidthInScreenPixels.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846867)]
        int SelectedLineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The drag color, line style and width mirror the selected members and take the next three
        /// DispIds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846868)]
        Cognex.VisionPro.Interop.CogColorConstants DragColor {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16846869)]
        Cognex.VisionPro.Interop.CogGraphicLineStyleConstants DragLineStyle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16846870)]
        int DragLineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ComAliasName records that the cursor type is stdole's IPictureDisp. The picture crosses
        /// as an interface pointer, and null is passed as a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846872)]
        [System.Runtime.InteropServices.ComAliasName("stdole.IPictureDisp")]
        stdole.IPictureDisp MouseCursor {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [return: System.Runtime.InteropServices.ComAliasName("stdole.IPictureDisp")]
            get;
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [param: System.Runtime.InteropServices.ComAliasName("stdole.IPictureDisp")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// This property has a separate DispId from GraphicDOFEnable and follows the same enum
        /// marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16847022)]
        Cognex.VisionPro.Interop.CogGraphicDOFConstants GraphicDOFEnableBase {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Without PreserveSig, the runtime maps the COM return value into this double and turns
        /// any failure HRESULT into an exception instead of returning a code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double DistanceFrom([System.Runtime.InteropServices.In()] double XLoc, [System.Runtime.InteropServices.In()] double YLoc);
        
        /// <summary>
        /// The seven arguments must keep this order: the start and current points, the
        /// PrimaryGraphic flag as a VARIANT_BOOL, the map info, and the collection that receives
        /// the animation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DragAnimate([System.Runtime.InteropServices.In()] double StartX, [System.Runtime.InteropServices.In()] double StartY, [System.Runtime.InteropServices.In()] double NowX, [System.Runtime.InteropServices.In()] double NowY, [System.Runtime.InteropServices.In()] bool PrimaryGraphic, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicCollection Animation);
        
        /// <summary>
        /// DragStop takes the same leading arguments as DragAnimate, with end coordinates in place
        /// of the current ones, and it has no animation collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DragStop([System.Runtime.InteropServices.In()] double StartX, [System.Runtime.InteropServices.In()] double StartY, [System.Runtime.InteropServices.In()] double EndX, [System.Runtime.InteropServices.In()] double EndY, [System.Runtime.InteropServices.In()] bool PrimaryGraphic, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// The single flag crosses as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowHandles([System.Runtime.InteropServices.In()] bool On);
        
        /// <summary>
        /// Takes two doubles in and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetHandleTarget([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        
        /// <summary>
        /// The shape coordinates are doubles, but the screen coordinates are 32-bit ints, so
        /// callers must round or truncate screen positions themselves. For example, passing 10.7
        /// needs an explicit cast, and the cast truncates it to 10.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AdviseHighlighter([System.Runtime.InteropServices.In()] double ShapeX, [System.Runtime.InteropServices.In()] double ShapeY, [System.Runtime.InteropServices.In()] int ScreenX, [System.Runtime.InteropServices.In()] int ScreenY, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);
        
        /// <summary>
        /// UnadviseHighlighter takes no arguments, and any failure HRESULT is thrown as an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnadviseHighlighter();
        
        /// <summary>
        /// The parent crosses as an interface pointer in both directions, and assigning null passes
        /// a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846873)]
        Cognex.VisionPro.Interop.ICogGraphicParentChild Parent {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Children has only a getter, so the collection itself cannot be replaced through this
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846874)]
        Cognex.VisionPro.Interop.CogGraphicChildren Children {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Takes map info and returns a transform wrapper. It is the last slot, so new members
        /// added to this interface must go after it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D GetParentFromChildTransform([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
    }
}

#pragma warning restore 1591
