/*
 * Declares managed views of COM interfaces: a string collection addressed by key or index, a
 * runnable tool, the tool's event sink, and two-dimensional transforms, one of them a camera
 * calibration. Every call is forwarded through the runtime's COM wrapper to the native object, and
 * the interfaces hold no managed state. Strings cross the boundary as BSTR, object parameters as
 * VARIANT, and arrays as SAFEARRAY, following the MarshalAs settings on each parameter. The hidden
 * _Disp interfaces derive from their dual counterparts and add members that can be reached only by
 * casting to them.
 */
namespace Cognex.VisionPro.Interop {
	/// <summary>
	/// The dual and dispatchable flags let the native object be called through either its vtable or
	/// IDispatch. Non-extensible means the member set is fixed, so late-bound calls to names not
	/// declared here fail instead of being resolved at run time. SuppressUnmanagedCodeSecurity
	/// skips the runtime's per-call stack walk for unmanaged-code permission.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType((global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
	[global::System.Runtime.InteropServices.Guid("97BAE640-7026-4703-9844-9B48F72587C2")]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	public interface ICogStringCollection : global::System.Collections.IEnumerable {
		/// <summary>
		/// DispId -4 is the standard COM new-enum identifier, and the custom marshaler turns the
		/// returned IEnumVARIANT into a managed IEnumerator, which lets foreach work over the
		/// collection. The method is redeclared with new so that it sits in this interface's own
		/// slot order instead of relying on IEnumerable's. The restricted flag hides it from
		/// scripting clients, which enumerate through the dispatch identifier instead.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(-4)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new global::System.Collections.IEnumerator GetEnumerator();
		
		/// <summary>
		/// Looks up by item text rather than by key, so it complements FindKey below. The return
		/// value is an integer position whose meaning on a miss is decided natively, so check it
		/// before using it as an index.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16916488)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int FindItem([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Item);
		
		/// <summary>
		/// get_Key and set_Key share one dispatch identifier, and SpecialName marks them as
		/// accessors, so together they form a single indexed Key property keyed by position. To a
		/// late-bound client they read as one property with get and put forms.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16916485)]
		[global::System.Runtime.CompilerServices.SpecialName]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		string get_Key([global::System.Runtime.InteropServices.In] int Index);
		/// <summary>
		/// Looks up by key, whereas the DispId 0 indexer accepts either a key or an index. Use this
		/// when a position is needed, for example to pass to Move or get_Key.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16916486)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int FindKey([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);
		/// <summary>
		/// KeyOrIndex is marshalled as a VARIANT, so the same call accepts either an integer
		/// position or a string key, and the native side picks the lookup from the VARIANT's type.
		/// Passing a boxed value of any other type is left to the native object to reject.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16916481)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Remove([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object KeyOrIndex);
		/// <summary>
		/// Both arguments are positions, not keys, so resolve keys to indexes with FindKey first.
		/// Whether ToIndex counts before or after the removal of the moved element is decided
		/// natively.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16916482)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Move([global::System.Runtime.InteropServices.In] int FromIndex, [global::System.Runtime.InteropServices.In] int ToIndex);
		
		/// <summary>
		/// Empties the collection in one native call, which avoids removing items one by one while
		/// positions shift under the loop.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16916483)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Clear();
		
		/// <summary>
		/// Replaces the key stored at Index. It shares its dispatch identifier with get_Key, as a
		/// COM property put must, so changing either identifier would break late-bound access to
		/// the Key property.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16916485)]
		[global::System.Runtime.CompilerServices.SpecialName]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void set_Key([global::System.Runtime.InteropServices.In] int Index, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pvarRet);
		/// <summary>
		/// Key and Index are marked optional, and Index carries a default of -1, so a C# caller
		/// that leaves Index out sends -1 and the native object decides where the item goes. Item
		/// is always required and goes across as a BSTR.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16916484)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Add([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Item, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.OptionalAttribute, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.OptionalAttribute, global::System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int Index);
	}

	/// <summary>
	/// Hidden dispatch interface that extends ICogStringCollection. It adds Count, the indexer,
	/// cloning, object creation, a Tag value, change tracking and event suspension. It has no dual
	/// flag, so its members are reached through IDispatch.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType((global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
	[global::System.Runtime.InteropServices.Guid("2FBEE545-1DA0-11D3-AD39-006097FE57F1")]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	public interface ICogStringCollection_Disp : ICogStringCollection {
		/// <summary>
		/// Redeclared again for this interface's member order. It keeps the same marshaler, so
		/// enumeration behaves the same through either interface.
		/// </summary>
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new global::System.Collections.IEnumerator GetEnumerator();
		
		/// <summary>
		/// Read-only element count. Together with the indexer it supports index-based loops as an
		/// alternative to the enumerator.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16916487)]
		int Count {
			// Has only a getter, so the count changes only through Add, Remove and Clear.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// DispId 0 is the standard COM default-member identifier, so late-bound clients can index
		/// the object directly. The index is a VARIANT, which means it can be a string key or an
		/// integer position, matching Remove.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(0)]
		string this[[global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object KeyOrIndex] {
			// The element comes back as a BSTR and is converted to a managed string on return.
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			// The setter replaces the element found by the same key-or-index lookup as the getter.
			[param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>
		/// Redeclares the base member without its own DispId attribute, so the identifier used here
		/// comes from how the runtime exposes this interface, not from the base declaration.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int FindItem([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Item);
		
		/// <summary>
		/// Paired with set_Key further down as the indexed Key property on this interface.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		string get_Key([global::System.Runtime.InteropServices.In] int Index);
		/// <summary>
		/// Same key-to-position lookup as on the base interface.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int FindKey([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);
		/// <summary>
		/// Accepts a key or an index through the VARIANT, like the base declaration.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Remove([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object KeyOrIndex);
		/// <summary>
		/// Positions only. Resolve keys first, as on the base interface.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Move([global::System.Runtime.InteropServices.In] int FromIndex, [global::System.Runtime.InteropServices.In] int ToIndex);
		
		/// <summary>
		/// Same bulk removal as the base declaration.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Clear();
		
		/// <summary>
		/// Writes a key by position and is paired with get_Key above.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void set_Key([global::System.Runtime.InteropServices.In] int Index, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pvarRet);
		/// <summary>
		/// Keeps the same optional Key and the -1 default for Index as the base declaration, so
		/// calls behave the same through either interface.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Add([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Item, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.OptionalAttribute, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.OptionalAttribute, global::System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int Index);
		/// <summary>
		/// Returns a BSTR computed natively. Nothing in these declarations ties the result to the
		/// collection's contents.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetLocalComputerName();
		/// <summary>
		/// Returns the copy as ICogObject, not as a string collection, so callers must cast the
		/// result back to reach collection members.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogObject Clone();
		/// <summary>
		/// Takes a ProgID or class identifier string and returns the new object as a raw IUnknown
		/// typed as object. The caller must cast it to a known interface before use.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
		object CreateObject([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
		/// <summary>
		/// Holds an arbitrary VARIANT value attached by the caller. It has a getter and setter here
		/// plus a separate let_Tag accessor below.
		/// </summary>
		object Tag {
			// The value is returned as a VARIANT, so numbers, strings and object references all
			// round-trip through object.
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			// Assigns the Tag value through the property's set accessor.
			[param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>
		/// A separate SpecialName accessor, in the Visual Basic Let style, that assigns Tag by
		/// value. It is kept apart from the set accessor so both assignment forms stay reachable
		/// from managed code.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void let_Tag([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
		/// <summary>
		/// A read-write flag, so a caller can clear it after saving and later read it to see
		/// whether anything was modified.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16822289)]
		bool HasChanged {
			// Reads the current changed state from the native object.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			// Lets the caller set or reset the flag explicitly.
			[param: global::System.Runtime.InteropServices.In]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>
		/// Suspension and resumption are separate calls, so code that suspends should reach
		/// ResumeAndFireEvent on every path, including when an exception is thrown between them.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SuspendEventDelivery();
		/// <summary>
		/// Resumes delivery and fires an event in the same call, so callers do not raise a separate
		/// notification after a batch of changes.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ResumeAndFireEvent();
		/// <summary>
		/// Reports the suspension state as an integer rather than a bool. Compare it to zero
		/// instead of treating it as a flag.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16789511)]
		int EventDeliverySuspended {
			// Read-only, so the state changes only through the two calls above.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
	}

	/// <summary>
	/// Dual interface for a tool that can be run and terminated, that reports a status and a name,
	/// and that produces record snapshots of its current configuration and its last run.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType((global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
	[global::System.Runtime.InteropServices.Guid("D7735FF1-DB3C-4743-AF9A-6A81771B96F5")]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	public interface ICogTool {
		/// <summary>
		/// Runs the tool synchronously from the caller's point of view. The interface has no
		/// completion callback, and PreRun and PostRun are delivered through ICogToolEvents.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16896010)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Run();
		/// <summary>
		/// Paired with the Terminating event on ICogToolEvents.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16896011)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Terminate();
		/// <summary>
		/// Returns a new record each call, so repeated calls give separate objects that the caller
		/// holds.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16896020)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Cognex.VisionPro.Interop.CogRecord CreateCurrentRecord();
		/// <summary>
		/// Like CreateCurrentRecord, but describes the last run. What it holds before any Run call
		/// is decided natively.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16896021)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Cognex.VisionPro.Interop.CogRecord CreateLastRunRecord();
		/// <summary>
		/// Read-only status object from the most recent run. This accessor has no InternalCall
		/// attribute, unlike the matching one on ICogTool_Disp.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16896000)]
		global::Cognex.VisionPro.Interop.CogRunStatus RunStatus { [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
		/// <summary>
		/// Read-write display name, passed as a BSTR in both directions.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16896002)]
		string ToolName { [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
	}

	/// <summary>
	/// Pure IDispatch event-source interface, which COM clients implement to receive tool
	/// notifications. Its identifiers 7456 to 7459 must match the native object's event numbering
	/// for callbacks to arrive.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("9219FEED-321F-4A2F-910C-DDCB7EFF3078")]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	public interface ICogToolEvents {
		/// <summary>
		/// Reports a state change: StateID and FunctionalArea are integers and Value is a VARIANT,
		/// so a handler has to check Value's runtime type before using it.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(7456)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Change([global::System.Runtime.InteropServices.In] int StateID, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Value, [global::System.Runtime.InteropServices.In] int FunctionalArea);
		/// <summary>
		/// Raised before a run. It pairs with PostRun.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(7457)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void PreRun();
		/// <summary>
		/// Raised after a run, which is the point where RunStatus and CreateLastRunRecord reflect
		/// the new run.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(7458)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void PostRun();
		/// <summary>
		/// Raised for termination, matching ICogTool.Terminate.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(7459)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Terminating();
	}

	/// <summary>
	/// Its parameter list and marshalling match ICogToolEvents.Change exactly, so a handler can
	/// forward the call unchanged. ComVisible(false) keeps the delegate out of COM registration.
	/// </summary>
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public delegate void ICogToolEvents_ChangeEventHandler([global::System.Runtime.InteropServices.In] int StateID, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Value, [global::System.Runtime.InteropServices.In] int FunctionalArea);

	/// <summary>
	/// Parameterless delegate matching ICogToolEvents.PostRun.
	/// </summary>
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public delegate void ICogToolEvents_PostRunEventHandler();

	/// <summary>
	/// Parameterless delegate matching ICogToolEvents.PreRun.
	/// </summary>
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public delegate void ICogToolEvents_PreRunEventHandler();

	/// <summary>
	/// Parameterless delegate matching ICogToolEvents.Terminating.
	/// </summary>
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public delegate void ICogToolEvents_TerminatingEventHandler();

	/// <summary>
	/// Hidden dispatch interface that extends ICogTool. It adds record-enable settings, exposed
	/// property lists and a control ProgID, and it redeclares the base members.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType((global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
	[global::System.Runtime.InteropServices.Guid("29BCA7DF-54B9-11D3-8CEE-006008C06765")]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	public interface ICogTool_Disp : ICogTool {
		/// <summary>
		/// Uses the same dispatch identifier as ICogTool.RunStatus, so late-bound calls through
		/// either interface reach one native property.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16896000)]
		CogRunStatus RunStatus {
			// Returned as an interface pointer wrapped in the managed CogRunStatus type.
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// Hides the base Run with new and reaches the same native method through this interface.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void Run();
		/// <summary>
		/// Shares ICogTool.ToolName's dispatch identifier, so both interfaces read and write one
		/// name.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16896002)]
		string ToolName {
			// The name is returned as a BSTR.
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			// The name is sent as a BSTR.
			[param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		/// <summary>
		/// Hides the base Terminate with new and reaches the same native method.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void Terminate();
		/// <summary>
		/// Typed as an enumeration, so it is a set of options rather than a free integer. It
		/// controls what CreateLastRunRecord includes.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16896012)]
		CogToolLastRunRecordConstants LastRunRecordEnableBase {
			// Reads the current setting.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			// A changed setting applies to records created afterwards.
			[param: global::System.Runtime.InteropServices.In]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		/// <summary>
		/// Separate enumeration for the diagnostic part of the last-run record, set independently
		/// of LastRunRecordEnableBase.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16896013)]
		CogToolLastRunRecordDiagConstants LastRunRecordDiagEnableBase {
			// Reads the diagnostic setting.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			// Writes the diagnostic setting.
			[param: global::System.Runtime.InteropServices.In]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		/// <summary>
		/// Enumeration setting for CreateCurrentRecord.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16896014)]
		CogToolCurrentRecordConstants CurrentRecordEnableBase {
			// Reads the current-record setting.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			// Writes the current-record setting.
			[param: global::System.Runtime.InteropServices.In]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		/// <summary>
		/// Get-only string collection, so callers edit the list through its Add and Remove members
		/// rather than replacing it.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16896018)]
		global::Cognex.VisionPro.Interop.CogStringCollection ExposedInputProperties {
			// Returned as an interface pointer to the collection.
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// Output counterpart of ExposedInputProperties, and also get-only.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16896019)]
		global::Cognex.VisionPro.Interop.CogStringCollection ExposedOutputProperties {
			// Returned as an interface pointer to the collection.
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// Hides the base member with new but has no DispId of its own.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new global::Cognex.VisionPro.Interop.CogRecord CreateCurrentRecord();
		/// <summary>
		/// Hides the base member with new in the same way as CreateCurrentRecord.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new global::Cognex.VisionPro.Interop.CogRecord CreateLastRunRecord();
		/// <summary>
		/// A ProgID string that can be passed to a CreateObject-style factory to build the tool's
		/// control.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16896022)]
		string ControlProgID {
			// Returns the ProgID as a BSTR.
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			// Writes the ProgID as a BSTR.
			[param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
	}

	/// <summary>
	/// Dual interface for a general two-dimensional mapping, with point mapping, linear
	/// approximations, copy, compose and inverse. The results come back as the base interface type.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("F57CB1C3-4666-41A8-ADE4-57A67A278F25")]
	[global::System.Runtime.InteropServices.TypeLibType((global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	public interface ICogTransform2D {
		/// <summary>
		/// MappedX and MappedY are out parameters marked optional, which lets late-bound clients
		/// leave them out. C# callers still supply both.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16838720)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void MapPoint([global::System.Runtime.InteropServices.In] double X, [global::System.Runtime.InteropServices.In] double Y, [global::System.Runtime.InteropServices.OptionalAttribute] out double MappedX, [global::System.Runtime.InteropServices.OptionalAttribute] out double MappedY);
		/// <summary>
		/// Passes the input array by reference as a SAFEARRAY and returns the mapped values as a
		/// new array. How the coordinates are laid out in the array is decided natively.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16838657)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		double[] MapPoints([global::System.Runtime.InteropServices.In] ref double[] InputXY);
		/// <summary>
		/// Returns a concrete linear transform computed for the single point (X, Y).
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16838684)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Cognex.VisionPro.Interop.CogTransform2DLinear LinearTransform([global::System.Runtime.InteropServices.In] double X, [global::System.Runtime.InteropServices.In] double Y);
		/// <summary>
		/// FromPoints is a two-dimensional SAFEARRAY passed by reference, and RMSError is an
		/// optional out parameter that reports the fit residual.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16838685)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Cognex.VisionPro.Interop.CogTransform2DLinear BestFitLinearTransform([global::System.Runtime.InteropServices.In] ref double[,] FromPoints, [global::System.Runtime.InteropServices.OptionalAttribute] out double RMSError);
		/// <summary>
		/// Returns ICogTransform2D, so callers must cast the copy to the concrete transform type to
		/// reach its specific members.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16838686)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Cognex.VisionPro.Interop.ICogTransform2D CopyBase();
		/// <summary>
		/// RightSide is marshalled as an interface pointer, and the order of the two operands
		/// matters in a composition.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16838687)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Cognex.VisionPro.Interop.ICogTransform2D ComposeBase([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogTransform2D RightSide);
		/// <summary>
		/// The inverse is returned as the base interface, like CopyBase.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16838688)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Cognex.VisionPro.Interop.ICogTransform2D InvertBase();
	}

	/// <summary>
	/// Dual interface for a camera-calibration transform. It maps points and returns its copy and
	/// inverse as the concrete calibration type.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("1B0AAA83-A753-4EE6-9312-E39484D001A8")]
	[global::System.Runtime.InteropServices.TypeLibType((global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	public interface ICogTransform2DCameraCalibration {
		/// <summary>
		/// Shares ICogTransform2D.MapPoint's dispatch identifier, so late-bound point mapping
		/// resolves the same way on either interface.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16838720)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void MapPoint([global::System.Runtime.InteropServices.In] double X, [global::System.Runtime.InteropServices.In] double Y, [global::System.Runtime.InteropServices.OptionalAttribute] out double MappedX, [global::System.Runtime.InteropServices.OptionalAttribute] out double MappedY);
		/// <summary>
		/// Unlike CopyBase, returns the concrete calibration type, so no cast is needed.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(17031218)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Cognex.VisionPro.Interop.CogTransform2DCameraCalibration Copy();
		/// <summary>
		/// Returns the inverse as the concrete type.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(17031219)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Cognex.VisionPro.Interop.CogTransform2DCameraCalibration Invert();
		/// <summary>
		/// Hidden from type browsers. It loads state from an opaque byte array passed by reference,
		/// so do not build or edit the bytes by hand.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(17031220)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetBinary([global::System.Runtime.InteropServices.In] ref byte[] BinaryArchive);
		/// <summary>
		/// Hidden counterpart of SetBinary that returns the state as an opaque byte array through
		/// the out parameter.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(17031221)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetBinary(out byte[] BinaryArchive);
	}

}
