/*
 * Declares a COM-imported interface for an interactive graphic handle, so managed code can read
 * and set its display, selection and drag styles and drive its drawing, hit-testing and dragging
 * through the native object. No member has a managed body: every accessor and method carries
 * InternalCall, so the runtime forwards each call to the COM object found through the Guid. No
 * InterfaceType is given, so the runtime treats the interface as dual. Declaration order therefore
 * fixes each member's vtable slot, and the DispId values fix its late-bound identity, so
 * reordering, inserting or renumbering members breaks calls into the native object.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using stdole;

    /// <summary>
    /// ComImport makes the runtime query the native object for exactly this Guid, so it must match
    /// the interface the native library exposes. SuppressUnmanagedCodeSecurity skips the
    /// code-access-security stack walk on each unmanaged call. FHidden keeps the type out of
    /// type-library browsers.
    /// </summary>
    [ComImport, Guid("665EA5A3-D2DE-11D3-972E-0060089571FC"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity]
    public interface ICogCoordAxesSkewHandle_Disp : ICogGraphicInteractiveHandle
    {
        /// <summary>
        /// BStr marshaling converts the managed string to and from a COM BSTR on every get and set,
        /// and the DispId is the number late-bound IDispatch callers use to reach this property.
        /// </summary>
        [DispId(16846857)]
        string SelectedSpaceName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        [DispId(16846858)]
        bool Visible { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(16846859)]
        CogColorConstants Color { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(16846860)]
        CogGraphicLineStyleConstants LineStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(16846861)]
        int LineWidthInScreenPixels { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// The hidden methods from here on carry no DispId attribute, so callers reach them only by
        /// their vtable position, which this declaration order decides.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        /// <summary>
        /// CopyFlags is marshaled as the enum's underlying integer, so its managed values must stay
        /// in step with the native enumeration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
        [DispId(16846863)]
        bool Interactive { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(16846871)]
        string TipText { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(16846864)]
        bool Selected { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(16846865)]
        CogColorConstants SelectedColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(16846866)]
        CogGraphicLineStyleConstants SelectedLineStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(16846867)]
        int SelectedLineWidthInScreenPixels { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(16846868)]
        CogColorConstants DragColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(16846869)]
        CogGraphicLineStyleConstants DragLineStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(16846870)]
        int DragLineWidthInScreenPixels { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// ComAliasName records that the type-library type is stdole.IPictureDisp, and the picture
        /// crosses as an interface pointer in both the getter and the setter.
        /// </summary>
        [DispId(16846872)]
        [ComAliasName("stdole.IPictureDisp")]
        IPictureDisp MouseCursor { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] set; }

        [DispId(16847022)]
        CogGraphicDOFConstants GraphicDOFEnableBase { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        double DistanceFrom([In] double XLoc, [In] double YLoc);
        /// <summary>
        /// Start and Now coordinates are plain doubles passed by value, as are Start and End in
        /// DragStop, while MapInfo and Animation cross as COM interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void ShowHandles([In] bool On);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SetHandleTarget([In] double X, [In] double Y);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void UnadviseHighlighter();
        /// <summary>
        /// Unlike the hidden methods above, this method and the next two have no TypeLibFunc flag,
        /// so they stay visible in type-library browsers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLockAndVisible([In] bool Lock, [In] bool Visible);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        /// <summary>
        /// Only a getter is declared, so this value can be read but not set through this interface,
        /// and it is typed as an int rather than a bool.
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
