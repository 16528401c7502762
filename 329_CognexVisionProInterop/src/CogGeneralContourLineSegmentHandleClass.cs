/*
 * Wraps a hidden COM class that acts as an interactive graphic handle for a contour line segment,
 * and forwards every member to the native object. The drawing and geometry members take a render
 * context, a CogGraphicMapInfo or a transform. The drag members take the drag origin together with
 * the current or final point. The class also serves as a source of change events through
 * ICogChangeEvent, and ICogChangeEventConfiguration adds a pair of members for suspending event
 * delivery and resuming it.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComSourceInterfaces takes event interface names separated by null characters and ended by
    /// two nulls. Here it lists a single source interface, which works with ICogChangeEvent_Event
    /// so managed handlers can subscribe to its events.
    /// </summary>
    [ComImport, ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\x0\x0"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden), Guid("C99F281B-C6A6-4A04-B707-40B7AE7DA33E"), SuppressUnmanagedCodeSecurity]
    public class CogGeneralContourLineSegmentHandleClass : ICogGraphicInteractiveHandle, CogGeneralContourLineSegmentHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        /// <summary>
        /// FHidden keeps this and the other flagged members out of type-library browsers. The
        /// rectangle is computed by the native object from the given map info.
        /// </summary>
        [DispId(0x1011005), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [DispId(0x1011023), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x1011007), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Draw([In][MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        [DispId(0x1011062), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x1011051), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);
        /// <summary>
        /// DragAnimate receives a collection to animate into and a PrimaryGraphic flag. DragStop
        /// gets the same coordinates without the collection.
        /// </summary>
        [DispId(0x1011052), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        [DispId(0x1011053), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x1011054), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowHandles([In] bool On);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x10110af), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetHandleTarget([In] double X, [In] double Y);
        /// <summary>
        /// The same point is given both in shape coordinates and in integer screen coordinates,
        /// together with the ScreenFromShape transform that relates them.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x1011029), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x101102a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnadviseHighlighter();
        [DispId(0x10190df), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLockAndVisible([In] bool Lock, [In] bool Visible);
        /// <summary>
        /// These two members carry no DispId. They implement ICogChangeEventConfiguration and are
        /// reached through that interface's vtable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
