/*
 * Declares wrapper classes and enumerations for a COM vision library. Both classes are ComImport
 * types with no managed bodies, so the CLR's COM interop layer forwards every call to the COM
 * coclass registered under the class's Guid. Arguments and results are converted as their
 * MarshalAs attributes state. The rectangle-affine shape model class puts shape-model feature,
 * persistence, change-event and interactive-graphic interfaces on one object. The polarize class
 * adds one Execute call to the same persistence and event interfaces. The enumerations supply the
 * integer codes these interfaces pass, such as state identifiers and option values.
 */
namespace Cognex.VisionPro.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security;

	/// <summary>
	/// ClassInterfaceType.None stops the runtime from making a class interface, so callers reach
	/// the object only through the listed interfaces. ComSourceInterfaces names the two event
	/// source interfaces as one string: each name ends with a null character, and a second null
	/// ends the list. SuppressUnmanagedCodeSecurity skips the security stack walk on each call. The
	/// type library marks this class hidden, while the polarize class below is marked creatable.
	/// </summary>
	[ComImport, ClassInterface(ClassInterfaceType.None), SuppressUnmanagedCodeSecurity, Guid("ED82367C-6680-40A0-99C7-ECC8EF9B8BBA"), TypeLibType(TypeLibTypeFlags.FHidden), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents\0\0")]
	public class CogShapeModelRectangleAffineClass : ICogShapeModel, CogShapeModelRectangleAffine, ICogChangeEvent_Event, ICogShapeModelFeature, ICogModelFeature, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event
	{
		/// <summary>
		/// The public virtual entry carries the DispId used by late-bound callers. The explicit
		/// interface entries below are separate members, so the runtime can bind each interface's
		/// slot to that interface's own COM entry.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1040007)]
		public virtual extern double GetEffectiveWeight();
		/// <summary>
		/// A call made through an ICogShapeModelFeature reference lands here and not on the public
		/// method above. Deleting this entry would leave that interface slot unimplemented, and the
		/// type would fail to load.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		extern double ICogShapeModelFeature.GetEffectiveWeight();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1040008)]
		public virtual extern CogShapeModelPolarityConstants GetEffectivePolarity();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		extern CogShapeModelPolarityConstants ICogShapeModelFeature.GetEffectivePolarity();
		/// <summary>
		/// C# callers that leave out InitialIndex get 0, because the compiler writes that default
		/// in at the call site. The returned COM interface pointer reaches managed code wrapped in
		/// a runtime-callable wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1040015)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogModelFeatureIterator CreateSubFeatureIterator([In] int InitialIndex = 0);
		/// <summary>
		/// ICogModelFeature declares the same two members again, so it needs its own explicit
		/// entries, here and on the next one, to fill its own slots.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		extern double ICogModelFeature.GetEffectiveWeight();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		extern CogShapeModelPolarityConstants ICogModelFeature.GetEffectivePolarity();
		/// <summary>
		/// The marshaler turns the returned BSTR into a managed string and frees the native BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();
		/// <summary>
		/// The managed string goes out as a BSTR, and the result comes back as a raw IUnknown held
		/// in an object. Callers must cast it to the interface they need.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
		/// <summary>
		/// SpecialName together with the let_ prefix marks a by-value property setter.
		/// UnmanagedType.Struct on an object parameter marshals the value as a VARIANT, so boxed
		/// primitives, strings and COM objects can all be passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
		public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
		/// <summary>
		/// Leaving out Options passes cogPersistOptionAll, and the compiler applies that value at
		/// each call site.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void PreLoad();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void PostLoad([In] bool CreatedDuringLoad);
		/// <summary>
		/// Writes the coclass identifier into the caller's Guid. The explicit IPersist entry
		/// further down fills the base-interface slot with the same call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void GetClassID(out Guid pClassID);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void IsDirty();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
		/// <summary>
		/// fClearDirty is a COM BOOL carried as an int: zero means false and any other value means
		/// true.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
		/// <summary>
		/// Writes the size through the out parameter in the platform's unsigned 64-bit
		/// large-integer struct, not as a managed ulong.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
		/// <summary>
		/// IPersistStream inherits GetClassID from IPersist, so the runtime needs this separate
		/// entry for the IPersist slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		extern void IPersist.GetClassID(out Guid pClassID);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void SuspendEventDelivery();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void ResumeAndFireEvent();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern double DistanceToPoint([In] double X, [In] double Y);
		/// <summary>
		/// With the default cogCopyShapeAll, callers that pass only a transform get the full copy
		/// option.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogShape Map([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
		/// <summary>
		/// If the scale arguments are left out, both pass as 1.0.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void FitToImage([In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In] double XScale = 1.0, [In] double YScale = 1.0);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void FitToBoundingBox([In, MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogRectangle EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
		/// <summary>
		/// TypeLibFunc FHidden only hides the member from type library browsers. C# callers can
		/// still call it.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
		/// <summary>
		/// These four explicit ICogGraphicInteractive entries repeat the public GraphicRectangle,
		/// MapGraphic, Draw and CopyBase methods above, so calls through that interface have their
		/// own slots.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		extern CogRectangle ICogGraphicInteractive.GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[return: MarshalAs(UnmanagedType.Interface)]
		extern ICogGraphic ICogGraphicInteractive.MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
		[TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		extern void ICogGraphicInteractive.Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		extern ICogGraphic ICogGraphicInteractive.CopyBase([In] CogCopyShapeConstants CopyFlags);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);
		/// <summary>
		/// Start and current points are passed as separate doubles, and the Animation collection is
		/// handed over as a COM interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void ShowHandles([In] bool On);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void SetHandleTarget([In] double X, [In] double Y);
		/// <summary>
		/// Shape coordinates are doubles, while screen coordinates are ints, so callers must round
		/// or truncate pixel positions before the call.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
		[TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void UnadviseHighlighter();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogTransform2D GetParentFromChildTransform([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
	}

	/// <summary>
	/// Creating this class with new makes the runtime create the COM object registered under this
	/// Guid. The type library marks the class creatable, and it raises only the change event
	/// interface.
	/// </summary>
	[ComImport, Guid("85157747-887C-4519-B68E-E932FE6917F4"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0"), SuppressUnmanagedCodeSecurity]
	public class CogShapePolarizeClass : ICogShapePolarize, CogShapePolarize, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
	{
		/// <summary>
		/// Both inputs go out as COM interface pointers, and the result is whatever shape-model
		/// object the COM side returns, wrapped for managed use.
		/// </summary>
		[DispId(0x1044009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogShapeModel Execute([In, MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In, MarshalAs(UnmanagedType.Interface)] ICogShapeModel ShapeModel);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
		[SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void PreLoad();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void PostLoad([In] bool CreatedDuringLoad);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void GetClassID(out Guid pClassID);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void IsDirty();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
		/// <summary>
		/// This explicit IPersist slot sends base-interface calls to the same COM method as the
		/// public GetClassID.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		extern void IPersist.GetClassID(out Guid pClassID);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void SuspendEventDelivery();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void ResumeAndFireEvent();
	}

	/// <summary>
	/// The members take implicit values 0, 1 and 2 in declaration order, so reordering them changes
	/// the integers passed to COM.
	/// </summary>
	public enum CogSpaceTreePathnameConstants
	{
		cogSpaceTreePathnameNone,
		cogSpaceTreePathnameFull,
		cogSpaceTreePathnamePartial
	}

	/// <summary>
	/// Undefined is 0 and hidden from type library browsers. The other two members are negative,
	/// which keeps them apart from the positive identifiers in the enumerations below.
	/// </summary>
	public enum CogStateIDs
	{
		[TypeLibVar(TypeLibVarFlags.FHidden)]
		cogState_Undefined = 0x0,
		cogState_MoreThanOneStateIDChanged = -1,
		cogState_SubObjectEvent = -2
	}

	/// <summary>
	/// The values run 0 through 3 in declaration order. Inserting a member anywhere but the end
	/// would shift the later codes.
	/// </summary>
	public enum CogShapePolarizeCombineModeConstants
	{
		cogShapePolarizeCombineModeIgnoreOriginal,
		cogShapePolarizeCombineModeOriginalPrecedence,
		cogShapePolarizeCombineModeImagePrecedence,
		cogShapePolarizeCombineModeSetUndefined
	}

	/// <summary>
	/// Each value is set explicitly, so declaration order does not matter. For example,
	/// MaintainShapeIntegrity at 17055754 comes before MinPolarityPerimeter at 17055751 with no
	/// effect on either value.
	/// </summary>
	public enum CogShapePolarizeStateIDs
	{
		cogShapePolarize_ProbeResolution = 17055748,
		cogShapePolarize_ProbeOffsetInPixels = 17055749,
		cogShapePolarize_ContrastThreshold = 17055750,
		cogShapePolarize_MaintainShapeIntegrity = 17055754,
		cogShapePolarize_MinPolarityPerimeter = 17055751,
		cogShapePolarize_CombineMode = 17055752
	}

	/// <summary>
	/// cogShape_SelectedSpaceName has the value 16846857, the same as
	/// cogShapeModel_SelectedSpaceName below. The two members come from different enum types, so
	/// comparing them means casting both to int first.
	/// </summary>
	public enum CogShapeStateIDs
	{
		cogShape_SelectedSpaceName = 16846857,
		cogShape_EnclosingRectangle = 16879640
	}

	/// <summary>
	/// The members are numbered 0 through 6 in declaration order, and COM receives only these
	/// integers.
	/// </summary>
	public enum CogStandardCursorConstants
	{
		cogStandardCursorTipTextGraphic,
		cogStandardCursorSelectableGraphic,
		cogStandardCursorManipulableGraphic,
		cogStandardCursorUnconstrainedSizeHandle,
		cogStandardCursorAspectConstrainedSizeHandle,
		cogStandardCursorRotateHandle,
		cogStandardCursorSkewHandle
	}

	/// <summary>
	/// Several values are shared with other enumerations in this file, such as 16846857 for
	/// SelectedSpaceName. The members are not in numeric order, and they are not sequential.
	/// </summary>
	public enum CogShapeModelStateIDs
	{
		cogShapeModel_Interactive = 16846863,
		cogShapeModel_TipText = 16846871,
		cogShapeModel_SelectedSpaceName = 16846857,
		cogShapeModel_Visible = 16846858,
		cogShapeModel_Color = 16846859,
		cogShapeModel_LineStyle = 16846860,
		cogShapeModel_LineWidthInScreenPixels = 16846861,
		cogShapeModel_Weight = 17043459,
		cogShapeModel_Polarity = 17043460,
		cogShapeModel_PolarityAdornment = 17043472,
		cogShapeModel_SubFeatureCount = 17043473
	}
}
