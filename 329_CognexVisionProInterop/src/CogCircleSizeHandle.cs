/*
 * Wraps a native COM handle object used by interactive graphics, with the same extern InternalCall
 * pattern as the circle class. Each call is forwarded to the native object, which holds all state.
 * Members cover hit testing, drawing, drag animation and stop, and highlighter advise and
 * unadvise, plus an enum of named integer state identifiers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Unlike the circle class, the event source list here holds only ICogChangeEvent, terminated
    /// by a double \0. So ICogChangeEvent_Event is the only .NET event interface the runtime wires
    /// to this object.
    /// </summary>
    [ComImport]
    [Guid("00904E72-EB0A-11D3-AE21-0060082EB7E8")]
    [SuppressUnmanagedCodeSecurity]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public class CogCircleSizeHandleClass : ICogGraphicInteractiveHandle, CogCircleSizeHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        /// <summary>
        /// Most members here carry an explicit DispId, which IDispatch callers use for late-bound
        /// calls. FHidden hides the member from type-library browsers but does not block calls from
        /// C#.
        /// </summary>
        [DispId(16846853)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern CogRectangle GraphicRectangle([In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [DispId(16846883)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogGraphic MapGraphic([In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [DispId(16846855)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([In] [MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846946)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846929)]
        public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);

        /// <summary>
        /// Start and Now are the drag's anchor and current position. The caller-owned Animation
        /// collection is passed in by reference on each call.
        /// </summary>
        [DispId(16846930)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

        /// <summary>
        /// DragStop takes end coordinates instead of the current position and has no Animation
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846931)]
        public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846932)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowHandles([In] bool On);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16847023)]
        public virtual extern void SetHandleTarget([In] double X, [In] double Y);

        [DispId(16846889)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846890)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();

        /// <summary>
        /// Both flags travel in one call, each marshaled as a VARIANT_BOOL by default.
        /// </summary>
        [DispId(16879839)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLockAndVisible([In] bool Lock, [In] bool Visible);

        /// <summary>
        /// These two members have no DispId and are bound only through the class's interface
        /// layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }

    /// <summary>
    /// Each member is a plain int constant. The values are not bit flags, so compare them for
    /// equality instead of combining them.
    /// </summary>
    public enum CogCircleStateIDs
    {
        cogCircle_Interactive = 16846863,
        cogCircle_TipText = 16846871,
        cogCircle_SelectedSpaceName = 16846857,
        cogCircle_Visible = 16846858,
        cogCircle_Color = 16846859,
        cogCircle_LineStyle = 16846860,
        cogCircle_LineWidthInScreenPixels = 16846861,
        cogCircle_GraphicDOFEnable = 16846875,
        cogCircle_CenterX = 16879778,
        cogCircle_CenterY = 16879779,
        cogCircle_Radius = 16879780,
        cogCircle_Area = 16879965,
        cogCircle_Perimeter = 16879966
    }
}
