/*
 * Declares the managed COM-import class for the coordinate-axes rotate handle. It shares the
 * interactive-handle, change-event and event-configuration interfaces with the composite-shape
 * handle classes and uses identical dispatch IDs. No method has a managed body: InternalCall
 * routes each one to the COM object created for this class. Interface-typed values are marshaled
 * as COM interface pointers, so the objects passed and returned live on the COM side.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// Creating an instance activates the coclass with this GUID. ICogChangeEvent is declared as
    /// its outgoing event interface, and SuppressUnmanagedCodeSecurity drops the per-call security
    /// stack walk.
    /// </summary>
    [Guid("5DCC9FB8-D37F-11D3-972E-0060089571FC")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity()]
    public class CogCoordAxesRotateHandleClass : ICogGraphicInteractiveHandle, CogCoordAxesRotateHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        /// <summary>
        /// GraphicRectangle takes map info and returns a CogRectangle interface reference from the
        /// COM object.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846853)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [return: MarshalAs(UnmanagedType.Interface)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846883)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogGraphic MapGraphic([In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [DispId(16846855)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Draw([In()] [MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

        /// <summary>
        /// CopyBase takes CogCopyShapeConstants flags and, unlike the hidden members, is listed in
        /// the type library.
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
        /// The drag pair differs in its arguments: this one takes the current point and an
        /// Animation collection, while DragStop takes the end point and no collection.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846930)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DragAnimate([In()] double StartX, [In()] double StartY, [In()] double NowX, [In()] double NowY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846931)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [DispId(16846932)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowHandles([In()] bool On);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16847023)]
        public virtual extern void SetHandleTarget([In()] double X, [In()] double Y);

        /// <summary>
        /// Shape-space coordinates arrive as doubles and screen coordinates as ints, with
        /// ScreenFromShape as the transform between those spaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846889)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([In()] double ShapeX, [In()] double ShapeY, [In()] int ScreenX, [In()] int ScreenY, [In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846890)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnadviseHighlighter();

        /// <summary>
        /// Both flags are passed in a single call, and the method carries no FHidden flag.
        /// </summary>
        [DispId(16879839)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetLockAndVisible([In()] bool Lock, [In()] bool Visible);

        /// <summary>
        /// Unlike every member above, these two have no DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
