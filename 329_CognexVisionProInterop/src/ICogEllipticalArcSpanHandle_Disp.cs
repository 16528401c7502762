/*
 * Declares a managed view of a COM interface so .NET code can read and set an elliptical-arc span
 * handle's normal, selected and drag styling, and can call its drawing, mapping, dragging,
 * highlighting and event-suspension operations. No member has a managed body: every accessor and
 * method is marked InternalCall, so the runtime forwards each call to the COM object, marshaling
 * strings as BSTR and object arguments as interface pointers. Declaration order fixes the vtable
 * slots and each DispId fixes the dispatch identifier, so both must match the COM server's type
 * library. All state lives in the COM object; the interface holds none of its own.
 */
namespace Cognex.VisionPro.Interop {
    
    
    /// <summary>
    /// FHidden keeps the interface out of type-library browsers, and FDispatchable records that it
    /// derives from IDispatch; with no InterfaceType attribute the runtime treats it as dual, so
    /// early-bound vtable calls and late-bound IDispatch calls reach the same object.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("231A5C2A-DAD1-4D95-9561-88EC212CAF5E")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogEllipticalArcSpanHandle_Disp : ICogGraphicInteractiveHandle {
        
        /// <summary>
        /// DispIds are what late-bound callers use, and they need not follow declaration order
        /// (TipText below carries a higher id than its neighbours), so moving a member changes its
        /// vtable slot while its id stays put; a mismatch in either with the server sends calls to
        /// the wrong member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846857)]
        string SelectedSpaceName {
            // The returned BSTR is copied into a managed string and freed by the marshaler; a null
            // BSTR comes back as a null string.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The value goes across as a BSTR allocated only for the call; In means nothing is
            // copied back, and a null string is sent as a null BSTR.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// In COM interop a bool defaults to VARIANT_BOOL, where true is -1, and the marshaler
        /// converts in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846858)]
        bool Visible {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // A failing HRESULT from the server surfaces as an exception rather than a return
            // code, because no member uses PreserveSig.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The enum crosses the boundary as its underlying integer, and the managed side does not
        /// reject values outside its named members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846859)]
        CogColorConstants Color {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Like Color, any integer cast to the enum is passed through unchecked to the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846860)]
        CogGraphicLineStyleConstants LineStyle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A plain 32-bit int is passed unchanged; no range is enforced here, so zero or negative
        /// widths reach the server as given.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846861)]
        int LineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Hidden and without a DispId attribute, so early-bound callers reach it by vtable slot;
        /// MapInfo goes in as an interface pointer and the returned pointer is wrapped in a runtime
        /// callable wrapper, with a null pointer coming back as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogRectangle GraphicRectangle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Both the transform and MapInfo are in-only interface pointers; the result is returned
        /// through the HRESULT's out-parameter and wrapped as an ICogGraphic.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogGraphic MapGraphic([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Returns nothing, so the only sign of failure from the server is the exception raised
        /// from its HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void Draw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRenderContext RenderContext);
        
        /// <summary>
        /// Unlike its neighbours this method is not hidden from browsers; the flags enum is passed
        /// by value as an integer and the returned graphic arrives as an interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogGraphic CopyBase([System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Same VARIANT_BOOL marshaling as Visible.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846863)]
        bool Interactive {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same BSTR rules as SelectedSpaceName: a null string is sent as a null BSTR and a null
        /// BSTR reads back as null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846871)]
        string TipText {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Selected, SelectedColor, SelectedLineStyle and SelectedLineWidthInScreenPixels form one
        /// group of consecutive DispIds; keep them together in this order when editing, since order
        /// sets their vtable slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846864)]
        bool Selected {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16846865)]
        CogColorConstants SelectedColor {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Enum passed as its integer, unchecked on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846866)]
        CogGraphicLineStyleConstants SelectedLineStyle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Width is passed unchanged as a 32-bit int with no managed range check.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846867)]
        int SelectedLineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DragColor, DragLineStyle and DragLineWidthInScreenPixels form the next consecutive
        /// DispId run and follow the same enum and int marshaling as the selected-state group.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846868)]
        CogColorConstants DragColor {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16846869)]
        CogGraphicLineStyleConstants DragLineStyle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// No range check on the managed side; the server receives the int as given.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846870)]
        int DragLineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ComAliasName keeps the stdole.IPictureDisp alias in the type information, and the
        /// picture travels as an interface pointer in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846872)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
        stdole.IPictureDisp MouseCursor {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            // Assigning null sends a null interface pointer to the server.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// The DOF enum is sent as its integer, so combined or unnamed values are not filtered
        /// before they reach the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16847022)]
        CogGraphicDOFConstants GraphicDOFEnableBase {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Both coordinates are passed by value as doubles, and the distance is computed entirely
        /// by the COM object and returned as a double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        double DistanceFrom([System.Runtime.InteropServices.InAttribute()] double XLoc, [System.Runtime.InteropServices.InAttribute()] double YLoc);
        
        /// <summary>
        /// The seven arguments are passed positionally in this order; Animation goes across as a
        /// pointer to the caller's own collection, so anything the server adds to it is visible
        /// through that same object after the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void DragAnimate([System.Runtime.InteropServices.InAttribute()] double StartX, [System.Runtime.InteropServices.InAttribute()] double StartY, [System.Runtime.InteropServices.InAttribute()] double NowX, [System.Runtime.InteropServices.InAttribute()] double NowY, [System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicCollection Animation);
        
        /// <summary>
        /// Takes the same start coordinates, PrimaryGraphic flag and MapInfo as DragAnimate, but
        /// end coordinates in place of the current ones and no animation collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void DragStop([System.Runtime.InteropServices.InAttribute()] double StartX, [System.Runtime.InteropServices.InAttribute()] double StartY, [System.Runtime.InteropServices.InAttribute()] double EndX, [System.Runtime.InteropServices.InAttribute()] double EndY, [System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// The flag is marshaled as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void ShowHandles([System.Runtime.InteropServices.InAttribute()] bool On);
        
        /// <summary>
        /// The two coordinates are passed by value as doubles; nothing is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void SetHandleTarget([System.Runtime.InteropServices.InAttribute()] double X, [System.Runtime.InteropServices.InAttribute()] double Y);
        
        /// <summary>
        /// Shape coordinates are doubles while screen coordinates are 32-bit ints, and
        /// ScreenFromShape is an in-only transform interface pointer, so the caller must supply
        /// both coordinate sets consistently with that transform.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void AdviseHighlighter([System.Runtime.InteropServices.InAttribute()] double ShapeX, [System.Runtime.InteropServices.InAttribute()] double ShapeY, [System.Runtime.InteropServices.InAttribute()] int ScreenX, [System.Runtime.InteropServices.InAttribute()] int ScreenY, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);
        
        /// <summary>
        /// Takes no arguments; any link set up by AdviseHighlighter is released or kept by the COM
        /// object, not by this declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void UnadviseHighlighter();
        
        /// <summary>
        /// Not hidden, and sends both flags in one call, so the server receives Lock and Visible
        /// together instead of through two separate property sets.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetLockAndVisible([System.Runtime.InteropServices.InAttribute()] bool Lock, [System.Runtime.InteropServices.InAttribute()] bool Visible);
        
        /// <summary>
        /// Any pairing with ResumeAndFireEvent is kept by the COM object; this declaration enforces
        /// no order of calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        /// <summary>
        /// Declared without a DispId attribute, like SuspendEventDelivery, so its identifier comes
        /// from the server's type library.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        
        /// <summary>
        /// Get-only, so managed code can read the value but cannot assign it; its DispId lies
        /// outside the run used by the other properties and must still match the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16789511)]
        int EventDeliverySuspended {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
