/*
 * Declares two dispatch-capable COM interfaces through which managed code calls an unmanaged
 * shape-model collection and an ellipse shape model, with no managed method bodies at all. Every
 * member is an InternalCall, so each property read or method call crosses into the COM object, and
 * the MarshalAs attributes decide how interface pointers, BSTR strings and VARIANTs cross that
 * boundary. ComImport interfaces do not pick up their base interface's slot layout, so inherited
 * members are redeclared with new, and the declaration order here is the slot order the native
 * object expects. The collection stores ICogShapeModel items, and the ellipse interface is one
 * such model, adding weight, polarity, graphic, drag and parent-child members.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

#pragma warning disable 1573, 1591

	/// <summary>
	/// The Guid is the interface identifier the runtime asks the COM object for when a reference is
	/// cast to this type. FHidden and FDispatchable mark it in type information as hidden and
	/// IDispatch-based. With no InterfaceType attribute the interface is treated as dual, so
	/// early-bound calls use slots after the IDispatch ones, while the DispIds serve late-bound
	/// callers. SuppressUnmanagedCodeSecurity skips the per-call unmanaged-code permission stack
	/// walk where code access security applies. Reordering, inserting or removing members shifts
	/// every later slot and sends calls to the wrong native method.
	/// </summary>
	[System.Runtime.InteropServices.Guid("4B1BBE1C-3C16-4AEA-89F2-F31CC0234162")]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[System.Security.SuppressUnmanagedCodeSecurityAttribute()]
	[System.Runtime.InteropServices.ComImport()]
	public interface ICogShapeModelCollection_Disp : Cognex.VisionPro.Interop.ICogShapeModelCollection
	{
		/// <summary>
		/// The custom marshaler wraps the enumerator the COM object returns so it appears as an
		/// IEnumerator, which is what lets foreach walk the collection. Each element arrives as
		/// object and must be cast to ICogShapeModel. FRestricted flags the member in type
		/// information as one callers are not meant to invoke directly.
		/// </summary>
		[System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// Each read is a separate call into the COM object. A loop that caches Count must not add,
		/// remove or clear items inside its body, or the cached bound and the real size drift
		/// apart.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(16916487)]
		new int Count
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// DispId 0 makes the indexer the default member, so late-bound callers reach it without
		/// naming it, while C# writes collection[i]. Both accessors pass the model as a raw
		/// interface pointer, and the index goes over as a plain int.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(0)]
		new Cognex.VisionPro.Interop.ICogShapeModel this[[System.Runtime.InteropServices.InAttribute()] int Index]
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
			// The setter replaces the model stored at Index with the supplied one, and the In
			// attribute keeps the argument flowing from caller to object only.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Matches an item passed as an interface pointer and returns an int. What comes back for a
		/// model that is not in the collection is decided by the COM object, so check the result
		/// before handing it to the indexer or to Remove.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new int FindItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogShapeModel Item);

		/// <summary>
		/// Works by position, not by item: to drop a known model, get its index from FindItem
		/// first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void Remove([System.Runtime.InteropServices.InAttribute()] int Index);

		/// <summary>
		/// Both positions are passed by value in the order from, then to; swapping the arguments
		/// moves the other item.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void Move([System.Runtime.InteropServices.InAttribute()] int FromIndex, [System.Runtime.InteropServices.InAttribute()] int ToIndex);

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void Clear();

		/// <summary>
		/// When a caller omits Index, the C# compiler writes -1 into that call site, so changing
		/// the default here affects only code that is recompiled. What -1 selects is decided by the
		/// COM object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogShapeModel Item, [System.Runtime.InteropServices.InAttribute()] int Index = -1);

		/// <summary>
		/// The result travels as a BSTR, and the interop layer copies it into a managed string and
		/// frees the native buffer, so callers have nothing to release.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		new string GetLocalComputerName();

		/// <summary>
		/// Returns the copy typed as ICogObject, not as this interface, so a cast is needed before
		/// using the copy as a collection again.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		new Cognex.VisionPro.Interop.ICogObject Clone();

		/// <summary>
		/// Takes a ProgID or class ID string as a BSTR and returns the new object as a bare
		/// IUnknown-backed object; callers must cast it to the interface they need.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
		new object CreateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

		/// <summary>
		/// Has no DispId and marshals both ways as a VARIANT, so any value the interop layer can
		/// turn into a VARIANT may be stored and read back.
		/// </summary>
		new object Tag
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// A separate property-put entry that sits alongside Tag's set accessor, also taking a
		/// VARIANT. SpecialName flags it as an accessor-style method, but it still owns its own
		/// slot, so it must stay directly after Tag.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		new void let_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

		/// <summary>
		/// Declared bool with no MarshalAs, which in COM interop means a VARIANT_BOOL on the native
		/// side. The same DispId appears again on the ellipse interface.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(16822289)]
		new bool HasChanged
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}

		/// <summary>
		/// Takes no arguments and returns nothing. If callers pair it with ResumeAndFireEvent, put
		/// the resume call in a finally block so an exception between the two calls doesn't leave
		/// delivery suspended.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void SuspendEventDelivery();

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void ResumeAndFireEvent();

		/// <summary>
		/// Typed as int rather than bool, so test it against zero instead of assuming only 0 or 1
		/// can come back.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(16789511)]
		new int EventDeliverySuspended
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
	}


	/// <summary>
	/// Carries the same type attributes as the collection interface under its own Guid. It derives
	/// from ICogShapeModel, but its slot layout comes only from the members declared below, so
	/// inherited shape-model, object and graphic members are all repeated here in native order.
	/// </summary>
	[System.Runtime.InteropServices.Guid("E4DB0323-5D7C-4346-B375-075F1C0E3867")]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[System.Security.SuppressUnmanagedCodeSecurityAttribute()]
	[System.Runtime.InteropServices.ComImport()]
	public interface ICogShapeModelEllipse_Disp : Cognex.VisionPro.Interop.ICogShapeModel
	{
		/// <summary>
		/// Read-only here: the feature that owns this model comes back as an interface pointer and
		/// cannot be reassigned through this interface.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(17043462)]
		new Cognex.VisionPro.Interop.ICogModelFeature ParentFeature
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Unlike most members here, Weight, Polarity and the two GetEffective methods carry no new
		/// modifier. Weight is a plain double, copied in and out by value.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(17043459)]
		double Weight
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}

		/// <summary>
		/// The enum crosses the boundary as its underlying integer, so a value cast from an
		/// out-of-range number is passed through unchecked by the interop layer.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(17043460)]
		Cognex.VisionPro.Interop.CogShapeModelPolarityConstants Polarity
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}

		/// <summary>
		/// Takes no arguments, so the COM object works the value out from its own state. It is a
		/// separate call from the Weight getter, so don't assume the two return the same number.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		double GetEffectiveWeight();

		/// <summary>
		/// Like GetEffectiveWeight, the value is worked out by the object and is a separate call
		/// from the Polarity getter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		Cognex.VisionPro.Interop.CogShapeModelPolarityConstants GetEffectivePolarity();

		/// <summary>
		/// Read-only: the shape comes back as an ICogShape interface pointer and cannot be replaced
		/// through this property.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(17043466)]
		new Cognex.VisionPro.Interop.ICogShape Shape
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Like the other bool members, Interactive marshals as a VARIANT_BOOL because this is a
		/// COM interface with no MarshalAs on it.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(16846863)]
		new bool Interactive
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}

		/// <summary>
		/// Marshaled as a BSTR in both directions; the interop layer allocates the native string on
		/// set and frees the returned one on get.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(16846871)]
		new string TipText
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Also a BSTR both ways, with the same conversion and freeing as TipText.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(16846857)]
		new string SelectedSpaceName
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		[System.Runtime.InteropServices.DispIdAttribute(16846858)]
		new bool Visible
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}

		/// <summary>
		/// Color, LineStyle and LineWidthInScreenPixels follow the same pattern: a value-type
		/// getter and an In-only setter, each of them its own round trip to the object.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(16846859)]
		new Cognex.VisionPro.Interop.CogColorConstants Color
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}

		[System.Runtime.InteropServices.DispIdAttribute(16846860)]
		new Cognex.VisionPro.Interop.CogGraphicLineStyleConstants LineStyle
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}

		[System.Runtime.InteropServices.DispIdAttribute(16846861)]
		new int LineWidthInScreenPixels
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}

		/// <summary>
		/// Read-only count that goes together with CreateSubFeatureIterator below; reading it is a
		/// separate call each time.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(17043473)]
		new int SubFeatureCount
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// InitialIndex defaults to 0, and as with any C# optional argument that 0 is written into
		/// callers' code when they leave it out.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		new Cognex.VisionPro.Interop.ICogModelFeatureIterator CreateSubFeatureIterator([System.Runtime.InteropServices.InAttribute()] int InitialIndex = 0);

		/// <summary>
		/// An enum setting passed by value like Polarity, but with its own enum type.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(17043472)]
		new Cognex.VisionPro.Interop.CogShapeModelPolarityAdornmentConstants PolarityAdornment
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}

		/// <summary>
		/// This member and those down to EventDeliverySuspended repeat the collection's
		/// object-level members with the same marshaling, and HasChanged and EventDeliverySuspended
		/// keep the same DispIds as there.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		new string GetLocalComputerName();

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		new Cognex.VisionPro.Interop.ICogObject Clone();

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
		new object CreateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

		new object Tag
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// Same separate VARIANT put entry as on the collection interface; keep it right after Tag
		/// so later slots stay aligned.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		new void let_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

		[System.Runtime.InteropServices.DispIdAttribute(16822289)]
		new bool HasChanged
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}

		/// <summary>
		/// No arguments and no result; if used in a pair with ResumeAndFireEvent, the finally-block
		/// advice given on the collection interface applies here as well.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void SuspendEventDelivery();

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void ResumeAndFireEvent();

		/// <summary>
		/// An int, not a bool, so compare it with zero.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(16789511)]
		new int EventDeliverySuspended
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Both coordinates go in as doubles, and the double result is computed by the COM object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new double DistanceToPoint([System.Runtime.InteropServices.InAttribute()] double X, [System.Runtime.InteropServices.InAttribute()] double Y);

		/// <summary>
		/// When CopyFlags is omitted, callers pass cogCopyShapeAll. The transform goes in as an
		/// interface pointer, and the mapped result comes back as a separate ICogShape reference.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		new Cognex.VisionPro.Interop.ICogShape Map([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);

		/// <summary>
		/// When callers omit the scales, both default to 1.0, and those values are fixed into the
		/// call site at compile time.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void FitToImage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage Image, [System.Runtime.InteropServices.InAttribute()] double XScale = 1.0, [System.Runtime.InteropServices.InAttribute()] double YScale = 1.0);

		/// <summary>
		/// The rectangle is declared as the CogRectangle type but crosses the boundary as an
		/// interface pointer, as its MarshalAs states.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void FitToBoundingBox([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRectangle BoundingRectangle);

		/// <summary>
		/// Defaults CopyFlags to cogCopyShapeAll like Map and returns a CogRectangle marshaled as
		/// an interface.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		new Cognex.VisionPro.Interop.CogRectangle EnclosingRectangle([System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);

		/// <summary>
		/// Needs a CogGraphicMapInfo, passed as an interface pointer, and returns the rectangle the
		/// same way.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		new Cognex.VisionPro.Interop.CogRectangle GraphicRectangle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

		/// <summary>
		/// Takes both a transform and map info, so it differs from Map, which takes a transform and
		/// copy flags.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		new Cognex.VisionPro.Interop.ICogGraphic MapGraphic([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

		/// <summary>
		/// Hands the render context to the object as an interface pointer; nothing comes back.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void Draw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRenderContext RenderContext);

		/// <summary>
		/// Unlike Map and EnclosingRectangle, CopyFlags has no default here, so every caller must
		/// pass it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		new Cognex.VisionPro.Interop.ICogGraphic CopyBase([System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);

		/// <summary>
		/// A VARIANT_BOOL-marshaled flag with its own DispId, like Visible and Interactive.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(16846864)]
		new bool Selected
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}

		/// <summary>
		/// This property and the five after it give separate color, line style and width settings
		/// for the selected and drag states; each is its own get/set pair and its own call.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(16846865)]
		new Cognex.VisionPro.Interop.CogColorConstants SelectedColor
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}

		[System.Runtime.InteropServices.DispIdAttribute(16846866)]
		new Cognex.VisionPro.Interop.CogGraphicLineStyleConstants SelectedLineStyle
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}

		[System.Runtime.InteropServices.DispIdAttribute(16846867)]
		new int SelectedLineWidthInScreenPixels
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}

		[System.Runtime.InteropServices.DispIdAttribute(16846868)]
		new Cognex.VisionPro.Interop.CogColorConstants DragColor
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}

		[System.Runtime.InteropServices.DispIdAttribute(16846869)]
		new Cognex.VisionPro.Interop.CogGraphicLineStyleConstants DragLineStyle
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}

		[System.Runtime.InteropServices.DispIdAttribute(16846870)]
		new int DragLineWidthInScreenPixels
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}

		/// <summary>
		/// ComAliasName records the original type name stdole.IPictureDisp in the metadata. The
		/// picture is passed as an interface pointer in both directions, so projects using it need
		/// the stdole interop types.
		/// </summary>
		[System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
		[System.Runtime.InteropServices.DispIdAttribute(16846872)]
		new stdole.IPictureDisp MouseCursor
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
			set;
		}

		/// <summary>
		/// An enum passed by value; the object decides what each value enables.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(16847022)]
		new Cognex.VisionPro.Interop.CogGraphicDOFConstants GraphicDOFEnableBase
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}

		/// <summary>
		/// Same two-double shape as DistanceToPoint but a different slot, so the two must not be
		/// swapped in the declaration order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new double DistanceFrom(
			[System.Runtime.InteropServices.InAttribute()] double XLoc,
			[System.Runtime.InteropServices.InAttribute()] double YLoc);

		/// <summary>
		/// Takes the start point and the current point as doubles, plus a flag, the map info and a
		/// graphic collection. The collection goes in as a reference to a COM object, so anything
		/// the object adds to it is visible to the caller afterward.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void DragAnimate(
			[System.Runtime.InteropServices.InAttribute()] double StartX,
			[System.Runtime.InteropServices.InAttribute()] double StartY,
			[System.Runtime.InteropServices.InAttribute()] double NowX,
			[System.Runtime.InteropServices.InAttribute()] double NowY,
			[System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic,
			[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo,
			[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicCollection Animation);

		/// <summary>
		/// Same arguments as DragAnimate, except the second point is the end point and there is no
		/// animation collection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void DragStop(
			[System.Runtime.InteropServices.InAttribute()] double StartX,
			[System.Runtime.InteropServices.InAttribute()] double StartY,
			[System.Runtime.InteropServices.InAttribute()] double EndX,
			[System.Runtime.InteropServices.InAttribute()] double EndY,
			[System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic,
			[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

		/// <summary>
		/// A single VARIANT_BOOL argument and nothing returned.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void ShowHandles([System.Runtime.InteropServices.InAttribute()] bool On);

		/// <summary>
		/// Passes a target point as two doubles; no result comes back.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void SetHandleTarget(
			[System.Runtime.InteropServices.InAttribute()] double X,
			[System.Runtime.InteropServices.InAttribute()] double Y);

		/// <summary>
		/// Mixes double shape coordinates with int screen coordinates and a transform passed as an
		/// interface pointer, so each point must be given in the unit its parameter type shows.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void AdviseHighlighter(
			[System.Runtime.InteropServices.InAttribute()] double ShapeX,
			[System.Runtime.InteropServices.InAttribute()] double ShapeY,
			[System.Runtime.InteropServices.InAttribute()] int ScreenX,
			[System.Runtime.InteropServices.InAttribute()] int ScreenY,
			[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);

		/// <summary>
		/// Takes no arguments; its name and position make it the counterpart of AdviseHighlighter
		/// just above.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void UnadviseHighlighter();

		/// <summary>
		/// Both get and set pass the parent as an ICogGraphicParentChild interface pointer, with
		/// the setter marked In only.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(16846873)]
		new Cognex.VisionPro.Interop.ICogGraphicParentChild Parent
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Read-only: the children collection comes back as an interface pointer and can't be
		/// replaced through this property.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(16846874)]
		new Cognex.VisionPro.Interop.CogGraphicChildren Children
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Takes the map info as an interface pointer and returns a new ICogTransform2D reference;
		/// it is the last slot, so new members belong after it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		new Cognex.VisionPro.Interop.ICogTransform2D GetParentFromChildTransform([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
	}

#pragma warning restore 1573, 1591
}
