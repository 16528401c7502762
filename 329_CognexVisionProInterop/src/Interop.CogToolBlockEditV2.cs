/*
 * Declares two COM-imported interfaces through which managed code calls a native polygon vertex
 * handle object. Neither interface has a managed body: every member is marked InternalCall, and
 * the runtime forwards each call to the COM object behind the reference. ICogPolygonVertexHandle
 * lists sixteen methods. ICogPolygonVertexHandle_Disp inherits it, redeclares all sixteen among
 * its own properties for color, line style, selection, drag, position and event suspension, and
 * adds two event methods. Casting a COM object reference to either interface makes the runtime
 * query the object for that interface's GUID, and the cast throws InvalidCastException if the
 * object does not support it. Member order, signatures, GUIDs and DispIds must stay matched to the
 * native type library.
 */
namespace Cognex.VisionPro.Interop
{
    
    
    /// <summary>
    /// ComImport marks this interface as defined by native code, and the GUID is the interface ID
    /// the runtime passes to QueryInterface, so changing it breaks every cast. The TypeLibType
    /// flags record, as metadata only, that the type library marks it hidden, dual, non-extensible
    /// and dispatchable. No InterfaceType attribute is present, so the runtime treats the interface
    /// as dual and places its own members after the seven IUnknown and IDispatch slots, in
    /// declaration order. For example, GraphicRectangle takes zero-based slot 7 and Draw takes slot
    /// 9. Inserting a method above Draw would move it to slot 10 and send calls to the wrong native
    /// function.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F7E36129-7658-4FBE-8CF6-39C7A9137DAA")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | 
                System.Runtime.InteropServices.TypeLibTypeFlags.FDual | 
                System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | 
                System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogPolygonVertexHandle : ICogGraphicInteractiveHandle
    {
        
        /// <summary>
        /// Takes a map info object and returns a rectangle, both passed as raw COM interface
        /// pointers because of MarshalAs Interface. A null MapInfo is passed as a null pointer.
        /// FHidden only hides the method from type library browsers and does not limit callers. The
        /// DispId must equal the ID the native library publishes, because late-bound callers find
        /// the method by that number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846853)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CogRectangle GraphicRectangle(
                            [System.Runtime.InteropServices.InAttribute()]
                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                            CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// The two inputs are always Transform first and then MapInfo. Both are distinct interface
        /// types, so swapping them fails to compile rather than reaching native code. The result
        /// comes back as an ICogGraphic interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846883)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ICogGraphic MapGraphic(
                            [System.Runtime.InteropServices.InAttribute()]
                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                            ICogTransform2D Transform, 
                            [System.Runtime.InteropServices.InAttribute()]
                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                            CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Returns nothing to managed code. PreserveSig is not set, so a failing HRESULT from the
        /// native Draw is turned into a thrown exception, usually a COMException, instead of being
        /// returned. This rule holds for every method and accessor in both interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846855)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Draw([System.Runtime.InteropServices.InAttribute()] 
                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                            CogRenderContext RenderContext);
        
        /// <summary>
        /// Unlike its neighbours this method is not marked hidden. The enum argument is passed by
        /// value as its underlying integer. The native out-retval interface pointer becomes the
        /// managed return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846946)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ICogGraphic CopyBase(
                            [System.Runtime.InteropServices.InAttribute()] 
                            CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Takes two doubles by value and returns a double. The runtime builds that return value
        /// from the native method's trailing out-retval parameter, because PreserveSig is not set.
        /// The DispIds in this interface do not rise in declaration order, so a new member's ID
        /// cannot be inferred from its neighbours and must be copied from the type library.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846929)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double DistanceFrom(
                    [System.Runtime.InteropServices.InAttribute()] 
                    double XLoc, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double YLoc);
        
        /// <summary>
        /// All four coordinates are doubles bound by position, so order errors compile silently. A
        /// drag from (10, 20) to (15, 20) must be passed as 10, 20, 15, 20. Passing 10, 15, 20, 20
        /// would hand the native code a start of (10, 15) and a current point of (20, 20).
        /// PrimaryGraphic has no MarshalAs, so COM interop sends it as a VARIANT_BOOL, where true
        /// is -1 and false is 0. MapInfo and Animation go across as interface pointers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846930)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DragAnimate(
                    [System.Runtime.InteropServices.InAttribute()] 
                    double StartX, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double StartY, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double NowX, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double NowY, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    bool PrimaryGraphic, 
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                    CogGraphicMapInfo MapInfo, 
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                    CogGraphicCollection Animation);
        
        /// <summary>
        /// Takes the same leading shape as DragAnimate, with EndX and EndY in place of NowX and
        /// NowY and no Animation collection. Its four doubles are just as order-sensitive, and
        /// PrimaryGraphic is marshaled as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846931)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DragStop(
                    [System.Runtime.InteropServices.InAttribute()] 
                    double StartX, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double StartY, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double EndX, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double EndY, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    bool PrimaryGraphic, 
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                    CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// The single bool is marshaled as a VARIANT_BOOL. The method is hidden from type library
        /// browsers but callable like any other member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846932)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowHandles(
                    [System.Runtime.InteropServices.InAttribute()] 
                    bool On);
        
        /// <summary>
        /// X and Y are plain doubles taken in that order, so passing (Y, X) compiles and silently
        /// swaps the axes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16847023)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetHandleTarget(
                    [System.Runtime.InteropServices.InAttribute()] 
                    double X, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double Y);
        
        /// <summary>
        /// Mixes double shape coordinates with int screen coordinates, followed by an
        /// interface-typed transform. C# has no implicit double-to-int conversion, so a computed
        /// screen position such as 12.7 needs an explicit cast. The cast (int)12.7 truncates to 12,
        /// not 13, so rounding must be done before the call if it matters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846889)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AdviseHighlighter(
                    [System.Runtime.InteropServices.InAttribute()] 
                    double ShapeX, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double ShapeY, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    int ScreenX, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    int ScreenY, 
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                    ICogTransform2D ScreenFromShape);
        
        /// <summary>
        /// Takes no arguments and returns nothing. A failing HRESULT still surfaces as a managed
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846890)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnadviseHighlighter();
        
        /// <summary>
        /// Not marked hidden. It sets both flags in one COM call, with Lock first and Visible
        /// second. Both parameters are bool, so swapping them compiles and silently changes
        /// meaning.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16879839)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetLockAndVisible(
                    [System.Runtime.InteropServices.InAttribute()] 
                    bool Lock, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    bool Visible);
        
        /// <summary>
        /// Returns both coordinates from a single native call through out parameters.
        /// OptionalAttribute is metadata for COM and late-bound callers only: C# callers must still
        /// supply out variables or discards.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035313)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetXY(
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    out double X, 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    out double Y);
        
        /// <summary>
        /// Sends the new X and Y together in one call. Setting X and Y separately would take two
        /// native round trips.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035314)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetXY(
                    [System.Runtime.InteropServices.InAttribute()] 
                    double NewX, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double NewY);
        
        /// <summary>
        /// Like GetXY but also returns an int Index in the same call. C# callers must supply all
        /// three out targets, or use discards for any they do not need.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035315)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetXYIndex(
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    out double X, 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    out double Y, 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    out int Index);
        
        /// <summary>
        /// Takes NewX, NewY and then an int NewIndex. Because the third argument is an int, a
        /// double index value must be cast explicitly, and the cast truncates.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035316)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetXYIndex(
                    [System.Runtime.InteropServices.InAttribute()] 
                    double NewX, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double NewY, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    int NewIndex);
    }
    
    /// <summary>
    /// Has its own GUID, so a cast to this interface issues a separate QueryInterface from a cast
    /// to the base interface. The flags record it as hidden and dispatchable, without the dual and
    /// non-extensible markings of the base. The runtime does not carry base members into a derived
    /// COM interface's layout, so every base method is declared again here and the slots come from
    /// this list alone. SelectedSpaceName's getter and setter take zero-based slots 7 and 8,
    /// Visible takes 9 and 10, and the later properties and methods follow in order.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | 
                System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    [System.Runtime.InteropServices.GuidAttribute("0F3205D0-44AA-4370-93FE-CA072FAE83D4")]
    public interface ICogPolygonVertexHandle_Disp : ICogPolygonVertexHandle
    {
        
        /// <summary>
        /// A read-write string property. Its getter and setter each take their own vtable slot, in
        /// that order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846857)]
        string SelectedSpaceName
        {
            // The BSTR returned by the native getter is converted into a managed string for the
            // caller.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The managed string is marshaled to a BSTR for the duration of the call, so a null
            // string arrives as a null BSTR.
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A bool property, so both directions cross as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846858)]
        bool Visible
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The enum is passed as its underlying integer in both directions, so any value outside
        /// the declared enum members still reaches the native setter unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846859)]
        CogColorConstants Color
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Line style is exchanged as an enum value, marshaled as its integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846860)]
        CogGraphicLineStyleConstants LineStyle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// An int property. Each get or set is a separate native call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846861)]
        int LineWidthInScreenPixels
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The new keyword hides the base declaration. A call made through a reference typed as
        /// this interface binds to this interface's slot, while a call through the base type uses
        /// the base slot.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new CogRectangle GraphicRectangle(
                            [System.Runtime.InteropServices.InAttribute()]
                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                            CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Redeclared with the same parameter order as the base: Transform first, then MapInfo.
        /// Both are marshaled as interface pointers.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new ICogGraphic MapGraphic(
                            [System.Runtime.InteropServices.InAttribute()]
                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                            ICogTransform2D Transform, 
                            [System.Runtime.InteropServices.InAttribute()]
                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                            CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Redeclares Draw so that this interface has its own slot for it, after CopyBase's
        /// predecessors in this list rather than at the base's position.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void Draw([System.Runtime.InteropServices.InAttribute()] 
                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                            CogRenderContext RenderContext);
        
        /// <summary>
        /// Same signature as the base CopyBase. Its slot here is set by its place among this
        /// interface's members.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new ICogGraphic CopyBase(
                            [System.Runtime.InteropServices.InAttribute()] 
                            CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// A read-write bool exchanged as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846863)]
        bool Interactive
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Tip text crosses as a BSTR both ways, just like SelectedSpaceName.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846871)]
        string TipText
        {
            // The returned BSTR becomes a managed string.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The incoming managed string is marshaled to a BSTR for the call.
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A read-write bool property whose accessors follow TipText's in slot order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846864)]
        bool Selected
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// One of three Selected* properties that match the Color, LineStyle and
        /// LineWidthInScreenPixels types. Each accessor is a separate native call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846865)]
        CogColorConstants SelectedColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Exchanged as the line style enum's integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846866)]
        CogGraphicLineStyleConstants SelectedLineStyle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// An int property. Its getter and setter each take one slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846867)]
        int SelectedLineWidthInScreenPixels
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// One of three Drag* properties with the same types as the plain and Selected* styling
        /// properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846868)]
        CogColorConstants DragColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Exchanged as the line style enum's integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846869)]
        CogGraphicLineStyleConstants DragLineStyle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// An int property. Its accessors end the drag styling group in slot order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846870)]
        int DragLineWidthInScreenPixels
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Typed as stdole.IPictureDisp, so any project that references this interface also needs
        /// the stdole interop assembly. ComAliasName records the type library's name for the type
        /// and does not change marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846872)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
        stdole.IPictureDisp MouseCursor
        {
            // The cursor comes back as a raw interface pointer wrapped for managed use, or null if
            // the native side returns a null pointer.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The picture is passed as an interface pointer, and a null reference is passed as a
            // null pointer.
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The enum value crosses as its integer in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16847022)]
        CogGraphicDOFConstants GraphicDOFEnableBase
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Redeclared here without the new keyword. C# still hides the base member, and calls
        /// through this interface use this slot.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double DistanceFrom(
                    [System.Runtime.InteropServices.InAttribute()] 
                    double XLoc, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double YLoc);
        
        /// <summary>
        /// Same parameter order as the base DragAnimate: start X and Y, current X and Y, the
        /// VARIANT_BOOL flag, then the two interface pointers.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DragAnimate(
                    [System.Runtime.InteropServices.InAttribute()] 
                    double StartX, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double StartY, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double NowX, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double NowY, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    bool PrimaryGraphic, 
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                    CogGraphicMapInfo MapInfo, 
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                    CogGraphicCollection Animation);
        
        /// <summary>
        /// Same order as the base DragStop. The four doubles are positional and unchecked by the
        /// compiler.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DragStop(
                    [System.Runtime.InteropServices.InAttribute()] 
                    double StartX, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double StartY, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double EndX, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double EndY, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    bool PrimaryGraphic, 
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                    CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Redeclared to give this interface its own slot. The bool is marshaled as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowHandles(
                    [System.Runtime.InteropServices.InAttribute()] 
                    bool On);
        
        /// <summary>
        /// Redeclared with X before Y, just like the base.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetHandleTarget(
                    [System.Runtime.InteropServices.InAttribute()] 
                    double X, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double Y);
        
        /// <summary>
        /// Same mixed signature as the base: doubles for shape coordinates, ints for screen
        /// coordinates, then the transform.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AdviseHighlighter(
                    [System.Runtime.InteropServices.InAttribute()] 
                    double ShapeX, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double ShapeY, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    int ScreenX, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    int ScreenY, 
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                    ICogTransform2D ScreenFromShape);
        
        /// <summary>
        /// Redeclared with no parameters. It keeps its position in this interface's slot order.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnadviseHighlighter();
        
        /// <summary>
        /// Redeclared with Lock before Visible. This interface also has a separate Visible
        /// property, and both are reachable through the same reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetLockAndVisible(
                    [System.Runtime.InteropServices.InAttribute()] 
                    bool Lock, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    bool Visible);
        
        /// <summary>
        /// An int property. Its accessors come after SetLockAndVisible in slot order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035309)]
        int Index
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Reading X and then Y through these properties costs two native calls, while GetXY
        /// returns both in one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035310)]
        double X
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A double property whose accessors directly precede GetXY in slot order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035311)]
        double Y
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Redeclared so that this interface has its own slot. C# callers still supply both out
        /// targets despite OptionalAttribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetXY(
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    out double X, 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    out double Y);
        
        /// <summary>
        /// Writes both coordinates in one call, where the X and Y setters would take two.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetXY(
                    [System.Runtime.InteropServices.InAttribute()] 
                    double NewX, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double NewY);
        
        /// <summary>
        /// Returns X, Y and Index from a single call through out parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetXYIndex(
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    out double X, 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    out double Y, 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    out int Index);
        
        /// <summary>
        /// Takes NewX, NewY and NewIndex in that order. The index must be an int, so any double
        /// value needs an explicit, truncating cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetXYIndex(
                    [System.Runtime.InteropServices.InAttribute()] 
                    double NewX, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    double NewY, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    int NewIndex);
        
        /// <summary>
        /// Declared only on this interface, not on the base, so it is reachable only through a
        /// reference cast to ICogPolygonVertexHandle_Disp.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        /// <summary>
        /// Takes no arguments and returns nothing. A failing HRESULT surfaces as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        
        /// <summary>
        /// Only a getter is declared, so managed code cannot assign this value through the
        /// interface. It is typed int rather than bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16789511)]
        int EventDeliverySuspended
        {
            // The only accessor of this property. It takes a single slot at the end of this
            // interface's vtable.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

}
