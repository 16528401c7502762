/*
 * Wraps a second native COM handle object, created from its own CLSID, behind a narrower contract
 * than CogEllipseSizeHandleClass. It implements four interfaces and offers the graphic and
 * interactive handle members plus change-event control, with no persistence, cloning or explicit
 * interface bindings. Every member is an extern InternalCall forwarded by the runtime to the
 * native object, and a failure HRESULT returns as an exception. With no explicit bindings, each
 * public method answers for every listed interface that declares it, whatever reference type the
 * caller holds.
 */
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// new CogEllipticalAnnulusSectionBendHandleClass() asks COM to create the object registered
    /// under the Guid below, and throws if none is registered. The ComSourceInterfaces string names
    /// one event interface, ended by a double NUL, and it backs the ICogChangeEvent_Event handlers.
    /// ClassInterfaceType.None generates no class interface, so COM clients see only the four
    /// listed interfaces.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("2E9FD6A5-3F2A-4C28-90D7-7F6129EEF2EA")]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public class CogEllipticalAnnulusSectionBendHandleClass : global::Cognex.VisionPro.Interop.ICogGraphicInteractiveHandle, global::Cognex.VisionPro.Interop.CogEllipticalAnnulusSectionBendHandle, global::Cognex.VisionPro.Interop.ICogChangeEvent_Event, global::Cognex.VisionPro.Interop.ICogChangeEventConfiguration
    {
        /// <summary>
        /// Carries the same DispId and signature as MapGraphic on CogEllipseSizeHandleClass, so a
        /// late-bound caller can use one dispatch id on either handle. The result is typed as
        /// ICogGraphic, not as this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846883)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern global::Cognex.VisionPro.Interop.ICogGraphic MapGraphic([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogTransform2D Transform, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

        /// <summary>
        /// CopyFlags is sent as its underlying integer, unchecked. The copy comes back as
        /// ICogGraphic and needs a cast to reach handle members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846946)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Cognex.VisionPro.Interop.ICogGraphic CopyBase([global::System.Runtime.InteropServices.InAttribute()] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// Both doubles pass through unchanged. For example, SetHandleTarget(12.5, -3) sends 12.5
        /// and -3.0 with no range or NaN check on the managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16847023)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([global::System.Runtime.InteropServices.InAttribute()] double X, [global::System.Runtime.InteropServices.InAttribute()] double Y);

        /// <summary>
        /// The shape-space point is doubles and the screen point is ints, so a caller must round
        /// screen positions before the call. Nothing here checks the two points against
        /// ScreenFromShape.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846889)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([global::System.Runtime.InteropServices.InAttribute()] double ShapeX, [global::System.Runtime.InteropServices.InAttribute()] double ShapeY, [global::System.Runtime.InteropServices.InAttribute()] int ScreenX, [global::System.Runtime.InteropServices.InAttribute()] int ScreenY, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);

        /// <summary>
        /// One call sets both flags. Lock comes first and Visible second, and swapping them still
        /// compiles.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16879839)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetLockAndVisible([global::System.Runtime.InteropServices.InAttribute()] bool Lock, [global::System.Runtime.InteropServices.InAttribute()] bool Visible);

        /// <summary>
        /// RenderContext passes as an interface pointer. This single Draw serves every listed
        /// interface declaring it, since there is no explicit binding.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846855)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogRenderContext RenderContext);

        /// <summary>
        /// The distance comes back as the return value while the runtime handles the HRESULT. Units
        /// and sign are fixed only by the native implementation.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846929)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([global::System.Runtime.InteropServices.InAttribute()] double XLoc, [global::System.Runtime.InteropServices.InAttribute()] double YLoc);

        /// <summary>
        /// The bool is forwarded on every call, including repeats, because no managed field records
        /// the current setting.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846932)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([global::System.Runtime.InteropServices.InAttribute()] bool On);

        /// <summary>
        /// Has no arguments, so anything it acts on is held by the native object rather than passed
        /// back from AdviseHighlighter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846890)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();

        /// <summary>
        /// The CogRectangle for MapInfo returns as an interface. It uses the same DispId as
        /// GraphicRectangle on CogEllipseSizeHandleClass.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846853)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern global::Cognex.VisionPro.Interop.CogRectangle GraphicRectangle([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Takes the start and current drag points, the PrimaryGraphic flag, MapInfo and the
        /// caller's Animation collection object. For a drag from (0, 0) to (4, 3), the arguments
        /// are StartX 0, StartY 0, NowX 4 and NowY 3.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846930)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([global::System.Runtime.InteropServices.InAttribute()] double StartX, [global::System.Runtime.InteropServices.InAttribute()] double StartY, [global::System.Runtime.InteropServices.InAttribute()] double NowX, [global::System.Runtime.InteropServices.InAttribute()] double NowY, [global::System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicCollection Animation);

        /// <summary>
        /// Ends with EndX and EndY in place of the current point and takes no Animation collection.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute((int)16846931)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([global::System.Runtime.InteropServices.InAttribute()] double StartX, [global::System.Runtime.InteropServices.InAttribute()] double StartY, [global::System.Runtime.InteropServices.InAttribute()] double EndX, [global::System.Runtime.InteropServices.InAttribute()] double EndY, [global::System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Parameterless. Any suspension state lives in the native object, since this class has no
        /// fields.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        /// <summary>
        /// Any change event it raises arrives through the ICogChangeEvent_Event handlers that the
        /// ComSourceInterfaces list backs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
