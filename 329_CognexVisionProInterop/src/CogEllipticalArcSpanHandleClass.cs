/*
 * Exposes a second interactive-handle COM coclass to .NET with the same managed shape as the
 * end-point handle: externs with no bodies, routed by the runtime to the COM object's interface
 * members. Geometry, drawing, drag, highlighting and lock/visibility requests all pass straight
 * through, so this class keeps no fields or state of its own. Every DispId matches its counterpart
 * on the end-point handle, so a caller that dispatches by number can drive either handle with the
 * same IDs. ICogChangeEvent_Event carries change notifications, and ICogChangeEventConfiguration
 * controls when they are delivered.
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
	/// Uses a different Guid from the end-point handle class, so instantiating this type creates a
	/// distinct COM object even though the member list is identical. ClassInterfaceType.None limits
	/// COM clients to the listed interfaces.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0"), Guid("DCE5A3D5-DAD1-4D95-9561-88EC212CAF5E"), TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComImport, SuppressUnmanagedCodeSecurity]
	public class CogEllipticalArcSpanHandleClass : ICogGraphicInteractiveHandle, CogEllipticalArcSpanHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
	{
		/// <summary>
		/// Each interface-typed argument is marked In and Interface, so only a COM pointer is
		/// passed and nothing is marshalled back into it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16846853)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogRectangle GraphicRectangle([In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(16846883)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogGraphic MapGraphic([In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(16846855)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void Draw([In][MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

		/// <summary>
		/// The CopyFlags enum value is passed by value, and the copy returns as the general
		/// ICogGraphic interface rather than this class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16846946)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(16846929)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);

		/// <summary>
		/// Animation is an in-only interface pointer to a graphic collection supplied by the
		/// caller, and PrimaryGraphic is a plain bool flag passed alongside the coordinates.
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

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16847023)]
		public virtual extern void SetHandleTarget([In] double X, [In] double Y);

		/// <summary>
		/// The screen coordinates are ints while the shape coordinates are doubles; ScreenFromShape
		/// is passed so both refer to the same point.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16846889)]
		public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(16846890)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void UnadviseHighlighter();

		/// <summary>
		/// DispId 16879839 lies outside the 168468xx range used by the other graphics members.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16879839)]
		public virtual extern void SetLockAndVisible([In] bool Lock, [In] bool Visible);

		/// <summary>
		/// These two have no DispId; they are the event-configuration pair, not graphics calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResumeAndFireEvent();
	}
}
