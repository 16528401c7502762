/*
 * Wraps an ordered collection of 3x3 grey morphology elements that lives in native code, and
 * presents it through a managed collection base class. Every member sends its work to the native
 * library through P/Invoke. It first checks that the interop handle field is set. It then passes
 * this object's raw handle, and the handle of any element argument, to an extern in the nested
 * InteropSupport class. ThrowIfError turns a failure reported in the returned InstanceData into an
 * exception, and only then is the out value converted back to a managed object. Events take a
 * second path: each accessor registers with the shared EventManager under a fixed slot number, and
 * a per-event handler class hooks a native callback that raises the managed event. Copying,
 * enumeration, AddRange and the indexer use only Count, GetItem, setItem and Add, so they make one
 * native call per element.
 */
using Rbbt = Cognex.Rbbt;
using System.Runtime.InteropServices;

namespace MivaNix.ImageProcessing
{
	/// <summary>
	/// Represents a 3X3 grey morphology element collection.
	/// </summary>
	public sealed class IPOneImageGreyMorphology3x3ElementCollection : Implementation.CollectionOfIPOneImageGreyMorphology3x3ElementPtr, Rbbt.IObject
	{
#region InteropHandle.
		/// <summary>
		/// Gets a private interop handle used for the interoperability layer.
		/// </summary>
		private Rbbt.Interop.InteropHandle _interopHandle;
		/// <summary>
		/// Exposes the private handle as the interface type that the base class and the conversion
		/// helpers accept. GetHashCode and Equals read it through this property, while the other
		/// members test the field directly; both refer to the same object.
		/// </summary>
		public override Rbbt.Interop.IInteropHandle Handle { get {return _interopHandle;} }
#endregion
#region Constructor.
		/// <summary>
		/// Constructs a new, empty IPOneImageGreyMorphology3x3ElementCollection.
		/// </summary>
		public IPOneImageGreyMorphology3x3ElementCollection()
		{
			// The native constructor returns its error status as the function result and the new
			// native instance through the out argument, so the status and the instance arrive
			// separately and must be checked in that order.
			Rbbt.Interop.InstanceData errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Construct_(out var instance);
			// Checking the status before wrapping means a failed native construction throws here,
			// and no InteropHandle is ever built around an instance that the native side did not
			// produce.
			errObj.ThrowIfError();
			// From here on every member depends on this field being non-null. It is the only state
			// this wrapper keeps; all elements, the capacity and the event state live on the
			// native side.
			_interopHandle = new Rbbt.Interop.InteropHandle(instance);
		}
#endregion
#region Constructor.
		/// <summary>
		/// Create a new IPOneImageGreyMorphology3x3ElementCollection instance with the specified minimum capacity.
		/// </summary>
		public IPOneImageGreyMorphology3x3ElementCollection(long minimumCapacity)
		{
			// Same sequence as the parameterless constructor, but the requested minimum capacity
			// is also forwarded as a 64-bit value. Any rule about zero or negative capacities is
			// applied by the native call, and a rejection surfaces through the status check below.
			Rbbt.Interop.InstanceData errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Construct_0_int64_t(minimumCapacity, out var instance);
			// Throws before the handle field is assigned, so a rejected capacity never yields a
			// wrapper object to the caller.
			errObj.ThrowIfError();
			_interopHandle = new Rbbt.Interop.InteropHandle(instance);
		}
#endregion
#region Constructor.
		/// <summary>
		/// An internal constructor that wraps an existing interop handle in a new IPOneImageGreyMorphology3x3ElementCollection instance.
		/// </summary>
		internal IPOneImageGreyMorphology3x3ElementCollection(Rbbt.Interop.InteropHandle handle)
		{
			// Wraps a handle that already refers to a native collection, with no native call and
			// no null check, so the caller must pass a live handle. With a null handle, every
			// member that checks the field throws ObjectDisposedException, and so do GetHashCode
			// and Equals, which read it through the Handle property.
			_interopHandle = handle;
		}
#endregion
#region Event Callback Delegates
		/// <summary>
		/// Groups the P/Invoke declarations and the per-event handler classes. Every extern returns
		/// an InstanceData that carries the native error status and hands results back only through
		/// out parameters, so a caller must run ThrowIfError before trusting any out value.
		/// </summary>
		private class InteropSupport
		{
			/// <summary>
			/// One library name is shared by every DllImport below, so the runtime loads this
			/// library by its normal P/Invoke search on the first call that needs it. Renaming the
			/// native file means changing only this constant.
			/// </summary>
			private const string LibraryName = "MivaNix.ImageProcessing.ffi.dll";

			/// <summary>
			/// Returns the new native instance as an out InstanceData rather than a raw pointer,
			/// the same shape that GetItem and GetTypeMeta use for objects they return.
			/// </summary>
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Construct_(out Rbbt.Interop.InstanceData result);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Construct_0_int64_t(long minimumCapacity, out Rbbt.Interop.InstanceData result);
			/// <summary>
			/// Instance arguments in these externs are raw IntPtr values produced by
			/// Conversion.ToHandle, not the InteropHandle object itself, so managed wrappers never
			/// cross the boundary.
			/// </summary>
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Get_Count(System.IntPtr instance, out int result);
			/// <summary>
			/// MarshalAs I1 makes the bool cross the boundary as a single byte. Without it the
			/// marshaler would use its default four-byte Win32 BOOL, which would not match a
			/// one-byte native result.
			/// </summary>
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Get_IsReadOnly(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool result);
			/// <summary>
			/// Capacity comes back as a 64-bit value while Count is 32-bit, matching the types of
			/// the managed properties these externs feed.
			/// </summary>
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Get_Capacity(System.IntPtr instance, out long result);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Get_ChangedEventSuspended(System.IntPtr instance, out int result);
			/// <summary>
			/// The index is a 32-bit value, the same width used by Insert, setItem, Move and
			/// RemoveAt, while Reserve takes a 64-bit value.
			/// </summary>
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Item_0_int32_tconst_(System.IntPtr instance, int index, out Rbbt.Interop.InstanceData result);
			/// <summary>
			/// Element arguments travel as IntPtr handles from Conversion.ToHandle. The extern's
			/// name records a reference-to-shared-pointer parameter on the native side.
			/// </summary>
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Add_0_const_std_shared_ptr_MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element__ref_(System.IntPtr instance, System.IntPtr value);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Clear_(System.IntPtr instance);
			/// <summary>
			/// Contains and Remove return their answer through a one-byte bool out parameter, which
			/// needs the same MarshalAs I1 as IsReadOnly.
			/// </summary>
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Contains_0_const_std_shared_ptr_MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element__ref_const_(System.IntPtr instance, System.IntPtr item, [MarshalAs(UnmanagedType.I1)] out bool result);
			/// <summary>
			/// IndexOf returns its position through a 32-bit out value, with no managed translation
			/// applied afterwards.
			/// </summary>
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_IndexOf_0_const_std_shared_ptr_MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element__ref_const_(System.IntPtr instance, System.IntPtr item, out int result);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element__ref_(System.IntPtr instance, int index, System.IntPtr value);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element__ref_(System.IntPtr instance, int index, System.IntPtr value);
			/// <summary>
			/// Takes two 32-bit positions and no element, so no object handle is marshalled for a
			/// move.
			/// </summary>
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Move_0_int32_t_1_int32_t(System.IntPtr instance, int fromIndex, int toIndex);
			/// <summary>
			/// Remove reports through its out bool whether the native call removed an element;
			/// errors are reported separately, through the returned status.
			/// </summary>
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Remove_0_const_std_shared_ptr_MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element__ref_(System.IntPtr instance, System.IntPtr value, [MarshalAs(UnmanagedType.I1)] out bool result);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_RemoveAt_0_int32_t(System.IntPtr instance, int index);
			/// <summary>
			/// The 64-bit value, named index here and in Reserve, is forwarded unchanged from
			/// Reserve.
			/// </summary>
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Reserve_0_int64_t(System.IntPtr instance, long index);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_SuspendChangedEvent_(System.IntPtr instance);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_GetTypeMeta_const_(System.IntPtr instance, out Rbbt.Interop.InstanceData result);
			/// <summary>
			/// The description comes back as a raw pointer, and ToString turns it into a managed
			/// string with Conversion.GetString.
			/// </summary>
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ToString_(System.IntPtr instance, out System.IntPtr result);
			/// <summary>
			/// These two getters take no instance argument, so the 64-bit values they write are not
			/// tied to any particular collection.
			/// </summary>
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Member_Get_SfItem(out long result);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Member_Get_SfCount(out long result);
			/// <summary>
			/// Each event has a Subscribe and an Unsubscribe extern. Subscribing passes the
			/// subscriber id, the callback delegate and a function pointer that the handler class
			/// forwards unchanged. Unsubscribing needs only the same instance and id.
			/// </summary>
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, IPOneImageGreyMorphology3x3ElementCollectionChangedEventCallback callback, System.IntPtr releaseGCHandle);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ClearingEvent_Subscribe(System.IntPtr instance, long subscriberId, IPOneImageGreyMorphology3x3ElementCollectionClearingEventCallback callback, System.IntPtr releaseGCHandle);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ClearingEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ClearedEvent_Subscribe(System.IntPtr instance, long subscriberId, IPOneImageGreyMorphology3x3ElementCollectionClearedEventCallback callback, System.IntPtr releaseGCHandle);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ClearedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_InsertingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, IPOneImageGreyMorphology3x3ElementCollectionInsertingItemEventCallback callback, System.IntPtr releaseGCHandle);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_InsertingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_InsertedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, IPOneImageGreyMorphology3x3ElementCollectionInsertedItemEventCallback callback, System.IntPtr releaseGCHandle);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_InsertedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_MovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, IPOneImageGreyMorphology3x3ElementCollectionMovingItemEventCallback callback, System.IntPtr releaseGCHandle);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_MovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_MovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, IPOneImageGreyMorphology3x3ElementCollectionMovedItemEventCallback callback, System.IntPtr releaseGCHandle);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_MovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_RemovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, IPOneImageGreyMorphology3x3ElementCollectionRemovingItemEventCallback callback, System.IntPtr releaseGCHandle);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_RemovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_RemovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, IPOneImageGreyMorphology3x3ElementCollectionRemovedItemEventCallback callback, System.IntPtr releaseGCHandle);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_RemovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ReplacingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, IPOneImageGreyMorphology3x3ElementCollectionReplacingItemEventCallback callback, System.IntPtr releaseGCHandle);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ReplacingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ReplacedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, IPOneImageGreyMorphology3x3ElementCollectionReplacedItemEventCallback callback, System.IntPtr releaseGCHandle);
			[DllImport(LibraryName)]
			public static extern Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ReplacedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

			/// <summary>
			/// Native callback shape for Changed: the sender and the event data both arrive as
			/// InstanceData and are converted to managed objects inside the handler.
			/// </summary>
			internal delegate void IPOneImageGreyMorphology3x3ElementCollectionChangedEventCallback(Rbbt.Interop.InstanceData sender, [Out] Rbbt.Interop.InstanceData arg0);
			/// <summary>
			/// Each handler class below follows one pattern. The constructor builds a callback that
			/// converts the native arguments and calls Raise; Subscribe registers that callback
			/// with the native event; Unsubscribe removes it by subscriber id. The event accessors
			/// name these classes as the type argument to EventManager.Subscribe, each with its own
			/// fixed slot number: 0 for Changed, then one per event in declaration order, up to 10
			/// for ReplacedItem. Add and remove must use the same number for an event.
			/// </summary>
			public class ChangedEvent : Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
			{
				/// <summary>
				/// Kept in a field so the delegate stays reachable for as long as this handler
				/// object does. A delegate handed to native code can be collected once no managed
				/// reference to it remains, and a later native call through it would then fail.
				/// </summary>
				private IPOneImageGreyMorphology3x3ElementCollectionChangedEventCallback callback;
				public ChangedEvent()
				{
					// Converts the native sender to a managed object and the event data to
					// ChangedEventArgs before raising, so managed subscribers never see raw
					// InstanceData.
					callback = (sender, arg0) => { Raise(Rbbt.Interop.Conversion.GetObject<System.Object>(sender), Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0)); };
				}
				/// <summary>
				/// The releaseGCHandleFP argument is passed straight to the native subscribe call;
				/// this class never calls it itself.
				/// </summary>
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					// Passes the stored field rather than a new lambda, so the delegate registered
					// with the native side is the same one the field keeps alive.
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					// If the native side refuses the subscription, the exception comes out of the
					// public event's add accessor, that is, from the caller's += statement.
					errObj.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					// Only the subscriber id identifies the registration to remove, so it must
					// match the id that was used when subscribing.
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
					errObj.ThrowIfError();
				}
			}
			/// <summary>
			/// Clearing and Cleared callbacks carry only the sender, so their handlers have no
			/// event data to convert.
			/// </summary>
			internal delegate void IPOneImageGreyMorphology3x3ElementCollectionClearingEventCallback(Rbbt.Interop.InstanceData sender);
			public class ClearingEvent : Rbbt.Interop.InteropEventHandler<System.EventArgs>
			{
				private IPOneImageGreyMorphology3x3ElementCollectionClearingEventCallback callback;
				public ClearingEvent()
				{
					// Every raise of this event shares the single EventArgs.Empty instance,
					// because the native callback provides no data.
					callback = (sender) => { Raise(Rbbt.Interop.Conversion.GetObject<System.Object>(sender), System.EventArgs.Empty); };
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					errObj.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId);
					errObj.ThrowIfError();
				}
			}
			internal delegate void IPOneImageGreyMorphology3x3ElementCollectionClearedEventCallback(Rbbt.Interop.InstanceData sender);
			public class ClearedEvent : Rbbt.Interop.InteropEventHandler<System.EventArgs>
			{
				private IPOneImageGreyMorphology3x3ElementCollectionClearedEventCallback callback;
				public ClearedEvent()
				{
					// Same shape as ClearingEvent. The two classes differ only in which native
					// event their externs register with.
					callback = (sender) => { Raise(Rbbt.Interop.Conversion.GetObject<System.Object>(sender), System.EventArgs.Empty); };
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					errObj.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId);
					errObj.ThrowIfError();
				}
			}
			/// <summary>
			/// Inserting and inserted callbacks deliver the position as a plain int and the element
			/// as InstanceData.
			/// </summary>
			internal delegate void IPOneImageGreyMorphology3x3ElementCollectionInsertingItemEventCallback(Rbbt.Interop.InstanceData sender, [Out] int arg0, [Out] Rbbt.Interop.InstanceData arg1);
			public class InsertingItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionInsertEventArgs<IPOneImageGreyMorphology3x3Element>>
			{
				private IPOneImageGreyMorphology3x3ElementCollectionInsertingItemEventCallback callback;
				public InsertingItemEvent()
				{
					// Builds CollectionInsertEventArgs from the int as received and the element
					// converted by Conversion.GetObject. For example, a callback with arg0 = 2
					// raises with index 2 and the managed wrapper for arg1.
					callback = (sender, arg0, arg1) => { Raise(Rbbt.Interop.Conversion.GetObject<System.Object>(sender), new Rbbt.CollectionInsertEventArgs<IPOneImageGreyMorphology3x3Element>(arg0, Rbbt.Interop.Conversion.GetObject<IPOneImageGreyMorphology3x3Element>(arg1))); };
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					errObj.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId);
					errObj.ThrowIfError();
				}
			}
			internal delegate void IPOneImageGreyMorphology3x3ElementCollectionInsertedItemEventCallback(Rbbt.Interop.InstanceData sender, [Out] int arg0, [Out] Rbbt.Interop.InstanceData arg1);
			public class InsertedItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionInsertEventArgs<IPOneImageGreyMorphology3x3Element>>
			{
				private IPOneImageGreyMorphology3x3ElementCollectionInsertedItemEventCallback callback;
				public InsertedItemEvent()
				{
					// Same conversion as InsertingItemEvent; only the native event it subscribes
					// to differs.
					callback = (sender, arg0, arg1) => { Raise(Rbbt.Interop.Conversion.GetObject<System.Object>(sender), new Rbbt.CollectionInsertEventArgs<IPOneImageGreyMorphology3x3Element>(arg0, Rbbt.Interop.Conversion.GetObject<IPOneImageGreyMorphology3x3Element>(arg1))); };
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					errObj.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId);
					errObj.ThrowIfError();
				}
			}
			/// <summary>
			/// Move callbacks carry two ints and no element, so only the sender needs object
			/// conversion.
			/// </summary>
			internal delegate void IPOneImageGreyMorphology3x3ElementCollectionMovingItemEventCallback(Rbbt.Interop.InstanceData sender, [Out] int arg0, [Out] int arg1);
			public class MovingItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionMoveEventArgs>
			{
				private IPOneImageGreyMorphology3x3ElementCollectionMovingItemEventCallback callback;
				public MovingItemEvent()
				{
					// The two ints go into CollectionMoveEventArgs in the order received, arg0
					// then arg1, so swapping them would swap the positions that subscribers see.
					callback = (sender, arg0, arg1) => { Raise(Rbbt.Interop.Conversion.GetObject<System.Object>(sender), new Rbbt.CollectionMoveEventArgs(arg0, arg1)); };
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					errObj.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId);
					errObj.ThrowIfError();
				}
			}
			internal delegate void IPOneImageGreyMorphology3x3ElementCollectionMovedItemEventCallback(Rbbt.Interop.InstanceData sender, [Out] int arg0, [Out] int arg1);
			public class MovedItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionMoveEventArgs>
			{
				private IPOneImageGreyMorphology3x3ElementCollectionMovedItemEventCallback callback;
				public MovedItemEvent()
				{
					// Same conversion as MovingItemEvent, registered through the MovedItem
					// externs.
					callback = (sender, arg0, arg1) => { Raise(Rbbt.Interop.Conversion.GetObject<System.Object>(sender), new Rbbt.CollectionMoveEventArgs(arg0, arg1)); };
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					errObj.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId);
					errObj.ThrowIfError();
				}
			}
			/// <summary>
			/// Remove callbacks carry a position and the element as InstanceData, just like the
			/// insert callbacks.
			/// </summary>
			internal delegate void IPOneImageGreyMorphology3x3ElementCollectionRemovingItemEventCallback(Rbbt.Interop.InstanceData sender, [Out] int arg0, [Out] Rbbt.Interop.InstanceData arg1);
			public class RemovingItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionRemoveEventArgs<IPOneImageGreyMorphology3x3Element>>
			{
				private IPOneImageGreyMorphology3x3ElementCollectionRemovingItemEventCallback callback;
				public RemovingItemEvent()
				{
					// Wraps the position as received and the converted element in
					// CollectionRemoveEventArgs.
					callback = (sender, arg0, arg1) => { Raise(Rbbt.Interop.Conversion.GetObject<System.Object>(sender), new Rbbt.CollectionRemoveEventArgs<IPOneImageGreyMorphology3x3Element>(arg0, Rbbt.Interop.Conversion.GetObject<IPOneImageGreyMorphology3x3Element>(arg1))); };
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					errObj.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId);
					errObj.ThrowIfError();
				}
			}
			internal delegate void IPOneImageGreyMorphology3x3ElementCollectionRemovedItemEventCallback(Rbbt.Interop.InstanceData sender, [Out] int arg0, [Out] Rbbt.Interop.InstanceData arg1);
			public class RemovedItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionRemoveEventArgs<IPOneImageGreyMorphology3x3Element>>
			{
				private IPOneImageGreyMorphology3x3ElementCollectionRemovedItemEventCallback callback;
				public RemovedItemEvent()
				{
					// Same conversion as RemovingItemEvent, registered through the RemovedItem
					// externs.
					callback = (sender, arg0, arg1) => { Raise(Rbbt.Interop.Conversion.GetObject<System.Object>(sender), new Rbbt.CollectionRemoveEventArgs<IPOneImageGreyMorphology3x3Element>(arg0, Rbbt.Interop.Conversion.GetObject<IPOneImageGreyMorphology3x3Element>(arg1))); };
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					errObj.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId);
					errObj.ThrowIfError();
				}
			}
			/// <summary>
			/// Replace callbacks carry a position and two elements, the only callbacks here with
			/// two object arguments.
			/// </summary>
			internal delegate void IPOneImageGreyMorphology3x3ElementCollectionReplacingItemEventCallback(Rbbt.Interop.InstanceData sender, [Out] int arg0, [Out] Rbbt.Interop.InstanceData arg1, [Out] Rbbt.Interop.InstanceData arg2);
			public class ReplacingItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionReplaceEventArgs<IPOneImageGreyMorphology3x3Element>>
			{
				private IPOneImageGreyMorphology3x3ElementCollectionReplacingItemEventCallback callback;
				public ReplacingItemEvent()
				{
					// Converts each element separately and passes them to
					// CollectionReplaceEventArgs in the order received, arg1 before arg2. Swapping
					// them would swap the two elements that subscribers see.
					callback = (sender, arg0, arg1, arg2) => { Raise(Rbbt.Interop.Conversion.GetObject<System.Object>(sender), new Rbbt.CollectionReplaceEventArgs<IPOneImageGreyMorphology3x3Element>(arg0, Rbbt.Interop.Conversion.GetObject<IPOneImageGreyMorphology3x3Element>(arg1), Rbbt.Interop.Conversion.GetObject<IPOneImageGreyMorphology3x3Element>(arg2))); };
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					errObj.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId);
					errObj.ThrowIfError();
				}
			}
			internal delegate void IPOneImageGreyMorphology3x3ElementCollectionReplacedItemEventCallback(Rbbt.Interop.InstanceData sender, [Out] int arg0, [Out] Rbbt.Interop.InstanceData arg1, [Out] Rbbt.Interop.InstanceData arg2);
			public class ReplacedItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionReplaceEventArgs<IPOneImageGreyMorphology3x3Element>>
			{
				private IPOneImageGreyMorphology3x3ElementCollectionReplacedItemEventCallback callback;
				public ReplacedItemEvent()
				{
					// Same conversion and argument order as ReplacingItemEvent, registered through
					// the ReplacedItem externs.
					callback = (sender, arg0, arg1, arg2) => { Raise(Rbbt.Interop.Conversion.GetObject<System.Object>(sender), new Rbbt.CollectionReplaceEventArgs<IPOneImageGreyMorphology3x3Element>(arg0, Rbbt.Interop.Conversion.GetObject<IPOneImageGreyMorphology3x3Element>(arg1), Rbbt.Interop.Conversion.GetObject<IPOneImageGreyMorphology3x3Element>(arg2))); };
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					errObj.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var errObj = MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId);
					errObj.ThrowIfError();
				}
			}
		}
#endregion
#region Events.
		/// <see cref="MivaNix.ChangedEventArgs"/>
		public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed { add { if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs,InteropSupport.ChangedEvent>(Handle, 0, value); } remove {if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value); }}
		/// <see cref="System.EventArgs"/>
		public override event System.EventHandler<System.EventArgs> Clearing { add { if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Subscribe<System.EventArgs,InteropSupport.ClearingEvent>(Handle, 1, value); } remove {if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value); }}
		/// <see cref="System.EventArgs"/>
		public override event System.EventHandler<System.EventArgs> Cleared { add { if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Subscribe<System.EventArgs,InteropSupport.ClearedEvent>(Handle, 2, value); } remove {if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value); }}
		/// <see cref="Rbbt.CollectionInsertEventArgs{IPOneImageGreyMorphology3x3Element}"/>
		public override event System.EventHandler<Rbbt.CollectionInsertEventArgs<MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element>> InsertingItem { add { if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionInsertEventArgs<IPOneImageGreyMorphology3x3Element>,InteropSupport.InsertingItemEvent>(Handle, 3, value); } remove {if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionInsertEventArgs<IPOneImageGreyMorphology3x3Element>>(Handle, 3, value); }}
		/// <see cref="Rbbt.CollectionInsertEventArgs{IPOneImageGreyMorphology3x3Element}"/>
		public override event System.EventHandler<Rbbt.CollectionInsertEventArgs<MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element>> InsertedItem { add { if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionInsertEventArgs<IPOneImageGreyMorphology3x3Element>,InteropSupport.InsertedItemEvent>(Handle, 4, value); } remove {if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionInsertEventArgs<IPOneImageGreyMorphology3x3Element>>(Handle, 4, value); }}
		/// <see cref="Rbbt.CollectionMoveEventArgs"/>
		public override event System.EventHandler<Rbbt.CollectionMoveEventArgs> MovingItem { add { if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionMoveEventArgs,InteropSupport.MovingItemEvent>(Handle, 5, value); } remove {if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionMoveEventArgs>(Handle, 5, value); }}
		/// <see cref="Rbbt.CollectionMoveEventArgs"/>
		public override event System.EventHandler<Rbbt.CollectionMoveEventArgs> MovedItem { add { if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionMoveEventArgs,InteropSupport.MovedItemEvent>(Handle, 6, value); } remove {if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionMoveEventArgs>(Handle, 6, value); }}
		/// <see cref="Rbbt.CollectionRemoveEventArgs{IPOneImageGreyMorphology3x3Element}"/>
		public override event System.EventHandler<Rbbt.CollectionRemoveEventArgs<MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element>> RemovingItem { add { if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionRemoveEventArgs<IPOneImageGreyMorphology3x3Element>,InteropSupport.RemovingItemEvent>(Handle, 7, value); } remove {if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionRemoveEventArgs<IPOneImageGreyMorphology3x3Element>>(Handle, 7, value); }}
		/// <see cref="Rbbt.CollectionRemoveEventArgs{IPOneImageGreyMorphology3x3Element}"/>
		public override event System.EventHandler<Rbbt.CollectionRemoveEventArgs<MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element>> RemovedItem { add { if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionRemoveEventArgs<IPOneImageGreyMorphology3x3Element>,InteropSupport.RemovedItemEvent>(Handle, 8, value); } remove {if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionRemoveEventArgs<IPOneImageGreyMorphology3x3Element>>(Handle, 8, value); }}
		/// <see cref="Rbbt.CollectionReplaceEventArgs{IPOneImageGreyMorphology3x3Element}"/>
		public override event System.EventHandler<Rbbt.CollectionReplaceEventArgs<MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element>> ReplacingItem { add { if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionReplaceEventArgs<IPOneImageGreyMorphology3x3Element>,InteropSupport.ReplacingItemEvent>(Handle, 9, value); } remove {if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionReplaceEventArgs<IPOneImageGreyMorphology3x3Element>>(Handle, 9, value); }}
		/// <see cref="Rbbt.CollectionReplaceEventArgs{IPOneImageGreyMorphology3x3Element}"/>
		public override event System.EventHandler<Rbbt.CollectionReplaceEventArgs<MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element>> ReplacedItem { add { if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionReplaceEventArgs<IPOneImageGreyMorphology3x3Element>,InteropSupport.ReplacedItemEvent>(Handle, 10, value); } remove {if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionReplaceEventArgs<IPOneImageGreyMorphology3x3Element>>(Handle, 10, value); }}
#endregion
#region Methods.
		/// <summary>
		/// Gets the number of elements contained in the IPOneImageGreyMorphology3x3ElementCollection.
		/// </summary>
		public override int Count
		{
			get
			{
				// Every property and method that follows begins with this guard, so a null handle
				// field throws ObjectDisposedException before any native call is attempted.
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Conversion.ToHandle(this) gives the raw native pointer the extern expects. The
				// count is fetched on every read and never cached, so it shows the native state at
				// the moment of the call.
				var errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Get_Count(Rbbt.Interop.Conversion.ToHandle(this), out var result);
				// The out value is returned only after the status check, so the default value left
				// by a failed call never reaches the caller.
				errObj.ThrowIfError();
				return result;
			}
		} // Count.

		/// <summary>
		/// Gets a value indicating whether the IPOneImageGreyMorphology3x3ElementCollection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Relies on the one-byte bool marshalling declared on the extern.
				var errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Get_IsReadOnly(Rbbt.Interop.Conversion.ToHandle(this), out var result);
				errObj.ThrowIfError();
				return result;
			}
		} // IsReadOnly.

		/// <summary>
		/// Gets the total number of elements the IPOneImageGreyMorphology3x3ElementCollection can hold without resizing.
		/// </summary>
		public override long Capacity
		{
			get
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Returned as long, the same width that Reserve accepts.
				var errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Get_Capacity(Rbbt.Interop.Conversion.ToHandle(this), out var result);
				errObj.ThrowIfError();
				return result;
			}
		} // Capacity.

		/// <summary>
		/// Gets the number of times that Changed event to the IPOneImageGreyMorphology3x3ElementCollection was suspended.
		/// </summary>
		public override int ChangedEventSuspended
		{
			get
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Read from the native side on every access; this wrapper keeps no copy of the
				// suspension state.
				var errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Get_ChangedEventSuspended(Rbbt.Interop.Conversion.ToHandle(this), out var result);
				errObj.ThrowIfError();
				return result;
			}
		} // ChangedEventSuspended.

		/// <summary>
		/// Gets the MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element at the specified index in the IPOneImageGreyMorphology3x3ElementCollection.
		/// </summary>
		public override MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element GetItem(int index)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// No managed range check is made on the index. Any error the native call reports for
			// it is thrown by ThrowIfError.
			var errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Item_0_int32_tconst_(Rbbt.Interop.Conversion.ToHandle(this), index, out var result);
			errObj.ThrowIfError();
			// The returned InstanceData becomes a managed element object through
			// Conversion.GetObject, as for every object result in this class.
			return Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element>(result);
		} // GetItem.

		/// <summary>
		/// Adds a MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element to the end of the IPOneImageGreyMorphology3x3ElementCollection.
		/// </summary>
		public override void Add(MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element value)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// Both the collection and the element are passed as raw handles from
			// Conversion.ToHandle; the element is not inspected on the managed side.
			var errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Add_0_const_std_shared_ptr_MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element__ref_(Rbbt.Interop.Conversion.ToHandle(this), Rbbt.Interop.Conversion.ToHandle(value));
			errObj.ThrowIfError();
		} // Add.

		/// <summary>
		/// Removes all elements from the IPOneImageGreyMorphology3x3ElementCollection.
		/// </summary>
		public override void Clear()
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// Removes everything in one native call rather than one item at a time.
			var errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Clear_(Rbbt.Interop.Conversion.ToHandle(this));
			errObj.ThrowIfError();
		} // Clear.

		/// <summary>
		/// Determines whether an element is in the IPOneImageGreyMorphology3x3ElementCollection.
		/// </summary>
		public override bool Contains(MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element item)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// Membership is decided by the native side from the element's handle.
			var errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Contains_0_const_std_shared_ptr_MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element__ref_const_(Rbbt.Interop.Conversion.ToHandle(this), Rbbt.Interop.Conversion.ToHandle(item), out var result);
			errObj.ThrowIfError();
			return result;
		} // Contains.

		/// <summary>
		/// Searches for the specified value and returns the zero-based index of the first occurrence within the entire collection.
		/// </summary>
		public override int IndexOf(MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element item)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// The position is returned exactly as the native call writes it; this wrapper adds no
			// convention of its own for an element that is not found.
			var errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_IndexOf_0_const_std_shared_ptr_MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element__ref_const_(Rbbt.Interop.Conversion.ToHandle(this), Rbbt.Interop.Conversion.ToHandle(item), out var result);
			errObj.ThrowIfError();
			return result;
		} // IndexOf.

		/// <summary>
		/// Inserts an item to the IPOneImageGreyMorphology3x3ElementCollection at the specified index.
		/// </summary>
		public override void Insert(int index, MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element value)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// The index and the element are forwarded unchanged. Any native error for an
			// out-of-range position surfaces through ThrowIfError.
			var errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element__ref_(Rbbt.Interop.Conversion.ToHandle(this), index, Rbbt.Interop.Conversion.ToHandle(value));
			errObj.ThrowIfError();
		} // Insert.

		/// <summary>
		/// Sets the MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element at the specified index in the IPOneImageGreyMorphology3x3ElementCollection.
		/// </summary>
		public override void setItem(int index, MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element value)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// Backs the indexer's setter, so every assignment through this[index] makes exactly
			// this native call.
			var errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element__ref_(Rbbt.Interop.Conversion.ToHandle(this), index, Rbbt.Interop.Conversion.ToHandle(value));
			errObj.ThrowIfError();
		} // setItem.

		/// <summary>
		/// Moves the item at the specified index to a new location in the IPOneImageGreyMorphology3x3ElementCollection.
		/// </summary>
		public override void Move(int fromIndex, int toIndex)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// Both positions are forwarded as given. The wrapper neither compares them nor skips
			// the call when they are equal.
			var errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Move_0_int32_t_1_int32_t(Rbbt.Interop.Conversion.ToHandle(this), fromIndex, toIndex);
			errObj.ThrowIfError();
		} // Move.

		/// <summary>
		/// Removes the first occurrence of a specific MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element from the IPOneImageGreyMorphology3x3ElementCollection.
		/// </summary>
		public override bool Remove(MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element value)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// False means the native call completed without removing anything; failures throw
			// instead of returning false.
			var errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Remove_0_const_std_shared_ptr_MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element__ref_(Rbbt.Interop.Conversion.ToHandle(this), Rbbt.Interop.Conversion.ToHandle(value), out var result);
			errObj.ThrowIfError();
			return result;
		} // Remove.

		/// <summary>
		/// Removes the IPOneImageGreyMorphology3x3ElementCollection item at the specified index.
		/// </summary>
		public override void RemoveAt(int index)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// Removes by position in one native call, with no managed check of the index.
			var errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_RemoveAt_0_int32_t(Rbbt.Interop.Conversion.ToHandle(this), index);
			errObj.ThrowIfError();
		} // RemoveAt.

		/// <summary>
		/// Sets the capacity to the specified number or to the actual number of elements in the IPOneImageGreyMorphology3x3ElementCollection, whichever is greater.
		/// </summary>
		public override void Reserve(long index)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// The 64-bit value goes straight through, without being compared with Count or
			// Capacity on the managed side.
			var errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_Reserve_0_int64_t(Rbbt.Interop.Conversion.ToHandle(this), index);
			errObj.ThrowIfError();
		} // Reserve.

		/// <summary>
		/// Resumes the Changed event for the IPOneImageGreyMorphology3x3ElementCollection and sends one event notification.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			var errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ResumeAndRaiseChangedEvent_(Rbbt.Interop.Conversion.ToHandle(this));
			errObj.ThrowIfError();
		} // ResumeAndRaiseChangedEvent.

		/// <summary>
		/// Suspends the Changed event for the IPOneImageGreyMorphology3x3ElementCollection.
		/// </summary>
		public override void SuspendChangedEvent()
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// Changes only native state; ChangedEventSuspended reads that state back.
			var errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_SuspendChangedEvent_(Rbbt.Interop.Conversion.ToHandle(this));
			errObj.ThrowIfError();
		} // SuspendChangedEvent.

		/// <summary>
		/// Gets the type information associated with this instance.
		/// </summary>
		public override MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// The metadata comes back as InstanceData and is converted to TypeMeta, in the same
			// way that returned elements are converted.
			var errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_GetTypeMeta_const_(Rbbt.Interop.Conversion.ToHandle(this), out var result);
			errObj.ThrowIfError();
			return Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(result);
		} // GetTypeMeta.

		/// <summary>
		/// Gets a string describing this instance.
		/// </summary>
		public override string ToString()
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// Because ToString goes to the native side, even printing this wrapper needs a live
			// handle, and it throws ObjectDisposedException when the field is null.
			var errObj = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3ElementCollection_ToString_(Rbbt.Interop.Conversion.ToHandle(this), out var result);
			errObj.ThrowIfError();
			// Conversion.GetString turns the returned native pointer into a managed string.
			return Rbbt.Interop.Conversion.GetString(result);
		} // ToString.
		/// <summary>
		/// The hash is taken from the native address, so two managed wrappers around the same
		/// native instance hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			if (Handle == null) throw new System.ObjectDisposedException("Handle");
			// Address.GetHashCode gives a stable value for as long as the handle refers to the
			// same native address.
			return Handle.Address.GetHashCode();
		}
		/// <summary>
		/// Two wrappers are equal when they wrap the same native address, whichever constructor
		/// built them.
		/// </summary>
		public override bool Equals(object obj)
		{
			// The type pattern rejects both null and objects of other types, so Equals(null)
			// returns false without reading either handle.
			if (!(obj is IPOneImageGreyMorphology3x3ElementCollection other)) return false;
			// Equality is decided by comparing the native addresses of the two handles.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}
		/// <summary>
		/// Casting to object forces plain reference null checks, so this operator does not call
		/// itself. For example, null == null is true; null == x is false; x == null reaches Equals,
		/// which returns false for a null argument.
		/// </summary>
		public static bool operator==(IPOneImageGreyMorphology3x3ElementCollection a, IPOneImageGreyMorphology3x3ElementCollection b)
		{ 
			if ((object)a == null) return (object)b == null;
			return a.Equals(b); 
		}
		/// <summary>
		/// Defined as the negation of ==, so the two operators can never disagree.
		/// </summary>
		public static bool operator!=(IPOneImageGreyMorphology3x3ElementCollection a, IPOneImageGreyMorphology3x3ElementCollection b) { return !(a == b); }
		/// <summary>
		/// Copies the elements of the IPOneImageGreyMorphology3x3ElementCollection to the specified array, starting at the specified index of the target array.
		/// </summary>
		public override void CopyTo(MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element[] array, int arrayIndex)
		{
			// The checks run before any native work, so invalid arguments throw without reading an
			// element.
			if (array == null)
				throw new System.ArgumentNullException("array");
			// An arrayIndex equal to array.Length is accepted, so an empty collection can be
			// copied to the very end of an array.
			if (arrayIndex < 0 || arrayIndex > array.Length)
				throw new System.ArgumentOutOfRangeException("arrayIndex");
			// Example: an array of length 5 with arrayIndex 2 leaves 3 free slots. A collection of
			// 3 passes and fills slots 2, 3 and 4, while a collection of 4 throws before anything
			// is written.
			if (array.Length - arrayIndex < Count)
				throw new System.ArgumentOutOfRangeException("arrayIndex");

			// Count is read again here, which is another native call; the loop bound stays fixed
			// at this value.
			int count = Count;
			for (int i = 0; i < count; i++)
			{
				// Each element costs one native GetItem call and one conversion to a managed
				// object.
				array[arrayIndex + i] = GetItem(i);
			}
		}
		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element> GetEnumerator()
		{
			// As an iterator, this body does not run until the first MoveNext. Count, and its
			// handle check, is read then and only once, so items added during enumeration are not
			// visited.
			int count = Count;
			for (int i = 0; i < count; i++)
			{
				// Elements are fetched lazily, one native GetItem call per step.
				yield return GetItem(i);
			}
		}
#endregion
#region Indexers.
		/// <summary>
		/// Gets or sets the MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element at the specified index in the IPOneImageGreyMorphology3x3ElementCollection.
		/// </summary>
		public override MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element this[int index]
		{
			get
			{
				// Goes through GetItem, so the indexer has the same handle check and native error
				// behaviour.
				return GetItem(index);
			}

			set
			{
				// Goes through setItem, so an assignment makes one native call and reports errors
				// through ThrowIfError.
				setItem(index, value);
			}
		}
#endregion
#region Extension Methods.
		/// <summary>
		/// Adds the elements of the specified array to the end of the IPOneImageGreyMorphology3x3ElementCollection.
		/// </summary>
		public void AddRange(System.Collections.Generic.IEnumerable<MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element> items)
		{
			// A null sequence throws before anything is added.
			if (items == null)
				throw new System.ArgumentNullException("items");
			
			// Items are added one at a time through Add. If an Add throws partway through, the
			// items already added stay in the collection.
			foreach(MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element item in items)
			{
				Add(item);
			}
		}
		/// <summary>
		/// A debugger display helper that turns any sequence of elements into an array so each one
		/// can be shown.
		/// </summary>
		internal class DebugView
		{
			/// <summary>
			/// Holds the sequence as given; nothing is read from it until Items is requested.
			/// </summary>
			private System.Collections.Generic.IEnumerable<MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element> _target;
			public DebugView(System.Collections.Generic.IEnumerable<MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element> t) { _target = t; }
			/// <summary>
			/// A null target yields an empty array. Otherwise ToArray enumerates the target, which
			/// for this collection means reading Count once and then making one GetItem call per
			/// element. RootHidden makes the debugger show the array's elements directly instead of
			/// under an Items node.
			/// </summary>
			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)] public MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element[] Items { get { return _target == null ? new MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element[0] : System.Linq.Enumerable.ToArray(_target); } }
		}
#endregion
	}
}
