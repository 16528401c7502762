/*
 * Declares two COM-imported interfaces through which managed code calls into native VisionPro
 * objects: one for a polygon shape-model object that also acts as a drawable, interactive graphic,
 * and one for an indexed collection of shape models. Neither interface has a managed body. Each
 * member call is forwarded by the runtime's COM interop layer to the native object registered
 * under the interface GUID. Strings cross as BSTR, object values as VARIANT or interface pointers,
 * and bool as VARIANT_BOOL. With no InterfaceType attribute the interfaces are dual, so calls bind
 * to vtable slots in declaration order and the members must keep the order shown.
 */
#pragma warning disable CS1591
#pragma warning disable CS1572
#pragma warning disable CS1573
#pragma warning disable CS0108
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// ComImport makes the runtime create a COM callable proxy keyed by this GUID instead of
	/// expecting a managed implementation. SuppressUnmanagedCodeSecurity skips the unmanaged-code
	/// permission stack walk on each call. FHidden only hides the interface from type browsers.
	/// </summary>
	[ComImport(),
	TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable),
	SuppressUnmanagedCodeSecurity(),
	Guid("AFF4DAB1-7AE4-4D7E-AC3F-9E0F4CA20947")]
	public interface ICogShapeModelPolygon_Disp : ICogShapeModel
	{
		[DispId(0x1041006)]
		Cognex.VisionPro.Interop.ICogModelFeature ParentFeature
		{
			// InternalCall on an accessor of a ComImport interface means the runtime supplies the
			// call stub. There is no IL body to step into, and failures surface as COMException
			// from the native HRESULT.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// Weight and Polarity have setters, while GetEffectiveWeight and GetEffectivePolarity
		/// below are separate read-only calls. Code that needs the value actually in force should
		/// read the Get methods rather than assume it equals the property.
		/// </summary>
		[DispId(0x1041003)]
		double Weight
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		[DispId(0x1041004)]
		Cognex.VisionPro.Interop.CogShapeModelPolarityConstants Polarity
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		/// <summary>
		/// Methods without a DispId get their dispatch identifier from the type library at
		/// late-bound call time. Early-bound callers reach them by vtable position, which is why
		/// their place in this list matters.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetEffectiveWeight();
		[MethodImpl(MethodImplOptions.InternalCall)]
		Cognex.VisionPro.Interop.CogShapeModelPolarityConstants GetEffectivePolarity();
		[DispId(0x104100A)]
		Cognex.VisionPro.Interop.ICogShape Shape
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// The bool properties are marshalled with the COM default for interfaces, VARIANT_BOOL,
		/// where true crosses as -1 and false as 0.
		/// </summary>
		[DispId(0x101100F)]
		bool Interactive
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		/// <summary>
		/// The string getter returns a BSTR that the marshaller copies into a managed string and
		/// frees, so the caller owns only the managed copy. A null string is passed to the setter
		/// as a null BSTR.
		/// </summary>
		[DispId(0x1011017)]
		string TipText
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In(), MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(0x1011009)]
		string SelectedSpaceName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In(), MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(0x101100A)]
		bool Visible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		[DispId(0x101100B)]
		Cognex.VisionPro.Interop.CogColorConstants Color
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		[DispId(0x101100C)]
		Cognex.VisionPro.Interop.CogGraphicLineStyleConstants LineStyle
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		[DispId(0x101100D)]
		int LineWidthInScreenPixels
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		/// <summary>
		/// SubFeatureCount is read-only; CreateSubFeatureIterator returns a new iterator interface.
		/// Omitting InitialIndex passes 0, because DefaultParameterValue supplies the constant to
		/// compilers that honour Optional.
		/// </summary>
		[DispId(0x1041011)]
		int SubFeatureCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Cognex.VisionPro.Interop.ICogModelFeatureIterator CreateSubFeatureIterator([In(), Optional(), DefaultParameterValue(0)] int InitialIndex);
		[DispId(0x1041010)]
		Cognex.VisionPro.Interop.CogShapeModelPolarityAdornmentConstants PolarityAdornment
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLocalComputerName();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Cognex.VisionPro.Interop.ICogObject Clone();
		/// <summary>
		/// The ProgID or CLSID text goes out as a BSTR. The result comes back as a raw IUnknown
		/// wrapped in a runtime callable wrapper, so callers must cast it to the interface they
		/// need.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object CreateObject([In(), MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
		/// <summary>
		/// Tag carries an arbitrary value marshalled as a VARIANT, so the managed object must map
		/// to a VARIANT type such as a number, string, COM object or null. Tag has no DispId,
		/// unlike most properties here.
		/// </summary>
		object Tag
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}
		/// <summary>
		/// SpecialName marks let_Tag as an accessor-style member outside the Tag property. It takes
		/// the same VARIANT-marshalled value as Tag's setter but occupies its own vtable slot, so
		/// it must stay directly after Tag.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void let_Tag([In(), MarshalAs(UnmanagedType.Struct)] object pVal);
		[DispId(0x100B011)]
		bool HasChanged
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SuspendEventDelivery();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ResumeAndFireEvent();
		/// <summary>
		/// EventDeliverySuspended is exposed as int rather than bool and is read-only. It can
		/// change only through SuspendEventDelivery and ResumeAndFireEvent.
		/// </summary>
		[DispId(0x1003007)]
		int EventDeliverySuspended
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		double DistanceToPoint([In] double X, [In] double Y);
		/// <summary>
		/// When CopyFlags is omitted, cogCopyShapeAll is passed. The mapped shape comes back as a
		/// new interface pointer, separate from the receiver.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogShape Map([In(), MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, [In(), Optional(), DefaultParameterValue(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);
		/// <summary>
		/// Omitting XScale and YScale passes 1.0 for each, so FitToImage(image) is the same call as
		/// FitToImage(image, 1.0, 1.0).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void FitToImage([In(), MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage Image, [In(), Optional(), DefaultParameterValue(1.0)] double XScale, [In(), Optional(), DefaultParameterValue(1.0)] double YScale);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void FitToBoundingBox([In(), MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CogRectangle EnclosingRectangle([In(), Optional(), DefaultParameterValue(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CogRectangle GraphicRectangle([In(), MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Cognex.VisionPro.Interop.ICogGraphic MapGraphic([In(), MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, [In(), MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Draw([In(), MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRenderContext RenderContext);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Cognex.VisionPro.Interop.ICogGraphic CopyBase([In()] CogCopyShapeConstants CopyFlags);
		[DispId(0x1011010)]
		bool Selected
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		[DispId(0x1011011)]
		Cognex.VisionPro.Interop.CogColorConstants SelectedColor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		[DispId(0x1011012)]
		Cognex.VisionPro.Interop.CogGraphicLineStyleConstants SelectedLineStyle
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		[DispId(0x1011013)]
		int SelectedLineWidthInScreenPixels
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		[DispId(0x1011014)]
		Cognex.VisionPro.Interop.CogColorConstants DragColor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		[DispId(0x1011015)]
		Cognex.VisionPro.Interop.CogGraphicLineStyleConstants DragLineStyle
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		[DispId(0x1011016)]
		int DragLineWidthInScreenPixels
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		/// <summary>
		/// ComAliasName records that the stdole IPictureDisp type came from the stdole type
		/// library. The cursor picture is marshalled as an interface pointer in both directions.
		/// </summary>
		[DispId(0x1011018)]
		[ComAliasName("stdole.IPictureDisp")]
		stdole.IPictureDisp MouseCursor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[return: ComAliasName("stdole.IPictureDisp")]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.Interface)]
			[param: ComAliasName("stdole.IPictureDisp")]
			set;
		}
		[DispId(0x10110AE)]
		Cognex.VisionPro.Interop.CogGraphicDOFConstants GraphicDOFEnableBase
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		double DistanceFrom([In] double XLoc, [In] double YLoc);
		/// <summary>
		/// DragAnimate receives both the start and current points plus a collection to fill with
		/// animation graphics. DragStop takes the same start point with the final end point and no
		/// collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In(), MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In(), MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In(), MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShowHandles([In] bool On);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetHandleTarget([In] double X, [In] double Y);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In(), MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UnadviseHighlighter();
		/// <summary>
		/// Parent is settable and Children is read-only, so any change to the parent-child relation
		/// goes through the Parent setter, on the child side.
		/// </summary>
		[DispId(0x1011019)]
		ICogGraphicParentChild Parent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}
		[DispId(0x101101A)]
		CogGraphicChildren Children
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogTransform2D GetParentFromChildTransform([In(), MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
	}

	/// <summary>
	/// This interface repeats the same attributes as the one above under a different GUID; its
	/// member order likewise fixes its vtable layout.
	/// </summary>
	[ComImport(),
	Guid("7C900139-9585-4051-887B-1563F0CCD090"),
	SuppressUnmanagedCodeSecurity(),
	TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	public interface ICogShapeModelPropCollection_Disp : ICogShapeModelCollection
	{
		/// <summary>
		/// EnumeratorToEnumVariantMarshaler turns the native IEnumVARIANT into a managed
		/// IEnumerator, which is what lets foreach walk the collection. FRestricted hides the
		/// member from late-bound scripting clients without affecting managed calls.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler), MarshalCookie = "")]
		System.Collections.IEnumerator GetEnumerator();
		[DispId(0x1022007)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// DispId 0 makes the indexer the COM default member, so late-bound callers reach it
		/// without naming it. Both get and set pass the item as an interface pointer.
		/// </summary>
		[DispId(0)]
		ICogShapeModel this[[In()] int Index]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}
		/// <summary>
		/// FindItem takes the item as an interface pointer and returns an int, the same type the
		/// indexer, Remove and Move use for positions.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		int FindItem([In(), MarshalAs(UnmanagedType.Interface)] ICogShapeModel Item);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Remove([In()] int Index);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Move([In()] int FromIndex, [In()] int ToIndex);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();
		/// <summary>
		/// Omitting Index passes -1. Any other position handling is done natively, so out-of-range
		/// values come back as COM errors rather than managed exceptions.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Add([In(), MarshalAs(UnmanagedType.Interface)] ICogShapeModel Item, [In(), Optional(), DefaultParameterValue(-1)] int Index);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLocalComputerName();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Cognex.VisionPro.Interop.ICogObject Clone();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object CreateObject([In(), MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
		/// <summary>
		/// This Tag and the let_Tag that follows match the pair on the polygon interface. The pair
		/// is redeclared here because each COM import must list its own slots.
		/// </summary>
		object Tag
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void let_Tag([In(), MarshalAs(UnmanagedType.Struct)] object pVal);
		[DispId(0x100B011)]
		bool HasChanged
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SuspendEventDelivery();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ResumeAndFireEvent();
		/// <summary>
		/// EventDeliverySuspended is again read-only and typed int, matching the polygon
		/// interface's member of the same DispId.
		/// </summary>
		[DispId(0x1003007)]
		int EventDeliverySuspended
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
