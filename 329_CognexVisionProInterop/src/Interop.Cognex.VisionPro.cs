/*
 * Declares managed bindings for three COM handle classes and two enumerations used with elliptical
 * annulus sections. Each class carries ComImport and a Guid, so constructing one asks COM to
 * create the object with that class ID. Each bodiless extern method is forwarded by the runtime to
 * the matching method of an interface the class lists. The three classes declare the same members
 * with the same dispatch IDs and differ only in class ID and in the handle interface they
 * implement. Interface-typed arguments and results cross as COM interface pointers, and change
 * notifications arrive through the ICogChangeEvent source interface.
 */
namespace Cognex.VisionPro.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security;

	/// <summary>
	/// ClassInterfaceType.None means no class interface is generated, so callers reach these
	/// members through the listed interfaces. The ComSourceInterfaces string is a null-separated
	/// list ending in a double null, and it names ICogChangeEvent as the only event source, which
	/// ICogChangeEvent_Event exposes as .NET events. SuppressUnmanagedCodeSecurity skips the
	/// per-call unmanaged code permission stack walk under code access security.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[Guid("8735BE23-EFCE-4408-A4A5-01FD8270D9CB")]
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
	public class CogEllipticalAnnulusSectionConstrainedSpanHandleClass : ICogGraphicInteractiveHandle, CogEllipticalAnnulusSectionConstrainedSpanHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
	{
		/// <summary>
		/// The result comes back as a COM-backed rectangle. These declarations do not preserve
		/// signatures, so a failing HRESULT from the object is raised as an exception rather than
		/// returned.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16846853)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogRectangle GraphicRectangle([In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		/// <summary>
		/// The result is typed as the general ICogGraphic interface, so casting it to a more
		/// specific interface performs a QueryInterface on the COM object and can fail if the
		/// object does not support it.
		/// </summary>
		[DispId(16846883)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogGraphic MapGraphic([In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16846855)]
		public virtual extern void Draw([In][MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

		/// <summary>
		/// Unlike most neighbouring members, this one is not hidden from type-library browsers;
		/// CopyFlags is an enumeration passed by value as its integer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16846946)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16846929)]
		public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);

		/// <summary>
		/// [In] governs only how each argument is marshaled, not whether the object behind an
		/// interface pointer such as Animation may be changed during the call.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16846930)]
		public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

		/// <summary>
		/// Takes the same start point, PrimaryGraphic flag and map info as DragAnimate, but an end
		/// point in place of the current point and no animation collection.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16846931)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		[DispId(16846932)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ShowHandles([In] bool On);

		[DispId(16847023)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void SetHandleTarget([In] double X, [In] double Y);

		/// <summary>
		/// Shape coordinates are doubles while screen coordinates are ints, and ScreenFromShape is
		/// passed alongside them as a transform interface pointer; UnadviseHighlighter below takes
		/// no arguments.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16846889)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16846890)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void UnadviseHighlighter();

		/// <summary>
		/// Both flags travel in a single COM call, and like CopyBase this member is not marked
		/// hidden.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16879839)]
		public virtual extern void SetLockAndVisible([In] bool Lock, [In] bool Visible);

		/// <summary>
		/// Declared without a DispId, as is ResumeAndFireEvent. Calls still go through the vtable
		/// of the interface the member implements, because DispId matters only for late-bound
		/// IDispatch calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResumeAndFireEvent();
	}

	/// <summary>
	/// Single-bit values from 1 to 32, plus the top bit in Position, let degrees of freedom be
	/// combined with bitwise OR. For example, EndPoints | Radii is 1 | 16 = 17. All is -1 with
	/// every bit set, so All &amp; x equals x for any member. The type lacks the Flags attribute,
	/// so ToString on a combined value such as 17 gives the number, not member names.
	/// </summary>
	public enum CogEllipticalAnnulusSectionDOFConstants
	{
		cogEllipticalAnnulusSectionDOFNone = 0,
		cogEllipticalAnnulusSectionDOFEndPoints = 1,
		cogEllipticalAnnulusSectionDOFSectionSpan = 2,
		cogEllipticalAnnulusSectionDOFBend = 4,
		cogEllipticalAnnulusSectionDOFConstrainedSpan = 8,
		cogEllipticalAnnulusSectionDOFRadii = 16,
		cogEllipticalAnnulusSectionDOFSectionSpanFourPi = 32,
		/// <summary>
		/// int.MinValue sets only the sign bit, so this value and any combination containing it are
		/// negative and compare below None; test for it with a bitwise mask, not an ordering
		/// comparison.
		/// </summary>
		cogEllipticalAnnulusSectionDOFPosition = int.MinValue,
		cogEllipticalAnnulusSectionDOFAll = -1
	}

	/// <summary>
	/// Members take implicit values 0, 1 and 2 in declaration order, so reordering them changes the
	/// integers passed across COM.
	/// </summary>
	public enum CogEllipticalAnnulusSectionDirectionAdornmentConstants
	{
		cogEllipticalAnnulusSectionDirectionAdornmentNone,
		cogEllipticalAnnulusSectionDirectionAdornmentArrow,
		cogEllipticalAnnulusSectionDirectionAdornmentSolidArrow
	}

	/// <summary>
	/// Same member set and dispatch IDs as the constrained-span class; only the class ID and the
	/// handle interface differ, so keep the three declarations in step when editing one.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[Guid("1C6FA977-53E9-4F8A-A40A-489DF7E662A4")]
	[ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
	[ComImport]
	public class CogEllipticalAnnulusSectionEndPointHandleClass : ICogGraphicInteractiveHandle, CogEllipticalAnnulusSectionEndPointHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
	{
		/// <summary>
		/// Attribute order differs from the first class but has no effect, since attributes are
		/// unordered metadata.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(16846853)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern CogRectangle GraphicRectangle([In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16846883)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogGraphic MapGraphic([In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16846855)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void Draw([In][MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

		[DispId(16846946)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

		/// <summary>
		/// The distance is computed by the COM object for the point (XLoc, YLoc); no range or sign
		/// check happens on the managed side.
		/// </summary>
		[DispId(16846929)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);

		[DispId(16846930)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

		[DispId(16846931)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16846932)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ShowHandles([In] bool On);

		/// <summary>
		/// X and Y are passed by value as doubles with no managed-side validation.
		/// </summary>
		[DispId(16847023)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void SetHandleTarget([In] double X, [In] double Y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16846889)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

		[DispId(16846890)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void UnadviseHighlighter();

		[DispId(16879839)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetLockAndVisible([In] bool Lock, [In] bool Visible);

		/// <summary>
		/// Takes and returns nothing. Any state it changes lives in the COM object, so pairing it
		/// with ResumeAndFireEvent is left to callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResumeAndFireEvent();
	}

	/// <summary>
	/// Third variant with the same members and dispatch IDs, differing only in its class ID and in
	/// implementing CogEllipticalAnnulusSectionRadiusHandle.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[Guid("AEBA0183-38BB-469D-8A5B-9958D0BC8069")]
	[ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class CogEllipticalAnnulusSectionRadiusHandleClass : ICogGraphicInteractiveHandle, CogEllipticalAnnulusSectionRadiusHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
	{
		/// <summary>
		/// Interface return values are wrapped in runtime callable wrappers that hold a COM
		/// reference until they are released or collected.
		/// </summary>
		[DispId(16846853)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogRectangle GraphicRectangle([In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16846883)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogGraphic MapGraphic([In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16846855)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void Draw([In][MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

		[DispId(16846946)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

		[DispId(16846929)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);

		[DispId(16846930)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16846931)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		/// <summary>
		/// The single bool is marshaled by value; it is the only argument this member sends.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16846932)]
		public virtual extern void ShowHandles([In] bool On);

		[DispId(16847023)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetHandleTarget([In] double X, [In] double Y);

		[DispId(16846889)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

		[DispId(16846890)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void UnadviseHighlighter();

		/// <summary>
		/// Both flags are set together, so callers cannot change one without passing the current
		/// value of the other.
		/// </summary>
		[DispId(16879839)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetLockAndVisible([In] bool Lock, [In] bool Visible);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SuspendEventDelivery();

		/// <summary>
		/// Declared without a DispId, like SuspendEventDelivery above; it is bound through its
		/// interface slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResumeAndFireEvent();
	}
}
