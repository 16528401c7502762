/*
 * Declares a managed wrapper for a COM coclass, found by its GUID, that exposes a composite-shape
 * handle through the interactive-handle, change-event and event-configuration interfaces. Every
 * method is extern with InternalCall, so the runtime forwards each call to the underlying COM
 * object and no logic runs in managed code. Interface-typed parameters and return values are
 * marshaled as COM interface pointers. The DispId values bind each member to a dispatch ID for
 * late-bound IDispatch callers.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// ComImport makes new on this class create the COM object from the Guid's CLSID.
    /// ComSourceInterfaces names ICogChangeEvent as the outgoing event interface, as a
    /// null-separated, double-null-ended list. SuppressUnmanagedCodeSecurity skips the code-access
    /// security stack walk on each transition to unmanaged code.
    /// </summary>
    [ComImport]
    [Guid("B805FDAA-EDFC-4C0D-9F48-31D597441CB2")]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity()]
    public class CogCompositeShapeHandleClass : ICogGraphicInteractiveHandle, CogCompositeShapeHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        /// <summary>
        /// FHidden only hides the member from type-library browsers; C# callers can still call it.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846853)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846883)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846855)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Draw([In()] [MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

        /// <summary>
        /// CopyBase is not flagged FHidden; the only other members without that flag are
        /// SetLockAndVisible and the two event-configuration methods at the end.
        /// </summary>
        [DispId(16846946)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([In()] CogCopyShapeConstants CopyFlags);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846929)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double DistanceFrom([In()] double XLoc, [In()] double YLoc);

        /// <summary>
        /// DragAnimate takes the start point, the current pointer point and an Animation
        /// collection, while DragStop below takes the start and end points and no collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846930)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([In()] double StartX, [In()] double StartY, [In()] double NowX, [In()] double NowY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846931)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DragStop([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846932)]
        public virtual extern void ShowHandles([In()] bool On);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16847023)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetHandleTarget([In()] double X, [In()] double Y);

        /// <summary>
        /// AdviseHighlighter mixes double shape coordinates with int screen coordinates and also
        /// takes a ScreenFromShape transform; UnadviseHighlighter takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846889)]
        public virtual extern void AdviseHighlighter([In()] double ShapeX, [In()] double ShapeY, [In()] int ScreenX, [In()] int ScreenY, [In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846890)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnadviseHighlighter();

        [DispId(16879839)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetLockAndVisible([In()] bool Lock, [In()] bool Visible);

        /// <summary>
        /// These two carry no DispId, unlike every member above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
