/*
 * Declares a COM-imported interface that managed code uses to call a native graphic object through
 * its runtime callable wrapper; nothing here is implemented in .NET. The members cover display
 * styling, selection and drag styling, drawing and mapping, hit distance, drag handling and event
 * suspension. Declaration order fixes the vtable slots for early-bound calls, and the DispId
 * values fix the IDs for late-bound calls, so both must match the registered type library.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComImport with this Guid binds the interface to the native IID. Because no InterfaceType
    /// attribute is given, it defaults to a dual interface. SuppressUnmanagedCodeSecurity skips the
    /// unmanaged-code permission stack walk on every call.
    /// </summary>
    [ComImport, Guid("FF6FB18D-EB0A-11D3-AE21-0060082EB7E8"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden), SuppressUnmanagedCodeSecurity]
    public interface ICogCircleSizeHandle_Disp : ICogGraphicInteractiveHandle
    {
        [DispId(0x1011009)]
        string SelectedSpaceName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x101100A)]
        bool Visible { get; [param: In] set; }
        [DispId(0x101100B)]
        CogColorConstants Color { get; [param: In] set; }
        [DispId(0x101100C)]
        CogGraphicLineStyleConstants LineStyle { get; [param: In] set; }
        [DispId(0x101100D)]
        int LineWidthInScreenPixels { get; [param: In] set; }
        /// <summary>
        /// FHidden only hides a method from type browsers; it can still be called.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
        [DispId(0x101100F)]
        bool Interactive { get; [param: In] set; }
        /// <summary>
        /// DispIds need not follow declaration order. TipText's ID is higher than the ones that
        /// follow it, and changing either the position or the ID breaks a different binding path.
        /// </summary>
        [DispId(0x1011017)]
        string TipText { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x1011010)]
        bool Selected { get; [param: In] set; }
        [DispId(0x1011011)]
        CogColorConstants SelectedColor { get; [param: In] set; }
        [DispId(0x1011012)]
        CogGraphicLineStyleConstants SelectedLineStyle { get; [param: In] set; }
        [DispId(0x1011013)]
        int SelectedLineWidthInScreenPixels { get; [param: In] set; }
        [DispId(0x1011014)]
        CogColorConstants DragColor { get; [param: In] set; }
        [DispId(0x1011015)]
        CogGraphicLineStyleConstants DragLineStyle { get; [param: In] set; }
        [DispId(0x1011016)]
        int DragLineWidthInScreenPixels { get; [param: In] set; }
        /// <summary>
        /// ComAliasName keeps the stdole.IPictureDisp alias in exported type information. The
        /// picture is passed as a COM interface pointer.
        /// </summary>
        [ComAliasName("stdole.IPictureDisp"), DispId(0x1011018)]
        stdole.IPictureDisp MouseCursor { [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] get; [param: In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] set; }
        [DispId(0x10110AE)]
        CogGraphicDOFConstants GraphicDOFEnableBase { get; [param: In] set; }
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        double DistanceFrom([In] double XLoc, [In] double YLoc);
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void ShowHandles([In] bool On);
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SetHandleTarget([In] double X, [In] double Y);
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void UnadviseHighlighter();
        void SetLockAndVisible([In] bool Lock, [In] bool Visible);
        void SuspendEventDelivery();
        void ResumeAndFireEvent();
        /// <summary>
        /// This property has no setter in this interface and is returned as an int.
        /// </summary>
        [DispId(0x1003007)]
        int EventDeliverySuspended { get; }
    }
}
