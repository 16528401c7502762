/*
 * Wraps a native collection whose elements are Vect2Collection objects, giving managed code list
 * operations, capacity control and eleven change events. Most members first check that the native
 * handle is present. They then call an entry point in the native library through the nested
 * InteropSupport class and check the returned status with ThrowIfError, and only after that read
 * any out value. Each event subscription goes through EventManager with its own slot number and a
 * handler class from InteropSupport, whose callback delegate turns native arguments into managed
 * event args. Enumeration, CopyTo, the indexer and AddRange are built in managed code on top of
 * Count, GetItem, setItem and Add.
 */
namespace MivaNix
{
	/// <summary>
	/// Wrapper class for std::vector class.
	/// </summary>
	///
	public sealed class Vect2SetCollection : MivaNix.Implementation.CollectionOfVect2CollectionPtr, Cognex.Rbbt.IObject
	{
		/// <summary>
		/// The only per-instance state. A constructor sets it once, and every guarded member treats
		/// a null value as a disposed object and throws ObjectDisposedException.
		/// </summary>
		private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

		/// <summary>
		/// Exposes the stored handle through its interface type; EventManager receives it when
		/// subscribing, and GetHashCode reads its Address for hashing and equality.
		/// </summary>
		public override Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			get { return _interopHandle; }
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public Vect2SetCollection()
		{
			// The native side builds the collection and reports success or failure in the returned
			// status, while the new instance comes back through the out parameter.
			Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_Construct_(out Cognex.Rbbt.Interop.InstanceData _Handle_OutResult_);
			// Checked before the handle is wrapped, so a failed native construction throws here
			// and no wrapper is ever left holding a handle from a failed call.
			result.ThrowIfError();

			// Wrapping the out value is the last step; from here on every guarded member can reach
			// the native object.
			_interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_Handle_OutResult_);
		}

		/// <summary>
		/// overloaded constructor
		/// </summary>
		/// <param name="minimumCapacity">Minimum capacity.</param>
		public Vect2SetCollection(long minimumCapacity) 
		{
			// The requested capacity is passed to native code unchanged as a 64-bit integer; this
			// managed code applies no range check, so zero or negative values reach the native
			// constructor as they are.
			Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_Construct_0_int64_t(minimumCapacity, out Cognex.Rbbt.Interop.InstanceData _Handle_OutResult_);
			result.ThrowIfError();

			// Same order as the default constructor: status first, then wrapping, so the field is
			// only assigned when the native call succeeded.
			_interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_Handle_OutResult_);
		}

		/// <summary>
		/// Adopts a handle that already exists instead of constructing a new native object; no
		/// native call is made, and the handle is stored exactly as given, so a null handle makes
		/// every guarded member throw ObjectDisposedException.
		/// </summary>
		internal Vect2SetCollection(Cognex.Rbbt.Interop.InteropHandle handle) 
		{
			_interopHandle = handle;
		}

		/// <summary>Event Changed</summary>
		public override event System.EventHandler<ChangedEventArgs> Changed
		{
			add
			{
				// Each accessor checks the field directly rather than relying on EventManager, so
				// subscribing on a disposed wrapper fails with ObjectDisposedException before any
				// interop work.
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 0 identifies Changed; the second type argument names the handler class
				// whose Subscribe override calls the matching native subscribe entry point for
				// this event.
				Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
			}

			remove
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Unsubscribing must use the same slot number as subscribing, here 0, or the
				// handler would be looked up under a different event.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
			}
		}

		/// <summary>Event Clearing</summary>
		public override event System.EventHandler<System.EventArgs> Clearing
		{
			add
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 1 with ClearingEvent; the payload is plain EventArgs because the native
				// callback for this event carries only the sender.
				Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(Handle, 1, value);
			}

			remove
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Removes the handler from slot 1, mirroring the add accessor; the slot numbers 0
				// to 10 must stay distinct across the eleven events.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
			}
		}

		/// <summary>Event Cleared</summary>
		public override event System.EventHandler<System.EventArgs> Cleared
		{
			add
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 2 with ClearedEvent, which also raises with empty EventArgs, so Clearing
				// and Cleared differ only in slot and native entry point.
				Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(Handle, 2, value);
			}

			remove
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 2 again, matching the subscription above.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
			}
		}

		/// <summary>Event InsertingItem</summary>
		public override event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<Vect2Collection>> InsertingItem
		{
			add
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 3 with InsertingItemEvent, whose callback builds a
				// CollectionInsertEventArgs from an int and one converted element.
				Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<Vect2Collection>, InteropSupport.InsertingItemEvent>(Handle, 3, value);
			}

			remove
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 3 removal; the event-args type argument must match the one used when
				// subscribing.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<Vect2Collection>>(Handle, 3, value);
			}
		}

		/// <summary>Event InsertedItem</summary>
		public override event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<Vect2Collection>> InsertedItem
		{
			add
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 4 with InsertedItemEvent; it builds the same kind of args as InsertingItem
				// but is wired to a separate native entry point.
				Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<Vect2Collection>, InteropSupport.InsertedItemEvent>(Handle, 4, value);
			}

			remove
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 4 removal, paired with the add accessor above.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<Vect2Collection>>(Handle, 4, value);
			}
		}

		/// <summary>Event MovingItem</summary>
		public override event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem
		{
			add
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 5 with MovingItemEvent, whose callback passes two ints straight into
				// CollectionMoveEventArgs without any object conversion.
				Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5, value);
			}

			remove
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 5 removal.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(Handle, 5, value);
			}
		}

		/// <summary>Event MovedItem</summary>
		public override event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem
		{
			add
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 6 with MovedItemEvent, built the same way as MovingItem but bound to its
				// own native subscribe entry point.
				Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6, value);
			}

			remove
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 6 removal.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(Handle, 6, value);
			}
		}

		/// <summary>Event RemovingItem</summary>
		public override event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<Vect2Collection>> RemovingItem
		{
			add
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 7 with RemovingItemEvent; the args carry an int and one element converted
				// from native instance data.
				Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<Vect2Collection>, InteropSupport.RemovingItemEvent>(Handle, 7, value);
			}

			remove
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 7 removal.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<Vect2Collection>>(Handle, 7, value);
			}
		}

		/// <summary>Event RemovedItem</summary>
		public override event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<Vect2Collection>> RemovedItem
		{
			add
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 8 with RemovedItemEvent, which has the same payload shape as RemovingItem.
				Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<Vect2Collection>, InteropSupport.RemovedItemEvent>(Handle, 8, value);
			}

			remove
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 8 removal.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<Vect2Collection>>(Handle, 8, value);
			}
		}

		/// <summary>Event ReplacingItem</summary>
		public override event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<Vect2Collection>> ReplacingItem
		{
			add
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 9 with ReplacingItemEvent, the only event shape besides ReplacedItem whose
				// args hold two converted elements.
				Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<Vect2Collection>, InteropSupport.ReplacingItemEvent>(Handle, 9, value);
			}

			remove
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 9 removal.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<Vect2Collection>>(Handle, 9, value);
			}
		}

		/// <summary>Event ReplacedItem</summary>
		public override event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<Vect2Collection>> ReplacedItem
		{
			add
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 10 with ReplacedItemEvent, the highest slot used by this class.
				Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<Vect2Collection>, InteropSupport.ReplacedItemEvent>(Handle, 10, value);
			}

			remove
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Slot 10 removal, paired with the add accessor above.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<Vect2Collection>>(Handle, 10, value);
			}
		}

		/// <summary>The number of items in the container</summary>
		/// <value>int</value>
		public override int Count
		{
			get 
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Each read crosses into native code; nothing is cached, so callers that read
				// Count more than once, such as CopyTo, pay one native call per read and see the
				// current native value each time.
				Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int _OutResult_);
				result.ThrowIfError();

				return _OutResult_;
			}
		}

		/// <summary>Gets a value indicating whether this instance is read only.</summary>
		/// <value>True if this instance is read only, false if not.</value>
		public override bool IsReadOnly
		{
			get 
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// The native bool arrives as a single byte, matching the I1 marshaling declared on
				// the extern, so the value here is exactly what native code reported.
				Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_Get_IsReadOnly(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool _OutResult_);
				result.ThrowIfError();

				return _OutResult_;
			}
		}

		/// <summary>Number of items in this object before the contents need to be reallocated in memory.</summary>
		/// <value>Capacity</value>
		public override long Capacity
		{
			get 
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// Capacity is a 64-bit value, unlike Count, which is a 32-bit int.
				Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_Get_Capacity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out long _OutResult_);
				result.ThrowIfError();

				return _OutResult_;
			}
		}

		/// <summary>
		/// Indicates whether changed event is currently enabled.
		/// </summary>
		public override int ChangedEventSuspended
		{
			get 
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// The value is returned exactly as native code reports it, as an int rather than a
				// bool, so callers that need a yes/no answer must test it themselves.
				Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int _OutResult_);
				result.ThrowIfError();

				return _OutResult_;
			}
		}

		/// <summary>
		/// overload the subscript operator to reference the contents
		/// </summary>
		/// <param name="index"> container item index</param>
		/// <returns>const itemType the contents at that index</returns> 
		public override MivaNix.Vect2Collection GetItem(int index)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// The index is passed through unchecked; any range check happens on the native side,
			// and a failure there would surface through the ThrowIfError call below.
			Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out Cognex.Rbbt.Interop.InstanceData _Handle_OutResult_);
			result.ThrowIfError();

			// The native result is instance data for the element, and Conversion.GetObject turns
			// it into the managed Vect2Collection that the caller receives.
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Vect2Collection>(_Handle_OutResult_);
		}

		/// <summary>
		/// Add an item to the container
		/// </summary>
		/// <param name="value"> item to be added to the list</param>
		public override void Add(MivaNix.Vect2Collection value)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// There is no out value, so the status is checked inline on the call result; the
			// element is handed over as its native handle through Conversion.ToHandle.
			InteropSupport.MivaNix_Vect2SetCollection_Add_0_const_std_shared_ptr_MivaNix_Vect2Collection__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
		}

		/// <summary>
		/// Remove all the values in the collection.
		/// </summary>
		public override void Clear()
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// Clears the native contents in one call; any Clearing and Cleared notifications come
			// from native code through the subscribed callbacks, not from this method.
			InteropSupport.MivaNix_Vect2SetCollection_Clear_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}

		/// <summary>
		/// Determine if the collection contains a particular value.
		/// </summary>
		/// <param name="item"> determine if this value is a member of the collection</param>
		/// <returns>True if the item is in the container, otherwise it returns false</returns> 
		public override bool Contains(MivaNix.Vect2Collection item)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// Both the collection and the probed item are passed as native handles, so membership
			// is decided by native code.
			Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_Contains_0_const_std_shared_ptr_MivaNix_Vect2Collection__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out bool _OutResult_);
			result.ThrowIfError();

			return _OutResult_;
		}

		/// <summary>
		/// Determine the index of an item in the collection.
		/// </summary>
		/// <param name="item"> find this item in the collection</param>
		/// <returns>Index of the item in the collection or -1 if not found</returns> 
		public override int IndexOf(MivaNix.Vect2Collection item)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// The native side computes the position and the result is returned unchanged,
			// including its not-found value.
			Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Vect2Collection__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out int _OutResult_);
			result.ThrowIfError();

			return _OutResult_;
		}

		/// <summary>
		/// Insert an item at a specific location within the collection.
		/// </summary>
		/// <param name="index"> position to insert the item</param>
		/// <param name="value"> new item to insert</param>
		public override void Insert(int index, MivaNix.Vect2Collection value)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// Index and element go to native code in that order; bounds are not checked in managed
			// code.
			InteropSupport.MivaNix_Vect2SetCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Vect2Collection__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
		}

		/// <summary>
		/// overload the subscript operator to to modify a collection element
		/// </summary>
		/// <param name="index">index of type size_t to the element to modify</param>
		/// <param name="value">value of type T to set index reference</param>
		public override void setItem(int index, MivaNix.Vect2Collection value)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// The indexer setter forwards here, so assigning through this[index] follows the same
			// native path and its error handling.
			InteropSupport.MivaNix_Vect2SetCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Vect2Collection__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
		}

		/// <summary>
		/// Move an item to a new location within the collection.
		/// </summary>
		/// <param name="fromIndex"> original position of the collection item</param>
		/// <param name="toIndex"> place to move the item</param>
		public override void Move(int fromIndex, int toIndex)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// Both positions are passed as given; validation, if any, happens in native code.
			InteropSupport.MivaNix_Vect2SetCollection_Move_0_int32_t_1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), fromIndex, toIndex).ThrowIfError();
		}

		/// <summary>
		/// Remove an item from the container.
		/// </summary>
		/// <param name="value"> remove this value from the container</param>
		/// <returns>True if the item is removed from the container, otherwise return false</returns> 
		public override bool Remove(MivaNix.Vect2Collection value)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// The bool comes back through one-byte marshaling, as it does for Contains and
			// IsReadOnly.
			Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_Remove_0_const_std_shared_ptr_MivaNix_Vect2Collection__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value), out bool _OutResult_);
			result.ThrowIfError();

			return _OutResult_;
		}

		/// <summary>
		/// Remove an item from a specific location within the container.
		/// </summary>
		/// <param name="index"> remove the item at this position</param>
		public override void RemoveAt(int index)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// Positional removal with no managed bounds check; an index out of range is passed to
			// native code as it is.
			InteropSupport.MivaNix_Vect2SetCollection_RemoveAt_0_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index).ThrowIfError();
		}

		/// <summary>
		/// reserves at least the specified number of elements in the Collection.
		/// </summary>
		/// <param name="index"> number of items in this object before the contents need to be reallocated in memory.</param>
		public override void Reserve(long index)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// The 64-bit argument is passed unchanged to the native reserve entry point.
			InteropSupport.MivaNix_Vect2SetCollection_Reserve_0_int64_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index).ThrowIfError();
		}

		/// <summary>
		/// Release the changed event count and raise changed event if there is any pending change
		/// </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// Pairs with SuspendChangedEvent below; both act only on native state, and this
			// wrapper keeps no suspension count of its own.
			InteropSupport.MivaNix_Vect2SetCollection_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}

		/// <summary>
		/// Suspends raising the changed event.
		/// </summary>
		public override void SuspendChangedEvent()
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// Each call goes straight to native code; nothing here tracks how many suspensions are
			// outstanding.
			InteropSupport.MivaNix_Vect2SetCollection_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}

		/// <summary>
		/// Gets the metadata object for this class
		/// </summary>
		public override MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// Returns the metadata as a managed TypeMeta built from the instance data that native
			// code supplies.
			Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Cognex.Rbbt.Interop.InstanceData _Handle_OutResult_);
			result.ThrowIfError();

			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_Handle_OutResult_);
		}

		/// <summary>
		/// Converts the object to a string
		/// </summary>
		/// <returns> The object as a string</returns>
		public override string ToString()
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// Native code returns a pointer to string data rather than a managed string.
			Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out System.IntPtr _StringPointer_OutResult_);
			result.ThrowIfError();

			// Conversion.GetString turns the native string pointer into the managed string that is
			// returned.
			return Cognex.Rbbt.Interop.Conversion.GetString(_StringPointer_OutResult_);
		}

		/// <summary>Return the native point as an integer</summary>
		public override int GetHashCode()
		{
			// Reads the Handle property, which returns the same field that the other guards test,
			// so a disposed wrapper throws here too.
			if (null == Handle) throw new System.ObjectDisposedException("Handle");
			// Hashes the native address, so every wrapper around the same native object gets the
			// same hash code, which keeps hashing consistent with Equals.
			return Handle.Address.GetHashCode();
		}

		/// <summary>Determines whether the specified native points are equal</summary>
		public override bool Equals(object obj)
		{
			// Null or any other type gives false; if either side has a null handle, the
			// GetHashCode calls below throw ObjectDisposedException instead of returning false.
			if (!(obj is Vect2SetCollection other)) return false;
			// Two instances compare equal when their native addresses match. Two wrappers around
			// the same native object therefore count as equal even when they are different
			// managed objects.
			return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
		}

		/// <summary>Check equality between handles</summary>
		public static bool operator ==(Vect2SetCollection a, Vect2SetCollection b)
		{
			// Casting to object forces a reference comparison; comparing the typed operands with
			// == would call this operator again and recurse forever. Two nulls give true, null
			// against a live wrapper gives false.
			if (null == (object)a)
				return (null == (object)b);
			else
				return a.Equals(b);
		}

		/// <summary>Check inequality between handles</summary>
		public static bool operator !=(Vect2SetCollection a, Vect2SetCollection b) 
		{
			// Defined only as the negation of ==, so both operators always agree, including on
			// null operands.
			return !(a == b);
		}

		/// <summary>
		/// Copies the elements to an array starting at specified index
		/// </summary>
		/// <param name="array"> copyTo argument</param>
		/// <param name="arrayIndex"> copyTo argument</param>
		public override void CopyTo(MivaNix.Vect2Collection[] array, int arrayIndex)
		{
			// A null array throws here, before Count is read and before any native call is made.
			if (array == null)
				throw new System.ArgumentNullException("array");

			// An arrayIndex equal to array.Length passes this check and only succeeds when the
			// collection is empty, because the space check below then requires zero free slots.
			if (arrayIndex < 0 || arrayIndex > array.Length)
				throw new System.ArgumentOutOfRangeException("arrayIndex");

			// Worked example: array length 5, arrayIndex 2 and Count 3 give 5 - 2 = 3 free slots,
			// which is not less than 3, so the copy goes ahead and fills slots 2, 3 and 4.
			if (array.Length - arrayIndex < this.Count)
				throw new System.ArgumentOutOfRangeException("arrayIndex");

			// Count is read again here with a separate native call, and this second value sets how
			// many items are copied.
			int count = Count;
			int index = 0;

			// The post-decrement runs the loop exactly count times; with count 0 the test 0 > 0
			// fails at once and nothing is written.
			while(count-- > 0)
			{
				// Source index starts at 0 while the target is offset by arrayIndex, and each
				// element is fetched with its own GetItem native call.
				array[arrayIndex + index] = this.GetItem(index);
				index++;
			}
		}

		/// <summary>
		/// Returns an enumerator from start to finish
		/// </summary>
		public override System.Collections.Generic.IEnumerator<MivaNix.Vect2Collection> GetEnumerator()
		{

			// Count is read once, when enumeration starts, not when GetEnumerator is called,
			// because iterator bodies run lazily. Items added later are not visited, and if items
			// are removed, indexes past the new end still go to GetItem.
			for (int count = Count, i = 0; i < count; i++)
			{
				// Each step makes one native call, so a full enumeration makes Count + 1 calls in
				// all.
				yield return this.GetItem(i);
			}
		}

		/// <summary>
		/// Forwards to GetItem/setItem
		/// </summary>
		/// <returns>Forwards to GetItem/setItem</returns>
		/// <value> Forwards to GetItem/setItem</value>
		public override MivaNix.Vect2Collection this[int index]
		{
			// The indexer has no handle guard of its own; the guard in GetItem or setItem covers
			// it.
			get { return this.GetItem(index); }
			// Assignment goes through setItem, so it shares that method's native path and error
			// handling.
			set { this.setItem(index, value); }
		}

		/// <summary>Add items to the collection</summary>
		/// <param name="items">Items to add</param>
		public void AddRange(System.Collections.Generic.IEnumerable<MivaNix.Vect2Collection> items)
		{
			// A null source throws before anything is added; an empty source adds nothing and
			// makes no native calls.
			if (items == null)
				throw new System.ArgumentNullException("items");

			// Items are added one at a time with no rollback, so if an Add throws midway, the
			// items already added stay in the collection.
			foreach(MivaNix.Vect2Collection item in items)
			{
				this.Add(item);
			}
		}

		/// <summary>
		/// Gives a debugger an array view of any sequence of Vect2Collection, filled by enumerating
		/// the target.
		/// </summary>
		internal class DebugView
		{
			private System.Collections.Generic.IEnumerable<MivaNix.Vect2Collection> _target;
			public DebugView(System.Collections.Generic.IEnumerable<MivaNix.Vect2Collection> t)
			{
				// Only the reference is stored; nothing is enumerated until Items is read.
				_target = t;
			}

			/// <summary>
			/// RootHidden makes a debugger list the array elements directly instead of showing a
			/// single Items node.
			/// </summary>
			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
			public MivaNix.Vect2Collection[] Items
			{
				get
				{
					if (_target != null) {
						// ToArray enumerates the whole target each time Items is read; for this
						// collection that means one native call per element plus one for Count.
						return System.Linq.Enumerable.ToArray(_target);
					} else {
						// A null target gives an empty array instead of throwing, so the debugger
						// display never faults on a missing target.
						return new MivaNix.Vect2Collection[0];
					}
				}
			}
		}

		/// <summary>
		/// Private to this wrapper, it holds every native entry point and the event handler
		/// classes, so only this class can call them.
		/// </summary>
		private class InteropSupport
		{
			/// <summary>
			/// Every extern returns InstanceData as a status value; results come back through out
			/// parameters, which callers read only after ThrowIfError succeeds.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_Construct_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_Construct_0_int64_t")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_Construct_0_int64_t(long minimumCapacity, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_Get_Count")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_Get_Count(System.IntPtr instance, out int _OutResult_);
			/// <summary>
			/// I1 declares the native bool as one byte; without it, default marshaling would expect
			/// a four-byte value and could misread the result.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_Get_IsReadOnly")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_Get_IsReadOnly(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_Get_Capacity")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_Get_Capacity(System.IntPtr instance, out long _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_Get_ChangedEventSuspended")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_Item_0_int32_tconst_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_Item_0_int32_tconst_(System.IntPtr instance, int index, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			/// <summary>
			/// Element arguments travel as raw IntPtr values produced by Conversion.ToHandle at the
			/// call site.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_Add_0_const_std_shared_ptr_MivaNix_Vect2Collection__ref_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_Add_0_const_std_shared_ptr_MivaNix_Vect2Collection__ref_(System.IntPtr instance, System.IntPtr value);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_Clear_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_Clear_(System.IntPtr instance);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_Contains_0_const_std_shared_ptr_MivaNix_Vect2Collection__ref_const_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_Contains_0_const_std_shared_ptr_MivaNix_Vect2Collection__ref_const_(System.IntPtr instance, System.IntPtr item, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Vect2Collection__ref_const_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Vect2Collection__ref_const_(System.IntPtr instance, System.IntPtr item, out int _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Vect2Collection__ref_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Vect2Collection__ref_(System.IntPtr instance, int index, System.IntPtr value);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Vect2Collection__ref_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Vect2Collection__ref_(System.IntPtr instance, int index, System.IntPtr value);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_Move_0_int32_t_1_int32_t")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_Move_0_int32_t_1_int32_t(System.IntPtr instance, int fromIndex, int toIndex);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_Remove_0_const_std_shared_ptr_MivaNix_Vect2Collection__ref_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_Remove_0_const_std_shared_ptr_MivaNix_Vect2Collection__ref_(System.IntPtr instance, System.IntPtr value, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_RemoveAt_0_int32_t")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_RemoveAt_0_int32_t(System.IntPtr instance, int index);
			/// <summary>
			/// The parameter is a 64-bit integer, matching the long that Reserve receives.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_Reserve_0_int64_t")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_Reserve_0_int64_t(System.IntPtr instance, long index);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_ResumeAndRaiseChangedEvent_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_SuspendChangedEvent_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_SuspendChangedEvent_(System.IntPtr instance);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_GetTypeMeta_const_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_ToString_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
			/// <summary>
			/// Takes no instance pointer, so it reads a value that belongs to the type rather than
			/// to any single collection.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_Member_Get_SfItem")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_Member_Get_SfItem(out long _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_Member_Get_SfCount")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_Member_Get_SfCount(out long _OutResult_);
		#region Event related bindings.
			/// <summary>
			/// Subscribe entry points take the event source, a subscriber id, the managed callback
			/// delegate and a release pointer; the matching unsubscribe needs only the source and
			/// the id.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_ChangedEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, Vect2SetCollectionChangedEventCallback callback, System.IntPtr releaseGCHandle);
			/// <summary>
			/// Unsubscribing by id alone means the id given at subscription must be reused exactly
			/// when removing.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_ChangedEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_ClearingEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_ClearingEvent_Subscribe(System.IntPtr instance, long subscriberId, Vect2SetCollectionClearingEventCallback callback, System.IntPtr releaseGCHandle);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_ClearingEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_ClearingEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_ClearedEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_ClearedEvent_Subscribe(System.IntPtr instance, long subscriberId, Vect2SetCollectionClearedEventCallback callback, System.IntPtr releaseGCHandle);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_ClearedEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_ClearedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_InsertingItemEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_InsertingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Vect2SetCollectionInsertingItemEventCallback callback, System.IntPtr releaseGCHandle);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_InsertingItemEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_InsertingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_InsertedItemEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_InsertedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Vect2SetCollectionInsertedItemEventCallback callback, System.IntPtr releaseGCHandle);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_InsertedItemEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_InsertedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_MovingItemEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_MovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Vect2SetCollectionMovingItemEventCallback callback, System.IntPtr releaseGCHandle);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_MovingItemEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_MovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_MovedItemEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_MovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Vect2SetCollectionMovedItemEventCallback callback, System.IntPtr releaseGCHandle);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_MovedItemEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_MovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_RemovingItemEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_RemovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Vect2SetCollectionRemovingItemEventCallback callback, System.IntPtr releaseGCHandle);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_RemovingItemEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_RemovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_RemovedItemEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_RemovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Vect2SetCollectionRemovedItemEventCallback callback, System.IntPtr releaseGCHandle);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_RemovedItemEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_RemovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_ReplacingItemEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_ReplacingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Vect2SetCollectionReplacingItemEventCallback callback, System.IntPtr releaseGCHandle);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_ReplacingItemEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_ReplacingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_ReplacedItemEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_ReplacedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Vect2SetCollectionReplacedItemEventCallback callback, System.IntPtr releaseGCHandle);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Vect2SetCollection_ReplacedItemEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Vect2SetCollection_ReplacedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
			/// <summary>
			/// Signature of the native callback for Changed: the sender and one argument, both
			/// native instance data, which the handler converts to managed objects.
			/// </summary>
			public delegate void Vect2SetCollectionChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
			/// <summary>
			/// Clearing and Cleared callbacks carry only the sender, which is why their handlers
			/// raise with EventArgs.Empty.
			/// </summary>
			public delegate void Vect2SetCollectionClearingEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
			public delegate void Vect2SetCollectionClearedEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
			/// <summary>
			/// Insert and remove callbacks share one shape: the sender, an int and one element as
			/// instance data.
			/// </summary>
			public delegate void Vect2SetCollectionInsertingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg1);
			public delegate void Vect2SetCollectionInsertedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg1);
			/// <summary>
			/// Move callbacks carry two ints and no element data.
			/// </summary>
			public delegate void Vect2SetCollectionMovingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] int arg1);
			public delegate void Vect2SetCollectionMovedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] int arg1);
			public delegate void Vect2SetCollectionRemovingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg1);
			public delegate void Vect2SetCollectionRemovedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg1);
			/// <summary>
			/// Replace callbacks carry an int and two elements, the only shape with more than one
			/// element argument.
			/// </summary>
			public delegate void Vect2SetCollectionReplacingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg1, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg2);
			public delegate void Vect2SetCollectionReplacedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg1, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg2);
		#endregion
			/// <summary>
			/// Never used to create an instance inside this class; all the class's own members are
			/// static or nested types.
			/// </summary>
			public InteropSupport()
			{}
			/// <summary>
			/// Bridges native Changed callbacks to managed subscribers through the base handler's
			/// Raise.
			/// </summary>
			public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs>
			{
				/// <summary>
				/// Holding the delegate in a field keeps it reachable for as long as this handler
				/// object lives; a delegate that only native code references could be collected
				/// while native code still holds its function pointer.
				/// </summary>
				Vect2SetCollectionChangedEventCallback callback;
				public ChangedEvent()
				{
					// Converts both native values with Conversion.GetObject: the sender as a plain
					// object and the argument as ChangedEventArgs, then raises through the base
					// class.
					callback = new Vect2SetCollectionChangedEventCallback((sender, arg0) => { base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0)); });
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					// Passes the stored delegate, not a new one, so the function pointer given to
					// native code belongs to the object kept in the field.
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
					result.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					// Removal needs only the owner and the subscriber id; the stored callback is
					// not passed again.
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
					result.ThrowIfError();
				}
			}
			/// <summary>
			/// Handler for Clearing; its callback ignores everything except the sender.
			/// </summary>
			public class ClearingEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
			{
				Vect2SetCollectionClearingEventCallback callback;
				public ClearingEvent()
				{
					// EventArgs.Empty is used because the native callback supplies no payload.
					callback = new Vect2SetCollectionClearingEventCallback((sender) => { base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty); });
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_ClearingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
					result.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId);
					result.ThrowIfError();
				}
			}
			/// <summary>
			/// Handler for Cleared, built the same way as ClearingEvent but wired to the cleared
			/// entry points.
			/// </summary>
			public class ClearedEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
			{
				Vect2SetCollectionClearedEventCallback callback;
				public ClearedEvent()
				{
					callback = new Vect2SetCollectionClearedEventCallback((sender) => { base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty); });
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_ClearedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
					result.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId);
					result.ThrowIfError();
				}
			}
			/// <summary>
			/// Handler for InsertingItem, which turns the int and element data into insert event
			/// args.
			/// </summary>
			public class InsertingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.Vect2Collection>>
			{
				Vect2SetCollectionInsertingItemEventCallback callback;
				public InsertingItemEvent()
				{
					// The int goes into CollectionInsertEventArgs unchanged, followed by the
					// element converted with Conversion.GetObject, in that order.
					callback = new Vect2SetCollectionInsertingItemEventCallback((sender, arg0, arg1) => { base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.Vect2Collection>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Vect2Collection>(arg1))); });
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
					result.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId);
					result.ThrowIfError();
				}
			}
			/// <summary>
			/// Handler for InsertedItem; same conversion as InsertingItemEvent, with different
			/// native entry points.
			/// </summary>
			public class InsertedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.Vect2Collection>>
			{
				Vect2SetCollectionInsertedItemEventCallback callback;
				public InsertedItemEvent()
				{
					callback = new Vect2SetCollectionInsertedItemEventCallback((sender, arg0, arg1) => { base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.Vect2Collection>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Vect2Collection>(arg1))); });
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
					result.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId);
					result.ThrowIfError();
				}
			}
			/// <summary>
			/// Handler for MovingItem, which needs no object conversion beyond the sender.
			/// </summary>
			public class MovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
			{
				Vect2SetCollectionMovingItemEventCallback callback;
				public MovingItemEvent()
				{
					// Both ints go into CollectionMoveEventArgs in the order native code passes
					// them.
					callback = new Vect2SetCollectionMovingItemEventCallback((sender, arg0, arg1) => { base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1)); });
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
					result.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId);
					result.ThrowIfError();
				}
			}
			/// <summary>
			/// Handler for MovedItem, identical in shape to MovingItemEvent.
			/// </summary>
			public class MovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
			{
				Vect2SetCollectionMovedItemEventCallback callback;
				public MovedItemEvent()
				{
					callback = new Vect2SetCollectionMovedItemEventCallback((sender, arg0, arg1) => { base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1)); });
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
					result.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId);
					result.ThrowIfError();
				}
			}
			/// <summary>
			/// Handler for RemovingItem, which turns the int and element data into remove event
			/// args.
			/// </summary>
			public class RemovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.Vect2Collection>>
			{
				Vect2SetCollectionRemovingItemEventCallback callback;
				public RemovingItemEvent()
				{
					// The element is converted from native instance data before Raise, so
					// subscribers receive a managed Vect2Collection, not a raw handle.
					callback = new Vect2SetCollectionRemovingItemEventCallback((sender, arg0, arg1) => { base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.Vect2Collection>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Vect2Collection>(arg1))); });
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
					result.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId);
					result.ThrowIfError();
				}
			}
			/// <summary>
			/// Handler for RemovedItem, with the same conversion as RemovingItemEvent.
			/// </summary>
			public class RemovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.Vect2Collection>>
			{
				Vect2SetCollectionRemovedItemEventCallback callback;
				public RemovedItemEvent()
				{
					callback = new Vect2SetCollectionRemovedItemEventCallback((sender, arg0, arg1) => { base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.Vect2Collection>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Vect2Collection>(arg1))); });
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
					result.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId);
					result.ThrowIfError();
				}
			}
			/// <summary>
			/// Handler for ReplacingItem, the one shape besides ReplacedItem that converts two
			/// elements.
			/// </summary>
			public class ReplacingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.Vect2Collection>>
			{
				Vect2SetCollectionReplacingItemEventCallback callback;
				public ReplacingItemEvent()
				{
					// arg1 and arg2 are each converted with Conversion.GetObject and passed to
					// CollectionReplaceEventArgs in that order after the int.
					callback = new Vect2SetCollectionReplacingItemEventCallback((sender, arg0, arg1, arg2) => { base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.Vect2Collection>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Vect2Collection>(arg1), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Vect2Collection>(arg2))); });
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
					result.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId);
					result.ThrowIfError();
				}
			}
			/// <summary>
			/// Handler for ReplacedItem, with the same conversion as ReplacingItemEvent, wired to
			/// the replaced entry points.
			/// </summary>
			public class ReplacedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.Vect2Collection>>
			{
				Vect2SetCollectionReplacedItemEventCallback callback;
				public ReplacedItemEvent()
				{
					// Same argument order as the replacing handler, so subscribers to both events
					// get their element arguments in matching positions.
					callback = new Vect2SetCollectionReplacedItemEventCallback((sender, arg0, arg1, arg2) => { base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.Vect2Collection>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Vect2Collection>(arg1), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Vect2Collection>(arg2))); });
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
					result.ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					Cognex.Rbbt.Interop.InstanceData result = InteropSupport.MivaNix_Vect2SetCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId);
					result.ThrowIfError();
				}
			}
		}
	}
}
