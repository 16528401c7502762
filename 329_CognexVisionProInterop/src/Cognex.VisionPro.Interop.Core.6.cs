/*
 * Exposes a native COM graphic object to managed code as a class with no managed bodies and no
 * managed fields. Every member is an extern InternalCall that the runtime's COM interop layer
 * forwards to the native object, passing scalar arguments by value and transform, map-info,
 * render-context, stream and collection arguments as COM interface pointers. The members cover
 * drawing and geometry queries, interactive handle dragging and highlighting, change-event
 * control, and persistence through its own archive interface and the standard IPersistStream
 * contract. Several methods are declared twice or three times, once public and once per explicit
 * interface binding, so that each COM interface gets its own member.
 */
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// ComImport with this Guid means new CogEllipseSizeHandleClass() asks COM to create the object
    /// registered under that CLSID, and construction throws a COMException if nothing is
    /// registered. ClassInterfaceType.None generates no class interface, so COM clients see only
    /// the listed interfaces. The ComSourceInterfaces string names two event source interfaces,
    /// separated by NUL characters and ended by a double NUL. The runtime uses it to back the add
    /// and remove handlers of the two _Event interfaces with COM connection points.
    /// SuppressUnmanagedCodeSecurity skips the code-access-security stack walk on each native call.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("569D04C1-FD19-11D3-AFD7-00A0249F86A0")]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents\0\0")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class CogEllipseSizeHandleClass : global::Cognex.VisionPro.Interop.ICogGraphicInteractiveHandle, global::Cognex.VisionPro.Interop.CogEllipseSizeHandle, global::Cognex.VisionPro.Interop.ICogChangeEvent_Event, global::Cognex.VisionPro.Interop.ICogObject, global::Cognex.VisionPro.Interop.ICogPersistArchive, IPersistStream, IPersist, global::Cognex.VisionPro.Interop.ICogChangeEventConfiguration, global::Cognex.VisionPro.Interop.ICogGraphic, global::Cognex.VisionPro.Interop.ICogGraphicInteractive, global::Cognex.VisionPro.Interop.ICogGraphicParentChild, global::Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents_Event
    {
        /// <summary>
        /// The ICogGraphic comes back as an interface pointer wrapped in a runtime callable
        /// wrapper. No member here uses PreserveSig, so a failure HRESULT from any native call is
        /// rethrown as an exception rather than returned. This public virtual member answers for
        /// every listed interface that declares the same signature, except ICogGraphic and
        /// ICogGraphicInteractive, which are bound by the explicit members further down.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846883)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern global::Cognex.VisionPro.Interop.ICogGraphic MapGraphic([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogTransform2D Transform, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

        /// <summary>
        /// CopyFlags is passed as its underlying integer, so any value, including one that matches
        /// no named member, reaches native code unchanged. The copy is typed as ICogGraphic rather
        /// than this class, so a caller needs a cast to reach handle-specific members on it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846946)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Cognex.VisionPro.Interop.ICogGraphic CopyBase([global::System.Runtime.InteropServices.InAttribute()] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// X and Y cross as plain doubles with no managed range or NaN check. For example,
        /// SetHandleTarget(double.NaN, 5) is forwarded as is, and only the native object decides
        /// how to react.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16847023)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([global::System.Runtime.InteropServices.InAttribute()] double X, [global::System.Runtime.InteropServices.InAttribute()] double Y);

        /// <summary>
        /// The point is passed twice: as shape-space doubles and as integer screen coordinates,
        /// along with the ScreenFromShape transform. Nothing here checks that the two agree under
        /// that transform. ScreenX and ScreenY are 32-bit ints, so a fractional screen position
        /// must be rounded by the caller first.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846889)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([global::System.Runtime.InteropServices.InAttribute()] double ShapeX, [global::System.Runtime.InteropServices.InAttribute()] double ShapeY, [global::System.Runtime.InteropServices.InAttribute()] int ScreenX, [global::System.Runtime.InteropServices.InAttribute()] int ScreenY, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);

        /// <summary>
        /// Both flags go in one native call. The arguments are positional, Lock first and Visible
        /// second, so swapping them at a call site compiles without any warning.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16879839)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetLockAndVisible([global::System.Runtime.InteropServices.InAttribute()] bool Lock, [global::System.Runtime.InteropServices.InAttribute()] bool Visible);

        /// <summary>
        /// Calls made on a variable of the class type land here. Calls through an ICogGraphic or
        /// ICogGraphicInteractive reference go instead to the explicit Draw members below, because
        /// C# prefers an explicit implementation for its own interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846855)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogRenderContext RenderContext);

        /// <summary>
        /// The distance is the method's return value, because the runtime consumes the native
        /// HRESULT and turns a failure into an exception. The declaration fixes only the double
        /// type; units and sign come from the native implementation.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846929)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([global::System.Runtime.InteropServices.InAttribute()] double XLoc, [global::System.Runtime.InteropServices.InAttribute()] double YLoc);

        /// <summary>
        /// On is forwarded on every call, including repeated calls with the same value, since the
        /// class keeps no managed copy of the current setting.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846932)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([global::System.Runtime.InteropServices.InAttribute()] bool On);

        /// <summary>
        /// Whatever this acts on must be held by the native object, because no argument and no
        /// managed field carries anything from an earlier AdviseHighlighter call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846890)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();

        /// <summary>
        /// Reachable only through an ICogGraphic reference. If this explicit binding were removed,
        /// ICogGraphic calls would fall through to the public virtual MapGraphic instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern global::Cognex.VisionPro.Interop.ICogGraphic global::Cognex.VisionPro.Interop.ICogGraphic.MapGraphic([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogTransform2D Transform, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Bound to ICogGraphic's Draw, so code holding the object as ICogGraphic calls here.
        /// RenderContext is marshalled the same way as in the public Draw.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern void global::Cognex.VisionPro.Interop.ICogGraphic.Draw([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogRenderContext RenderContext);

        /// <summary>
        /// CopyBase for ICogGraphic references. CopyFlags again crosses as its underlying integer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern global::Cognex.VisionPro.Interop.ICogGraphic global::Cognex.VisionPro.Interop.ICogGraphic.CopyBase([global::System.Runtime.InteropServices.InAttribute()] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// The class now has three MapGraphic entries, and the static type of the reference picks
        /// one. For example, obj.MapGraphic(t, m) on a CogEllipseSizeHandleClass variable runs the
        /// public member, ((ICogGraphic)obj).MapGraphic(t, m) runs the ICogGraphic binding, and
        /// ((ICogGraphicInteractive)obj).MapGraphic(t, m) runs this one.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern global::Cognex.VisionPro.Interop.ICogGraphic global::Cognex.VisionPro.Interop.ICogGraphicInteractive.MapGraphic([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogTransform2D Transform, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Draw for ICogGraphicInteractive references, kept apart from the ICogGraphic binding so
        /// each interface has its own member.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern void global::Cognex.VisionPro.Interop.ICogGraphicInteractive.Draw([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogRenderContext RenderContext);

        /// <summary>
        /// CopyBase for ICogGraphicInteractive references, with the same integer passing of
        /// CopyFlags.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern global::Cognex.VisionPro.Interop.ICogGraphic global::Cognex.VisionPro.Interop.ICogGraphicInteractive.CopyBase([global::System.Runtime.InteropServices.InAttribute()] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// DistanceFrom, ShowHandles, SetHandleTarget, AdviseHighlighter, UnadviseHighlighter,
        /// DragAnimate and DragStop each have only this kind of ICogGraphicInteractive explicit
        /// binding alongside their public member.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern double global::Cognex.VisionPro.Interop.ICogGraphicInteractive.DistanceFrom([global::System.Runtime.InteropServices.InAttribute()] double XLoc, [global::System.Runtime.InteropServices.InAttribute()] double YLoc);

        /// <summary>
        /// ShowHandles for ICogGraphicInteractive references. It forwards the single bool just as
        /// the public member does.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern void global::Cognex.VisionPro.Interop.ICogGraphicInteractive.ShowHandles([global::System.Runtime.InteropServices.InAttribute()] bool On);

        /// <summary>
        /// SetHandleTarget for ICogGraphicInteractive references. X and Y pass through unchecked.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern void global::Cognex.VisionPro.Interop.ICogGraphicInteractive.SetHandleTarget([global::System.Runtime.InteropServices.InAttribute()] double X, [global::System.Runtime.InteropServices.InAttribute()] double Y);

        /// <summary>
        /// AdviseHighlighter for ICogGraphicInteractive references, with the same mix of double
        /// shape and int screen coordinates.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern void global::Cognex.VisionPro.Interop.ICogGraphicInteractive.AdviseHighlighter([global::System.Runtime.InteropServices.InAttribute()] double ShapeX, [global::System.Runtime.InteropServices.InAttribute()] double ShapeY, [global::System.Runtime.InteropServices.InAttribute()] int ScreenX, [global::System.Runtime.InteropServices.InAttribute()] int ScreenY, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);

        /// <summary>
        /// Parameterless UnadviseHighlighter binding for ICogGraphicInteractive references.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern void global::Cognex.VisionPro.Interop.ICogGraphicInteractive.UnadviseHighlighter();

        /// <summary>
        /// The transform for MapInfo returns as an interface pointer. This member has no explicit
        /// twin, so it serves every listed interface that declares it, whatever reference type the
        /// caller holds.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Cognex.VisionPro.Interop.ICogTransform2D GetParentFromChildTransform([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Returns the CogRectangle for MapInfo as an interface. ICogGraphic and
        /// ICogGraphicInteractive each get their own explicit binding just after this.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846853)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern global::Cognex.VisionPro.Interop.CogRectangle GraphicRectangle([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

        /// <summary>
        /// GraphicRectangle for ICogGraphic references.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern global::Cognex.VisionPro.Interop.CogRectangle global::Cognex.VisionPro.Interop.ICogGraphic.GraphicRectangle([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

        /// <summary>
        /// GraphicRectangle for ICogGraphicInteractive references.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern global::Cognex.VisionPro.Interop.CogRectangle global::Cognex.VisionPro.Interop.ICogGraphicInteractive.GraphicRectangle([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Takes the drag's start and current points as doubles, plus a PrimaryGraphic flag,
        /// MapInfo and an Animation collection passed as an interface pointer. For a drag from (10,
        /// 20) to (15, 20), the arguments are StartX 10, StartY 20, NowX 15 and NowY 20. The offset
        /// of 5 in X is left for native code to derive. The collection is passed as a reference to
        /// the caller's COM object, so any change the native side makes to it is visible to the
        /// caller afterwards.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846930)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([global::System.Runtime.InteropServices.InAttribute()] double StartX, [global::System.Runtime.InteropServices.InAttribute()] double StartY, [global::System.Runtime.InteropServices.InAttribute()] double NowX, [global::System.Runtime.InteropServices.InAttribute()] double NowY, [global::System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicCollection Animation);

        /// <summary>
        /// DragAnimate for ICogGraphicInteractive references, with the same seven arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern void global::Cognex.VisionPro.Interop.ICogGraphicInteractive.DragAnimate([global::System.Runtime.InteropServices.InAttribute()] double StartX, [global::System.Runtime.InteropServices.InAttribute()] double StartY, [global::System.Runtime.InteropServices.InAttribute()] double NowX, [global::System.Runtime.InteropServices.InAttribute()] double NowY, [global::System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicCollection Animation);

        /// <summary>
        /// Takes the final point as EndX and EndY and has no Animation argument, so no collection
        /// is handed over on this call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846931)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([global::System.Runtime.InteropServices.InAttribute()] double StartX, [global::System.Runtime.InteropServices.InAttribute()] double StartY, [global::System.Runtime.InteropServices.InAttribute()] double EndX, [global::System.Runtime.InteropServices.InAttribute()] double EndY, [global::System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

        /// <summary>
        /// DragStop for ICogGraphicInteractive references.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern void global::Cognex.VisionPro.Interop.ICogGraphicInteractive.DragStop([global::System.Runtime.InteropServices.InAttribute()] double StartX, [global::System.Runtime.InteropServices.InAttribute()] double StartY, [global::System.Runtime.InteropServices.InAttribute()] double EndX, [global::System.Runtime.InteropServices.InAttribute()] double EndY, [global::System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Takes no arguments. Any nesting or counting between this and ResumeAndFireEvent can only
        /// live in the native object, since the class keeps no fields.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        /// <summary>
        /// Also parameterless. Any change event it raises reaches managed subscribers through the
        /// ICogChangeEvent_Event handlers backed by the ComSourceInterfaces list.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();

        /// <summary>
        /// The marshaller converts the returned BSTR to a managed string and frees the native
        /// buffer. A null BSTR arrives as null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        /// <summary>
        /// Fills the out Guid. This public member serves every listed interface that declares
        /// GetClassID except IPersist, which has the explicit binding below.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out global::System.Guid pClassID);

        /// <summary>
        /// Under the IPersistStream contract, the object reads its saved state from pstm starting
        /// at the stream's current position.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);

        /// <summary>
        /// fClearDirty is an int carrying a COM BOOL, so any nonzero value means true. Under the
        /// IPersistStream contract, true asks the object to clear its dirty state after writing,
        /// and 0 leaves it as it was.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [global::System.Runtime.InteropServices.InAttribute()] int fClearDirty);

        /// <summary>
        /// Under the IPersistStream contract, the unsigned 64-bit value is an upper bound, in
        /// bytes, on what Save writes. A caller can use it to size a stream before saving.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// Reached only through an IPersist reference.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out global::System.Guid pClassID);

        /// <summary>
        /// The copy is typed as ICogObject, so a cast is needed before handle or graphic members
        /// can be used on it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Cognex.VisionPro.Interop.ICogObject Clone();

        /// <summary>
        /// ProgIDOrClassID crosses as a BSTR, and a null string passes a null BSTR. The result is a
        /// raw IUnknown wrapped as object, so the caller must cast it or bind late.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// UnmanagedType.Struct sends the value as a VARIANT: an int becomes VT_I4, a string
        /// becomes VT_BSTR and null becomes VT_EMPTY. Only this setter is declared here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Options is optional with a default of cogPersistOptionAll, so Persist(archive) from C#
        /// is compiled as Persist(archive, CogPersistOptionConstants.cogPersistOptionAll).
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogArchive Archive, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(global::Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll)] global::Cognex.VisionPro.Interop.CogPersistOptionConstants Options);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        /// <summary>
        /// Only one bool crosses. Nothing on the managed side enforces that PreLoad ran first.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([global::System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
    }
}
