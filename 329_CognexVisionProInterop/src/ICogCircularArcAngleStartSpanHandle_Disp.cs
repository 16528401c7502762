/*
 * Declares a hidden, dispatchable COM-imported interface for an interactive graphic handle, whose
 * calls the runtime forwards to the COM object. Its members set how the handle looks in normal,
 * selected and dragged states, measure distance to a point, feed drag motion, attach a highlighter
 * and suspend or resume event delivery. C# interface inheritance does not put base members into a
 * COM vtable, so the base interface's members are declared again here. Their order defines the
 * slot layout and must not change.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using stdole;

    [SuppressUnmanagedCodeSecurity, ComImport, Guid("A5AEE8BA-33E6-40D9-875B-883777D3B4E3"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface ICogCircularArcAngleStartSpanHandle_Disp : ICogGraphicInteractiveHandle
    {
        /// <summary>
        /// The string crosses the COM boundary as a BSTR in both the getter and the setter.
        /// </summary>
        [DispId(0x1011009)]
        string SelectedSpaceName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x101100a)]
        bool Visible { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x101100b)]
        CogColorConstants Color { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x101100c)]
        CogGraphicLineStyleConstants LineStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x101100d)]
        int LineWidthInScreenPixels { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// FHidden only hides the member from type library browsers; it stays callable from managed
        /// code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([MarshalAs(UnmanagedType.Interface), In] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic MapGraphic([MarshalAs(UnmanagedType.Interface), In] ICogTransform2D Transform, [MarshalAs(UnmanagedType.Interface), In] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void Draw([MarshalAs(UnmanagedType.Interface), In] CogRenderContext RenderContext);
        /// <summary>
        /// Unlike the arc Copy methods, CopyFlags has no default here, so callers must pass it. The
        /// copy comes back as the general ICogGraphic interface and needs a cast before
        /// arc-specific members can be used.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
        [DispId(0x101100f)]
        bool Interactive { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x1011017)]
        string TipText { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(0x1011010)]
        bool Selected { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x1011011)]
        CogColorConstants SelectedColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x1011012)]
        CogGraphicLineStyleConstants SelectedLineStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x1011013)]
        int SelectedLineWidthInScreenPixels { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x1011014)]
        CogColorConstants DragColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x1011015)]
        CogGraphicLineStyleConstants DragLineStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x1011016)]
        int DragLineWidthInScreenPixels { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The cursor travels as an OLE IPictureDisp interface pointer, and ComAliasName keeps the
        /// stdole type name in the metadata for tools that read it.
        /// </summary>
        [ComAliasName("stdole.IPictureDisp"), DispId(0x1011018)]
        stdole.IPictureDisp MouseCursor { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] set; }
        [DispId(0x10110ae)]
        CogGraphicDOFConstants GraphicDOFEnableBase { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The point is given as two doubles and the COM object computes the single distance value
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        double DistanceFrom([In] double XLoc, [In] double YLoc);
        /// <summary>
        /// Each call carries both the drag's start point and its current point, so the managed
        /// caller keeps no drag offset between calls. PrimaryGraphic, MapInfo and the Animation
        /// collection are passed through to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [MarshalAs(UnmanagedType.Interface), In] CogGraphicMapInfo MapInfo, [MarshalAs(UnmanagedType.Interface), In] CogGraphicCollection Animation);
        /// <summary>
        /// Unlike DragAnimate, this takes an end point rather than a current point and no animation
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [MarshalAs(UnmanagedType.Interface), In] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void ShowHandles([In] bool On);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SetHandleTarget([In] double X, [In] double Y);
        /// <summary>
        /// Shape coordinates arrive as doubles and screen coordinates as ints, and ScreenFromShape
        /// supplies the transform between the two spaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [MarshalAs(UnmanagedType.Interface), In] ICogTransform2D ScreenFromShape);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void UnadviseHighlighter();
        /// <summary>
        /// Sets the lock and visibility states together in one COM call instead of two separate
        /// property writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLockAndVisible([In] bool Lock, [In] bool Visible);
        /// <summary>
        /// Takes no arguments and returns nothing, and the resulting state can be read back through
        /// EventDeliverySuspended.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        /// <summary>
        /// This property is read-only and typed as int rather than bool, so callers should compare
        /// it with zero rather than treat it as a boolean.
        /// </summary>
        [DispId(0x1003007)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
