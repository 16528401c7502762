/*
 * Declares COM interop interfaces through which managed code drives native single-image operators
 * and an index-addressed collection of operator parameter objects. No member has a managed body:
 * the runtime forwards each call to the underlying COM object, marshaling strings as BSTR, object
 * values as VARIANT or raw interface pointers, and arrays as safe arrays. Each `_Disp` interface
 * derives from its counterpart and declares a flat member list for the dispatch view, and three of
 * them also carry object-level members such as Clone, Tag, HasChanged and event suspension. The
 * operators take an input image, an optional region mode and an optional region, and return an
 * image from Execute.
 */
namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// ComImport plus Guid binds this interface to the COM interface with that identifier, so a
	/// cast of a COM object to it performs QueryInterface with this Guid and fails with
	/// InvalidCastException if the value is altered. The runtime lays out the COM vtable of a
	/// ComImport interface from the members declared in the interface itself, in source order, so
	/// these members must not be reordered, removed or have new ones inserted between them.
	/// SuppressUnmanagedCodeSecurity lets calls skip the runtime's unmanaged-code permission stack
	/// walk.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	[global::System.Runtime.InteropServices.Guid("AAC9C9B9-C43B-4362-B7E6-B13466BBB161")]
	[global::System.Runtime.InteropServices.TypeLibType(4112)]
	public interface ICogIPOneImageOperator_Disp : ICogIPOneImageOperator
	{
		/// <summary>
		/// Dispatch id 16863581 is the same one Enabled carries in the pixel-map and quantize
		/// dispatch views, so late-bound callers reach the matching member through any of the
		/// three; keep the ids in step if one changes.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863581)]
		bool Enabled
		{
			// InternalCall accessors on a ComImport interface have no managed body; the runtime
			// turns the call into a call on the COM object's accessor slot.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			// The In attribute means the value is marshaled only toward the COM object; nothing is
			// copied back after the call.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Dispatch id 16863634 matches ControlProgID in the pixel-map and quantize dispatch views.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863634)]
		string ControlProgID
		{
			// The getter receives a BSTR from the COM side, which the marshaler turns into a
			// managed string.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			// The setter converts the managed string to a BSTR for the call, one direction only
			// because of In.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Dispatch id 16863582 matches OperatorName in the other two operator dispatch views; like
		/// ControlProgID it crosses as a BSTR both ways.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863582)]
		string OperatorName
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// InputImage goes across as an interface pointer. RegionMode is Optional with a default of
		/// enum value 1, so a C# call Execute(img) is compiled as Execute(img,
		/// (CogRegionModeConstants)1, ...) with Region also omitted; only the declared type decides
		/// this default, so calling through a different interface uses that interface's
		/// declaration.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogImage Execute([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.DefaultParameterValue((CogRegionModeConstants)1)] CogRegionModeConstants RegionMode, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogRegion Region);
	}
	/// <summary>
	/// Index-addressed collection of ICogIPOneImageOperatorParams objects: items are added, found,
	/// moved, removed or cleared by integer position, and the interface is enumerable so it can be
	/// used in foreach. Note the element type is the parameters interface, not
	/// ICogIPOneImageOperator. Its Guid and member order are fixed by the COM interface it maps.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("93DFEB3F-2A4C-498A-AE2C-762A13C5784C")]
	[global::System.Runtime.InteropServices.TypeLibType(4288)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	public interface ICogIPOneImageOperators : global::System.Collections.IEnumerable
	{
		/// <summary>
		/// The custom EnumeratorToEnumVariantMarshaler wraps the enumerator the COM object returns
		/// so managed code sees a System.Collections.IEnumerator; new hides
		/// IEnumerable.GetEnumerator so this marshaled declaration is the one a foreach binds to.
		/// It sits first, so it takes the first declared vtable slot.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(-4)]
		[global::System.Runtime.InteropServices.TypeLibFunc((short)1)]
		[return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(global::System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler), MarshalCookie = "")]
		new global::System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// Takes the item as an interface pointer and returns an int, the same type that Remove,
		/// Move and the dispatch view's indexer accept as a position.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(16916488)]
		int FindItem([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ICogIPOneImageOperatorParams Item);

		/// <summary>
		/// The position is passed by value and In; nothing is reported back to the caller.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(16916481)]
		void Remove([global::System.Runtime.InteropServices.In] int Index);

		/// <summary>
		/// Both positions are passed in; the two ints are the only state the call sends.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(16916482)]
		void Move([global::System.Runtime.InteropServices.In] int FromIndex, [global::System.Runtime.InteropServices.In] int ToIndex);

		/// <summary>
		/// Takes no arguments and returns nothing; it still occupies its own vtable slot between
		/// Move and Add, so its place in the list matters.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(16916483)]
		void Clear();

		/// <summary>
		/// Index has a C# default of -1, so Add(p) is compiled as Add(p, -1); passing an explicit
		/// position sends that value instead.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(16916484)]
		void Add([global::System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogIPOneImageOperatorParams Item, [System.Runtime.InteropServices.In] int Index = -1);
	}
	/// <summary>
	/// Dispatch view of the collection: it repeats the enumeration and list operations, adds Count
	/// and an indexer, and carries the object-level members (computer name, Clone, CreateObject,
	/// Tag, change flag, event suspension). Many members here have no DispId attribute, while
	/// Count, the indexer, HasChanged and EventDeliverySuspended do, so only those carry an
	/// explicit dispatch id in this declaration.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	[global::System.Runtime.InteropServices.Guid("1EBC8A93-BDB9-415C-9E90-DBF76FC1B0E3")]
	[global::System.Runtime.InteropServices.TypeLibType(4112)]
	public interface ICogIPOneImageOperators_Disp : ICogIPOneImageOperators
	{
		/// <summary>
		/// Redeclared with new and the same custom marshaler so that foreach over a variable typed
		/// as this view still yields a managed IEnumerator rather than the inherited declaration.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.TypeLibFunc((short)1)]
		[return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(global::System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler), MarshalCookie = "")]
		new global::System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// Read-only; combined with the indexer it allows index-based loops instead of enumeration.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16916487)]
		int Count
		{
			// Only a getter is declared, so assigning Count does not compile.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Dispatch id 0 marks this indexer as the default member for late-bound callers. Reading
		/// returns the item as an interface pointer; assigning passes the new item and Index to the
		/// COM setter.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0)]
		ICogIPOneImageOperatorParams this[[global::System.Runtime.InteropServices.In] int Index]
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
			// The assigned item crosses as an interface pointer, In only.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Same signature as the base collection's FindItem but without a dispatch id; it gives
		/// this view its own vtable slot in declaration order.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int FindItem([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ICogIPOneImageOperatorParams Item);

		/// <summary>
		/// Same position-by-value signature as the base Remove.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Remove([global::System.Runtime.InteropServices.In] int Index);

		/// <summary>
		/// Same as the base Move; the order FromIndex then ToIndex must match the COM method.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Move([global::System.Runtime.InteropServices.In] int FromIndex, [global::System.Runtime.InteropServices.In] int ToIndex);

		/// <summary>
		/// Repeated here so the dispatch view's own slot list includes it.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Clear();

		/// <summary>
		/// Repeats the -1 default; callers using a variable of this type get -1 from this
		/// declaration when Index is omitted.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Add([global::System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogIPOneImageOperatorParams Item, [System.Runtime.InteropServices.In] int Index = -1);

		/// <summary>
		/// Returns a BSTR converted to a managed string; takes no input.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetLocalComputerName();

		/// <summary>
		/// Returns ICogObject, not this collection type, so callers must cast the result to reach
		/// collection members, and that cast goes through QueryInterface.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogObject Clone();

		/// <summary>
		/// The string argument crosses as a BSTR and the result comes back as a raw IUnknown
		/// wrapped in object, so the caller casts it to whatever interface it needs.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
		object CreateObject([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

		/// <summary>
		/// UnmanagedType.Struct marshals the object as a VARIANT, so any automation-compatible
		/// value can be stored; this property carries no DispId attribute.
		/// </summary>
		object Tag
		{
			// The getter turns the returned VARIANT into a managed object.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			// The setter converts the managed object into a VARIANT for the call.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// SpecialName marks let_Tag as a property accessor method rather than an ordinary call; it
		/// takes the value as a VARIANT, like the set accessor, and keeps its own slot right after
		/// Tag.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		void let_Tag([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

		/// <summary>
		/// Dispatch id 16822289 matches HasChanged in the pixel-map and quantize dispatch views.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16822289)]
		bool HasChanged
		{
			// The getter returns a bool from the COM side.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			// The setter sends a bool in; nothing comes back.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Takes no arguments; its slot follows HasChanged, and moving it would shift every member
		/// below it.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SuspendEventDelivery();

		/// <summary>
		/// Takes no arguments and returns nothing; it is declared after SuspendEventDelivery and
		/// before the EventDeliverySuspended property.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ResumeAndFireEvent();

		/// <summary>
		/// Typed int rather than bool, so callers should compare the value as a number; dispatch id
		/// 16789511 matches the same property in the other two dispatch views.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16789511)]
		int EventDeliverySuspended
		{
			// Getter only; the value cannot be assigned through this interface.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
	}
	/// <summary>
	/// Operator interface for a pixel map: besides Execute it exposes a byte-array Map and a method
	/// that builds graphics in a given colour. Its own Guid and member order are fixed by the COM
	/// interface it maps.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(4288)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	[global::System.Runtime.InteropServices.Guid("E98DCC3E-5C59-4B8F-B505-1C4DD67328C7")]
	public interface ICogIPOneImagePixelMap : ICogIPOneImageOperator
	{
		/// <summary>
		/// Dispatch id 16863518 is the same one Execute carries in the quantize operator interface;
		/// the region-mode default is again enum value 1.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(16863518)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogImage Execute([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.DefaultParameterValue((CogRegionModeConstants)1)] CogRegionModeConstants RegionMode, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogRegion Region);

		/// <summary>
		/// get_Map and set_Map are the two accessors of one property written as methods, because
		/// the setter takes byte[] by ref, which a C# property setter cannot express; SpecialName
		/// and the shared dispatch id 16864011 tie them together. The array crosses as a safe
		/// array.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.InteropServices.DispId(16864011)]
		byte[] get_Map();

		/// <summary>
		/// The array is passed by ref but marked In, so the marshaler copies it toward the COM
		/// object only and does not write a new array back into the caller's variable.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.InteropServices.DispId(16864011)]
		void set_Map([global::System.Runtime.InteropServices.In] ref byte[] pVal);

		/// <summary>
		/// Takes a CogColorConstants value and returns a CogCompositeShape as an interface pointer.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(16864012)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		CogCompositeShape CreateGraphics([System.Runtime.InteropServices.In] CogColorConstants Color);
	}
	/// <summary>
	/// Dispatch view of the pixel-map operator: it repeats the operator members (Enabled,
	/// ControlProgID, OperatorName, Execute, Map, CreateGraphics) and adds the object-level
	/// members, in one flat order that must match the COM layout.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(4112)]
	[global::System.Runtime.InteropServices.Guid("C4339D4E-81D8-415E-AC1E-AC07ADDCD67A")]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	public interface ICogIPOneImagePixelMap_Disp : ICogIPOneImagePixelMap
	{
		/// <summary>
		/// Same dispatch id as Enabled in the other two operator dispatch views.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863581)]
		bool Enabled
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Same dispatch id as ControlProgID elsewhere; BSTR in both directions.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863634)]
		string ControlProgID
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Same dispatch id as OperatorName elsewhere.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863582)]
		string OperatorName
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Declared without a DispId here; the omitted-argument defaults still apply, so
		/// Execute(img) sends region mode 1.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogImage Execute([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.DefaultParameterValue((CogRegionModeConstants)1)] CogRegionModeConstants RegionMode, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogRegion Region);

		/// <summary>
		/// Map getter redeclared without a dispatch id; the array comes back as a safe array.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.CompilerServices.SpecialName]
		byte[] get_Map();

		/// <summary>
		/// Same ref-with-In rule as the base set_Map: no copy back to the caller's variable.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.CompilerServices.SpecialName]
		void set_Map([global::System.Runtime.InteropServices.In] ref byte[] pVal);

		/// <summary>
		/// Same signature as the base CreateGraphics.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		CogCompositeShape CreateGraphics([System.Runtime.InteropServices.In] CogColorConstants Color);

		/// <summary>
		/// Returns a BSTR converted to a managed string.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetLocalComputerName();

		/// <summary>
		/// Returns ICogObject, so reaching pixel-map members needs a cast afterwards.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogObject Clone();

		/// <summary>
		/// Result is a raw IUnknown wrapped in object; the caller casts it.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
		object CreateObject([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

		/// <summary>
		/// VARIANT-marshaled property, as in the collection view.
		/// </summary>
		object Tag
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// SpecialName accessor for the VARIANT value, placed right after Tag.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		void let_Tag([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

		/// <summary>
		/// Same dispatch id as HasChanged in the collection and quantize views.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16822289)]
		bool HasChanged
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Parameterless; its slot follows HasChanged.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SuspendEventDelivery();

		/// <summary>
		/// Parameterless; follows SuspendEventDelivery.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ResumeAndFireEvent();

		/// <summary>
		/// Read-only int, not bool.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16789511)]
		int EventDeliverySuspended
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
	}
	/// <summary>
	/// Quantize operator interface: Execute, a Levels setting and Execute2, which also hands back
	/// an int array named Thresholds.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	[global::System.Runtime.InteropServices.Guid("EF093C19-B17A-498C-B37E-EE80EC27879F")]
	[global::System.Runtime.InteropServices.TypeLibType(4288)]
	public interface ICogIPOneImageQuantize : ICogIPOneImageOperator
	{
		/// <summary>
		/// Same dispatch id as the pixel-map Execute; the omitted region mode again becomes enum
		/// value 1.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(16863518)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogImage Execute([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.DefaultParameterValue((CogRegionModeConstants)1)] CogRegionModeConstants RegionMode, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogRegion Region);

		/// <summary>
		/// Levels is typed by CogIPOneImageQuantizeLevelConstants and is readable and writable.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863601)]
		CogIPOneImageQuantizeLevelConstants Levels
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Execute2 takes the same first three arguments as Execute, with the same defaults, plus
		/// Thresholds. The Optional attribute on an out parameter does not let C# callers omit it,
		/// so every call must supply an out variable; the int array comes back as a safe array.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(16863957)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogImage Execute2([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.DefaultParameterValue((CogRegionModeConstants)1)] CogRegionModeConstants RegionMode, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogRegion Region, [System.Runtime.InteropServices.Optional] out int[] Thresholds);
	}
	/// <summary>
	/// Dispatch view of the quantize operator, repeating the operator members, Levels and Execute2,
	/// followed by the object-level members, in the order the COM layout fixes.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	[global::System.Runtime.InteropServices.Guid("114920CF-BD29-4806-9D72-61D8CE11BC67")]
	[global::System.Runtime.InteropServices.TypeLibType(4112)]
	public interface ICogIPOneImageQuantize_Disp : ICogIPOneImageQuantize
	{
		/// <summary>
		/// Same dispatch id as Enabled in the other operator dispatch views.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863581)]
		bool Enabled
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Same dispatch id as ControlProgID elsewhere.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863634)]
		string ControlProgID
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Same dispatch id as OperatorName elsewhere.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863582)]
		string OperatorName
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// No DispId here; Execute(img) still sends region mode 1.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogImage Execute([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.DefaultParameterValue((CogRegionModeConstants)1)] CogRegionModeConstants RegionMode, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogRegion Region);

		/// <summary>
		/// Same dispatch id 16863601 as Levels in the base quantize interface.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863601)]
		CogIPOneImageQuantizeLevelConstants Levels
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// As in the base declaration, C# requires an out argument for Thresholds even though it is
		/// marked Optional.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogImage Execute2([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.DefaultParameterValue((CogRegionModeConstants)1)] CogRegionModeConstants RegionMode, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogRegion Region, [System.Runtime.InteropServices.Optional] out int[] Thresholds);

		/// <summary>
		/// Returns a BSTR converted to a managed string.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetLocalComputerName();

		/// <summary>
		/// Returns ICogObject; cast to reach quantize members.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogObject Clone();

		/// <summary>
		/// Result is a raw IUnknown wrapped in object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
		object CreateObject([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

		/// <summary>
		/// VARIANT-marshaled Tag, no dispatch id.
		/// </summary>
		object Tag
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// SpecialName accessor taking the value as a VARIANT, placed right after Tag.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		void let_Tag([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

		/// <summary>
		/// Same dispatch id as HasChanged in the other two dispatch views.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16822289)]
		bool HasChanged
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Parameterless; its position after HasChanged is part of the vtable layout.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SuspendEventDelivery();

		/// <summary>
		/// Parameterless; follows SuspendEventDelivery.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ResumeAndFireEvent();

		/// <summary>
		/// Read-only int with the same dispatch id as in the other dispatch views.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16789511)]
		int EventDeliverySuspended
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
	}
}
