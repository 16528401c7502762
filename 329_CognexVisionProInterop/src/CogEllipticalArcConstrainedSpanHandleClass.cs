/*
 * Declares the managed wrapper for a COM handle class that has the interactive-graphic members, a
 * combined lock-and-visible setter, and change-event control. Every member is an extern
 * InternalCall that the runtime forwards to the COM object with the marshaling its attributes
 * specify. All state lives in that object, and no managed code enforces a call order. Each method
 * appears once, so a single declaration answers for every listed interface with that signature.
 */
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// TypeLibType is FHidden only, without FCanCreate, and ComSourceInterfaces names the single
    /// event interface ICogChangeEvent in a NUL-separated, double-NUL-terminated list. The Guid is
    /// the CLSID the runtime uses for this COM class. ClassInterfaceType.None means members are
    /// reached only through the listed interfaces or these declarations.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.Guid("DA6845C9-FFE4-4284-A482-C7549522E6BB")]
    public class @CogEllipticalArcConstrainedSpanHandleClass : ICogGraphicInteractiveHandle, CogEllipticalArcConstrainedSpanHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        /// <summary>
        /// Unlike the arc wrapper, every graphic member here carries its own DispId, which
        /// late-bound callers use to reach it. MapInfo is passed as an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846853)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.CogRectangle GraphicRectangle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        /// <summary>
        /// Transform and MapInfo are both required interface pointers, and the result returns as
        /// ICogGraphic.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846883)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogGraphic MapGraphic([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        /// <summary>
        /// Takes a required CogRenderContext, and the COM object does all the drawing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846855)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRenderContext RenderContext);
        /// <summary>
        /// The only graphic member here without FHidden. CopyFlags has no default and must always
        /// be passed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846946)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogGraphic CopyBase([System.Runtime.InteropServices.In] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// Returns the distance the COM object computes from the given point.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846929)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([System.Runtime.InteropServices.In] double XLoc, [System.Runtime.InteropServices.In] double YLoc);
        /// <summary>
        /// The parameter list matches the arc's DragAnimate: start and current points, a
        /// PrimaryGraphic flag, MapInfo and an Animation collection.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846930)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double NowX, [System.Runtime.InteropServices.In] double NowY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicCollection Animation);
        /// <summary>
        /// Takes the same inputs as DragAnimate except that the final point is EndX and EndY and
        /// there is no Animation collection.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846931)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double EndX, [System.Runtime.InteropServices.In] double EndY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        /// <summary>
        /// Passes one required bool to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846932)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([System.Runtime.InteropServices.In] bool On);
        /// <summary>
        /// Has a DispId outside the range of its neighbours, so late-bound calls must use this
        /// exact number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16847023)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y);
        /// <summary>
        /// Takes shape-space doubles, integer screen coordinates and the ScreenFromShape transform
        /// between the two.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846889)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([System.Runtime.InteropServices.In] double ShapeX, [System.Runtime.InteropServices.In] double ShapeY, [System.Runtime.InteropServices.In] int ScreenX, [System.Runtime.InteropServices.In] int ScreenY, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);
        /// <summary>
        /// Takes no arguments. Nothing on the managed side requires AdviseHighlighter to have been
        /// called first.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846890)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();
        /// <summary>
        /// Both bools are required, so lock and visibility are always sent together in one call. To
        /// change only one of them, the caller must pass the current value of the other.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16879839)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetLockAndVisible([System.Runtime.InteropServices.In] bool Lock, [System.Runtime.InteropServices.In] bool Visible);
        /// <summary>
        /// Forwarded directly, with no managed count or flag tracking the suspension.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();
        /// <summary>
        /// Forwarded directly. Whether and when an event fires is decided by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();
    }
}
