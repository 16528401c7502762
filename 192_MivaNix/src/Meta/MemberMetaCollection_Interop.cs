/*
 * Declares the native entry points behind MemberMetaCollection and the handler types that turn
 * native collection callbacks into .NET events. Every import names an export of
 * MivaNix.Core.ffi.dll and returns an InstanceData status, which the calling wrappers check with
 * ThrowIfError before they read any out result. Imports that act on an existing collection take it
 * as the IntPtr produced by Conversion.ToHandle(this). The event add and remove accessors name one
 * of the nested handler types, with ids 0 through 10, in calls to EventManager. Each handler
 * converts the raw callback arguments into a managed sender and event-args object and passes them
 * to Raise.
 */
namespace MivaNix.Meta {
	public sealed partial class MemberMetaCollection : MivaNix.Meta.Implementation.CollectionOfIMemberMetaPtr, Cognex.Rbbt.IObject {
		/// <summary>
		/// Private, so the raw imports and handler types are reachable only from
		/// MemberMetaCollection code. The public members check Handle for null before they make a
		/// native call.
		/// </summary>
		private class InteropSupport {
			#region Interop Constructors

			/// <summary>
			/// Creates an empty native collection. The result comes back in the out parameter and
			/// the return value is only the status; the parameterless constructor wraps that
			/// InstanceData in a new InteropHandle.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_Construct_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			/// <summary>
			/// Same as the parameterless form, but the 64-bit minimumCapacity is passed straight
			/// through. No managed check is made on it, so a negative value reaches the native side
			/// unchanged.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_Construct_0_int64_t")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_Construct_0_int64_t(System.Int64 minimumCapacity, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			#endregion Interop Constructors

			#region Interop Properties

			/// <summary>
			/// Count is a 32-bit int, while Capacity and Reserve use 64-bit values. CopyTo and
			/// GetEnumerator read Count once, before their loops, to bound them.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_Get_Count")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_Get_Count(System.IntPtr instance, out int _OutResult_);

			/// <summary>
			/// UnmanagedType.I1 marshals the flag as a single byte. Without it, an out bool in a
			/// DllImport is marshalled as a four-byte Win32 BOOL, so the size would not match a
			/// one-byte value.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_Get_IsReadOnly")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_Get_IsReadOnly(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

			/// <summary>
			/// 64-bit, matching the minimumCapacity constructor and Reserve.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_Get_Capacity")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_Get_Capacity(System.IntPtr instance, out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_Get_ChangedEventSuspended")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);
			#endregion Interop Properties

			#region Interop Methods

			/// <summary>
			/// Fetches the element at a 32-bit index as raw InstanceData, which GetItem converts
			/// with Conversion.GetObject&lt;IMemberMeta&gt;. No managed bounds check comes first,
			/// so an out-of-range index reaches the native side, and any failure comes back only
			/// through the returned status.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_Item_0_int32_tconst_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_Item_0_int32_tconst_(System.IntPtr instance, System.Int32 index, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			/// <summary>
			/// The element crosses as the IntPtr from Conversion.ToHandle(value). This import has
			/// no out result, so Add, like Clear, Insert, setItem, Move, RemoveAt, Reserve,
			/// SuspendChangedEvent and ResumeAndRaiseChangedEvent, calls ThrowIfError directly on
			/// the returned status.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_Add_0_const_std_shared_ptr_MivaNix_Meta_IMemberMeta__ref_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_Add_0_const_std_shared_ptr_MivaNix_Meta_IMemberMeta__ref_(System.IntPtr instance, System.IntPtr value);

			/// <summary>
			/// Takes only the instance pointer. Subscribers to Clearing and Cleared, ids 1 and 2,
			/// receive just the sender, as the handlers below show.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_Clear_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_Clear_(System.IntPtr instance);

			/// <summary>
			/// The membership test is done by element handle. The found flag is a one-byte bool
			/// like IsReadOnly, and Contains returns it only after the status check passes.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_Contains_0_const_std_shared_ptr_MivaNix_Meta_IMemberMeta__ref_const_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_Contains_0_const_std_shared_ptr_MivaNix_Meta_IMemberMeta__ref_const_(System.IntPtr instance, System.IntPtr item, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

			/// <summary>
			/// Returns the position as a 32-bit int through the out parameter. IndexOf forwards it
			/// without interpreting it, so whatever value the native side gives for an absent item
			/// reaches the caller unchanged.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Meta_IMemberMeta__ref_const_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Meta_IMemberMeta__ref_const_(System.IntPtr instance, System.IntPtr item, out int _OutResult_);

			/// <summary>
			/// Index and element are passed in that order. Insert makes no managed bounds check, so
			/// the native side alone decides whether an index is accepted.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_IMemberMeta__ref_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_IMemberMeta__ref_(System.IntPtr instance, System.Int32 index, System.IntPtr value);

			/// <summary>
			/// Backs both setItem and the this[int] setter, so an assignment through the indexer
			/// crosses into native code just like an explicit setItem call.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_IMemberMeta__ref_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_IMemberMeta__ref_(System.IntPtr instance, System.Int32 index, System.IntPtr value);

			/// <summary>
			/// Takes the source index first and the destination second, in the same order that Move
			/// receives them.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_Move_0_int32_t_1_int32_t")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_Move_0_int32_t_1_int32_t(System.IntPtr instance, System.Int32 fromIndex, System.Int32 toIndex);

			/// <summary>
			/// Unlike RemoveAt, this import reports through a one-byte out bool whether a matching
			/// element was removed. Remove returns that flag after the status check.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_Remove_0_const_std_shared_ptr_MivaNix_Meta_IMemberMeta__ref_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_Remove_0_const_std_shared_ptr_MivaNix_Meta_IMemberMeta__ref_(System.IntPtr instance, System.IntPtr value, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

			/// <summary>
			/// Removes by position and returns only the status, so RemoveAt has no result to read.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_RemoveAt_0_int32_t")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_RemoveAt_0_int32_t(System.IntPtr instance, System.Int32 index);

			/// <summary>
			/// The 64-bit value sent here is the argument Reserve receives under the name index,
			/// forwarded unchanged.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_Reserve_0_int64_t")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_Reserve_0_int64_t(System.IntPtr instance, System.Int64 index);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_ResumeAndRaiseChangedEvent_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_ResumeAndRaiseChangedEvent_(System.IntPtr instance);

			/// <summary>
			/// This import and ResumeAndRaiseChangedEvent take only the instance pointer. Nothing
			/// on the managed side counts or balances the two calls, so pairing them is left to the
			/// caller.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_SuspendChangedEvent_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_SuspendChangedEvent_(System.IntPtr instance);

			/// <summary>
			/// Returns type metadata as InstanceData, which GetTypeMeta converts with
			/// Conversion.GetObject&lt;TypeMeta&gt;.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_GetTypeMeta_const_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			/// <summary>
			/// The text comes back as a raw IntPtr. ToString hands it to Conversion.GetString to
			/// build the managed string, after the status check.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_ToString_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
			#endregion Interop Methods

			#region Static Interop Properties

			/// <summary>
			/// Neither static import takes an instance pointer, so both can be called without a
			/// collection. Each returns a long through its out parameter, alongside the usual
			/// status.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_Member_Get_SfItem")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_Member_Get_SfItem(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_Member_Get_SfCount")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_Member_Get_SfCount(out long _OutResult_);
			#endregion Static Interop Properties

			#region Interop Events

			/// <summary>
			/// Native callback shape for the Changed event: the sender and one event-argument
			/// object, both as raw InstanceData that ChangedEvent converts before it raises the
			/// event.
			/// </summary>
			public delegate void MemberMetaCollectionChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);

			/// <summary>
			/// Registers a callback for one subscriber id on the native instance. releaseGCHandle
			/// is passed through unchanged from the InteropEventHandler override. Every event below
			/// repeats this subscribe and unsubscribe pair.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_ChangedEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_ChangedEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, MemberMetaCollection.InteropSupport.MemberMetaCollectionChangedEventCallback callback, System.IntPtr releaseGCHandle);

			/// <summary>
			/// Drops the registration that was made under the same subscriberId on the same
			/// instance.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_ChangedEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_ChangedEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

			/// <summary>
			/// Handler type named as the second type argument to EventManager.Subscribe for
			/// Changed, id 0. Its Subscribe and Unsubscribe overrides are protected, so only
			/// InteropEventHandler code calls them.
			/// </summary>
			public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs> {
				/// <summary>
				/// The field keeps the delegate reachable for as long as this handler object is
				/// reachable. A delegate marshalled to native code as a function pointer must stay
				/// alive while native code may still invoke it.
				/// </summary>
				private MemberMetaCollection.InteropSupport.MemberMetaCollectionChangedEventCallback callback;
				public ChangedEvent() {
					// Converts the sender with GetObject<object> and the argument with
					// GetObject<ChangedEventArgs>, then passes both to Raise.
					callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
				}

				/// <summary>
				/// eventSource is the native instance. The status is checked, so a failed
				/// registration surfaces as an exception and does not pass silently.
				/// </summary>
				protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP) {
					MivaNix_Meta_MemberMetaCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				/// <summary>
				/// A failed unregistration also throws through ThrowIfError.
				/// </summary>
				protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId) {
					MivaNix_Meta_MemberMetaCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// Clearing carries no event data: the callback gets only the sender.
			/// </summary>
			public delegate void MemberMetaCollectionClearingEventCallback(Cognex.Rbbt.Interop.InstanceData sender);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_ClearingEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_ClearingEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, MemberMetaCollection.InteropSupport.MemberMetaCollectionClearingEventCallback callback, System.IntPtr releaseGCHandle);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_ClearingEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_ClearingEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

			/// <summary>
			/// Handler for Clearing, id 1. No payload has to be converted, so it raises with
			/// EventArgs.Empty.
			/// </summary>
			public class ClearingEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs> {
				private MemberMetaCollection.InteropSupport.MemberMetaCollectionClearingEventCallback callback;
				public ClearingEvent() {
					callback = (sender) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
				}

				protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP) {
					MivaNix_Meta_MemberMetaCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId) {
					MivaNix_Meta_MemberMetaCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// Same shape as the Clearing callback; the Cleared handler, id 2, also raises with
			/// EventArgs.Empty.
			/// </summary>
			public delegate void MemberMetaCollectionClearedEventCallback(Cognex.Rbbt.Interop.InstanceData sender);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_ClearedEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_ClearedEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, MemberMetaCollection.InteropSupport.MemberMetaCollectionClearedEventCallback callback, System.IntPtr releaseGCHandle);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_ClearedEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_ClearedEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

			public class ClearedEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs> {
				private MemberMetaCollection.InteropSupport.MemberMetaCollectionClearedEventCallback callback;
				public ClearedEvent() {
					callback = (sender) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
				}

				protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP) {
					MivaNix_Meta_MemberMetaCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId) {
					MivaNix_Meta_MemberMetaCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// Insert notifications carry an int index in arg0 and the element in arg1.
			/// InsertingItemEvent, id 3, and InsertedItemEvent, id 4, both wrap these in
			/// CollectionInsertEventArgs&lt;IMemberMeta&gt;.
			/// </summary>
			public delegate void MemberMetaCollectionInsertingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg1);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_InsertingItemEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_InsertingItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, MemberMetaCollection.InteropSupport.MemberMetaCollectionInsertingItemEventCallback callback, System.IntPtr releaseGCHandle);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_InsertingItemEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_InsertingItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

			public class InsertingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<IMemberMeta>> {
				private MemberMetaCollection.InteropSupport.MemberMetaCollectionInsertingItemEventCallback callback;
				public InsertingItemEvent() {
					// Example: a callback with arg0 = 2 and arg1 holding an element raises
					// CollectionInsertEventArgs(2, element), where element is the managed object
					// returned by GetObject<IMemberMeta>(arg1).
					callback = (sender, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<IMemberMeta>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<IMemberMeta>(arg1)));
				}

				protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP) {
					MivaNix_Meta_MemberMetaCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId) {
					MivaNix_Meta_MemberMetaCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			public delegate void MemberMetaCollectionInsertedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg1);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_InsertedItemEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_InsertedItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, MemberMetaCollection.InteropSupport.MemberMetaCollectionInsertedItemEventCallback callback, System.IntPtr releaseGCHandle);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_InsertedItemEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_InsertedItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

			public class InsertedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<IMemberMeta>> {
				private MemberMetaCollection.InteropSupport.MemberMetaCollectionInsertedItemEventCallback callback;
				public InsertedItemEvent() {
					// Identical conversion to InsertingItemEvent. The two handlers differ only in
					// the native subscribe and unsubscribe exports they call.
					callback = (sender, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<IMemberMeta>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<IMemberMeta>(arg1)));
				}

				protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP) {
					MivaNix_Meta_MemberMetaCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId) {
					MivaNix_Meta_MemberMetaCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// Move notifications carry two ints and no element. MovingItemEvent, id 5, and
			/// MovedItemEvent, id 6, build CollectionMoveEventArgs with no object conversion
			/// besides the sender.
			/// </summary>
			public delegate void MemberMetaCollectionMovingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] int arg1);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_MovingItemEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_MovingItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, MemberMetaCollection.InteropSupport.MemberMetaCollectionMovingItemEventCallback callback, System.IntPtr releaseGCHandle);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_MovingItemEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_MovingItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

			public class MovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs> {
				private MemberMetaCollection.InteropSupport.MemberMetaCollectionMovingItemEventCallback callback;
				public MovingItemEvent() {
					// arg0 and arg1 go to CollectionMoveEventArgs in the order received. Swapping
					// them here would swap the two indices that subscribers see.
					callback = (sender, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
				}

				protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP) {
					MivaNix_Meta_MemberMetaCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId) {
					MivaNix_Meta_MemberMetaCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			public delegate void MemberMetaCollectionMovedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] int arg1);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_MovedItemEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_MovedItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, MemberMetaCollection.InteropSupport.MemberMetaCollectionMovedItemEventCallback callback, System.IntPtr releaseGCHandle);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_MovedItemEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_MovedItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

			public class MovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs> {
				private MemberMetaCollection.InteropSupport.MemberMetaCollectionMovedItemEventCallback callback;
				public MovedItemEvent() {
					callback = (sender, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
				}

				protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP) {
					MivaNix_Meta_MemberMetaCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId) {
					MivaNix_Meta_MemberMetaCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// Remove notifications have the same shape as insert notifications, an int and an
			/// element. RemovingItemEvent, id 7, and RemovedItemEvent, id 8, wrap them in
			/// CollectionRemoveEventArgs&lt;IMemberMeta&gt;.
			/// </summary>
			public delegate void MemberMetaCollectionRemovingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg1);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_RemovingItemEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_RemovingItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, MemberMetaCollection.InteropSupport.MemberMetaCollectionRemovingItemEventCallback callback, System.IntPtr releaseGCHandle);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_RemovingItemEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_RemovingItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

			public class RemovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<IMemberMeta>> {
				private MemberMetaCollection.InteropSupport.MemberMetaCollectionRemovingItemEventCallback callback;
				public RemovingItemEvent() {
					// The element comes from GetObject<IMemberMeta>(arg1), so subscribers receive
					// a managed IMemberMeta and not raw InstanceData.
					callback = (sender, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<IMemberMeta>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<IMemberMeta>(arg1)));
				}

				protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP) {
					MivaNix_Meta_MemberMetaCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId) {
					MivaNix_Meta_MemberMetaCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			public delegate void MemberMetaCollectionRemovedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg1);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_RemovedItemEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_RemovedItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, MemberMetaCollection.InteropSupport.MemberMetaCollectionRemovedItemEventCallback callback, System.IntPtr releaseGCHandle);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_RemovedItemEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_RemovedItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

			public class RemovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<IMemberMeta>> {
				private MemberMetaCollection.InteropSupport.MemberMetaCollectionRemovedItemEventCallback callback;
				public RemovedItemEvent() {
					callback = (sender, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<IMemberMeta>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<IMemberMeta>(arg1)));
				}

				protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP) {
					MivaNix_Meta_MemberMetaCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId) {
					MivaNix_Meta_MemberMetaCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// Replace notifications add a second element: an int in arg0 and two elements in arg1
			/// and arg2. ReplacingItemEvent, id 9, and ReplacedItemEvent, id 10, both use them.
			/// </summary>
			public delegate void MemberMetaCollectionReplacingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg1, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg2);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_ReplacingItemEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_ReplacingItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, MemberMetaCollection.InteropSupport.MemberMetaCollectionReplacingItemEventCallback callback, System.IntPtr releaseGCHandle);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_ReplacingItemEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_ReplacingItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

			public class ReplacingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<IMemberMeta>> {
				private MemberMetaCollection.InteropSupport.MemberMetaCollectionReplacingItemEventCallback callback;
				public ReplacingItemEvent() {
					// After the int, both elements are converted with GetObject<IMemberMeta> and
					// passed to CollectionReplaceEventArgs in the order arg1, arg2. Reordering
					// them here would change which element subscribers see in each position.
					callback = (sender, arg0, arg1, arg2) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<IMemberMeta>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<IMemberMeta>(arg1), Cognex.Rbbt.Interop.Conversion.GetObject<IMemberMeta>(arg2)));
				}

				protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP) {
					MivaNix_Meta_MemberMetaCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId) {
					MivaNix_Meta_MemberMetaCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			public delegate void MemberMetaCollectionReplacedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg1, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg2);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_ReplacedItemEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_ReplacedItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, MemberMetaCollection.InteropSupport.MemberMetaCollectionReplacedItemEventCallback callback, System.IntPtr releaseGCHandle);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MemberMetaCollection_ReplacedItemEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MemberMetaCollection_ReplacedItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

			public class ReplacedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<IMemberMeta>> {
				private MemberMetaCollection.InteropSupport.MemberMetaCollectionReplacedItemEventCallback callback;
				public ReplacedItemEvent() {
					// Same conversion as ReplacingItemEvent; only the native exports it subscribes
					// to differ.
					callback = (sender, arg0, arg1, arg2) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<IMemberMeta>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<IMemberMeta>(arg1), Cognex.Rbbt.Interop.Conversion.GetObject<IMemberMeta>(arg2)));
				}

				protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP) {
					MivaNix_Meta_MemberMetaCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId) {
					MivaNix_Meta_MemberMetaCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			#endregion Interop Events
		}
	}
}
