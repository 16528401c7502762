/*
 * Declares the COM binding for a native circular-arc end-point handle under its own Guid. Its
 * members, types, marshaling and declaration order match the bend-handle interface, and its
 * hexadecimal DispIds equal that file's decimal ones. All bodies come from the runtime through
 * InternalCall, so declaration order is the slot layout for early-bound calls. A member moved in
 * one interface no longer lines up with its counterpart in the other.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using stdole;

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Dispinterface for CogCircularArcEndPointHandle.
    /// </summary>
    [TypeLibType(4112)]
    [Guid("C1602DFE-BB70-493F-B14D-D3F1C4EDD2FD")]
    [SuppressUnmanagedCodeSecurity]
    [ComImport]
    public interface ICogCircularArcEndPointHandle_Disp : ICogGraphicInteractiveHandle
    {
        /// <summary>
        /// Each property is written on one line, but the attributes match the bend-handle form:
        /// BSTR for strings, In on every setter parameter.
        /// </summary>
        [DispId(0x1011009)]
        string SelectedSpaceName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x101100A)]
        bool Visible { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x101100B)]
        CogColorConstants Color { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x101100C)]
        CogGraphicLineStyleConstants LineStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x101100D)]
        int LineWidthInScreenPixels { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The rectangle returns as an interface pointer wrapped as CogRectangle. MapInfo is passed
        /// in only, as an interface pointer.
        /// </summary>
        [TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        /// <summary>
        /// MapGraphic takes a transform and map information and returns the result typed only as
        /// the base ICogGraphic interface.
        /// </summary>
        [TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        /// <summary>
        /// CopyBase lacks the TypeLibFunc attribute its neighbours carry. Its flags enum is passed
        /// by value as an integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
        [DispId(0x101100F)]
        bool Interactive { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x1011017)]
        string TipText { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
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
        [DispId(0x1011018)]
        [ComAliasName("stdole.IPictureDisp")]
        stdole.IPictureDisp MouseCursor { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] set; }
        /// <summary>
        /// Its DispId 0x10110AE sits apart from the 0x1011009 to 0x1011018 run used by the earlier
        /// properties.
        /// </summary>
        [DispId(0x10110AE)]
        CogGraphicDOFConstants GraphicDOFEnableBase { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The method returns its double directly. A failing HRESULT becomes an exception instead
        /// of a result.
        /// </summary>
        [TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceFrom([In] double XLoc, [In] double YLoc);
        /// <summary>
        /// DragAnimate takes start and current points plus a graphic collection for animation.
        /// DragStop, next, takes start and end points and no collection. Both take PrimaryGraphic
        /// and MapInfo.
        /// </summary>
        [TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall)]
        void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        [TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall)]
        void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall)]
        void ShowHandles([In] bool On);
        [TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall)]
        void SetHandleTarget([In] double X, [In] double Y);
        /// <summary>
        /// The shape point comes as doubles and the screen point as ints, with ScreenFromShape
        /// passed as an interface pointer. UnadviseHighlighter takes no arguments.
        /// </summary>
        [TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall)]
        void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        [TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall)]
        void UnadviseHighlighter();
        /// <summary>
        /// Like the two declarations after it, this method has no DispId, so only its slot position
        /// binds it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLockAndVisible([In] bool Lock, [In] bool Visible);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        /// <summary>
        /// This property is get-only and int-typed. Its DispId 0x1003007 lies outside the 0x1011xxx
        /// block.
        /// </summary>
        [DispId(0x1003007)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
