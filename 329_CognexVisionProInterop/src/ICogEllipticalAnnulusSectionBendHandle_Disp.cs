/*
 * Declares a hidden, dispatch-only COM interface for an interactive graphic handle. It covers
 * display settings for the normal, selected and drag states, tip text and cursor, along with
 * drawing and mapping hooks, drag callbacks, highlighter calls and event-delivery control. The
 * type library flags include FDispatchable but not FDual, so calls are late-bound through
 * IDispatch, using the DispId values where they are given. No member has a managed body: the
 * runtime-callable wrapper forwards each one to the COM object, and SuppressUnmanagedCodeSecurity
 * skips the code access security stack walk on those calls.
 */
namespace Cognex.VisionPro.Interop
{
    using stdole;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)), ComImport, Guid("D160295A-3F2A-4C28-90D7-7F6129EEF2EA"), SuppressUnmanagedCodeSecurity]
    public interface ICogEllipticalAnnulusSectionBendHandle_Disp : ICogGraphicInteractiveHandle
    {
        /// <summary>
        /// The string crosses the COM boundary as a BSTR in both directions, so the marshaler
        /// converts it between a managed string and a native BSTR on every get and set.
        /// </summary>
        [DispId(0x1011009)]
        string SelectedSpaceName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x101100a)]
        bool Visible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x101100b)]
        CogColorConstants Color { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x101100c)]
        CogGraphicLineStyleConstants LineStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x101100d)]
        int LineWidthInScreenPixels { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// FHidden only hides the member in type library browsers; it can still be called. The
        /// MapInfo argument and the returned rectangle both travel as interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        /// <summary>
        /// The caller receives the result as an ICogGraphic interface pointer wrapped by the
        /// runtime, not as a managed copy.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        /// <summary>
        /// Unlike the copying methods of ICogEllipticalAnnulusSection, CopyBase gives CopyFlags no
        /// default, so callers must always pass it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
        [DispId(0x101100f)]
        bool Interactive { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// Marshaled as a BSTR, the same way as SelectedSpaceName.
        /// </summary>
        [DispId(0x1011017)]
        string TipText { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x1011010)]
        bool Selected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// The Selected properties mirror Color, LineStyle and LineWidthInScreenPixels, with the
        /// same types, as separate settings.
        /// </summary>
        [DispId(0x1011011)]
        CogColorConstants SelectedColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x1011012)]
        CogGraphicLineStyleConstants SelectedLineStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x1011013)]
        int SelectedLineWidthInScreenPixels { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// The Drag properties form a third parallel set with the same three types.
        /// </summary>
        [DispId(0x1011014)]
        CogColorConstants DragColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x1011015)]
        CogGraphicLineStyleConstants DragLineStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x1011016)]
        int DragLineWidthInScreenPixels { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// The cursor is an OLE picture passed as an IPictureDisp interface pointer from stdole.
        /// ComAliasName records the type-library name for that type.
        /// </summary>
        [DispId(0x1011018), ComAliasName("stdole.IPictureDisp")]
        IPictureDisp MouseCursor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] set; }
        /// <summary>
        /// The enum crosses COM as its underlying integer value.
        /// </summary>
        [DispId(0x10110ae)]
        CogGraphicDOFConstants GraphicDOFEnableBase { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// Takes a point as two doubles and returns one double computed by the COM object.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double DistanceFrom([In] double XLoc, [In] double YLoc);
        /// <summary>
        /// Receives the drag start and current positions, a PrimaryGraphic flag, map info and a
        /// graphic collection; the last two are passed as interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        /// <summary>
        /// Has the same shape as DragAnimate, except that it takes the end position in place of the
        /// current one and no collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void ShowHandles([In] bool On);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetHandleTarget([In] double X, [In] double Y);
        /// <summary>
        /// Shape coordinates are doubles and screen coordinates are ints, and the shape-to-screen
        /// transform is passed along with both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void UnadviseHighlighter();
        /// <summary>
        /// Sets both flags in a single COM call rather than through two separate property sets.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetLockAndVisible([In] bool Lock, [In] bool Visible);
        /// <summary>
        /// SuspendEventDelivery and ResumeAndFireEvent take no arguments and return nothing. The
        /// suspension state can be read only through EventDeliverySuspended.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResumeAndFireEvent();
        /// <summary>
        /// Get-only and typed int rather than bool, so this interface can read the value but offers
        /// no setter for it.
        /// </summary>
        [DispId(0x1003007)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
}
