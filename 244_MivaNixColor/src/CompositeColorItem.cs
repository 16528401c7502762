namespace MivaNix.Color
{
	using global::System;
	using global::System.Linq;
	using global::System.Runtime.InteropServices;
	using global::Cognex.Rbbt.Interop;
	/// <summary>
	/// <para>
	/// Represents a single image-region pair in a composite color input.
	/// </para>
	/// <para>
	/// A composite color input contains multiple CompositeColorItem elements.
	/// </para>
	/// </summary>
	public sealed partial class CompositeColorItem
		: ChangedEventShareableBase
		, global::Cognex.Rbbt.IObject
	{
		/// <summary>Uniquely identifies a property of this runtime type.</summary>
		public const long SfName = 1L;
		/// <summary>Uniquely identifies a property of this runtime type.</summary>
		public const long SfSelected = 2L;
		InteropHandle _interopHandle;
		public override IInteropHandle Handle { get { return _interopHandle; } }
		/// <summary>
		/// <para>
		/// Constructs the item using a color or monochrome image and a matching region.
		/// </para>
		/// </summary>
		/// <param name="image">The given input image.</param>
		/// <param name="region">The given input region.</param>
		public CompositeColorItem(global::MivaNix.Image24PlanarColor image, global::MivaNix.IRegion region)
		{
			// The native constructor reports failure through the returned status and writes the
			// new instance to _out; ThrowIfError must run before _out is wrapped, so a failed
			// construction never leaves a handle on this object.
			var result = InteropSupport.MivaNix_Color_CompositeColorItem_Construct_0_std_shared_ptr_MivaNix_Image24PlanarColor__1_std_shared_ptr_MivaNix_IRegion_(Conversion.ToHandle(image), Conversion.ToHandle(region), out var _out);
			result.ThrowIfError();
			// From here on every member treats a null _interopHandle as disposed, so the handle
			// must be set before the object escapes the constructor.
			_interopHandle = new InteropHandle(_out);
		}
		/// <summary>
		/// Used when a native call hands back an existing item, for example from
		/// CompositeColorMatchResult.Color; the handle is adopted as given and no native
		/// construction happens.
		/// </summary>
		internal CompositeColorItem(InteropHandle handle)
		{
			_interopHandle = handle;
		}
		/// <summary>Raised when an item's Name or Selected property changes.</summary>
		public override event global::System.EventHandler<ChangedEventArgs> Changed
		{
			// Subscription is keyed by the native handle and the event id 0, and EventManager uses
			// InteropSupport.ChangedEvent to register the native callback; adding a handler after
			// disposal throws instead of registering against a dead handle.
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// Removal must use the same handle and event id as add, or the native side keeps
				// calling back into the delegate.
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
			}
		}
		/// <summary>
		/// <para>
		/// Gets the color or monochrome image of the item.
		/// </para>
		/// </summary>
		public global::MivaNix.Image24PlanarColor Image
		{ 
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// Each read goes to the native object, so the returned wrapper reflects the item's
				// current image rather than a value cached here.
				var result = InteropSupport.MivaNix_Color_CompositeColorItem_Get_Image(Conversion.ToHandle(this), out var _out);
				result.ThrowIfError();
				global::MivaNix.Image24PlanarColor _trresult;
				_trresult = _out.GetObject<global::MivaNix.Image24PlanarColor>();
				return _trresult;
			}
		}
		/// <summary>
		/// <para>
		/// Gets the region of the item.
		/// </para>
		/// </summary>
		public global::MivaNix.IRegion Region
		{ 
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				var result = InteropSupport.MivaNix_Color_CompositeColorItem_Get_Region(Conversion.ToHandle(this), out var _out);
				result.ThrowIfError();
				global::MivaNix.IRegion _trresult;
				_trresult = _out.GetObject<global::MivaNix.IRegion>();
				return _trresult;
			}
		}
		/// <summary>
		/// <para>
		/// Gets or sets the name of the item.
		/// </para>
		/// <para>
		/// The name need not be unique.
		/// </para>
		/// </summary>
		public string Name
		{ 
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				var result = InteropSupport.MivaNix_Color_CompositeColorItem_Get_Name(Conversion.ToHandle(this), out var _out);
				result.ThrowIfError();
				string _trresult;
				// The native string comes back as a pointer and GetString turns it into a managed
				// string; names need not be unique, so do not use Name as a key.
				_trresult = _out.GetString();
				return _trresult;
			}
			set
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// The name is marshalled as UTF-8 (LPUTF8Str), so non-ASCII names keep their
				// characters across the boundary.
				var result = InteropSupport.MivaNix_Color_CompositeColorItem_Set_Name(Conversion.ToHandle(this), value);
				result.ThrowIfError();
			}
		}
		/// <summary>
		/// <para>
		/// Gets or sets whether the item is inspected.
		/// </para>
		/// </summary>
		public bool Selected
		{ 
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				var result = InteropSupport.MivaNix_Color_CompositeColorItem_Get_Selected(Conversion.ToHandle(this), out var _out);
				result.ThrowIfError();
				bool _trresult;
				_trresult = _out;
				return _trresult;
			}
			set
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// bool is marshalled as a single byte (I1) both ways, matching the native side;
				// changing Name or Selected raises Changed unless the event is suspended.
				var result = InteropSupport.MivaNix_Color_CompositeColorItem_Set_Selected(Conversion.ToHandle(this), value);
				result.ThrowIfError();
			}
		}
		/// <summary>gets the current suspension count of the changedEvent</summary>
		public override int ChangedEventSuspended
		{ 
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// Returns the nesting count: two SuspendChangedEvent calls give 2, and Changed
				// fires again only after two ResumeAndRaiseChangedEvent calls bring it back to 0.
				var result = InteropSupport.MivaNix_Color_CompositeColorItem_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var _out);
				result.ThrowIfError();
				int _trresult;
				_trresult = _out;
				return _trresult;
			}
		}
		/// <summary>
		/// Resumes changed event and raise the change event. This method perform the following operations:
		/// 1) Decrease the change event count by 1
		/// 2) If the change event count reaches 0, raise ChangedEvent
		///    if there is at least one call to RaiseChangedEvent()
		///    while the change event is suspened.
		/// 3) Reset the "call outstanding" flag.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			// Every resume must pair with an earlier SuspendChangedEvent; calls outside a
			// try/finally can leave the count above 0 and silence Changed for good.
			var result = InteropSupport.MivaNix_Color_CompositeColorItem_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
			result.ThrowIfError();
		}
		/// <summary>Suspends changed event. This method increments the change event count by 1.</summary>
		public override void SuspendChangedEvent()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			var result = InteropSupport.MivaNix_Color_CompositeColorItem_SuspendChangedEvent_(Conversion.ToHandle(this));
			result.ThrowIfError();
		}
		public override global::MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			var result = InteropSupport.MivaNix_Color_CompositeColorItem_GetTypeMeta_const_(Conversion.ToHandle(this), out var _out);
			result.ThrowIfError();
			global::MivaNix.Meta.TypeMeta _trresult;
			_trresult = _out.GetObject<global::MivaNix.Meta.TypeMeta>();
			return _trresult;
		}
		public override string ToString()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			var result = InteropSupport.MivaNix_Color_CompositeColorItem_ToString_(Conversion.ToHandle(this), out var _out);
			result.ThrowIfError();
			string _trresult;
			_trresult = _out.GetString();
			return _trresult;
		}
		/// <summary>
		/// The hash is the native address, so two wrappers over the same native item hash alike
		/// even when they are different managed objects.
		/// </summary>
		public override int GetHashCode()
		{
			if (Handle == null) throw new ObjectDisposedException("Handle");
				return Handle.Address.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			var other = obj as CompositeColorItem;
			if ((object)other == null)
				return false;
			// Equality compares the native addresses, so two wrappers are equal only when they
			// refer to the same native item.
			if (Handle == null || other.Handle == null) throw new ObjectDisposedException("Handle");
			return Handle.Address.Equals(other.Handle.Address);
		}
		/// <summary>Compares two CompositeColorItem objects for equality.</summary>
		/// <param name='a'>The first input object.</param>
		/// <param name='b'>The second input object.</param>
		public static bool operator==(CompositeColorItem a, CompositeColorItem b)
		{
			// The casts to object keep this null test from calling the overloaded operator again
			// and recursing.
			if ((object)a == null)
				return (object)b == null;
			return a.Equals(b);
		}
		/// <summary>Compares two CompositeColorItem objects for inequality.</summary>
		/// <param name='a'>The first input object.</param>
		/// <param name='b'>The second input object.</param>
		public static bool operator!=(CompositeColorItem a, CompositeColorItem b)
		{
			return !(a == b);
		}
		private class InteropSupport
		{
			/// <summary>
			/// The wrappers pass native handles as nint and get an InstanceData status back from
			/// every entry point; out values are valid only when that status carries no error.
			/// </summary>
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorItem_Construct_0_std_shared_ptr_MivaNix_Image24PlanarColor__1_std_shared_ptr_MivaNix_IRegion_")]
			public static extern InstanceData MivaNix_Color_CompositeColorItem_Construct_0_std_shared_ptr_MivaNix_Image24PlanarColor__1_std_shared_ptr_MivaNix_IRegion_(nint image, nint region, out InstanceData _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorItem_Get_Image")]
			public static extern InstanceData MivaNix_Color_CompositeColorItem_Get_Image(nint instance, out InstanceData _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorItem_Get_Region")]
			public static extern InstanceData MivaNix_Color_CompositeColorItem_Get_Region(nint instance, out InstanceData _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorItem_Get_Name")]
			public static extern InstanceData MivaNix_Color_CompositeColorItem_Get_Name(nint instance, out nint _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorItem_Get_Selected")]
			public static extern InstanceData MivaNix_Color_CompositeColorItem_Get_Selected(nint instance, [MarshalAs(UnmanagedType.I1)]out bool _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorItem_Get_ChangedEventSuspended")]
			public static extern InstanceData MivaNix_Color_CompositeColorItem_Get_ChangedEventSuspended(nint instance, out int _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorItem_Set_Name")]
			public static extern InstanceData MivaNix_Color_CompositeColorItem_Set_Name(nint instance, [MarshalAs(UnmanagedType.LPUTF8Str)]string newValue);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorItem_Set_Selected")]
			public static extern InstanceData MivaNix_Color_CompositeColorItem_Set_Selected(nint instance, [MarshalAs(UnmanagedType.I1)]bool newValue);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorItem_ResumeAndRaiseChangedEvent_")]
			public static extern InstanceData MivaNix_Color_CompositeColorItem_ResumeAndRaiseChangedEvent_(nint instance);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorItem_SuspendChangedEvent_")]
			public static extern InstanceData MivaNix_Color_CompositeColorItem_SuspendChangedEvent_(nint instance);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorItem_GetTypeMeta_const_")]
			public static extern InstanceData MivaNix_Color_CompositeColorItem_GetTypeMeta_const_(nint instance, out InstanceData _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorItem_ToString_")]
			public static extern InstanceData MivaNix_Color_CompositeColorItem_ToString_(nint instance, out nint _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorItem_Member_Get_SfName")]
			public static extern InstanceData MivaNix_Color_CompositeColorItem_Member_Get_SfName(out long _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorItem_Member_Get_SfSelected")]
			public static extern InstanceData MivaNix_Color_CompositeColorItem_Member_Get_SfSelected(out long _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorItem_ChangedEvent_Subscribe")]
			public static extern InstanceData MivaNix_Color_CompositeColorItem_ChangedEvent_Subscribe(nint instance, long subscriberId, CompositeColorItemChangedEventCallback callback, nint releaseGCHandle);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorItem_ChangedEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_Color_CompositeColorItem_ChangedEvent_Unsubscribe(nint instance, long subscriberId);
			public class ChangedEvent
				: InteropEventHandler<ChangedEventArgs>
			{
				private CompositeColorItemChangedEventCallback callback;
				public ChangedEvent()
				{
					// The delegate is stored in a field so it stays reachable while native code
					// holds it as a callback; a delegate left only as a local could be collected
					// and the callback would then fail.
					callback = delegate(InstanceData sender, InstanceData arg0)
						{
							// The sender is produced as a plain object, so handlers receive a
							// wrapper created from the native instance and not necessarily this
							// exact managed object.
							Raise(sender.GetObject<object>(), arg0.GetObject<ChangedEventArgs>());
						};
				}
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					CompositeColorItem.InteropSupport.MivaNix_Color_CompositeColorItem_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					CompositeColorItem.InteropSupport.MivaNix_Color_CompositeColorItem_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// [Out] on arg0 matches the way the native side passes the event arguments to the
			/// callback.
			/// </summary>
			public delegate void CompositeColorItemChangedEventCallback(InstanceData sender, [Out]InstanceData arg0);
		}
	}
}
