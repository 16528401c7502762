/*
 * Declares the managed face of a COM affine-rectangle shape: three enums of numeric codes and a
 * class in which every member is an extern call that the runtime forwards to the COM object behind
 * it. The state-ID enum names properties by number, the DOF enum is a bit-flag set combined with
 * bitwise OR, and the adornment enum holds single choices. The class keeps no managed state and
 * has no managed logic. Geometry setters and getters, mapping, persistence, drawing and drag
 * handling all run in the COM implementation, so that code decides what happens on bad input.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// These codes must be matched exactly. They are neither contiguous nor sorted in declaration
	/// order: Interactive comes before SelectedSpaceName here but has the larger value. So never
	/// derive one code from another or from its position.
	/// </summary>
	public enum CogRectangleAffineStateIDs
	{
		cogRectangleAffine_Interactive = 16846863,
		cogRectangleAffine_TipText = 16846871,
		cogRectangleAffine_SelectedSpaceName = 16846857,
		cogRectangleAffine_Visible = 16846858,
		cogRectangleAffine_Color = 16846859,
		cogRectangleAffine_LineStyle = 16846860,
		cogRectangleAffine_LineWidthInScreenPixels = 16846861,
		cogRectangleAffine_GraphicDOFEnable = 16846875,
		cogRectangleAffine_CenterX = 16879653,
		cogRectangleAffine_CenterY = 16879665,
		cogRectangleAffine_CornerOriginX = 16879666,
		cogRectangleAffine_CornerOriginY = 16879667,
		cogRectangleAffine_CornerX_X = 16879668,
		cogRectangleAffine_CornerX_Y = 16879669,
		cogRectangleAffine_CornerY_X = 16879670,
		cogRectangleAffine_CornerY_Y = 16879671,
		cogRectangleAffine_CornerOppositeX = 16879672,
		cogRectangleAffine_CornerOppositeY = 16879673,
		cogRectangleAffine_SideXLength = 16879674,
		cogRectangleAffine_SideYLength = 16879675,
		cogRectangleAffine_Rotation = 16879676,
		cogRectangleAffine_Skew = 16879677,
		cogRectangleAffine_XDirectionAdornment = 16879975,
		cogRectangleAffine_YDirectionAdornment = 16879987,
		cogRectangleAffine_Area = 16879961,
		cogRectangleAffine_Perimeter = 16879962
	}

	/// <summary>
	/// These are bit flags, meant to be combined with bitwise OR. For example, Size | Rotation is 1
	/// | 2 = 3, and testing (value &amp; Skew) != 0 on it gives false. None is 0, so a test against
	/// None with HasFlag is true for any value.
	/// </summary>
	public enum CogRectangleAffineDOFConstants
	{
		cogRectangleAffineDOFNone = 0,
		cogRectangleAffineDOFSize = 1,
		cogRectangleAffineDOFRotation = 2,
		cogRectangleAffineDOFSkew = 4,
		cogRectangleAffineDOFScale = 8,
		/// <summary>
		/// The literal 0x80000000 exceeds int.MaxValue, so unchecked is required; it wraps to
		/// int.MinValue, the sign bit, which keeps it clear of the low flags.
		/// </summary>
		cogRectangleAffineDOFPosition = unchecked((int)0x80000000),
		/// <summary>
		/// -1 has all 32 bits set, so it includes every named flag above, including Position, and
		/// any unnamed bits as well.
		/// </summary>
		cogRectangleAffineDOFAll = -1
	}

	/// <summary>
	/// Unlike the DOF constants, these are plain 0, 1 and 2 with no bit pattern, so use them one at
	/// a time rather than combining them.
	/// </summary>
	public enum CogRectangleAffineDirectionAdornmentConstants
	{
		cogRectangleAffineDirectionAdornmentNone = 0,
		cogRectangleAffineDirectionAdornmentArrow = 1,
		cogRectangleAffineDirectionAdornmentSolidArrow = 2
	}

    /// <summary>
    /// ComImport means the runtime creates and calls a COM object for this class.
    /// ClassInterfaceType.None means no class interface is generated, so callers reach it through
    /// the listed interfaces. The ComSourceInterfaces string lists the event interfaces separated
    /// by null characters and ends in a double null. SuppressUnmanagedCodeSecurity skips the
    /// security stack walk on each unmanaged call.
    /// </summary>
    [ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [Guid("088D7EF4-4445-11D3-AFB9-00A0249F86A0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [SuppressUnmanagedCodeSecurity]
    [ComImport, ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents\0\0")]
	public class CogRectangleAffineClass : ICogRectangleAffine, CogRectangleAffine, ICogChangeEvent_Event, ICogChangeEventConfiguration, ICogShape, ICogRegion, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist
	{
		/// <summary>
		/// Every member in this class is extern with InternalCall: there is no managed body, and
		/// the call goes straight to the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResumeAndFireEvent();

		/// <summary>
		/// Takes only a linear transform and returns the typed rectangle, whereas Map takes any
		/// ICogTransform2D and returns an ICogShape. CopyFlags defaults to copying everything.
		/// </summary>
		[DispId(16879687), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogRectangleAffine MapLinear([MarshalAs(UnmanagedType.Interface), In] CogTransform2DLinear Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern double DistanceToPoint([In] double X, [In] double Y);

		/// <summary>
		/// This explicit implementation serves calls made through an ICogRegion reference; calls on
		/// the class itself bind to the public EnclosingRectangle further down.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		extern CogRectangle ICogRegion.EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

		/// <summary>
		/// NewTransform is optional and may be omitted, in which case COM receives a missing
		/// argument.
		/// </summary>
		[DispId(16879680), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetFromRectangle([MarshalAs(UnmanagedType.Interface), In] CogRectangle Rectangle, [MarshalAs(UnmanagedType.Interface), In, Optional] CogTransform2DLinear NewTransform);
		/// <summary>
		/// Describes the rectangle by its origin corner and the two corners at the ends of its X
		/// and Y sides, six coordinates in all.
		/// </summary>
		[DispId(16879681), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetOriginCornerXCornerY([In] double OriginX, [In] double OriginY, [In] double CornerX_X, [In] double CornerX_Y, [In] double CornerY_X, [In] double CornerY_Y);
		/// <summary>
		/// Every output is marked Optional, so a COM caller may skip any of them; C# callers still
		/// have to pass out variables.
		/// </summary>
		[DispId(16879682), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetOriginCornerXCornerY([Optional] out double OriginX, [Optional] out double OriginY, [Optional] out double CornerX_X, [Optional] out double CornerX_Y, [Optional] out double CornerY_X, [Optional] out double CornerY_Y);
		/// <summary>
		/// Rotation and Skew default to 0, so a four-argument call passes zero rotation and zero
		/// skew.
		/// </summary>
		[DispId(16879683), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetCenterLengthsRotationSkew([In] double CenterX, [In] double CenterY, [In] double SideXLength, [In] double SideYLength, [In] double Rotation = 0, [In] double Skew = 0);
		[DispId(16879684), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetCenterLengthsRotationSkew([Optional] out double CenterX, [Optional] out double CenterY, [Optional] out double SideXLength, [Optional] out double SideYLength, [Optional] out double Rotation, [Optional] out double Skew);
		/// <summary>
		/// Same as the center form but anchored at the origin corner instead of the center.
		/// </summary>
		[DispId(16879685), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetOriginLengthsRotationSkew([In] double OriginX, [In] double OriginY, [In] double SideXLength, [In] double SideYLength, [In] double Rotation = 0, [In] double Skew = 0);
		[DispId(16879686), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetOriginLengthsRotationSkew([Optional] out double OriginX, [Optional] out double OriginY, [Optional] out double SideXLength, [Optional] out double SideYLength, [Optional] out double Rotation, [Optional] out double Skew);
		/// <summary>
		/// Options defaults to cogPersistOptionAll.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Persist([MarshalAs(UnmanagedType.Interface), In] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PreLoad();
		/// <summary>
		/// CreatedDuringLoad is a bool argument that the caller sets for each load.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PostLoad([In] bool CreatedDuringLoad);
		/// <summary>
		/// The public and the explicit IPersist.GetClassID both fill pClassID through an out
		/// parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetClassID(out Guid pClassID);
		/// <summary>
		/// Declared void, so no result reaches managed callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsDirty();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Load([MarshalAs(UnmanagedType.Interface), In] IStream pstm);
		/// <summary>
		/// fClearDirty is an int in the COM BOOL style, where any nonzero value means true.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Save([MarshalAs(UnmanagedType.Interface), In] IStream pstm, [In] int fClearDirty);
		/// <summary>
		/// The maximum size comes back through the _ULARGE_INTEGER out parameter rather than as a
		/// return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

		/// <summary>
		/// Returns the general ICogShape, so callers that need the rectangle type must cast it or
		/// use MapLinear.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogShape Map([MarshalAs(UnmanagedType.Interface), In] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

		/// <summary>
		/// XScale and YScale default to 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void FitToImage([MarshalAs(UnmanagedType.Interface), In] ICogImage Image, [In] double XScale = 1, [In] double YScale = 1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void FitToBoundingBox([MarshalAs(UnmanagedType.Interface), In] CogRectangle BoundingRectangle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogRectangle EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

		/// <summary>
		/// By default, pixels inside the region get 0xff and pixels outside get 0. FHidden only
		/// hides the member from type-library browsers; it can still be called.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern CogRLEBuffer CreateRLE([In] byte InsidePelValue = 0xff, [In] byte OutsidePelValue = 0);

		/// <summary>
		/// A public GraphicRectangle and an explicit ICogGraphicInteractive one both exist; which
		/// one runs depends on the static type of the reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogRectangle GraphicRectangle([MarshalAs(UnmanagedType.Interface), In] CogGraphicMapInfo MapInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern ICogGraphic MapGraphic([MarshalAs(UnmanagedType.Interface), In] ICogTransform2D Transform, [MarshalAs(UnmanagedType.Interface), In] CogGraphicMapInfo MapInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void Draw([MarshalAs(UnmanagedType.Interface), In] CogRenderContext RenderContext);

		/// <summary>
		/// Returns the base ICogGraphic type; Copy gives the typed rectangle.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		extern CogRectangle ICogGraphicInteractive.GraphicRectangle([MarshalAs(UnmanagedType.Interface), In] CogGraphicMapInfo MapInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[return: MarshalAs(UnmanagedType.Interface)]
		extern ICogGraphic ICogGraphicInteractive.MapGraphic([MarshalAs(UnmanagedType.Interface), In] ICogTransform2D Transform, [MarshalAs(UnmanagedType.Interface), In] CogGraphicMapInfo MapInfo);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ICogGraphicInteractive.Draw([MarshalAs(UnmanagedType.Interface), In] CogRenderContext RenderContext);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		extern ICogGraphic ICogGraphicInteractive.CopyBase([In] CogCopyShapeConstants CopyFlags);

		[MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);

		/// <summary>
		/// Takes the start and current points, a flag for whether this is the primary graphic, the
		/// map info, and a collection that receives the animation graphics.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [MarshalAs(UnmanagedType.Interface), In] CogGraphicMapInfo MapInfo, [MarshalAs(UnmanagedType.Interface), In] CogGraphicCollection Animation);

		/// <summary>
		/// Takes the same kind of arguments as DragAnimate, with the end point in place of the
		/// current one, but no animation collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [MarshalAs(UnmanagedType.Interface), In] CogGraphicMapInfo MapInfo);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ShowHandles([In] bool On);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetHandleTarget([In] double X, [In] double Y);

		/// <summary>
		/// Takes both shape coordinates and integer screen coordinates, together with the
		/// screen-from-shape transform.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [MarshalAs(UnmanagedType.Interface), In] ICogTransform2D ScreenFromShape);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void UnadviseHighlighter();

		/// <summary>
		/// Copy returns the concrete rectangle, CopyBase returns ICogGraphic and Clone returns
		/// ICogObject. CopyFlags defaults to copying everything here.
		/// </summary>
		[DispId(16879836), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogRectangleAffine Copy([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

		/// <summary>
		/// The name is marshaled back as a BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern string GetLocalComputerName();

		/// <summary>
		/// These ICogRegion members are explicit implementations that sit next to public methods
		/// with the same signatures, so calls through ICogRegion land here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ICogRegion.FitToBoundingBox([MarshalAs(UnmanagedType.Interface), In] CogRectangle BoundingRectangle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ICogRegion.FitToImage([MarshalAs(UnmanagedType.Interface), In] ICogImage Image, [In] double XScale = 1, [In] double YScale = 1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		extern ICogShape ICogRegion.Map([MarshalAs(UnmanagedType.Interface), In] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern double ICogRegion.DistanceToPoint([In] double X, [In] double Y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();

		/// <summary>
		/// The identifier string goes out as a BSTR, and the created object comes back as a raw
		/// IUnknown, so callers must cast it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object CreateObject([MarshalAs(UnmanagedType.BStr), In] string ProgIDOrClassID);

		/// <summary>
		/// SpecialName together with the let_ prefix matches the COM property-put naming. MarshalAs
		/// Struct passes the object as a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

		/// <summary>
		/// By default the weight is 1, the polarity is undefined and CopyShape is true.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(16879799), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ICogShapeModel MakeShapeModel([In] double Weight = 1, [In] CogShapeModelPolarityConstants Polarity = CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined, [In] bool CopyShape = true);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IPersist.GetClassID(out Guid pClassID);

		/// <summary>
		/// The transform is computed from the supplied map info and returned as an ICogTransform2D
		/// interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogTransform2D GetParentFromChildTransform([MarshalAs(UnmanagedType.Interface), In] CogGraphicMapInfo MapInfo);
	}
}
