/*
 * Gives managed code typed access to a COM interactive graphic handle. Every member is
 * runtime-implemented and forwards to the native object, so the managed side holds no state.
 * Appearance is set through three parallel groups of color, line-style and integer pixel-width
 * properties: an unprefixed group, a Selected-prefixed group and a Drag-prefixed group. Further
 * members draw the handle, measure distance, map it through a transform and take part in drag and
 * highlight calls. Drag methods work in double shape coordinates, while AdviseHighlighter also
 * receives integer screen pixels and the transform between the two spaces.
 */
#pragma warning disable 1591

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// The GUID is the identity used by QueryInterface when a COM object is cast to this type. The
    /// type-library flags are carried over as given. The interface derives from
    /// ICogGraphicInteractiveHandle, but the runtime lays out a ComImport interface's vtable only
    /// from the members declared in it. For that reason every slot the object exposes is declared
    /// here in slot order, and reordering members shifts every later slot.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4112)))]
    [System.Runtime.InteropServices.GuidAttribute("2874E6C3-A858-4895-8FD5-38CE4869A85F")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogEllipticalArcBendHandle_Disp : Cognex.VisionPro.Interop.ICogGraphicInteractiveHandle
    {
        
        /// <summary>
        /// The string crosses the boundary as a COM BSTR in both directions, so the runtime
        /// allocates and frees the native copy on each get or set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846857)]
        string SelectedSpaceName
        {
            // The returned BSTR is converted to a new managed string, and the native buffer is
            // released by the marshaler.
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// A plain bool here is marshaled as a COM VARIANT_BOOL by default for this interface's
        /// calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846858)]
        bool Visible
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Color, LineStyle and LineWidthInScreenPixels form the unprefixed appearance group. The
        /// Selected and Drag groups further down use the same three property types.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846859)]
        Cognex.VisionPro.Interop.CogColorConstants Color
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16846860)]
        Cognex.VisionPro.Interop.CogGraphicLineStyleConstants LineStyle
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The width is an integer count of screen pixels, so it does not scale with the shape's
        /// own coordinate space.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846861)]
        int LineWidthInScreenPixels
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The CogGraphicMapInfo argument is passed as an interface pointer, and a CogRectangle
        /// object comes back wrapped for managed use. The TypeLibFunc flag is carried over from the
        /// type library as given.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((System.Int16)(64)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.CogRectangle GraphicRectangle(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Takes both a transform and map info and returns the result as ICogGraphic, the general
        /// graphic interface rather than this handle type. A caller that needs the handle members
        /// must cast the result, which triggers a QueryInterface.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((System.Int16)(64)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.ICogGraphic MapGraphic(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// The render context is passed by interface reference, so the native code draws into the
        /// caller's context object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((System.Int16)(64)))]
        void Draw(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRenderContext RenderContext);
        
        /// <summary>
        /// Unlike most members here, this one has no DispId attribute. It returns the copy through
        /// the general ICogGraphic interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogGraphic CopyBase(
                    [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Interactive, Selected and the Selected and Drag appearance groups all sit at DispIds
        /// following the unprefixed appearance properties; their values must stay as given for
        /// late-bound callers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846863)]
        bool Interactive
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Like SelectedSpaceName, the tip text is marshaled as a BSTR in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846871)]
        string TipText
        {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Selected is a separate bool from Interactive; each has its own getter and setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846864)]
        bool Selected
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// SelectedColor, SelectedLineStyle and SelectedLineWidthInScreenPixels repeat the property
        /// types of the unprefixed appearance group.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846865)]
        Cognex.VisionPro.Interop.CogColorConstants SelectedColor
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16846866)]
        Cognex.VisionPro.Interop.CogGraphicLineStyleConstants SelectedLineStyle
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This width is also measured in whole screen pixels.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846867)]
        int SelectedLineWidthInScreenPixels
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DragColor, DragLineStyle and DragLineWidthInScreenPixels form the third appearance
        /// group, with the same types as the other two.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846868)]
        Cognex.VisionPro.Interop.CogColorConstants DragColor
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16846869)]
        Cognex.VisionPro.Interop.CogGraphicLineStyleConstants DragLineStyle
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16846870)]
        int DragLineWidthInScreenPixels
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The cursor is an OLE picture passed as an interface pointer. ComAliasName records the
        /// stdole alias so that the type-library type name is kept in metadata.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846872)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
        stdole.IPictureDisp MouseCursor
        {
            // The getter returns a wrapper around the native picture object rather than a managed
            // copy of the image.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// The value is a CogGraphicDOFConstants enumeration value and is marshaled as its
        /// underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16847022)]
        Cognex.VisionPro.Interop.CogGraphicDOFConstants GraphicDOFEnableBase
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Takes a point as two doubles and returns a double; no map info or transform is passed,
        /// so the point is interpreted in whatever space the native object assumes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((System.Int16)(64)))]
        double DistanceFrom(
                    [System.Runtime.InteropServices.InAttribute()] double XLoc, 
                    [System.Runtime.InteropServices.InAttribute()] double YLoc);
        
        /// <summary>
        /// Receives the starting point and the current point as separate coordinate pairs, a
        /// PrimaryGraphic flag, map info and a CogGraphicCollection. The collection is passed by
        /// interface reference, so anything the native code adds to it lands in the caller's
        /// collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((System.Int16)(64)))]
        void DragAnimate(
                    [System.Runtime.InteropServices.InAttribute()] double StartX, 
                    [System.Runtime.InteropServices.InAttribute()] double StartY, 
                    [System.Runtime.InteropServices.InAttribute()] double NowX, 
                    [System.Runtime.InteropServices.InAttribute()] double NowY, 
                    [System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicCollection Animation);

        /// <summary>
        /// Takes the same shape as DragAnimate, with the end point in place of the current point
        /// and no animation collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((System.Int16)(64)))]
        void DragStop(
                    [System.Runtime.InteropServices.InAttribute()] double StartX, 
                    [System.Runtime.InteropServices.InAttribute()] double StartY, 
                    [System.Runtime.InteropServices.InAttribute()] double EndX, 
                    [System.Runtime.InteropServices.InAttribute()] double EndY, 
                    [System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Passes a single bool; the native object decides what On changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((System.Int16)(64)))]
        void ShowHandles(
                    [System.Runtime.InteropServices.InAttribute()] bool On);

        /// <summary>
        /// Takes one point as two doubles, with no map info or transform.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((System.Int16)(64)))]
        void SetHandleTarget(
                    [System.Runtime.InteropServices.InAttribute()] double X, 
                    [System.Runtime.InteropServices.InAttribute()] double Y);
        
        /// <summary>
        /// ShapeX and ShapeY are doubles, while ScreenX and ScreenY are whole pixels.
        /// ScreenFromShape is the transform relating the two, passed by interface reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((System.Int16)(64)))]
        void AdviseHighlighter(
                    [System.Runtime.InteropServices.InAttribute()] double ShapeX, 
                    [System.Runtime.InteropServices.InAttribute()] double ShapeY, 
                    [System.Runtime.InteropServices.InAttribute()] int ScreenX, 
                    [System.Runtime.InteropServices.InAttribute()] int ScreenY, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);
        
        /// <summary>
        /// Takes no arguments, so any state set up by AdviseHighlighter is held on the native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((System.Int16)(64)))]
        void UnadviseHighlighter();
        
        /// <summary>
        /// Sets two bools in one call. Like the members below, it has no DispId attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetLockAndVisible(
                    [System.Runtime.InteropServices.InAttribute()] bool Lock, 
                    [System.Runtime.InteropServices.InAttribute()] bool Visible);
        
        /// <summary>
        /// SuspendEventDelivery and ResumeAndFireEvent take no arguments and return nothing;
        /// EventDeliverySuspended below is the only member declared here that reports on this
        /// state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        
        /// <summary>
        /// Only a getter is declared, so this interface can read the value but cannot set it. It is
        /// an int, not a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16789511)]
        int EventDeliverySuspended
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
