/*
 * Wraps a COM coclass, picked by its Guid, as a .NET class with no managed bodies. The runtime
 * sends each extern method to the matching member of the COM object's interfaces, so all state
 * lives in the COM object and none in this class. The members cover the interactive-handle
 * graphics contract: bounds, mapping through a transform, drawing, copying, hit distance, drag
 * feedback and completion, and highlighting. They also cover lock and visibility. The object
 * raises ICogChangeEvent notifications through ICogChangeEvent_Event, and
 * ICogChangeEventConfiguration adds calls to hold and release event delivery.
 */
using Cognex.VisionPro.Interop;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// The Guid selects the COM class that is created when this type is instantiated.
	/// ClassInterfaceType.None hides any generated class interface, so COM sees only the listed
	/// interfaces. The double-null-terminated ComSourceInterfaces string names ICogChangeEvent as
	/// the outgoing event interface. SuppressUnmanagedCodeSecurity skips the code-access-security
	/// stack walk on each unmanaged call.
	/// </summary>
	[Guid("8FA60582-F02E-4AF5-93A9-9A70D039B330"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
	[ComImport, SuppressUnmanagedCodeSecurity]
	public class CogEllipticalArcEndPointHandleClass : ICogGraphicInteractiveHandle, CogEllipticalArcEndPointHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
	{
		/// <summary>
		/// MapInfo goes across one way only, as a COM interface pointer, and the rectangle comes
		/// back as a runtime-wrapped COM interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16846853)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogRectangle GraphicRectangle([In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(16846883)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern ICogGraphic MapGraphic([In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(16846855)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void Draw([In][MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

		/// <summary>
		/// CopyBase is one of the few members not marked FHidden, so it stays visible in
		/// type-library browsers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16846946)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(16846929)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);

		/// <summary>
		/// Takes the drag's start and current points as absolute coordinates rather than a delta.
		/// DragStop has the same shape without Animation, with EndX/EndY in place of the current
		/// point.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16846930)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(16846931)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(16846932)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void ShowHandles([In] bool On);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(16847023)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void SetHandleTarget([In] double X, [In] double Y);

		/// <summary>
		/// Takes the point twice, as double shape coordinates and as integer screen coordinates,
		/// plus the ScreenFromShape transform that relates them. UnadviseHighlighter takes no
		/// arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16846889)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(16846890)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void UnadviseHighlighter();

		/// <summary>
		/// Sets both the lock and visibility flags in a single COM call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16879839)]
		public virtual extern void SetLockAndVisible([In] bool Lock, [In] bool Visible);

		/// <summary>
		/// These two carry no DispId, unlike every other member here; they come from
		/// ICogChangeEventConfiguration, not from the graphics interfaces.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResumeAndFireEvent();
	}
}
