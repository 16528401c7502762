/*
 * Wraps a native collection of Vect2 items so managed code can use it as a list that has change
 * events. Each handle-checking member first tests that the wrapper still holds a handle. It then
 * passes the native instance pointer and its arguments to a matching function in
 * MivaNix.Core.ffi.dll and hands the returned status to ThrowIfError. Only after that does it
 * convert any out value into a managed object. Event subscriptions go through
 * Interop.EventManager, which pairs each public argument type with a nested InteropSupport handler
 * class that registers a native callback and turns its raw arguments back into event arguments.
 * Enumeration, copying and range adds are built on Count, GetItem and Add, so each element costs
 * one native call.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using Interop = Cognex.Rbbt.Interop;
namespace MivaNix
{
	/// <summary>
	/// Collection of Vect2 items.
	/// </summary>
	public sealed class Vect2Collection : Implementation.CollectionOfVect2Ptr, IObject
	{
		/// <summary>
		/// The only per-instance state is the wrapped native handle. Members treat a null value
		/// here as a disposed object and throw ObjectDisposedException before any native call.
		/// </summary>
		Interop.InteropHandle _interopHandle;
		/// <summary>
		/// Returns the same object stored in the field. GetHashCode and Equals read its Address, so
		/// this handle alone decides wrapper identity.
		/// </summary>
		public override Interop.IInteropHandle Handle { get { return _interopHandle; } }
		/// <summary>Constructor</summary>
		public Vect2Collection()
		{
			// The native constructor returns its status as the function result and the new
			// instance through the out parameter.
			var error = InteropSupport.MivaNix_Vect2Collection_Construct_(out var _result);
			// Every member keeps this order: check the status first, then use the out value. When
			// ThrowIfError throws here, the constructor exits before _interopHandle is assigned.
			error.ThrowIfError();
			_interopHandle = new Interop.InteropHandle(_result);
		}
		/// <summary>Constructor, Preallocated a number of elements</summary>
		/// <param name="minimumCapacity"> Minimum number of elements to reserve. </param>
		public Vect2Collection(long minimumCapacity)
		{
			// Follows the same flow as the parameterless constructor, except that the requested
			// minimum capacity is forwarded as a 64-bit value. Capacity reads the native value
			// back afterwards.
			var error = InteropSupport.MivaNix_Vect2Collection_Construct_0_int64_t(minimumCapacity, out var _result);
			error.ThrowIfError();
			_interopHandle = new Interop.InteropHandle(_result);
		}
		/// <summary>
		/// Adopts an existing handle as it is, with no native call and no null check. Passing null
		/// here makes every handle-checking member throw ObjectDisposedException.
		/// </summary>
		internal Vect2Collection(Interop.InteropHandle handle)
		{
			_interopHandle = handle;
		}
		/// <summary>This event is raised when the collection changes. </summary>
		public override event EventHandler<ChangedEventArgs> Changed
		{
			// Each event is identified to EventManager by a fixed slot number, from 0 for Changed
			// to 10 for ReplacedItem. Each add and remove pair passes the same number, and the
			// numbers are distinct across the eleven events, so keep both properties when adding
			// or reordering events.
			add
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				// The second type argument names the InteropSupport handler class that owns the
				// native callback for this event. Unsubscribe is given only the argument type, the
				// handle, the slot and the delegate.
				Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
			}
			remove
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				// Uses the same slot, 0, as the add accessor above, and passes the delegate being
				// removed.
				Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
			}
		}
		/// <summary>This event is raised immediately before the contents of the collection is cleared. </summary>
		public override event EventHandler<System.EventArgs> Clearing
		{
			// Clearing and Cleared carry no data beyond the sender. Their handler classes raise
			// EventArgs.Empty.
			add
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(Handle, 1, value);
			}
			remove
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
			}
		}
		/// <summary>This event is raised immediately after the contents of the collection is cleared. </summary>
		public override event EventHandler<System.EventArgs> Cleared
		{
			add
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				// Cleared uses slot 2 and its own handler class, ClearedEvent, even though its
				// argument type is the same as Clearing's.
				Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(Handle, 2, value);
			}
			remove
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
			}
		}
		/// <summary>This event is raised immediately before an item is inserted into the collection. </summary>
		public override event EventHandler<CollectionInsertEventArgs<Vect2>> InsertingItem
		{
			// InsertingItem and InsertedItem share an argument type and a callback shape (an index
			// plus the item). They differ only in slot (3 and 4) and in the native subscribe
			// functions their handler classes call.
			add
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Subscribe<CollectionInsertEventArgs<Vect2>, InteropSupport.InsertingItemEvent>(Handle, 3, value);
			}
			remove
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Unsubscribe<CollectionInsertEventArgs<Vect2>>(Handle, 3, value);
			}
		}
		/// <summary>This event is raised immediately after an item is inserted into the collection. </summary>
		public override event EventHandler<CollectionInsertEventArgs<Vect2>> InsertedItem
		{
			add
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Subscribe<CollectionInsertEventArgs<Vect2>, InteropSupport.InsertedItemEvent>(Handle, 4, value);
			}
			remove
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Unsubscribe<CollectionInsertEventArgs<Vect2>>(Handle, 4, value);
			}
		}
		/// <summary>This event is raised immediately before an item is moved into a different place within the collection. </summary>
		public override event EventHandler<CollectionMoveEventArgs> MovingItem
		{
			// Move events report two integers. The handler passes them to CollectionMoveEventArgs
			// in the order received, and no Vect2 is converted for these events.
			add
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5, value);
			}
			remove
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 5, value);
			}
		}
		/// <summary>This event is raised immediately after an item is moved into a different place within the collection. </summary>
		public override event EventHandler<CollectionMoveEventArgs> MovedItem
		{
			add
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6, value);
			}
			remove
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 6, value);
			}
		}
		/// <summary>This event is raised immediately before an item is removed from the collection. </summary>
		public override event EventHandler<CollectionRemoveEventArgs<Vect2>> RemovingItem
		{
			// Removal events have the same shape as insert events, an index and a Vect2.
			// RemovingItemEvent and RemovedItemEvent build them into CollectionRemoveEventArgs.
			add
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Subscribe<CollectionRemoveEventArgs<Vect2>, InteropSupport.RemovingItemEvent>(Handle, 7, value);
			}
			remove
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Unsubscribe<CollectionRemoveEventArgs<Vect2>>(Handle, 7, value);
			}
		}
		/// <summary>This event is raised immediately after an item is removed from the collection. </summary>
		public override event EventHandler<CollectionRemoveEventArgs<Vect2>> RemovedItem
		{
			add
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Subscribe<CollectionRemoveEventArgs<Vect2>, InteropSupport.RemovedItemEvent>(Handle, 8, value);
			}
			remove
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Unsubscribe<CollectionRemoveEventArgs<Vect2>>(Handle, 8, value);
			}
		}
		/// <summary>This event is raised immediately before an item in the collection is replaced. </summary>
		public override event EventHandler<CollectionReplaceEventArgs<Vect2>> ReplacingItem
		{
			// Replace events carry an index and two Vect2 values. Both values are converted with
			// GetObject and passed to CollectionReplaceEventArgs in the order the native callback
			// supplies them.
			add
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Subscribe<CollectionReplaceEventArgs<Vect2>, InteropSupport.ReplacingItemEvent>(Handle, 9, value);
			}
			remove
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Unsubscribe<CollectionReplaceEventArgs<Vect2>>(Handle, 9, value);
			}
		}
		/// <summary>This event is raised immediately after an item in the collection is replaced. </summary>
		public override event EventHandler<CollectionReplaceEventArgs<Vect2>> ReplacedItem
		{
			add
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Subscribe<CollectionReplaceEventArgs<Vect2>, InteropSupport.ReplacedItemEvent>(Handle, 10, value);
			}
			remove
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Unsubscribe<CollectionReplaceEventArgs<Vect2>>(Handle, 10, value);
			}
		}
		/// <summary>Gets the number of items contained in the Collection. </summary>
		public override int Count
		{
			// Each read is a fresh native call. For that reason, CopyTo and GetEnumerator store
			// Count in a local before looping over it.
			get
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				// Conversion.ToHandle(this) supplies the IntPtr instance argument that each
				// instance-level native import takes first.
				var error = InteropSupport.MivaNix_Vect2Collection_Get_Count(Interop.Conversion.ToHandle(this), out var _result);
				error.ThrowIfError();
				return _result;
			}
		}
		/// <summary>Gets a value indicating whether the Collection is read-only. </summary>
		public override bool IsReadOnly
		{
			get
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				// The import marshals this value as a single byte (UnmanagedType.I1), so the
				// native one-byte flag becomes the returned bool.
				var error = InteropSupport.MivaNix_Vect2Collection_Get_IsReadOnly(Interop.Conversion.ToHandle(this), out var _result);
				error.ThrowIfError();
				return _result;
			}
		}
		/// <summary>Gets the number of elements the Collection can contain. </summary>
		public override long Capacity
		{
			// Returned as a long, matching the 64-bit values taken by the capacity constructor and
			// by Reserve. Count and all indexes are int.
			get
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				var error = InteropSupport.MivaNix_Vect2Collection_Get_Capacity(Interop.Conversion.ToHandle(this), out var _result);
				error.ThrowIfError();
				return _result;
			}
		}
		/// <summary>Gets the suspension state of the Changed event. </summary>
		public override int ChangedEventSuspended
		{
			get
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				// The int is returned exactly as native code reports it, with no mapping on the
				// managed side.
				var error = InteropSupport.MivaNix_Vect2Collection_Get_ChangedEventSuspended(Interop.Conversion.ToHandle(this), out var _result);
				error.ThrowIfError();
				return _result;
			}
		}
		/// <summary>Retrieves the item at the specified index. </summary>
		/// <returns>The item at the specified index in the collection. </returns>
		/// <param name="index">The zero-based index of the item to retrieve.</param>
		public override Vect2 GetItem(int index)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			// There is no managed bounds check, so the index reaches native code unchanged; for
			// example, -1 is passed as -1.
			var error = InteropSupport.MivaNix_Vect2Collection_Item_0_int32_tconst_(Interop.Conversion.ToHandle(this), index, out var _result);
			error.ThrowIfError();
			// GetObject<Vect2> turns the returned InstanceData into the managed Vect2. The indexer
			// getter, CopyTo and GetEnumerator all reach elements through this method.
			return Interop.Conversion.GetObject<Vect2>(_result);
		}
		/// <summary>Adds an item to the collection.</summary>
		/// <param name="value">The item to add to the collection.</param>
		public override void Add(Vect2 value)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			// The item is passed as the IntPtr produced by Conversion.ToHandle(value). Contains,
			// IndexOf, Insert, setItem and Remove convert their Vect2 arguments the same way.
			var error = InteropSupport.MivaNix_Vect2Collection_Add_0_const_std_shared_ptr_MivaNix_Vect2__ref_(Interop.Conversion.ToHandle(this), Interop.Conversion.ToHandle(value));
			error.ThrowIfError();
		}
		/// <summary>Removes all items from the collection.</summary>
		public override void Clear()
		{
			if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			// Clearing is a single native call rather than a loop of RemoveAt calls.
			var error = InteropSupport.MivaNix_Vect2Collection_Clear_(Interop.Conversion.ToHandle(this));
			error.ThrowIfError();
		}
		/// <summary>Determines whether the collection contains a specific value.</summary>
		/// <returns>true, if item is found in the collection; otherwise, false.</returns>
		/// <param name="item">The item to locate in the collection.</param>
		public override bool Contains(Vect2 item)
		{
			if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			// The search runs in native code on the item's handle, and the result comes back as a
			// one-byte bool.
			var error = InteropSupport.MivaNix_Vect2Collection_Contains_0_const_std_shared_ptr_MivaNix_Vect2__ref_const_(Interop.Conversion.ToHandle(this), Interop.Conversion.ToHandle(item), out var _result);
			error.ThrowIfError();
			return _result;
		}
		/// <summary>Copies the contents of collection to the array.</summary>
		public override void CopyTo(Vect2[] array, int arrayIndex)
		{
			// The checks run in order: null array, a start index outside 0..array.Length, then too
			// little room after the start. For example, with array length 5, arrayIndex 3 and
			// Count 3, the room is 5 - 3 = 2, which is less than 3, so ArgumentOutOfRangeException
			// is thrown. With arrayIndex 2 there are 3 slots, and the copy fills indexes 2, 3 and
			// 4.
			if (array == null)
				throw new System.ArgumentNullException("array");
			// arrayIndex equal to array.Length passes this check, so an empty collection can be
			// copied to the end of an array. Any nonzero Count then fails the room check below.
			if (arrayIndex < 0 || arrayIndex > array.Length)
				throw new System.ArgumentOutOfRangeException("arrayIndex");
			// Count is read here for the room check and again below for the loop bound. Each read
			// is a separate native call.
			if (array.Length - arrayIndex < Count)
				throw new System.ArgumentOutOfRangeException("arrayIndex");
			var count = Count;
			for (var i = 0; i < count; ++i)
			{
				// The destination index is arrayIndex + i, so with arrayIndex 2 the first element
				// lands at array[2].
				array[arrayIndex + i] = GetItem(i);
			}
		}
		/// <summary>Returns an enumerator that iterates through a collection.</summary>
		/// <returns>An IEnumerator object that can be used to iterate through the collection.</returns>
		public override System.Collections.Generic.IEnumerator<Vect2> GetEnumerator()
		{
			// Because this is an iterator, nothing here runs until the first MoveNext. A wrapper
			// with a null handle therefore throws from Count at that point, not when GetEnumerator
			// is called. Count is taken once, so the loop makes exactly that many GetItem calls,
			// one native call per element.
			var count = Count;
			for (var i = 0; i < count; ++i)
			{
				yield return GetItem(i);
			}
		}
		/// <summary>Return the index of the given item.</summary>
		/// <param name="item">Item we are looking for.</param>
		/// <returns>Index of the item being searched or -1 if not found.</returns>
		public override int IndexOf(Vect2 item)
		{
			if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			// Matching happens in native code on the item's handle, and the int index is returned
			// as reported.
			var error = InteropSupport.MivaNix_Vect2Collection_IndexOf_0_const_std_shared_ptr_MivaNix_Vect2__ref_const_(Interop.Conversion.ToHandle(this), Interop.Conversion.ToHandle(item), out var _result);
			error.ThrowIfError();
			return _result;
		}
		/// <summary>Inserts an item to the collection at the specified index.</summary>
		/// <param name="index">The zero-based index at which value should be inserted.</param>
		/// <param name="value">The item to insert into the collection.</param>
		public override void Insert(int index, Vect2 value)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			// Both the index and the item's handle are forwarded unchanged, with no managed range
			// check on the index.
			var error = InteropSupport.MivaNix_Vect2Collection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Vect2__ref_(Interop.Conversion.ToHandle(this), index, Interop.Conversion.ToHandle(value));
			error.ThrowIfError();
		}
		/// <summary>Sets the item at the specified index.</summary>
		/// <param name="index">Index to set the new item.</param>
		/// <param name="value">The new item to be set.</param>
		public override void setItem(int index, Vect2 value)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			// The indexer setter calls this method. The lowercase name is the one declared by the
			// overridden base member, so renaming it here would stop it compiling as an override.
			var error = InteropSupport.MivaNix_Vect2Collection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Vect2__ref_(Interop.Conversion.ToHandle(this), index, Interop.Conversion.ToHandle(value));
			error.ThrowIfError();
		}
		/// <summary>Changes the location of an item from one index to another.</summary>
		/// <param name="fromIndex">The zero-based index of the item to move.</param>
		/// <param name="toIndex">The zero-based index defining where the item should be moved to.</param>
		public override void Move(int fromIndex, int toIndex)
		{
			if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			// Both indexes go to native code as given, with no managed checks on either value.
			var error = InteropSupport.MivaNix_Vect2Collection_Move_0_int32_t_1_int32_t(Interop.Conversion.ToHandle(this), fromIndex, toIndex);
			error.ThrowIfError();
		}
		/// <summary>Removes the first occurrence of the given item from the collection.</summary>
		/// <returns>true, if item was successfully removed from the collection; otherwise, false. This method also returns false if item is not found in the original collection.</returns>
		/// <param name="value">The item to remove from the collection.</param>
		public override bool Remove(Vect2 value)
		{
			if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			// Reports through a one-byte out bool, which is returned only after the status check.
			var error = InteropSupport.MivaNix_Vect2Collection_Remove_0_const_std_shared_ptr_MivaNix_Vect2__ref_(Interop.Conversion.ToHandle(this), Interop.Conversion.ToHandle(value), out var _result);
			error.ThrowIfError();
			return _result;
		}
		/// <summary>Removes the item at the specified index. </summary>
		/// <param name="index">The zero-based index of the item to remove.</param>
		public override void RemoveAt(int index)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			// Removes by position and returns nothing. Use Remove when you hold the item rather
			// than its index.
			var error = InteropSupport.MivaNix_Vect2Collection_RemoveAt_0_int32_t(Interop.Conversion.ToHandle(this), index);
			error.ThrowIfError();
		}
		/// <summary>Preallocates a number of elements. </summary>
		/// <param name="index">Minimum number of elements to reserve.</param>
		public override void Reserve(long index)
		{
			if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			// The parameter named index is forwarded as the 64-bit minimum element count, the same
			// quantity the capacity constructor takes.
			var error = InteropSupport.MivaNix_Vect2Collection_Reserve_0_int64_t(Interop.Conversion.ToHandle(this), index);
			error.ThrowIfError();
		}
		/// <summary>Resumes update notifications to users. </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			// This is the closing half of SuspendChangedEvent. The two calls bracket a batch of
			// edits, for example AddRange, which otherwise makes one Add call per item.
			var error = InteropSupport.MivaNix_Vect2Collection_ResumeAndRaiseChangedEvent_(Interop.Conversion.ToHandle(this));
			error.ThrowIfError();
		}
		/// <summary>Suspends update notifications to users. </summary>
		public override void SuspendChangedEvent()
		{
			if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			// Throws ObjectDisposedException on a null handle before the native call, like the
			// other handle-checking members.
			var error = InteropSupport.MivaNix_Vect2Collection_SuspendChangedEvent_(Interop.Conversion.ToHandle(this));
			error.ThrowIfError();
		}
		public override Meta.TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			// The metadata object comes back as InstanceData and is converted with
			// GetObject<Meta.TypeMeta>.
			var error = InteropSupport.MivaNix_Vect2Collection_GetTypeMeta_const_(Interop.Conversion.ToHandle(this), out var _result);
			error.ThrowIfError();
			return Interop.Conversion.GetObject<Meta.TypeMeta>(_result);
		}
		public override string ToString()
		{
			if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			// The text arrives as a raw IntPtr, and Conversion.GetString builds the managed
			// string. On a null handle this method throws instead of returning a default text.
			var error = InteropSupport.MivaNix_Vect2Collection_ToString_(Interop.Conversion.ToHandle(this), out var _result);
			error.ThrowIfError();
			return Interop.Conversion.GetString(_result);
		}
		/// <summary>Returns the hash code for this object.</summary>
		/// <returns>A hash code for this object.</returns>
		public override int GetHashCode()
		{
			// The hash uses only the native address, so two wrapper objects around the same
			// address hash alike, which matches Equals. With a null handle it throws, so such a
			// wrapper cannot be put in a hashed container.
			if (Handle == null) { throw new ObjectDisposedException("Handle"); }
			return Handle.Address.GetHashCode();
		}
		/// <summary>Equality support</summary>
		/// <param name="obj">the object to check equality with</param>
		/// <returns>true if they are equal</returns>
		public override bool Equals(object obj)
		{
			// Equality is decided by comparing native addresses, so wrappers sharing a native
			// address compare equal. Null is never equal.
			if (!(obj is Vect2Collection other)) return false;
			// When both objects are Vect2Collection, hash codes are compared first as a quick
			// reject, then the addresses themselves, because different addresses can share a hash.
			// Both sides call GetHashCode, so a null handle on either side throws
			// ObjectDisposedException here.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}
		/// <summary>Equality support</summary>
		/// <param name="a">the first object to check</param>
		/// <param name="b">the second object to check</param>
		/// <returns>true of equal</returns>
		public static bool operator ==(Vect2Collection a, Vect2Collection b)
		{
			// Casting to object gives a reference comparison and avoids recursing into this
			// operator. Two nulls are equal, and null against non-null is not. Otherwise Equals
			// decides, and it returns false for a null b through its type test.
			if ((object)a == null) return (object)b == null;
			return a.Equals(b);
		}
		/// <summary>Inequality support</summary>
		/// <param name="a">the first object to compare</param>
		/// <param name="b">the second object to compare</param>
		/// <returns>true if not equal</returns>
		public static bool operator !=(Vect2Collection a, Vect2Collection b)
		{
			// Defined in terms of == so that the two operators cannot disagree.
			return !(a == b);
		}
		/// <summary>
		/// Returns an indexer.
		/// </summary>
		public override Vect2 this[int index]
		{
			// Both accessors delegate, so the indexer adds no checks of its own: reads go through
			// GetItem and writes through setItem.
			get { return GetItem(index); }
			set { setItem(index, value); }
		}
		/// <summary>
		/// Adds a range of items.
		/// </summary>
		/// <param name="items">The items to add.</param>
		public void AddRange(IEnumerable<Vect2> items)
		{
			// A null items argument throws before any Add. Elements are added one Add call at a
			// time in enumeration order, and if an Add throws partway, the elements already added
			// stay in the collection.
			if (items == null) throw new System.ArgumentNullException("items");
			foreach (var item in items)
			{
				Add(item);
			}
		}
		/// <summary>
		/// Debugger display helper. Items materializes the target with ToArray each time it is
		/// read, and RootHidden makes a debugger show the array's elements in place of an Items
		/// node. When the target is a Vect2Collection, each element costs one native GetItem call.
		/// </summary>
		internal class DebugView
		{
			public DebugView(IEnumerable<Vect2> t)
			{
				_target = t;
			}
			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
			public Vect2[] Items { get { return _target == null ? new Vect2[0] : _target.ToArray(); } }
			IEnumerable<Vect2> _target;
		}
		#region Import "C" functions
		/// <summary>
		/// Declares the native entry points and the event handler classes. Each import returns
		/// Interop.InstanceData, which callers treat as a status and pass to ThrowIfError, while
		/// results come back through out parameters. Instance functions take the native instance
		/// pointer as their first argument.
		/// </summary>
		class InteropSupport
		{
			/// <summary>
			/// Without EntryPoint, the runtime looks up the export by the method's own name. The
			/// imports that set EntryPoint give that same name, so both forms bind the same way.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_Construct_([System.Runtime.InteropServices.Out] out Interop.InstanceData _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2Collection_Construct_0_int64_t")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_Construct_0_int64_t(long minimumCapacity, [System.Runtime.InteropServices.Out] out Interop.InstanceData _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_Get_Count(IntPtr instance, [System.Runtime.InteropServices.Out] out int _OutResult_);

			/// <summary>
			/// The out bool is marshaled as one byte, which the IsReadOnly getter returns.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_Get_IsReadOnly(IntPtr instance, [System.Runtime.InteropServices.Out, MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			/// <summary>
			/// A 64-bit out value, matching the long Capacity property.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_Get_Capacity(IntPtr instance, [System.Runtime.InteropServices.Out] out long _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_Get_ChangedEventSuspended(IntPtr instance, [System.Runtime.InteropServices.Out] out int _OutResult_);

			/// <summary>
			/// The element arrives as InstanceData, which GetItem converts to a Vect2.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2Collection_Item_0_int32_tconst_")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_Item_0_int32_tconst_(IntPtr instance, int index, [System.Runtime.InteropServices.Out] out Interop.InstanceData _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2Collection_Add_0_const_std_shared_ptr_MivaNix_Vect2__ref_")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_Add_0_const_std_shared_ptr_MivaNix_Vect2__ref_(IntPtr instance, IntPtr value);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_Clear_(IntPtr instance);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2Collection_Contains_0_const_std_shared_ptr_MivaNix_Vect2__ref_const_")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_Contains_0_const_std_shared_ptr_MivaNix_Vect2__ref_const_(IntPtr instance, IntPtr item, [System.Runtime.InteropServices.Out, MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2Collection_IndexOf_0_const_std_shared_ptr_MivaNix_Vect2__ref_const_")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_IndexOf_0_const_std_shared_ptr_MivaNix_Vect2__ref_const_(IntPtr instance, IntPtr item, [System.Runtime.InteropServices.Out] out int _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2Collection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Vect2__ref_")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Vect2__ref_(IntPtr instance, int index, IntPtr value);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2Collection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Vect2__ref_")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Vect2__ref_(IntPtr instance, int index, IntPtr value);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2Collection_Move_0_int32_t_1_int32_t")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_Move_0_int32_t_1_int32_t(IntPtr instance, int fromIndex, int toIndex);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2Collection_Remove_0_const_std_shared_ptr_MivaNix_Vect2__ref_")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_Remove_0_const_std_shared_ptr_MivaNix_Vect2__ref_(IntPtr instance, IntPtr value, [System.Runtime.InteropServices.Out, MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2Collection_RemoveAt_0_int32_t")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_RemoveAt_0_int32_t(IntPtr instance, int index);

			/// <summary>
			/// The long parameter carries the value Reserve forwards under the same odd name,
			/// index.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2Collection_Reserve_0_int64_t")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_Reserve_0_int64_t(IntPtr instance, long index);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_ResumeAndRaiseChangedEvent_(IntPtr instance);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_SuspendChangedEvent_(IntPtr instance);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_GetTypeMeta_const_(IntPtr instance, [System.Runtime.InteropServices.Out] out Interop.InstanceData _OutResult_);

			/// <summary>
			/// The text comes back as a raw pointer rather than a marshaled string, and ToString
			/// converts it with Conversion.GetString.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_ToString_(IntPtr instance, [System.Runtime.InteropServices.Out] out IntPtr _OutResult_);

			/// <summary>
			/// Takes no instance pointer, only a 64-bit out parameter.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_Member_Get_SfItem([System.Runtime.InteropServices.Out] out long _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_Member_Get_SfCount([System.Runtime.InteropServices.Out] out long _OutResult_);

			/// <summary>
			/// Each event has a Subscribe import and an Unsubscribe import. Subscribe takes the
			/// instance, a 64-bit subscriber id, the managed callback delegate and a
			/// releaseGCHandle pointer; Unsubscribe takes only the instance and an id. The delegate
			/// is marshaled to a native function pointer for the call.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, Vect2CollectionChangedEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_ClearingEvent_Subscribe(IntPtr instance, long subscriberId, Vect2CollectionClearingEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_ClearingEvent_Unsubscribe(IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_ClearedEvent_Subscribe(IntPtr instance, long subscriberId, Vect2CollectionClearedEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_ClearedEvent_Unsubscribe(IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_InsertingItemEvent_Subscribe(IntPtr instance, long subscriberId, Vect2CollectionInsertingItemEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_InsertingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_InsertedItemEvent_Subscribe(IntPtr instance, long subscriberId, Vect2CollectionInsertedItemEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_InsertedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_MovingItemEvent_Subscribe(IntPtr instance, long subscriberId, Vect2CollectionMovingItemEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_MovingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_MovedItemEvent_Subscribe(IntPtr instance, long subscriberId, Vect2CollectionMovedItemEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_MovedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_RemovingItemEvent_Subscribe(IntPtr instance, long subscriberId, Vect2CollectionRemovingItemEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_RemovingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_RemovedItemEvent_Subscribe(IntPtr instance, long subscriberId, Vect2CollectionRemovedItemEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_RemovedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_ReplacingItemEvent_Subscribe(IntPtr instance, long subscriberId, Vect2CollectionReplacingItemEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_ReplacingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_ReplacedItemEvent_Subscribe(IntPtr instance, long subscriberId, Vect2CollectionReplacedItemEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Interop.InstanceData MivaNix_Vect2Collection_ReplacedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

			/// <summary>
			/// Each handler class builds its callback once in the constructor and keeps it in a
			/// field. A delegate handed to native code as a function pointer must stay reachable
			/// for as long as native code may call it, and the field ties its lifetime to this
			/// handler object.
			/// </summary>
			public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
			{
				public ChangedEvent() : base()
				{
					// Converts the native sender and the Changed argument with GetObject, then
					// raises the managed event through the base class Raise.
					callback = (sender, arg0) => Raise(Interop.Conversion.GetObject<object>(sender), Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
				}
				private Vect2CollectionChangedEventCallback callback;
				/// <summary>
				/// Receives the event source, subscriber id and release pointer, forwards them
				/// together with the stored callback, and checks the returned status.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				/// <summary>
				/// Takes only the event owner and the subscriber id; the callback is not passed
				/// again.
				/// </summary>
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			public class ClearingEvent : InteropEventHandler<System.EventArgs>
			{
				public ClearingEvent() : base()
				{
					// The Clearing callback receives only the sender, so the event is raised with
					// EventArgs.Empty.
					callback = (sender) => Raise(Interop.Conversion.GetObject<object>(sender), EventArgs.Empty);
				}
				private Vect2CollectionClearingEventCallback callback;
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			public class ClearedEvent : InteropEventHandler<System.EventArgs>
			{
				public ClearedEvent() : base()
				{
					// Same conversion as ClearingEvent, but registered through the Cleared native
					// functions.
					callback = (sender) => Raise(Interop.Conversion.GetObject<object>(sender), EventArgs.Empty);
				}
				private Vect2CollectionClearedEventCallback callback;
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<Vect2>>
			{
				public InsertingItemEvent() : base()
				{
					// arg0 is the int index and arg1 is the item as InstanceData, which is
					// converted with GetObject<Vect2> before CollectionInsertEventArgs is built.
					callback = (sender, arg0, arg1) => Raise(Interop.Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<Vect2>(arg0, Interop.Conversion.GetObject<Vect2>(arg1)));
				}
				private Vect2CollectionInsertingItemEventCallback callback;
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<Vect2>>
			{
				public InsertedItemEvent() : base()
				{
					// Same conversion as InsertingItemEvent; only the native subscribe and
					// unsubscribe functions differ.
					callback = (sender, arg0, arg1) => Raise(Interop.Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<Vect2>(arg0, Interop.Conversion.GetObject<Vect2>(arg1)));
				}
				private Vect2CollectionInsertedItemEventCallback callback;
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs>
			{
				public MovingItemEvent() : base()
				{
					// Both ints pass straight into CollectionMoveEventArgs, arg0 then arg1, with
					// no conversion.
					callback = (sender, arg0, arg1) => Raise(Interop.Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1));
				}
				private Vect2CollectionMovingItemEventCallback callback;
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs>
			{
				public MovedItemEvent() : base()
				{
					// Same argument handling as MovingItemEvent, registered through the MovedItem
					// native functions.
					callback = (sender, arg0, arg1) => Raise(Interop.Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1));
				}
				private Vect2CollectionMovedItemEventCallback callback;
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<Vect2>>
			{
				public RemovingItemEvent() : base()
				{
					// Same index-and-item conversion as the insert handlers, this time building
					// CollectionRemoveEventArgs.
					callback = (sender, arg0, arg1) => Raise(Interop.Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<Vect2>(arg0, Interop.Conversion.GetObject<Vect2>(arg1)));
				}
				private Vect2CollectionRemovingItemEventCallback callback;
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<Vect2>>
			{
				public RemovedItemEvent() : base()
				{
					// Same conversion as RemovingItemEvent, registered through the RemovedItem
					// native functions.
					callback = (sender, arg0, arg1) => Raise(Interop.Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<Vect2>(arg0, Interop.Conversion.GetObject<Vect2>(arg1)));
				}
				private Vect2CollectionRemovedItemEventCallback callback;
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<Vect2>>
			{
				public ReplacingItemEvent() : base()
				{
					// arg1 and arg2 are each converted to Vect2 and passed in that order after the
					// index arg0.
					callback = (sender, arg0, arg1, arg2) => Raise(Interop.Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<Vect2>(arg0, Interop.Conversion.GetObject<Vect2>(arg1), Interop.Conversion.GetObject<Vect2>(arg2)));
				}
				private Vect2CollectionReplacingItemEventCallback callback;
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<Vect2>>
			{
				public ReplacedItemEvent() : base()
				{
					// Same conversion as ReplacingItemEvent, registered through the ReplacedItem
					// native functions.
					callback = (sender, arg0, arg1, arg2) => Raise(Interop.Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<Vect2>(arg0, Interop.Conversion.GetObject<Vect2>(arg1), Interop.Conversion.GetObject<Vect2>(arg2)));
				}
				private Vect2CollectionReplacedItemEventCallback callback;
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					Vect2Collection.InteropSupport.MivaNix_Vect2Collection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// These are the callback signatures native code calls. The sender always comes first.
			/// After it, by event, comes either a ChangedEventArgs instance, nothing, an index and
			/// one item, two indexes, or an index and two items. Parameter order here must match
			/// both the native callback and the lambdas built in the handler classes.
			/// </summary>
			public delegate void Vect2CollectionChangedEventCallback(Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Interop.InstanceData arg0);
			public delegate void Vect2CollectionClearingEventCallback(Interop.InstanceData sender);
			public delegate void Vect2CollectionClearedEventCallback(Interop.InstanceData sender);
			/// <summary>
			/// Insert and remove callbacks take an int index followed by the item as InstanceData.
			/// </summary>
			public delegate void Vect2CollectionInsertingItemEventCallback(Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Interop.InstanceData arg1);
			public delegate void Vect2CollectionInsertedItemEventCallback(Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Interop.InstanceData arg1);
			/// <summary>
			/// Move callbacks take two ints, which the handlers pass on to CollectionMoveEventArgs
			/// unchanged.
			/// </summary>
			public delegate void Vect2CollectionMovingItemEventCallback(Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] int arg1);
			public delegate void Vect2CollectionMovedItemEventCallback(Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] int arg1);
			public delegate void Vect2CollectionRemovingItemEventCallback(Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Interop.InstanceData arg1);
			public delegate void Vect2CollectionRemovedItemEventCallback(Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Interop.InstanceData arg1);
			/// <summary>
			/// Replace callbacks take an index, then two InstanceData items, in the order the
			/// handlers pass them to CollectionReplaceEventArgs.
			/// </summary>
			public delegate void Vect2CollectionReplacingItemEventCallback(Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Interop.InstanceData arg1, [System.Runtime.InteropServices.Out] Interop.InstanceData arg2);
			public delegate void Vect2CollectionReplacedItemEventCallback(Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Interop.InstanceData arg1, [System.Runtime.InteropServices.Out] Interop.InstanceData arg2);
		}
		#endregion
	}
}
