/*
 * Wraps a native tool pin object behind a managed class, forwarding every property, query and link
 * operation to exported native functions through the nested InteropSupport class. Each call passes
 * the native address from the held handle, gets back an InstanceData status that is checked with
 * ThrowIfError, and only then converts the out result into a managed string, object, bool or
 * count. Object arguments are converted to InteropVariant before the call and freed right after
 * it. The Changed and NameChanging events are routed through EventManager, which uses the nested
 * handler classes to subscribe native callbacks that raise the managed events. Equality and
 * hashing use the native address, not the managed reference.
 */
using System;
using System.Runtime.InteropServices;
using MivaNix;
using MivaNix.Implementation;
using MivaNix.Meta;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.Implementation {
	/// <summary>
	/// Represents a tool pin object. 
	/// </summary>
	public sealed class ToolPin : TrackedItemBase, IObject {
		// 
		// FFI interface definition.
		// 
		private class InteropSupport {
			// UTF-8 string marshalling; the member is not named in .NET Standard 2.0.
			private const UnmanagedType LPUTF8Str = (UnmanagedType)48;

			/// <summary>
			/// Every import below follows one convention: the return value is a status to be
			/// checked with ThrowIfError, and any real result comes back through the trailing out
			/// parameter. String arguments use the UTF-8 marshalling constant above.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Construct_0_const_std_string_ref_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Construct_0_const_std_string_ref_([MarshalAs(LPUTF8Str)] string nameAndPath, out InstanceData _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Construct_0_const_std_string_ref__1_const_std_string_ref_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Construct_0_const_std_string_ref__1_const_std_string_ref_([MarshalAs(LPUTF8Str)] string name, [MarshalAs(LPUTF8Str)] string path, out InstanceData _OutResult_);

			/// <summary>
			/// The pin type travels as a raw pointer, obtained by the caller from
			/// TypeMeta.ToHandle, not as a managed object.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Construct_0_const_std_string_ref__1_std_shared_ptr_MivaNix_Meta_TypeMeta_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Construct_0_const_std_string_ref__1_std_shared_ptr_MivaNix_Meta_TypeMeta_([MarshalAs(LPUTF8Str)] string name, IntPtr pinType, out InstanceData _OutResult_);

			/// <summary>
			/// The initial value crosses the boundary as an InteropVariant; the caller owns it and
			/// must free it after the call returns.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Construct_0_const_std_string_ref__1_const_rttr_variant_ref_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Construct_0_const_std_string_ref__1_const_rttr_variant_ref_([MarshalAs(LPUTF8Str)] string name, InteropVariant value, out InstanceData _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Construct_0_const_std_string_ref__1_std_shared_ptr_MivaNix_Meta_TypeMeta__2_const_rttr_variant_ref_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Construct_0_const_std_string_ref__1_std_shared_ptr_MivaNix_Meta_TypeMeta__2_const_rttr_variant_ref_([MarshalAs(LPUTF8Str)] string name, IntPtr pinType, InteropVariant value, out InstanceData _OutResult_);

			/// <summary>
			/// Mode comes back as the enum value itself, so no further conversion is needed after
			/// the status check.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Get_Mode")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Get_Mode(IntPtr instance, out PinModeConstants _OutResult_);

			/// <summary>
			/// Name, Path, ID and ToString return a native string pointer, which the managed
			/// wrappers turn into a string with GetString.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Get_Name")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Get_Name(IntPtr instance, out IntPtr _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Get_Path")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Get_Path(IntPtr instance, out IntPtr _OutResult_);

			/// <summary>
			/// Object results such as PinType, Parent and the pin collections come back as
			/// InstanceData and are wrapped with GetObject&lt;T&gt; by the caller.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Get_PinType")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Get_PinType(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Get_Value")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Get_Value(IntPtr instance, out InteropVariant _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Get_ID")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Get_ID(IntPtr instance, out IntPtr _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Get_Parent")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Get_Parent(IntPtr instance, out InstanceData _OutResult_);

			/// <summary>
			/// The suspended state is returned as an int, not a bool, and is passed through
			/// unchanged by the property.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Get_ChangedEventSuspended")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Set_Name")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Set_Name(IntPtr instance, [MarshalAs(LPUTF8Str)] string value);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Set_Path")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Set_Path(IntPtr instance, [MarshalAs(LPUTF8Str)] string value);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Set_Value")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Set_Value(IntPtr instance, InteropVariant value);

			/// <summary>
			/// The new parent is given as the raw handle of the parent object.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Set_Parent")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Set_Parent(IntPtr instance, IntPtr value);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_AddLink_0_const_MivaNix_Implementation_ToolPin_ref_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_AddLink_0_const_MivaNix_Implementation_ToolPin_ref_(IntPtr instance, IntPtr pinToLink);

			/// <summary>
			/// Boolean results in this group are marshalled as a single byte (I1), so the native
			/// side must write exactly one byte for the flag.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_CanLink_0_const_MivaNix_Implementation_ToolPin_ref_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_CanLink_0_const_MivaNix_Implementation_ToolPin_ref_(IntPtr instance, IntPtr pin, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_GetLinkablePins_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_GetLinkablePins_(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_GetLinkedPins_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_GetLinkedPins_(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_GetLinkedPins_0_MivaNix_LinkStateConstants")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_GetLinkedPins_0_MivaNix_LinkStateConstants(IntPtr instance, LinkStateConstants linkState, out InstanceData _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_GetContainerAsILinkManager_const_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_GetContainerAsILinkManager_const_(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_GetToolOwner_const_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_GetToolOwner_const_(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_IsInput_const_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_IsInput_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_IsOutput_const_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_IsOutput_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			/// <summary>
			/// The bool result reports the outcome of the unlink as decided natively; the managed
			/// wrapper returns it unchanged.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_RemoveLink_0_std_shared_ptr_MivaNix_Implementation_ToolPin_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_RemoveLink_0_std_shared_ptr_MivaNix_Implementation_ToolPin_(IntPtr instance, IntPtr pinToUnlinkFromThisPin, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			/// <summary>
			/// The count of removed links is returned through the out int.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_RemoveLinks_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_RemoveLinks_(IntPtr instance, out int _OutResult_);

			/// <summary>
			/// This import and the type compatibility check take no instance pointer, so they back
			/// the static methods that work without a live pin.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_IsValidName_0_const_std_string_ref__1_MivaNix_PinModeConstants")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_IsValidName_0_const_std_string_ref__1_MivaNix_PinModeConstants([MarshalAs(LPUTF8Str)] string name, PinModeConstants mode, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_CheckTypeCompatibilty_0_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref__1_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_CheckTypeCompatibilty_0_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref__1_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_(IntPtr sourceType, IntPtr destinationType, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_ResumeAndRaiseChangedEvent_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_ResumeAndRaiseChangedEvent_(IntPtr instance);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_SuspendChangedEvent_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_SuspendChangedEvent_(IntPtr instance);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_GetTypeMeta_const_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_ToString_")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_ToString_(IntPtr instance, out IntPtr _OutResult_);

			/// <summary>
			/// These three member getters take no instance and report a long through the out
			/// parameter.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Member_Get_SfPath")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Member_Get_SfPath(out long _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Member_Get_SfPinType")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Member_Get_SfPinType(out long _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_Member_Get_SfValue")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_Member_Get_SfValue(out long _OutResult_);

			/// <summary>
			/// Subscription passes the subscriber id, the callback delegate, and a function pointer
			/// the native side is given for releasing a GC handle; unsubscription later needs only
			/// the same id.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_ChangedEvent_Subscribe")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_ChangedEvent_Subscribe(IntPtr instance, [MarshalAs(UnmanagedType.I8)] long subscriberId, ToolPinChangedEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_ChangedEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_ChangedEvent_Unsubscribe(IntPtr instance, [MarshalAs(UnmanagedType.I8)] long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_NameChangingEvent_Subscribe")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_NameChangingEvent_Subscribe(IntPtr instance, [MarshalAs(UnmanagedType.I8)] long subscriberId, ToolPinNameChangingEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_ToolPin_NameChangingEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_Implementation_ToolPin_NameChangingEvent_Unsubscribe(IntPtr instance, [MarshalAs(UnmanagedType.I8)] long subscriberId);

			/// <summary>
			/// Adapts the native Changed callback to the managed InteropEventHandler: the native
			/// side calls the delegate with sender and argument as InstanceData, and the delegate
			/// raises the managed event with both wrapped.
			/// </summary>
			public class ChangedEvent : InteropEventHandler<ChangedEventArgs> {
				/// <summary>
				/// Holding the delegate in a field keeps it referenced for as long as this handler
				/// lives, so the delegate handed to native code is not collected while subscribed.
				/// </summary>
				ToolPinChangedEventCallback callback;

				public ChangedEvent() {
					// The sender is wrapped as a plain object and the argument as ChangedEventArgs
					// before Raise is called.
					callback = (instance, a0) => {
						Raise(instance.GetObject<object>(), a0.GetObject<ChangedEventArgs>());
					};
				}

				/// <summary>
				/// The base handler calls this with the native event source and a subscriber id; a
				/// failed native subscription surfaces as an exception from ThrowIfError.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
					MivaNix_Implementation_ToolPin_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				/// <summary>
				/// The id must match the one used when subscribing for the native side to drop the
				/// right callback.
				/// </summary>
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
					MivaNix_Implementation_ToolPin_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// Signature the native side calls for Changed; both arguments arrive as InstanceData
			/// and are wrapped inside the lambda.
			/// </summary>
			public delegate void ToolPinChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

			/// <summary>
			/// Same bridging as ChangedEvent, but the argument is wrapped as
			/// CancelChangingStringEventArgs and the native NameChanging subscription calls are
			/// used.
			/// </summary>
			public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs> {
				ToolPinNameChangingEventCallback callback;

				public NameChangingEvent() {
					callback = (instance, a0) => {
						Raise(instance.GetObject<object>(), a0.GetObject<CancelChangingStringEventArgs>());
					};
				}

				/// <summary>
				/// Registers the cached delegate with the native NameChanging event under the given
				/// subscriber id.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
					MivaNix_Implementation_ToolPin_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
					MivaNix_Implementation_ToolPin_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// Signature the native side calls for NameChanging, matching the ChangedEvent delegate
			/// shape.
			/// </summary>
			public delegate void ToolPinNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);
		}
		

		/// <summary>
		/// Every instance member except the equality members checks this field first and treats
		/// null as disposed, throwing ObjectDisposedException.
		/// </summary>
		private InteropHandle _interopHandle;

		/// <summary>
		/// The three values are distinct powers of two, so they do not overlap as bit flags; for
		/// example SfPath | SfValue gives 4 + 16 = 20, and SfPinType can be tested in that result
		/// with a bitwise AND that yields 0.
		/// </summary>
		public const long SfPath = 4;
		public const long SfPinType = 8;
		public const long SfValue = 16;

		/// <summary>
		/// Exposes the held handle through the base class; callers such as EventManager and the
		/// equality members read the native address from it.
		/// </summary>
		public override IInteropHandle Handle {
			get {
				return _interopHandle;
			}
		}

		/// <summary>
		/// ToolPin Constructor.
		/// </summary>
		public ToolPin(string nameAndPath) {
			// The native object is created first, and the handle is assigned only after the status
			// check passes; if ThrowIfError throws, the constructor fails and no handle is stored.
			InstanceData _result_, _instance_;
			_result_ = InteropSupport.MivaNix_Implementation_ToolPin_Construct_0_const_std_string_ref_(nameAndPath, out _instance_);
			_result_.ThrowIfError();
			_interopHandle = new InteropHandle(_instance_);
		}

		/// <summary>
		/// ToolPin Constructor.
		/// </summary>
		public ToolPin(string name, string path) {
			// Same sequence as the single-string constructor, with name and path passed as
			// separate UTF-8 strings.
			InstanceData _result_, _instance_;
			_result_ = InteropSupport.MivaNix_Implementation_ToolPin_Construct_0_const_std_string_ref__1_const_std_string_ref_(name, path, out _instance_);
			_result_.ThrowIfError();
			_interopHandle = new InteropHandle(_instance_);
		}

		/// <summary>
		/// ToolPin Constructor.
		/// </summary>
		public ToolPin(string name, TypeMeta pinType) {
			InstanceData _result_, _instance_;
			// The pin type is converted to its raw handle for the call; the managed TypeMeta is
			// not stored here.
			_result_ = InteropSupport.MivaNix_Implementation_ToolPin_Construct_0_const_std_string_ref__1_std_shared_ptr_MivaNix_Meta_TypeMeta_(name, pinType.ToHandle(), out _instance_);
			_result_.ThrowIfError();
			_interopHandle = new InteropHandle(_instance_);
		}

		/// <summary>
		/// ToolPin Constructor.
		/// </summary>
		public ToolPin(string name, object value) {
			// The value is converted to a native variant before the call, because the native
			// constructor takes a variant rather than a managed object.
			InteropVariant _value_ = value.ToInteropVariant();
			InstanceData _result_, _instance_;
			_result_ = InteropSupport.MivaNix_Implementation_ToolPin_Construct_0_const_std_string_ref__1_const_rttr_variant_ref_(name, _value_, out _instance_);
			// The variant is freed before the status check, so it is released whether the native
			// constructor succeeded or failed; moving the free after ThrowIfError would leak it on
			// failure.
			Conversion.FreeInteropVariant(_value_);
			_result_.ThrowIfError();
			_interopHandle = new InteropHandle(_instance_);
		}

		/// <summary>
		/// ToolPin Constructor.
		/// </summary>
		public ToolPin(string name, TypeMeta pinType, object value) {
			// Combines the type and value overloads: the variant is built first, the type handle
			// is passed alongside it, and the variant is freed before the status check.
			InteropVariant _value_ = value.ToInteropVariant();
			InstanceData _result_, _instance_;
			_result_ = InteropSupport.MivaNix_Implementation_ToolPin_Construct_0_const_std_string_ref__1_std_shared_ptr_MivaNix_Meta_TypeMeta__2_const_rttr_variant_ref_(name, pinType.ToHandle(), _value_, out _instance_);
			Conversion.FreeInteropVariant(_value_);
			_result_.ThrowIfError();
			_interopHandle = new InteropHandle(_instance_);
		}

		/// <summary>
		/// Wraps an already existing native object without calling any native constructor.
		/// </summary>
		internal ToolPin(InteropHandle handle) {
			_interopHandle = handle;
		}

		/// <summary>
		/// Changed and NameChanging share one EventManager keyed by the handle, and the integer
		/// passed (0 here, 1 for NameChanging) keeps the two events' subscriptions apart on the
		/// same handle.
		/// </summary>
		public override event EventHandler<ChangedEventArgs> Changed {
			add {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// The second type argument tells EventManager which handler class to create for
				// the native subscription.
				EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
			}

			remove {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// Removal uses the same handle and index 0 as the add accessor, so the handler is
				// looked up in the same slot.
				EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
			}
		}

		public override event EventHandler<CancelChangingStringEventArgs> NameChanging {
			add {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// Index 1 identifies NameChanging; it must stay different from the 0 used by
				// Changed.
				EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 1, value);
			}

			remove {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 1, value);
			}
		}

		/// <summary>
		/// Read-only; the mode is queried from the native pin on each access, not cached.
		/// </summary>
		public PinModeConstants Mode {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_;
				PinModeConstants _this_;
				_result_ = InteropSupport.MivaNix_Implementation_ToolPin_Get_Mode(this.ToHandle(), out _this_);
				_result_.ThrowIfError();
				return (_this_);
			}
		}

		/// <summary>
		/// Each read fetches the current native name and copies it into a new managed string.
		/// </summary>
		public override string Name {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_;
				IntPtr _this_;
				_result_ = InteropSupport.MivaNix_Implementation_ToolPin_Get_Name(this.ToHandle(), out _this_);
				_result_.ThrowIfError();
				return (_this_.GetString());
			}

			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// The new name is sent as UTF-8; errors from the native setter, such as a rejected
				// name, surface as exceptions from ThrowIfError.
				InteropSupport.MivaNix_Implementation_ToolPin_Set_Name(this.ToHandle(), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Read and written the same way as Name, through separate native getter and setter.
		/// </summary>
		public string Path {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_;
				IntPtr _this_;
				_result_ = InteropSupport.MivaNix_Implementation_ToolPin_Get_Path(this.ToHandle(), out _this_);
				_result_.ThrowIfError();
				return (_this_.GetString());
			}

			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_Implementation_ToolPin_Set_Path(this.ToHandle(), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Read-only; each access wraps the native type object through GetObject&lt;TypeMeta&gt;.
		/// </summary>
		public TypeMeta PinType {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_, _this_;
				_result_ = InteropSupport.MivaNix_Implementation_ToolPin_Get_PinType(this.ToHandle(), out _this_);
				_result_.ThrowIfError();
				return (_this_.GetObject<TypeMeta>());
			}
		}

		/// <summary>
		/// The getter receives a variant and converts it to a managed object with GetObject.
		/// </summary>
		public object Value {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_;
				InteropVariant _this_;
				_result_ = InteropSupport.MivaNix_Implementation_ToolPin_Get_Value(this.ToHandle(), out _this_);
				_result_.ThrowIfError();
				return (_this_.GetObject());
			}

			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// The setter mirrors the value constructor: convert to a variant, call native,
				// free the variant, then check status, so a failed set still releases the variant.
				InteropVariant _value_ = value.ToInteropVariant();
				InstanceData _result_ = InteropSupport.MivaNix_Implementation_ToolPin_Set_Value(this.ToHandle(), _value_);
				Conversion.FreeInteropVariant(_value_);
				_result_.ThrowIfError();
			}
		}

		/// <summary>
		/// Read-only; the identifier is fetched as a native string on every access.
		/// </summary>
		public override string ID {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_;
				IntPtr _this_;
				_result_ = InteropSupport.MivaNix_Implementation_ToolPin_Get_ID(this.ToHandle(), out _this_);
				_result_.ThrowIfError();
				return (_this_.GetString());
			}
		}

		/// <summary>
		/// The getter wraps the native parent as IObject.
		/// </summary>
		public override IObject Parent {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_, _this_;
				_result_ = InteropSupport.MivaNix_Implementation_ToolPin_Get_Parent(this.ToHandle(), out _this_);
				_result_.ThrowIfError();
				return (_this_.GetObject<IObject>());
			}

			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// The parent is passed as its raw handle through value.ToHandle.
				InteropSupport.MivaNix_Implementation_ToolPin_Set_Parent(this.ToHandle(), value.ToHandle()).ThrowIfError();
			}
		}

		/// <summary>
		/// Returned as an int from native; read together with SuspendChangedEvent and
		/// ResumeAndRaiseChangedEvent.
		/// </summary>
		public override int ChangedEventSuspended {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_;
				int _this_;
				_result_ = InteropSupport.MivaNix_Implementation_ToolPin_Get_ChangedEventSuspended(this.ToHandle(), out _this_);
				_result_.ThrowIfError();
				return (_this_);
			}
		}

		/// <summary>
		/// Link a <see cref="ToolPin"/>.  
		/// </summary>
		public void AddLink(ToolPin pinToLink) {
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			// No result is returned; whether the link was accepted is shown only by the absence of
			// an exception.
			InteropSupport.MivaNix_Implementation_ToolPin_AddLink_0_const_MivaNix_Implementation_ToolPin_ref_(this.ToHandle(), pinToLink.ToHandle()).ThrowIfError();
		}

		/// <summary>
		/// CanLink is a query method to check if a link can be created to the source ToolPin.  
		/// </summary>
		/// <returns>true if a link can be created.</returns>
		public bool CanLink(ToolPin pin) {
			// Only queries the native side and does not create a link; AddLink is the call that
			// links.
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData _result_;
			bool _this_;
			_result_ = InteropSupport.MivaNix_Implementation_ToolPin_CanLink_0_const_MivaNix_Implementation_ToolPin_ref_(this.ToHandle(), pin.ToHandle(), out _this_);
			_result_.ThrowIfError();
			return (_this_);
		}

		/// <summary>
		/// Returns the pins this pin can be linked to.
		/// </summary>
		public ToolPinCollection GetLinkablePins() {
			// The returned collection is wrapped from a native object with GetObject on each call.
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData _result_, _this_;
			_result_ = InteropSupport.MivaNix_Implementation_ToolPin_GetLinkablePins_(this.ToHandle(), out _this_);
			_result_.ThrowIfError();
			return (_this_.GetObject<ToolPinCollection>());
		}

		/// <summary>
		/// Returns the pins linked to this pin.
		/// </summary>
		public ToolPinCollection GetLinkedPins() {
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData _result_, _this_;
			_result_ = InteropSupport.MivaNix_Implementation_ToolPin_GetLinkedPins_(this.ToHandle(), out _this_);
			_result_.ThrowIfError();
			return (_this_.GetObject<ToolPinCollection>());
		}

		/// <summary>
		/// Returns the pins linked to this pin in the given link state.
		/// </summary>
		public ToolPinCollection GetLinkedPins(LinkStateConstants linkState) {
			// Same as the parameterless overload, but the native side filters the linked pins by
			// the given state.
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData _result_, _this_;
			_result_ = InteropSupport.MivaNix_Implementation_ToolPin_GetLinkedPins_0_MivaNix_LinkStateConstants(this.ToHandle(), linkState, out _this_);
			_result_.ThrowIfError();
			return (_this_.GetObject<ToolPinCollection>());
		}

		/// <summary>
		/// GetContainerAsILinkManager returns the ILinkManager instance to which this pin belongs.
		/// </summary>
		public ILinkManager GetContainerAsILinkManager() {
			// Asks the native pin for its container and wraps the result as ILinkManager.
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData _result_, _this_;
			_result_ = InteropSupport.MivaNix_Implementation_ToolPin_GetContainerAsILinkManager_const_(this.ToHandle(), out _this_);
			_result_.ThrowIfError();
			return (_this_.GetObject<ILinkManager>());
		}

		/// <summary>
		/// Returns the tool that owns this pin.
		/// </summary>
		public ITool GetToolOwner() {
			// The owner is found by the native side and wrapped as ITool.
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData _result_, _this_;
			_result_ = InteropSupport.MivaNix_Implementation_ToolPin_GetToolOwner_const_(this.ToHandle(), out _this_);
			_result_.ThrowIfError();
			return (_this_.GetObject<ITool>());
		}

		/// <summary>
		/// IsInput returns <c>true</c> if the pin is defined as an input pin.
		/// </summary>
		public bool IsInput() {
			// Answered by a native query, not by examining Mode in managed code.
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData _result_;
			bool _this_;
			_result_ = InteropSupport.MivaNix_Implementation_ToolPin_IsInput_const_(this.ToHandle(), out _this_);
			_result_.ThrowIfError();
			return (_this_);
		}

		/// <summary>
		/// IsOutput returns <c>true</c> if the pin is defined as an output pin.
		/// </summary>
		public bool IsOutput() {
			// Like IsInput, a separate native query.
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData _result_;
			bool _this_;
			_result_ = InteropSupport.MivaNix_Implementation_ToolPin_IsOutput_const_(this.ToHandle(), out _this_);
			_result_.ThrowIfError();
			return (_this_);
		}

		/// <summary>
		/// Removes the link between this pin and the given pin.
		/// </summary>
		public bool RemoveLink(ToolPin pinToUnlinkFromThisPin) {
			// The native call takes the other pin's handle; the returned bool comes straight from
			// native code.
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData _result_;
			bool _this_;
			_result_ = InteropSupport.MivaNix_Implementation_ToolPin_RemoveLink_0_std_shared_ptr_MivaNix_Implementation_ToolPin_(this.ToHandle(), pinToUnlinkFromThisPin.ToHandle(), out _this_);
			_result_.ThrowIfError();
			return (_this_);
		}

		/// <summary>
		/// Removes all links of this pin.
		/// </summary>
		/// <returns>the number of links removed.</returns>
		public int RemoveLinks() {
			// Returns the native count of links removed.
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData _result_;
			int _this_;
			_result_ = InteropSupport.MivaNix_Implementation_ToolPin_RemoveLinks_(this.ToHandle(), out _this_);
			_result_.ThrowIfError();
			return (_this_);
		}

		/// <summary>
		/// Checks whether <paramref name="name"/> is a valid name for a pin in the given mode.
		/// </summary>
		public static bool IsValidName(string name, PinModeConstants mode) {
			// Static, so there is no handle to check; only the native status decides whether an
			// exception is thrown.
			InstanceData _result_;
			bool _this_;
			_result_ = InteropSupport.MivaNix_Implementation_ToolPin_IsValidName_0_const_std_string_ref__1_MivaNix_PinModeConstants(name, mode, out _this_);
			_result_.ThrowIfError();
			return (_this_);
		}

		/// <summary>
		/// Determines whether a source pin is type compatible with a destination pin.
		/// </summary>
		public static bool CheckTypeCompatibilty(TypeMeta sourceType, TypeMeta destinationType) {
			// Static; both types are passed as raw handles, source first and destination second,
			// and the order matters for the native check.
			InstanceData _result_;
			bool _this_;
			_result_ = InteropSupport.MivaNix_Implementation_ToolPin_CheckTypeCompatibilty_0_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref__1_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_(sourceType.ToHandle(), destinationType.ToHandle(), out _this_);
			_result_.ThrowIfError();
			return (_this_);
		}

		/// <summary>
		/// Resumes sending the Changed event notification.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent() {
			// Pairs with SuspendChangedEvent below; the native side both resumes notifications and
			// raises Changed.
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_Implementation_ToolPin_ResumeAndRaiseChangedEvent_(this.ToHandle()).ThrowIfError();
		}

		/// <summary>
		/// Suspends sending the Changed event notification.
		/// </summary>
		public override void SuspendChangedEvent() {
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			// Suspension is handled by the native object; the managed side keeps no suspension
			// state of its own.
			InteropSupport.MivaNix_Implementation_ToolPin_SuspendChangedEvent_(this.ToHandle()).ThrowIfError();
		}

		/// <summary>
		/// Wraps the type metadata that the native object reports for itself.
		/// </summary>
		public override TypeMeta GetTypeMeta() {
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData _result_, _this_;
			_result_ = InteropSupport.MivaNix_Implementation_ToolPin_GetTypeMeta_const_(this.ToHandle(), out _this_);
			_result_.ThrowIfError();
			return (_this_.GetObject<TypeMeta>());
		}

		/// <summary>
		/// ToString is the string representation of the ToolPin.
		/// </summary>
		public override string ToString() {
			// Unlike a usual ToString, this throws ObjectDisposedException once the handle is
			// null, because the text comes from the native object.
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData _result_;
			IntPtr _this_;
			_result_ = InteropSupport.MivaNix_Implementation_ToolPin_ToString_(this.ToHandle(), out _this_);
			_result_.ThrowIfError();
			return (_this_.GetString());
		}

		public override int GetHashCode() {
			// The hash comes from the native address, so two managed wrappers around the same
			// native object give the same hash.
			if (Handle == null) throw new ObjectDisposedException("Handle");
			return Handle.Address.GetHashCode();
		}

		public override bool Equals(object obj) {
			// Returns false for null or any non-ToolPin object; otherwise two pins are equal when
			// their native addresses match, with the hash comparison checked first.
			ToolPin other = obj as ToolPin;
			if (ReferenceEquals(other, null)) return false;
			return other.GetHashCode() == GetHashCode() && Handle.Address.Equals(other.Handle.Address);
		}

		/// <summary>
		/// Both null gives true, a null left side with a non-null right gives false, and otherwise
		/// the comparison goes through Equals on the native address.
		/// </summary>
		public static bool operator ==(ToolPin a, ToolPin b) {
			if (ReferenceEquals(a, null)) return ReferenceEquals(b, null);
			return a.Equals(b);
		}

		public static bool operator !=(ToolPin a, ToolPin b) {
			// Defined as the negation of == so the two operators always agree.
			return !(a == b);
		}
	}
}
