/*
 * Declares managed wrappers for three COM classes so that .NET code can create and call them. Each
 * class is marked ComImport with a fixed Guid, so constructing one activates the registered COM
 * class. Every extern InternalCall member then forwards to the matching slot of an implemented COM
 * interface and runs no managed code. All state lives in the COM object, and no managed fields are
 * shared. The collection class can be walked with foreach, and the handle class raises change
 * events through a source interface.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// With ClassInterfaceType.None the runtime generates no class interface, so members are
	/// reached through ICogFrameGrabber or CogFrameGrabber. SuppressUnmanagedCodeSecurity skips the
	/// code-access-security stack walk on each call into native code.
	/// </summary>
	[ComImport]
	[SuppressUnmanagedCodeSecurity]
	[Guid("E42AF188-F53B-432D-B3BF-AE3A3B87BA2D")]
	[ClassInterface(ClassInterfaceType.None)]
	public class CogFrameGrabberClass : ICogFrameGrabber, CogFrameGrabber
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16783881)]
		public virtual extern int Status([In] bool Cached);

		/// <summary>
		/// Callers may leave out any parameter marked [Optional]. The result arrives as a COM
		/// interface pointer, and the runtime wraps it in a callable wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(16781560)]
		public virtual extern CogStringCollection GetAvailableVideoFormatOptions([In] CogAcqVideoFormatOptionConstants RequestedOptions, [Optional][In][MarshalAs(UnmanagedType.BStr)] string CameraManufacturer, [Optional][In][MarshalAs(UnmanagedType.BStr)] string CameraModel, [Optional][In][MarshalAs(UnmanagedType.BStr)] string CameraResolution, [Optional][In][MarshalAs(UnmanagedType.BStr)] string CameraDriveType, [Optional][In][MarshalAs(UnmanagedType.BStr)] string CameraOptions);

		/// <summary>
		/// SpecialName marks this as the getter of an indexed property keyed by pixel format, so
		/// languages with indexed properties see a property rather than a method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(16781448)]
		public virtual extern bool get_SupportsPixelFormat([In] CogAcqFifoPixelFormatConstants Format);

		/// <summary>
		/// The default values are compiled into each call site. A call such as CreateAcqFifo(fmt)
		/// therefore sends the 8-bit grey pixel format, port 0 and AutoPrepare true.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(16781380)]
		public virtual extern ICogAcqFifo CreateAcqFifo([In][MarshalAs(UnmanagedType.BStr)] string VideoFormat, [In] CogAcqFifoPixelFormatConstants FifoType = CogAcqFifoPixelFormatConstants.cogAcqFifoPixelFormat8Grey, [In] int CameraPort = 0, [In] bool AutoPrepare = true);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16781465)]
		public virtual extern bool SameHardware([In][MarshalAs(UnmanagedType.Interface)] CogFrameGrabber Other);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16781588)]
		public virtual extern void Disconnect([In] bool AllowRecovery);
	}
	/// <summary>
	/// FCanCreate flags the class as creatable from its type library. Implementing IEnumerable lets
	/// foreach run over the collection through the GetEnumerator below.
	/// </summary>
	[ComImport]
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("85B26E67-C122-11D2-AD0F-006097FE57F1")]
	[ClassInterface(ClassInterfaceType.None)]
	public class CogFrameGrabbersClass : ICogFrameGrabbers, CogFrameGrabbers, ICogObject, IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the IEnumVARIANT
		/// that the COM object returns in a managed IEnumerator, which is how foreach steps through
		/// the items. FRestricted hides the member from scripting clients.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(-4)]
		public virtual extern IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16916488)]
		public virtual extern int FindItem([In][MarshalAs(UnmanagedType.Interface)] CogFrameGrabber Item);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16783882)]
		public virtual extern void Refresh();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();

		/// <summary>
		/// The argument is sent as a BSTR and the result comes back as a raw IUnknown, typed only
		/// as object. Callers must cast it to the interface they expect.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		/// <summary>
		/// A property setter in VB "let" style. UnmanagedType.Struct marshals the object as a
		/// VARIANT, so the value must be convertible to a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);
	}
	/// <summary>
	/// ComSourceInterfaces names ICogChangeEvent as the outgoing event interface, using a
	/// null-separated list that ends in a double null. Together with ICogChangeEvent_Event, it lets
	/// .NET handlers subscribe through the runtime's connection-point support.
	/// </summary>
	[ComImport]
	[SuppressUnmanagedCodeSecurity]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
	[Guid("36E6FCD2-2C11-4DE8-8173-284AFB0E34FB")]
	public class CogGeneralContourArcSegmentHandleClass : ICogGraphicInteractiveHandle, CogGeneralContourArcSegmentHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
	{
		/// <summary>
		/// FHidden only hides a member from type-library browsers. The member can still be called
		/// like any other.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16846853)]
		public virtual extern CogRectangle GraphicRectangle([In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16846883)]
		public virtual extern ICogGraphic MapGraphic([In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16846855)]
		public virtual extern void Draw([In][MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(16846946)]
		public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16846929)]
		public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);

		/// <summary>
		/// Coordinates are sent as plain doubles. MapInfo and Animation are sent as COM interface
		/// pointers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16846930)]
		public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16846931)]
		public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16846932)]
		public virtual extern void ShowHandles([In] bool On);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16847023)]
		public virtual extern void SetHandleTarget([In] double X, [In] double Y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16846889)]
		public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16846890)]
		public virtual extern void UnadviseHighlighter();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16879839)]
		public virtual extern void SetLockAndVisible([In] bool Lock, [In] bool Visible);

		/// <summary>
		/// Only the COM object supplies the behaviour of this method and ResumeAndFireEvent. Any
		/// required order of calls between the two is kept by that object, not by this declaration.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResumeAndFireEvent();
	}
}
