/*
 * Declares two COM import interfaces through which managed code calls into a native vision
 * library: a hidden, dispatchable line-graphic interface that lists its whole member set, and a
 * small interface for a mask graphic's transparency per mask value. Neither interface has a
 * managed body. Every member is a runtime-supplied stub, so each call is marshaled to the COM
 * object behind a runtime callable wrapper, with strings as BSTRs, object values as VARIANTs and
 * shapes as interface pointers. The GUID on each interface is the identity the runtime passes to
 * QueryInterface. The order of the member declarations fixes the slot each early-bound call uses,
 * so neither the GUIDs nor the member order can be changed without breaking calls.
 */
namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// Without an InterfaceType attribute the runtime treats this interface as dual. Early-bound
	/// calls go through slots taken in declaration order after the IDispatch methods, and
	/// late-bound callers use the dispatch identifiers. The runtime builds a COM import interface's
	/// slot table from its own declarations only, so inheriting ICogLine does not place that
	/// interface's slots ahead of these. Every member this view exposes must therefore be declared
	/// here, in this order.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[System.Runtime.InteropServices.Guid("6DB243E5-F791-4AE4-B7D1-6EE8F2B27748")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[System.Runtime.InteropServices.ComImport]
	public interface ICogLine_Disp : ICogLine
	{
		/// <summary>
		/// Late-bound callers that reach the property by name through IDispatch use this dispatch
		/// identifier. The getter and setter share it, and IDispatch tells them apart by invoke
		/// kind (get or put).
		/// </summary>
		[System.Runtime.InteropServices.DispId(16846863)]
		bool Interactive
		{
			// An InternalCall member with no body gets its forwarding stub from the runtime.
			// PreserveSig is not set, so a failing HRESULT from the native object comes back as a
			// thrown exception rather than a return code.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(16846871)]
		string TipText
		{
			// The native side returns a BSTR, which the marshaler copies into a new managed string
			// and then frees. The caller never handles the BSTR itself.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			// The value is sent as a BSTR built from the managed string. A null string goes across
			// as a null BSTR, and how the native object treats that is up to the native side.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		[System.Runtime.InteropServices.DispId(16846857)]
		string SelectedSpaceName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		[System.Runtime.InteropServices.DispId(16846858)]
		bool Visible
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// An enum-typed property crosses the boundary as its underlying integer. A value cast from
		/// an arbitrary number reaches the native object unchecked, and any rejection comes back
		/// only as an exception from the call.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16846859)]
		CogColorConstants Color
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(16846860)]
		CogGraphicLineStyleConstants LineStyle
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// The width is a 32-bit int with no range check on the managed side. A negative or zero
		/// value is passed through exactly as given.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16846861)]
		int LineWidthInScreenPixels
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// This property uses a line-specific enum type and its own dispatch identifier.
		/// GraphicDOFEnableBase further down uses a different enum and identifier, so the two are
		/// separate entry points and setting one does not go through the other's accessor.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16846875)]
		CogLineDOFConstants GraphicDOFEnable
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// C# fills in omitted arguments at the call site from these defaults, so MakeShapeModel()
		/// sends Weight 1.0, polarity undefined and CopyShape true. Because the defaults are
		/// compiled into each caller, changing one here affects existing callers only after they
		/// are rebuilt.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogShapeModel MakeShapeModel([System.Runtime.InteropServices.In] double Weight = 1.0, [System.Runtime.InteropServices.In] CogShapeModelPolarityConstants Polarity = CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined, [System.Runtime.InteropServices.In] bool CopyShape = true);

		/// <summary>
		/// X, Y and Rotation are three separate properties, and setting each one is a separate COM
		/// round trip.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16879999)]
		double X
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(16880000)]
		double Y
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(16880001)]
		double Rotation
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(16880032)]
		CogLineAdornmentConstants Adornment
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// All three values go to the native object in one call, instead of the three calls needed
		/// when X, Y and Rotation are set through their properties.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetXYRotation([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y, [System.Runtime.InteropServices.In] double Rotation);

		/// <summary>
		/// Optional on an out parameter only matters to late-bound callers. C# callers must still
		/// pass all three, as in GetXYRotation(out var x, out var y, out var r).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetXYRotation([System.Runtime.InteropServices.Optional] out double X, [System.Runtime.InteropServices.Optional] out double Y, [System.Runtime.InteropServices.Optional] out double Rotation);

		/// <summary>
		/// This setter takes the distance and rotation pair that GetDistanceRotation returns, in
		/// the same argument order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetDistanceRotation([System.Runtime.InteropServices.In] double Distance, [System.Runtime.InteropServices.In] double Rotation);

		/// <summary>
		/// Both results come back through out parameters. As with GetXYRotation, C# callers must
		/// supply both variables even though they are marked optional.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetDistanceRotation([System.Runtime.InteropServices.Optional] out double Distance, [System.Runtime.InteropServices.Optional] out double Rotation);

		/// <summary>
		/// The segment is passed as a COM interface pointer, so the argument must be a COM-backed
		/// object that implements CogLineSegment. A null argument goes across as a null interface
		/// pointer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetFromLineSegment([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogLineSegment LineSegment);

		/// <summary>
		/// The start point (X0, Y0) and end point (X1, Y1) are sent as four separate doubles in
		/// that order. Swapping the pairs reverses the order of the points the native object
		/// receives.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetFromStartXYEndXY([System.Runtime.InteropServices.In] double X0, [System.Runtime.InteropServices.In] double Y0, [System.Runtime.InteropServices.In] double X1, [System.Runtime.InteropServices.In] double Y1);

		/// <summary>
		/// This overload takes only the linear transform type and returns a CogLine directly. Map
		/// accepts any ICogTransform2D and returns the general ICogShape, so its result must be
		/// cast. MapLinear(t) is the same as MapLinear(t, cogCopyShapeAll).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		CogLine MapLinear([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogTransform2DLinear Transform, [System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

		/// <summary>
		/// Copy() sends cogCopyShapeAll. The result is typed as CogLine, whereas Clone returns the
		/// wider ICogObject.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		CogLine Copy([System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetLocalComputerName();

		/// <summary>
		/// Casting the returned wrapper to another interface in this assembly makes the runtime
		/// call QueryInterface with that interface's GUID. If the object refuses the interface, the
		/// cast throws InvalidCastException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogObject Clone();

		/// <summary>
		/// The result is a raw IUnknown wrapped as object, so the caller must cast it to whatever
		/// interface it expects. The cast then triggers a QueryInterface.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
		object CreateObject([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

		/// <summary>
		/// Tag travels as a VARIANT in both directions. A managed value must have a type the
		/// marshaler can put in a VARIANT, such as numbers, strings or COM objects, and null goes
		/// across as an empty VARIANT.
		/// </summary>
		object Tag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// SpecialName marks this as the Let-style put accessor that type libraries can pair with a
		/// property. C# property syntax cannot reach it, so it must be called as a method. Like the
		/// Tag setter, it takes the value as a VARIANT.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		void let_Tag([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

		/// <summary>
		/// HasChanged can be both read and written, so a caller can clear the value by setting it
		/// to false.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16822289)]
		bool HasChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Nothing in this declaration pairs SuspendEventDelivery with ResumeAndFireEvent or counts
		/// the calls. Any rule about their order or nesting is enforced only by the native object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SuspendEventDelivery();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ResumeAndFireEvent();

		/// <summary>
		/// This read-only property is typed int rather than bool, so compare it numerically instead
		/// of assuming it only takes the values 0 and 1.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16789511)]
		int EventDeliverySuspended
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// DistanceToPoint and DistanceFrom both take an X and a Y and return a double. They are
		/// separate slots, and nothing here shows that they compute the same quantity.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		double DistanceToPoint([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y);

		/// <summary>
		/// The returned ICogShape usually needs a cast, which issues a QueryInterface, before
		/// line-specific members can be used. Leaving CopyFlags out sends cogCopyShapeAll.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogShape Map([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

		/// <summary>
		/// Leaving out the scales sends 1.0 for both, so FitToImage(img) is FitToImage(img, 1.0,
		/// 1.0).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void FitToImage([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage Image, [System.Runtime.InteropServices.In] double XScale = 1.0, [System.Runtime.InteropServices.In] double YScale = 1.0);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void FitToBoundingBox([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRectangle BoundingRectangle);

		/// <summary>
		/// EnclosingRectangle() sends cogCopyShapeAll, the same default used by Copy and MapLinear.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		CogRectangle EnclosingRectangle([System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

		/// <summary>
		/// The map info object is passed as an interface pointer and must be a COM-backed
		/// CogGraphicMapInfo. GraphicRectangle, MapGraphic, DragAnimate, DragStop and
		/// GetParentFromChildTransform all take this parameter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		CogRectangle GraphicRectangle([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogGraphic MapGraphic([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		/// <summary>
		/// Drawing goes through whatever render context the caller supplies. This interface holds
		/// no reference to a context between calls.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Draw([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext);

		/// <summary>
		/// Unlike Copy, CopyBase has no default for CopyFlags, so every caller must state which
		/// parts to copy. It returns the general ICogGraphic type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogGraphic CopyBase([System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags);

		/// <summary>
		/// The Selected and Drag properties below use the same types as Color, LineStyle and
		/// LineWidthInScreenPixels, each with its own dispatch identifier. The style for each state
		/// is therefore set separately, and setting Color does not change SelectedColor or
		/// DragColor.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16846864)]
		bool Selected
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(16846865)]
		CogColorConstants SelectedColor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(16846866)]
		CogGraphicLineStyleConstants SelectedLineStyle
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(16846867)]
		int SelectedLineWidthInScreenPixels
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(16846868)]
		CogColorConstants DragColor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(16846869)]
		CogGraphicLineStyleConstants DragLineStyle
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(16846870)]
		int DragLineWidthInScreenPixels
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// ComAliasName keeps the type library alias so the value is typed as stdole.IPictureDisp
		/// and crosses as that interface pointer. A managed image has to be converted to an
		/// IPictureDisp before it can be assigned here.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16846872)]
		[System.Runtime.InteropServices.ComAliasName("stdole.IPictureDisp")]
		stdole.IPictureDisp MouseCursor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[return: System.Runtime.InteropServices.ComAliasName("stdole.IPictureDisp")]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[param: System.Runtime.InteropServices.ComAliasName("stdole.IPictureDisp")]
			set;
		}

		[System.Runtime.InteropServices.DispId(16847022)]
		CogGraphicDOFConstants GraphicDOFEnableBase
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		double DistanceFrom([System.Runtime.InteropServices.In] double XLoc, [System.Runtime.InteropServices.In] double YLoc);

		/// <summary>
		/// Every argument is an input, including the Animation collection. Any result of the
		/// animation can only be seen through changes to that collection or to this object, never
		/// through a return value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void DragAnimate([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double NowX, [System.Runtime.InteropServices.In] double NowY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicCollection Animation);

		/// <summary>
		/// DragStop takes the same leading arguments as DragAnimate, but an end point replaces the
		/// current point and there is no Animation collection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void DragStop([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double EndX, [System.Runtime.InteropServices.In] double EndY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ShowHandles([System.Runtime.InteropServices.In] bool On);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetHandleTarget([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y);

		/// <summary>
		/// Shape coordinates are doubles while screen coordinates are ints. ScreenFromShape is the
		/// transform relating the two.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void AdviseHighlighter([System.Runtime.InteropServices.In] double ShapeX, [System.Runtime.InteropServices.In] double ShapeY, [System.Runtime.InteropServices.In] int ScreenX, [System.Runtime.InteropServices.In] int ScreenY, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void UnadviseHighlighter();

		/// <summary>
		/// Parent can be both read and written, while Children is read-only. Changing the parent
		/// relationship from managed code therefore goes through this setter.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16846873)]
		ICogGraphicParentChild Parent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			set;
		}

		[System.Runtime.InteropServices.DispId(16846874)]
		CogGraphicChildren Children
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The transform is built from the supplied map info on each call and returned as the
		/// general ICogTransform2D type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogTransform2D GetParentFromChildTransform([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
	}

	/// <summary>
	/// This dual, non-extensible interface does not derive from any other interface here. Its slot
	/// table holds only its two accessor methods, in this order, after the IDispatch methods.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[System.Runtime.InteropServices.Guid("233B74C2-311D-40D8-ABED-ED5DF2C502FB")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[System.Runtime.InteropServices.ComImport]
	public interface ICogMaskGraphic
	{
		/// <summary>
		/// TransparencyMap is a property indexed by a byte mask value, which C# has no syntax for.
		/// It therefore appears as two SpecialName methods that share one dispatch identifier.
		/// set_TransparencyMap(mv, t) takes the key first and the value second, and the byte key
		/// limits the map to the 256 mask values 0 through 255.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.InteropServices.DispId(16879692)]
		void set_TransparencyMap([System.Runtime.InteropServices.In] byte MaskVal, [System.Runtime.InteropServices.In] CogMaskGraphicTransparencyConstants Transparency);

		/// <summary>
		/// The getter reads back the transparency stored for one mask value. Its only argument is
		/// the same byte key that the setter takes first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.InteropServices.DispId(16879692)]
		CogMaskGraphicTransparencyConstants get_TransparencyMap([System.Runtime.InteropServices.In] byte MaskVal);
	}
}
