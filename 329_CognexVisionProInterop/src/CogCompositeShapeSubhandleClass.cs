/*
 * Declares a COM-import wrapper for a composite-shape subhandle with the same member set as the
 * composite-shape handle wrapper, and the same dispatch ID on each member. Each method is an
 * InternalCall extern, so calls go straight to the COM object behind the class and its behaviour
 * lives there. Interface arguments and results cross the boundary as COM interface pointers, and
 * plain doubles, ints and bools pass as in-only values.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// The Guid here is the CLSID that new uses to activate the COM object. The attributes are in a
    /// different order from the handle wrapper, which has no effect in C#. ICogChangeEvent is the
    /// event source interface, and unmanaged calls skip the security stack walk.
    /// </summary>
    [Guid("4D34851A-1801-490C-8521-02534584A9DF")]
    [ComImport()]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [SuppressUnmanagedCodeSecurity()]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CogCompositeShapeSubhandleClass : ICogGraphicInteractiveHandle, CogCompositeShapeSubhandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846853)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// MapGraphic takes a transform and map info and returns a new ICogGraphic reference from
        /// the COM object.
        /// </summary>
        [DispId(16846883)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern ICogGraphic MapGraphic([In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [DispId(16846855)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([In()] [MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

        /// <summary>
        /// Not hidden in the type library, unlike the rendering and drag members around it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846946)]
        public virtual extern ICogGraphic CopyBase([In()] CogCopyShapeConstants CopyFlags);

        [DispId(16846929)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double DistanceFrom([In()] double XLoc, [In()] double YLoc);

        /// <summary>
        /// Drag calls take start coordinates together with the current or final coordinates. A
        /// PrimaryGraphic flag and map info go with both, and only the animate call also receives
        /// an Animation collection.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846930)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DragAnimate([In()] double StartX, [In()] double StartY, [In()] double NowX, [In()] double NowY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846931)]
        public virtual extern void DragStop([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [DispId(16846932)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([In()] bool On);

        [DispId(16847023)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([In()] double X, [In()] double Y);

        /// <summary>
        /// AdviseHighlighter takes a point in shape space and its screen position as ints, plus the
        /// ScreenFromShape transform; UnadviseHighlighter needs nothing.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846889)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AdviseHighlighter([In()] double ShapeX, [In()] double ShapeY, [In()] int ScreenX, [In()] int ScreenY, [In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846890)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnadviseHighlighter();

        /// <summary>
        /// Lock and visibility are passed together in one call; the member is visible in the type
        /// library.
        /// </summary>
        [DispId(16879839)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetLockAndVisible([In()] bool Lock, [In()] bool Visible);

        /// <summary>
        /// Neither event-configuration method has a DispId attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
