/*
 * Wraps the COM class for a single interactive handle, a graphic whose methods are all extern
 * calls forwarded to COM. The hidden members cover the drawing and hit-testing cycle: getting its
 * rectangle, mapping and drawing it, measuring distance from a point, animating and ending a drag,
 * showing handles, setting a handle target, and attaching or detaching a highlighter. Only
 * CopyBase and SetLockAndVisible are left visible in the type library. Unlike the collection
 * class, it has no creatable flag and no event source.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("530AD203-BF03-471E-9093-D4D93F1E4E17")]
    [SuppressUnmanagedCodeSecurity]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    public class CogGraphicInteractiveHandleClass : ICogGraphicInteractiveHandle, CogGraphicInteractiveHandle
    {
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x1011005)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011023)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011007)]
        public virtual extern void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        /// <summary>
        /// CopyFlags selects what the copy includes; the result comes back typed as the base
        /// ICogGraphic.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011062)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x1011051), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);
        /// <summary>
        /// DragAnimate and DragStop both receive the drag start point alongside the current or end
        /// point, plus the PrimaryGraphic flag and map info; only DragAnimate also gets an
        /// Animation collection to pass to the COM object.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x1011052), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011053), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011054), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([In] bool On);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall), DispId(0x10110af)]
        public virtual extern void SetHandleTarget([In] double X, [In] double Y);
        /// <summary>
        /// ShapeX and ShapeY are doubles in shape space while ScreenX and ScreenY are integer
        /// screen positions, with ScreenFromShape the transform between the two;
        /// UnadviseHighlighter below takes no arguments.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x1011029), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x101102a)]
        public virtual extern void UnadviseHighlighter();
        /// <summary>
        /// One call carries both flags, so the lock and visibility values reach the COM object
        /// together in a single call.
        /// </summary>
        [DispId(0x10190df), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLockAndVisible([In] bool Lock, [In] bool Visible);
    }
}
