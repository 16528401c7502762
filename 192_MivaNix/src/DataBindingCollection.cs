/*
 * Wraps a native collection of data-binding objects behind a managed, list-like API. Each member
 * checks that the wrapper still holds its interop handle, passes that handle to a native entry
 * point declared in InteropSupport, turns the returned status into an exception through
 * ThrowIfError, and converts the out result into a managed value or wrapper through Conversion.
 * Event handlers are never stored in this class: add and remove go to EventManager with a fixed
 * slot number from 0 to 10, and a nested handler type whose Subscribe call registers a callback
 * delegate with the native side. Enumeration, CopyTo, the indexer and AddRange are built on Count,
 * GetItem, setItem and Add, so they reach native state one call per item.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using MivaNix.Implementation;
using MivaNix.Meta;

namespace MivaNix
{
	/// <summary>
	/// Every override here forwards to native code and does no index range, null-item or duplicate
	/// checks of its own, so any rule the native side applies to an input reaches the caller only
	/// as the exception thrown by ThrowIfError.
	/// </summary>
	public sealed class DataBindingCollection : CollectionOfDataBindingPtr, IObject
	{
		/// <summary>
		/// The only per-instance state. Each guard below treats a null value as a disposed object
		/// and throws ObjectDisposedException before any native call is made.
		/// </summary>
		private InteropHandle _interopHandle;
		/// <summary>
		/// Exposes the same handle through the interface type; EventManager, GetHashCode and Equals
		/// read it through this property rather than the field.
		/// </summary>
		public override IInteropHandle Handle => _interopHandle;

		/// <summary>
		/// Asks the native side for a new empty collection; the status is checked before the field
		/// is assigned, so a failed construction throws and no wrapper is handed back.
		/// </summary>
		public DataBindingCollection()
		{
			// _ir_ holds the call status and _or_ the instance data of the new native object; the
			// same two names are used for status and result in every method below.
			var _ir_ =
				InteropSupport.MivaNix_DataBindingCollection_Construct_(
					out var _or_);
			_ir_.ThrowIfError();
			_interopHandle = new InteropHandle(_or_);
		}
		/// <summary>
		/// The capacity is forwarded unchanged as a 64-bit value, matching the long type of
		/// Capacity and Reserve; negative or very large values are not checked here and meet
		/// whatever the native call does with them.
		/// </summary>
		public DataBindingCollection(long minimumCapacity)
		{
			var _ir_ =
				InteropSupport.MivaNix_DataBindingCollection_Construct_0_int64_t(
					minimumCapacity,
					out var _or_);
			_ir_.ThrowIfError();
			_interopHandle = new InteropHandle(_or_);
		}
		/// <summary>
		/// Adopts a handle that already exists, with no native call and no null check, so a wrapper
		/// built from a null handle behaves as disposed in every guarded member.
		/// </summary>
		internal DataBindingCollection(InteropHandle handle)
		{
			_interopHandle = handle;
		}

		/// <summary>
		/// The long passed to EventManager identifies the event within this object: Changed uses 0
		/// and the later events count up to 10. Add and remove of one event must pass the same
		/// number, and only Subscribe names the nested InteropSupport type that knows which native
		/// event to hook.
		/// </summary>
		public override event EventHandler<ChangedEventArgs> Changed
		{
			add
			{
				// Casting to object makes this a plain reference test that no operator overload on
				// the handle type can change; the same guard opens every member that touches
				// native state.
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				// The value handler is paired with slot 0 and the ChangedEvent helper type; the
				// native callback later reaches this handler through that helper's Raise.
				EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
			}
			remove
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				// Removal needs only the handle, the slot and the handler, since the native
				// unsubscribe call takes just an owner and a subscriber id.
				EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
			}
		}
		/// <summary>
		/// Slot 1; the native callback for this event carries only the sender, so handlers always
		/// receive EventArgs.Empty.
		/// </summary>
		public override event EventHandler<System.EventArgs> Clearing
		{
			add
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(Handle, 1L, value);
			}
			remove
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Unsubscribe<System.EventArgs>(Handle, 1L, value);
			}
		}
		/// <summary>
		/// Slot 2; like Clearing, its handlers always receive EventArgs.Empty because the native
		/// callback passes no argument data.
		/// </summary>
		public override event EventHandler<System.EventArgs> Cleared
		{
			add
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(Handle, 2L, value);
			}
			remove
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Unsubscribe<System.EventArgs>(Handle, 2L, value);
			}
		}
		/// <summary>
		/// Slot 3; handlers receive an index and the item, both taken from the native callback and
		/// wrapped into CollectionInsertEventArgs.
		/// </summary>
		public override event EventHandler<CollectionInsertEventArgs<DataBinding>> InsertingItem
		{
			add
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Subscribe<CollectionInsertEventArgs<DataBinding>, InteropSupport.InsertingItemEvent>(Handle, 3L, value);
			}
			remove
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Unsubscribe<CollectionInsertEventArgs<DataBinding>>(Handle, 3L, value);
			}
		}
		/// <summary>
		/// Slot 4; built from the same callback shape and argument type as InsertingItem, but
		/// hooked to a separate native event.
		/// </summary>
		public override event EventHandler<CollectionInsertEventArgs<DataBinding>> InsertedItem
		{
			add
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Subscribe<CollectionInsertEventArgs<DataBinding>, InteropSupport.InsertedItemEvent>(Handle, 4L, value);
			}
			remove
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Unsubscribe<CollectionInsertEventArgs<DataBinding>>(Handle, 4L, value);
			}
		}
		/// <summary>
		/// Slot 5; handlers receive the two integers from the native callback, passed to
		/// CollectionMoveEventArgs in the order received.
		/// </summary>
		public override event EventHandler<CollectionMoveEventArgs> MovingItem
		{
			add
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5L, value);
			}
			remove
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 5L, value);
			}
		}
		/// <summary>
		/// Slot 6; same argument shape as MovingItem, hooked to its own native event.
		/// </summary>
		public override event EventHandler<CollectionMoveEventArgs> MovedItem
		{
			add
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6L, value);
			}
			remove
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 6L, value);
			}
		}
		/// <summary>
		/// Slot 7; handlers receive an index and the item wrapped from the native callback.
		/// </summary>
		public override event EventHandler<CollectionRemoveEventArgs<DataBinding>> RemovingItem
		{
			add
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Subscribe<CollectionRemoveEventArgs<DataBinding>, InteropSupport.RemovingItemEvent>(Handle, 7L, value);
			}
			remove
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Unsubscribe<CollectionRemoveEventArgs<DataBinding>>(Handle, 7L, value);
			}
		}
		/// <summary>
		/// Slot 8; same argument shape as RemovingItem, hooked to its own native event.
		/// </summary>
		public override event EventHandler<CollectionRemoveEventArgs<DataBinding>> RemovedItem
		{
			add
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Subscribe<CollectionRemoveEventArgs<DataBinding>, InteropSupport.RemovedItemEvent>(Handle, 8L, value);
			}
			remove
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Unsubscribe<CollectionRemoveEventArgs<DataBinding>>(Handle, 8L, value);
			}
		}
		/// <summary>
		/// Slot 9; handlers receive an index and two wrapped items, passed to
		/// CollectionReplaceEventArgs in the order the native callback supplies them.
		/// </summary>
		public override event EventHandler<CollectionReplaceEventArgs<DataBinding>> ReplacingItem
		{
			add
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Subscribe<CollectionReplaceEventArgs<DataBinding>, InteropSupport.ReplacingItemEvent>(Handle, 9L, value);
			}
			remove
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Unsubscribe<CollectionReplaceEventArgs<DataBinding>>(Handle, 9L, value);
			}
		}
		/// <summary>
		/// Slot 10, the highest slot used here; same argument shape as ReplacingItem, hooked to its
		/// own native event.
		/// </summary>
		public override event EventHandler<CollectionReplaceEventArgs<DataBinding>> ReplacedItem
		{
			add
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Subscribe<CollectionReplaceEventArgs<DataBinding>, InteropSupport.ReplacedItemEvent>(Handle, 10L, value);
			}
			remove
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				EventManager.Unsubscribe<CollectionReplaceEventArgs<DataBinding>>(Handle, 10L, value);
			}
		}

		/// <summary>
		/// Each read makes a fresh native call, so CopyTo and GetEnumerator copy it into a local
		/// before looping rather than re-reading it per step.
		/// </summary>
		public override int Count
		{
			get
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				var _ir_ =
					InteropSupport.MivaNix_DataBindingCollection_Get_Count(
						Conversion.ToHandle(this),
						out var _or_);
				_ir_.ThrowIfError();
				return _or_;
			}
		}
		/// <summary>
		/// The native side reports this as a one-byte boolean, marshalled with UnmanagedType.I1 in
		/// the matching declaration.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				var _ir_ =
					InteropSupport.MivaNix_DataBindingCollection_Get_IsReadOnly(
						Conversion.ToHandle(this),
						out var _or_);
				_ir_.ThrowIfError();
				return _or_;
			}
		}
		/// <summary>
		/// Returned as a 64-bit value, the same width as the constructor argument and Reserve,
		/// while Count is a 32-bit int.
		/// </summary>
		public override long Capacity
		{
			get
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				var _ir_ =
					InteropSupport.MivaNix_DataBindingCollection_Get_Capacity(
						Conversion.ToHandle(this),
						out var _or_);
				_ir_.ThrowIfError();
				return _or_;
			}
		}
		/// <summary>
		/// Returned as an int exactly as the native side reports it, not narrowed to a bool.
		/// </summary>
		public override int ChangedEventSuspended
		{
			get
			{
				if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				var _ir_ =
					InteropSupport.MivaNix_DataBindingCollection_Get_ChangedEventSuspended(
						Conversion.ToHandle(this),
						out var _or_);
				_ir_.ThrowIfError();
				return _or_;
			}
		}

		/// <summary>
		/// The index goes to native code unchecked; the out instance data is turned into a managed
		/// DataBinding through Conversion.GetObject, and the indexer getter and all enumeration go
		/// through this method.
		/// </summary>
		public override DataBinding GetItem(int index)
		{
			if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			var _ir_ =
				InteropSupport.MivaNix_DataBindingCollection_Item_0_int32_tconst_(
					Conversion.ToHandle(this),
					index,
					out var _or_);
			_ir_.ThrowIfError();
			return Conversion.GetObject<DataBinding>(_or_);
		}
		/// <summary>
		/// The item is passed as its native handle from Conversion.ToHandle, so what the collection
		/// stores is the native object behind the wrapper.
		/// </summary>
		public override void Add(DataBinding value)
		{
			if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			var _ir_ =
				InteropSupport.MivaNix_DataBindingCollection_Add_0_const_std_shared_ptr_MivaNix_DataBinding__ref_(
					Conversion.ToHandle(this),
					Conversion.ToHandle(value));
			_ir_.ThrowIfError();
		}
		/// <summary>
		/// A single native call; the Clearing and Cleared events, if subscribed, are raised from
		/// the native side through their callbacks.
		/// </summary>
		public override void Clear()
		{
			if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			var _ir_ =
				InteropSupport.MivaNix_DataBindingCollection_Clear_(
					Conversion.ToHandle(this));
			_ir_.ThrowIfError();
		}
		/// <summary>
		/// Membership is decided natively on the handle of item, not by managed Equals, which also
		/// compares only native addresses.
		/// </summary>
		public override bool Contains(DataBinding item)
		{
			if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			var _ir_ =
				InteropSupport.MivaNix_DataBindingCollection_Contains_0_const_std_shared_ptr_MivaNix_DataBinding__ref_const_(
					Conversion.ToHandle(this),
					Conversion.ToHandle(item),
					out var _or_);
			_ir_.ThrowIfError();
			return _or_;
		}
		/// <summary>
		/// Returns the native result unchanged; this method adds no mapping of a not-found result.
		/// </summary>
		public override int IndexOf(DataBinding item)
		{
			if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			var _ir_ =
				InteropSupport.MivaNix_DataBindingCollection_IndexOf_0_const_std_shared_ptr_MivaNix_DataBinding__ref_const_(
					Conversion.ToHandle(this),
					Conversion.ToHandle(item),
					out var _or_);
			_ir_.ThrowIfError();
			return _or_;
		}
		/// <summary>
		/// Index and item handle are forwarded together in one native call; this wrapper does no
		/// range check, so a bad index is reported only by ThrowIfError.
		/// </summary>
		public override void Insert(int index, DataBinding value)
		{
			if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			var _ir_ =
				InteropSupport.MivaNix_DataBindingCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_DataBinding__ref_(
					Conversion.ToHandle(this),
					index,
					Conversion.ToHandle(value));
			_ir_.ThrowIfError();
		}
		/// <summary>
		/// Backs the indexer setter; the item is replaced natively by handle, and any replace
		/// events come from the native callbacks.
		/// </summary>
		public override void setItem(int index, DataBinding value)
		{
			if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			var _ir_ =
				InteropSupport.MivaNix_DataBindingCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_DataBinding__ref_(
					Conversion.ToHandle(this),
					index,
					Conversion.ToHandle(value));
			_ir_.ThrowIfError();
		}
		/// <summary>
		/// Both indices go to native code as given; the move events report the two integers the
		/// native side passes back.
		/// </summary>
		public override void Move(int fromIndex, int toIndex)
		{
			if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			var _ir_ =
				InteropSupport.MivaNix_DataBindingCollection_Move_0_int32_t_1_int32_t(
					Conversion.ToHandle(this),
					fromIndex,
					toIndex);
			_ir_.ThrowIfError();
		}
		/// <summary>
		/// The bool result comes from the native call and is marshalled as one byte, like the other
		/// bool results.
		/// </summary>
		public override bool Remove(DataBinding value)
		{
			if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			var _ir_ =
				InteropSupport.MivaNix_DataBindingCollection_Remove_0_const_std_shared_ptr_MivaNix_DataBinding__ref_(
					Conversion.ToHandle(this),
					Conversion.ToHandle(value),
					out var _or_);
			_ir_.ThrowIfError();
			return _or_;
		}
		/// <summary>
		/// Removes by position in one native call; the index is not checked in managed code.
		/// </summary>
		public override void RemoveAt(int index)
		{
			if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			var _ir_ =
				InteropSupport.MivaNix_DataBindingCollection_RemoveAt_0_int32_t(
					Conversion.ToHandle(this),
					index);
			_ir_.ThrowIfError();
		}
		/// <summary>
		/// The long argument is passed straight to the native reserve call; its effect can be read
		/// back through Capacity.
		/// </summary>
		public override void Reserve(long index)
		{
			if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			var _ir_ =
				InteropSupport.MivaNix_DataBindingCollection_Reserve_0_int64_t(
					Conversion.ToHandle(this),
					index);
			_ir_.ThrowIfError();
		}
		/// <summary>
		/// Takes no arguments and returns nothing besides the status; whatever it raises reaches
		/// handlers through the Changed callback.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			var _ir_ =
				InteropSupport.MivaNix_DataBindingCollection_ResumeAndRaiseChangedEvent_(
					Conversion.ToHandle(this));
			_ir_.ThrowIfError();
		}
		/// <summary>
		/// A single native call with no result; the related state is visible through
		/// ChangedEventSuspended.
		/// </summary>
		public override void SuspendChangedEvent()
		{
			if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			var _ir_ =
				InteropSupport.MivaNix_DataBindingCollection_SuspendChangedEvent_(
					Conversion.ToHandle(this));
			_ir_.ThrowIfError();
		}

		/// <summary>
		/// The type description is returned as native instance data and wrapped through
		/// Conversion.GetObject.
		/// </summary>
		public override TypeMeta GetTypeMeta()
		{
			if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			var _ir_ =
				InteropSupport.MivaNix_DataBindingCollection_GetTypeMeta_const_(
					Conversion.ToHandle(this),
					out var _or_);
			_ir_.ThrowIfError();
			return Conversion.GetObject<TypeMeta>(_or_);
		}

		/// <summary>
		/// The native call hands back a raw pointer, declared as IntPtr in InteropSupport, which
		/// Conversion.GetString turns into a managed string.
		/// </summary>
		public override string ToString()
		{
			if ((object)_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			var _ir_ =
				InteropSupport.MivaNix_DataBindingCollection_ToString_(
					Conversion.ToHandle(this),
					out var _or_);
			_ir_.ThrowIfError();
			return Conversion.GetString(_or_);
		}

		/// <summary>
		/// The hash is taken from the native address, so two wrappers around the same native object
		/// give the same hash even though they are different managed objects.
		/// </summary>
		public override int GetHashCode()
		{
			if (Handle == null) { throw new ObjectDisposedException("Handle"); }
			return Handle.Address.GetHashCode();
		}
		/// <summary>
		/// The hash comparison acts as a cheap first test before the address comparison; null or a
		/// different type gives false because the pattern match fails.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is DataBindingCollection other)) { return false; }
			// Equality means the same native address: two wrappers built around one native object
			// are equal, while two collections with equal contents at different addresses are not.
			return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
		}
		/// <summary>
		/// Casting to object keeps the null test from calling this operator again.
		/// </summary>
		public static bool operator ==(DataBindingCollection a, DataBindingCollection b)
		{
			// Traced: a null and b null gives true; a null and b not null gives false; a not null
			// passes to Equals, where a null b fails the pattern match and gives false.
			if ((object)a == null) { return (object)b == null; }
			return a.Equals(b);
		}
		public static bool operator !=(DataBindingCollection a, DataBindingCollection b)
		{
			// Defined through == so both operators always agree.
			return !(a == b);
		}



		/// <summary>
		/// Checks run in a fixed order: null array first, then arrayIndex outside 0 to
		/// array.Length, then lack of room for Count items. For example, array length 5, arrayIndex
		/// 3 and Count 2 passes since 5 - 3 = 2 is not less than 2, and items land at positions 3
		/// and 4; with Count 3 the last check throws.
		/// </summary>
		public override void CopyTo(DataBinding[] array, int arrayIndex)
		{
			if (array == null) { throw new System.ArgumentNullException("array"); }
			// arrayIndex equal to array.Length is allowed here, which works only when Count is 0,
			// as the next check shows.
			if (arrayIndex < 0 || arrayIndex > array.Length) { throw new System.ArgumentOutOfRangeException("arrayIndex"); }
			if (array.Length - arrayIndex < Count) { throw new System.ArgumentOutOfRangeException("arrayIndex"); }
			// The count is copied into a local so the loop bound is fixed for the whole copy.
			int count = Count;
			// Each element is fetched by its own native GetItem call and written at arrayIndex
			// plus its position.
			for (int i = 0; i < count; i++) { array[arrayIndex + i] = GetItem(i); }
		}

		/// <summary>
		/// Being an iterator, nothing runs until the first MoveNext, and only then is Count read;
		/// items added after that point are not yielded.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<DataBinding> GetEnumerator()
		{
			int count = Count;
			// Items are yielded by index, so the order matches GetItem positions from 0 upward.
			for (int i = 0; i < count; i++) { yield return GetItem(i); }
		}

		/// <summary>
		/// Both accessors delegate, so the getter follows GetItem and the setter follows setItem,
		/// including their lack of managed range checks.
		/// </summary>
		public override DataBinding this[int index]
		{
			get { return GetItem(index); }
			set { setItem(index, value); }
		}

		/// <summary>
		/// Adds items one native Add call at a time in enumeration order; if one Add throws, the
		/// items added before it stay in the collection.
		/// </summary>
		public void AddRange(IEnumerable<DataBinding> items)
		{
			// A null sequence is rejected before any item is added; null elements inside it are
			// passed on to Add.
			if (items == null) { throw new System.ArgumentNullException("items"); }
			foreach (var value in items) { Add(value); }
		}

		/// <summary>
		/// A view type that presents any DataBinding sequence as a flat array through its Items
		/// property.
		/// </summary>
		internal class DebugView
		{
			/// <summary>
			/// Can be null; Items then returns an empty array instead of throwing.
			/// </summary>
			private IEnumerable<DataBinding> _target;
			public DebugView(IEnumerable<DataBinding> t) { _target = t; }
			/// <summary>
			/// RootHidden makes a debugger show the array elements directly instead of an Items
			/// node.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
			public DataBinding[] Items { get { return _target?.ToArray() ?? new DataBinding[0]; } }
		}

		/// <summary>
		/// Holds the native entry points and event helper types. Every entry point returns an
		/// InstanceData status checked with ThrowIfError, and any result comes back through an out
		/// parameter.
		/// </summary>
		private class InteropSupport
		{
			/// <summary>
			/// EntryPoint spells each exported name exactly; the two construct entry points differ
			/// only by suffix and by the capacity parameter.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_Construct_")]
			public static extern InstanceData MivaNix_DataBindingCollection_Construct_([Out] out InstanceData _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_Construct_0_int64_t")]
			public static extern InstanceData MivaNix_DataBindingCollection_Construct_0_int64_t(long minimumCapacity, [Out] out InstanceData _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_Get_Count")]
			public static extern InstanceData MivaNix_DataBindingCollection_Get_Count(IntPtr instance, [Out] out int _OutResult_);
			/// <summary>
			/// UnmanagedType.I1 marshals the result as a single byte; the Contains and Remove
			/// declarations use it too.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_Get_IsReadOnly")]
			public static extern InstanceData MivaNix_DataBindingCollection_Get_IsReadOnly(IntPtr instance, [MarshalAs(UnmanagedType.I1), Out] out bool _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_Get_Capacity")]
			public static extern InstanceData MivaNix_DataBindingCollection_Get_Capacity(IntPtr instance, [Out] out long _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_Get_ChangedEventSuspended")]
			public static extern InstanceData MivaNix_DataBindingCollection_Get_ChangedEventSuspended(IntPtr instance, [Out] out int _OutResult_);
			/// <summary>
			/// Returns the item as instance data, not as a managed object; GetItem does the
			/// conversion.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_Item_0_int32_tconst_")]
			public static extern InstanceData MivaNix_DataBindingCollection_Item_0_int32_tconst_(IntPtr instance, int index, [Out] out InstanceData _OutResult_);
			/// <summary>
			/// The collection and the item are both passed as raw pointers, obtained through
			/// Conversion.ToHandle.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_Add_0_const_std_shared_ptr_MivaNix_DataBinding__ref_")]
			public static extern InstanceData MivaNix_DataBindingCollection_Add_0_const_std_shared_ptr_MivaNix_DataBinding__ref_(IntPtr instance, IntPtr value);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_Clear_")]
			public static extern InstanceData MivaNix_DataBindingCollection_Clear_(IntPtr instance);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_Contains_0_const_std_shared_ptr_MivaNix_DataBinding__ref_const_")]
			public static extern InstanceData MivaNix_DataBindingCollection_Contains_0_const_std_shared_ptr_MivaNix_DataBinding__ref_const_(IntPtr instance, IntPtr item, [MarshalAs(UnmanagedType.I1), Out] out bool _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_IndexOf_0_const_std_shared_ptr_MivaNix_DataBinding__ref_const_")]
			public static extern InstanceData MivaNix_DataBindingCollection_IndexOf_0_const_std_shared_ptr_MivaNix_DataBinding__ref_const_(IntPtr instance, IntPtr item, [Out] out int _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_DataBinding__ref_")]
			public static extern InstanceData MivaNix_DataBindingCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_DataBinding__ref_(IntPtr instance, int index, IntPtr value);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_DataBinding__ref_")]
			public static extern InstanceData MivaNix_DataBindingCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_DataBinding__ref_(IntPtr instance, int index, IntPtr value);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_Move_0_int32_t_1_int32_t")]
			public static extern InstanceData MivaNix_DataBindingCollection_Move_0_int32_t_1_int32_t(IntPtr instance, int fromIndex, int toIndex);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_Remove_0_const_std_shared_ptr_MivaNix_DataBinding__ref_")]
			public static extern InstanceData MivaNix_DataBindingCollection_Remove_0_const_std_shared_ptr_MivaNix_DataBinding__ref_(IntPtr instance, IntPtr value, [MarshalAs(UnmanagedType.I1), Out] out bool _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_RemoveAt_0_int32_t")]
			public static extern InstanceData MivaNix_DataBindingCollection_RemoveAt_0_int32_t(IntPtr instance, int index);
			/// <summary>
			/// The parameter keeps the name index but carries the value passed to Reserve.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_Reserve_0_int64_t")]
			public static extern InstanceData MivaNix_DataBindingCollection_Reserve_0_int64_t(IntPtr instance, long index);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_ResumeAndRaiseChangedEvent_")]
			public static extern InstanceData MivaNix_DataBindingCollection_ResumeAndRaiseChangedEvent_(IntPtr instance);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_SuspendChangedEvent_")]
			public static extern InstanceData MivaNix_DataBindingCollection_SuspendChangedEvent_(IntPtr instance);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_GetTypeMeta_const_")]
			public static extern InstanceData MivaNix_DataBindingCollection_GetTypeMeta_const_(IntPtr instance, [Out] out InstanceData _OutResult_);
			/// <summary>
			/// The string comes back as a pointer, converted on the managed side by
			/// Conversion.GetString.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_ToString_")]
			public static extern InstanceData MivaNix_DataBindingCollection_ToString_(IntPtr instance, [Out] out IntPtr _OutResult_);

			/// <summary>
			/// This and the next declaration take no instance pointer, so they read a value of the
			/// type rather than of one collection.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_Member_Get_SfItem")]
			public static extern InstanceData MivaNix_DataBindingCollection_Member_Get_SfItem([Out] out long _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_Member_Get_SfCount")]
			public static extern InstanceData MivaNix_DataBindingCollection_Member_Get_SfCount([Out] out long _OutResult_);

			/// <summary>
			/// Subscribe passes the owner, a subscriber id, the callback delegate and a function
			/// pointer named for releasing a GC handle; the matching Unsubscribe needs only the
			/// owner and the id, so the id is what links the two calls.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_ChangedEvent_Subscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_ChangedEvent_Subscribe(
				IntPtr instance, long subscriberId, DataBindingCollectionChangedEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_ChangedEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_ChangedEvent_Unsubscribe(
				IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_ClearingEvent_Subscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_ClearingEvent_Subscribe(
				IntPtr instance, long subscriberId, DataBindingCollectionClearingEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_ClearingEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_ClearingEvent_Unsubscribe(
				IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_ClearedEvent_Subscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_ClearedEvent_Subscribe(
				IntPtr instance, long subscriberId, DataBindingCollectionClearedEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_ClearedEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_ClearedEvent_Unsubscribe(
				IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_InsertingItemEvent_Subscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_InsertingItemEvent_Subscribe(
				IntPtr instance, long subscriberId, DataBindingCollectionInsertingItemEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_InsertingItemEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_InsertingItemEvent_Unsubscribe(
				IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_InsertedItemEvent_Subscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_InsertedItemEvent_Subscribe(
				IntPtr instance, long subscriberId, DataBindingCollectionInsertedItemEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_InsertedItemEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_InsertedItemEvent_Unsubscribe(
				IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_MovingItemEvent_Subscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_MovingItemEvent_Subscribe(
				IntPtr instance, long subscriberId, DataBindingCollectionMovingItemEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_MovingItemEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_MovingItemEvent_Unsubscribe(
				IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_MovedItemEvent_Subscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_MovedItemEvent_Subscribe(
				IntPtr instance, long subscriberId, DataBindingCollectionMovedItemEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_MovedItemEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_MovedItemEvent_Unsubscribe(
				IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_RemovingItemEvent_Subscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_RemovingItemEvent_Subscribe(
				IntPtr instance, long subscriberId, DataBindingCollectionRemovingItemEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_RemovingItemEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_RemovingItemEvent_Unsubscribe(
				IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_RemovedItemEvent_Subscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_RemovedItemEvent_Subscribe(
				IntPtr instance, long subscriberId, DataBindingCollectionRemovedItemEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_RemovedItemEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_RemovedItemEvent_Unsubscribe(
				IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_ReplacingItemEvent_Subscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_ReplacingItemEvent_Subscribe(
				IntPtr instance, long subscriberId, DataBindingCollectionReplacingItemEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_ReplacingItemEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_ReplacingItemEvent_Unsubscribe(
				IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_ReplacedItemEvent_Subscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_ReplacedItemEvent_Subscribe(
				IntPtr instance, long subscriberId, DataBindingCollectionReplacedItemEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DataBindingCollection_ReplacedItemEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_DataBindingCollection_ReplacedItemEvent_Unsubscribe(
				IntPtr instance, long subscriberId);

			/// <summary>
			/// Signature of the native callback for Changed: the sender and one argument, both as
			/// instance data.
			/// </summary>
			public delegate void DataBindingCollectionChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

			/// <summary>
			/// Turns native callbacks into managed events by wrapping the sender and argument and
			/// passing them to Raise from InteropEventHandler; the other ten helpers below follow
			/// the same pattern with their own callback shapes.
			/// </summary>
			public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
			{
				/// <summary>
				/// Storing the delegate in a field ties its lifetime to this handler object rather
				/// than to the Subscribe call that passes it to native code.
				/// </summary>
				private DataBindingCollectionChangedEventCallback callback;
				public ChangedEvent()
				{
					// The sender is wrapped as a plain object and the argument as ChangedEventArgs
					// before Raise runs the managed handlers.
					callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
				}
				/// <summary>
				/// Called with the event source, subscriber id and release function pointer; a
				/// failing native status is thrown here instead of being ignored.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_DataBindingCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				/// <summary>
				/// Uses the same subscriber id as Subscribe, so the native side can find the
				/// registration to drop.
				/// </summary>
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					MivaNix_DataBindingCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// Clearing callbacks carry only the sender, which is why ClearingEvent raises with
			/// EventArgs.Empty.
			/// </summary>
			public delegate void DataBindingCollectionClearingEventCallback(InstanceData sender);

			public class ClearingEvent : InteropEventHandler<System.EventArgs>
			{
				private DataBindingCollectionClearingEventCallback callback;
				public ClearingEvent()
				{
					// No argument data crosses from native code, so every Clearing handler
					// receives the shared EventArgs.Empty.
					callback = (sender) => Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
				}
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_DataBindingCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					MivaNix_DataBindingCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// Same sender-only shape as the Clearing callback, declared separately for the Cleared
			/// entry point.
			/// </summary>
			public delegate void DataBindingCollectionClearedEventCallback(InstanceData sender);

			public class ClearedEvent : InteropEventHandler<System.EventArgs>
			{
				private DataBindingCollectionClearedEventCallback callback;
				public ClearedEvent()
				{
					// As with Clearing, handlers receive EventArgs.Empty.
					callback = (sender) => Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
				}
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_DataBindingCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					MivaNix_DataBindingCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// The int and the instance data become the index and the item of
			/// CollectionInsertEventArgs.
			/// </summary>
			public delegate void DataBindingCollectionInsertingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

			public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<DataBinding>>
			{
				private DataBindingCollectionInsertingItemEventCallback callback;
				public InsertingItemEvent()
				{
					// The item is wrapped through Conversion.GetObject before the args object is
					// built, so handlers see a managed DataBinding.
					callback = (sender, arg0, arg1) => Raise(Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<DataBinding>(arg0, Conversion.GetObject<DataBinding>(arg1)));
				}
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_DataBindingCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					MivaNix_DataBindingCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// Same shape as the inserting callback, declared separately for its own native event.
			/// </summary>
			public delegate void DataBindingCollectionInsertedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

			public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<DataBinding>>
			{
				private DataBindingCollectionInsertedItemEventCallback callback;
				public InsertedItemEvent()
				{
					callback = (sender, arg0, arg1) => Raise(Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<DataBinding>(arg0, Conversion.GetObject<DataBinding>(arg1)));
				}
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_DataBindingCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					MivaNix_DataBindingCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// Carries two ints and no items, matching CollectionMoveEventArgs.
			/// </summary>
			public delegate void DataBindingCollectionMovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);

			public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs>
			{
				private DataBindingCollectionMovingItemEventCallback callback;
				public MovingItemEvent()
				{
					// The two ints go into CollectionMoveEventArgs in the order the native
					// callback gives them.
					callback = (sender, arg0, arg1) => Raise(Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1));
				}
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_DataBindingCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					MivaNix_DataBindingCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// Same two-int shape as the moving callback.
			/// </summary>
			public delegate void DataBindingCollectionMovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);

			public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs>
			{
				private DataBindingCollectionMovedItemEventCallback callback;
				public MovedItemEvent()
				{
					callback = (sender, arg0, arg1) => Raise(Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1));
				}
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_DataBindingCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					MivaNix_DataBindingCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// An int and one item, wrapped into CollectionRemoveEventArgs.
			/// </summary>
			public delegate void DataBindingCollectionRemovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

			public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<DataBinding>>
			{
				private DataBindingCollectionRemovingItemEventCallback callback;
				public RemovingItemEvent()
				{
					// The item is converted through Conversion.GetObject before Raise, as in the
					// insert helpers.
					callback = (sender, arg0, arg1) => Raise(Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<DataBinding>(arg0, Conversion.GetObject<DataBinding>(arg1)));
				}
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_DataBindingCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					MivaNix_DataBindingCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// Same shape as the removing callback, for its own native event.
			/// </summary>
			public delegate void DataBindingCollectionRemovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

			public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<DataBinding>>
			{
				private DataBindingCollectionRemovedItemEventCallback callback;
				public RemovedItemEvent()
				{
					callback = (sender, arg0, arg1) => Raise(Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<DataBinding>(arg0, Conversion.GetObject<DataBinding>(arg1)));
				}
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_DataBindingCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					MivaNix_DataBindingCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// An int and two items, the widest callback shape here, wrapped into
			/// CollectionReplaceEventArgs.
			/// </summary>
			public delegate void DataBindingCollectionReplacingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);

			public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<DataBinding>>
			{
				private DataBindingCollectionReplacingItemEventCallback callback;
				public ReplacingItemEvent()
				{
					// Both items are converted separately and passed in the order received after
					// the index.
					callback = (sender, arg0, arg1, arg2) => Raise(Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<DataBinding>(arg0, Conversion.GetObject<DataBinding>(arg1), Conversion.GetObject<DataBinding>(arg2)));
				}
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_DataBindingCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					MivaNix_DataBindingCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// Same three-argument shape as the replacing callback.
			/// </summary>
			public delegate void DataBindingCollectionReplacedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);

			public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<DataBinding>>
			{
				private DataBindingCollectionReplacedItemEventCallback callback;
				public ReplacedItemEvent()
				{
					// Builds the same CollectionReplaceEventArgs as ReplacingItemEvent from its
					// three arguments.
					callback = (sender, arg0, arg1, arg2) => Raise(Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<DataBinding>(arg0, Conversion.GetObject<DataBinding>(arg1), Conversion.GetObject<DataBinding>(arg2)));
				}
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					// Registers with the native ReplacedItem event using the id and release
					// pointer supplied by the InteropEventHandler base.
					MivaNix_DataBindingCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					// Drops the registration for this id; a failing native status is thrown, as in
					// every other Unsubscribe.
					MivaNix_DataBindingCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
		}
	}
}
