/*
 * Wraps a native list of AcqCustomProperty items behind the managed collection base type
 * CollectionOfAcqCustomPropertyPtr. Members check the wrapper's handle, then call a matching
 * P/Invoke entry point in the nested InteropSupport class with the native instance pointer. The
 * returned status goes through ThrowIfError, and only after that is any out value converted to a
 * managed object or string. Eleven events are forwarded through EventManager, and each is paired
 * with a handler class in InteropSupport that registers a native callback and raises the managed
 * event when that callback fires. Enumeration, copying, indexing and bulk adding are built in
 * managed code on top of Count, GetItem, setItem and Add.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using MivaNix.Acquisition.Implementation;
using MivaNix.Meta;
using System.Linq;
namespace MivaNix.Acquisition
{
    using EventArgs = System.EventArgs;

	/// <summary>
	/// The debugger display reads Count, and the type proxy lists items through DebugView.
	/// Inspecting an instance in a debugger therefore makes native calls: one for the count and one
	/// GetItem call for each item shown.
	/// </summary>
	[MetaAttribute.CollectionOfAcqCustomPropertyPtr()]
	[DebuggerDisplay( "Count = {" + nameof( Count ) + "}" )]
	[DebuggerTypeProxy( typeof( DebugView ) )]
	public sealed class AcqCustomPropertyCollection : CollectionOfAcqCustomPropertyPtr, IObject
	{
		/// <summary>
		/// A null value marks the wrapper as unusable. Members test this field and throw
		/// ObjectDisposedException instead of passing an invalid pointer to native code. Inside
		/// this class it is assigned only in the constructors.
		/// </summary>
		private InteropHandle _interopHandle;
		/// <summary>
		/// Exposes the handle through the IInteropHandle interface. GetHashCode and Equals use its
		/// Address, so equality of wrappers follows the native instance rather than the managed
		/// object.
		/// </summary>
		public override IInteropHandle Handle => _interopHandle;

		/// <summary>
		/// Asks the native library to create an empty collection. The status is checked before the
		/// out value is wrapped, so a failed construction throws and no wrapper is left holding an
		/// invalid instance.
		/// </summary>
		public AcqCustomPropertyCollection()
		{
			InstanceData _OutResult_, _InResult_;
			// The return value is the call's status, and the new instance arrives through the out
			// parameter. The out parameter is read only after ThrowIfError has returned.
			_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_Construct_( out _OutResult_ );
			_InResult_.ThrowIfError();
			_interopHandle = new InteropHandle( _OutResult_ );
		}

		/// <summary>
		/// Works like the default constructor but passes minimumCapacity to native as a 64-bit
		/// value. Capacity can be read afterwards to see the value the native side reports.
		/// </summary>
		public AcqCustomPropertyCollection(long minimumCapacity)
		{
			InstanceData _OutResult_, _InResult_;
			// The capacity is passed through unchecked. Whether a zero or negative value is
			// rejected is decided by the native call, and a rejection shows up as an exception
			// from ThrowIfError.
			_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_Construct_0_int64_t( minimumCapacity, out _OutResult_ );
			_InResult_.ThrowIfError();
			_interopHandle = new InteropHandle( _OutResult_ );
		}

		/// <summary>
		/// Wraps an existing native instance without making a native call and without checking the
		/// handle. If the handle is null, the resulting wrapper's native-backed members throw
		/// ObjectDisposedException.
		/// </summary>
		internal AcqCustomPropertyCollection(InteropHandle handle)
		{
			_interopHandle = handle;
		}

		/// <summary>
		/// Each event accessor checks the handle and then passes the handle, a slot number and the
		/// managed delegate to EventManager. The second type argument of Subscribe names the
		/// InteropSupport handler class that bridges the native callback. Changed uses slot 0. In
		/// every accessor pair here, the remove accessor passes the same slot as its add accessor.
		/// </summary>
		public override event EventHandler<ChangedEventArgs> Changed
		{
			add
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Subscribe<ChangedEventArgs, AcqCustomPropertyCollection.InteropSupport.ChangedEvent>( Handle, 0, value );
			}
			remove
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Unsubscribe<ChangedEventArgs>( Handle, 0, value );
			}
		}

		/// <summary>
		/// Clearing and Cleared take plain EventArgs because their native callbacks carry only the
		/// sender. Their handler classes raise the events with EventArgs.Empty.
		/// </summary>
		public override event EventHandler<EventArgs> Clearing
		{
			add
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Subscribe<EventArgs, AcqCustomPropertyCollection.InteropSupport.ClearingEvent>( Handle, 1, value );
			}
			remove
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Unsubscribe<EventArgs>( Handle, 1, value );
			}
		}

		public override event EventHandler<EventArgs> Cleared
		{
			add
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				// Cleared uses slot 2, and Clearing above uses slot 1. Each of the eleven events
				// has its own number from 0 to 10, so no two events share a slot.
				EventManager.Subscribe<EventArgs, AcqCustomPropertyCollection.InteropSupport.ClearedEvent>( Handle, 2, value );
			}
			remove
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Unsubscribe<EventArgs>( Handle, 2, value );
			}
		}

		/// <summary>
		/// InsertingItem and InsertedItem use the same argument type and the same callback shape,
		/// an index plus an item. They still have separate slots, 3 and 4, separate handler classes
		/// and separate native subscribe entry points.
		/// </summary>
		public override event EventHandler<CollectionInsertEventArgs<AcqCustomProperty>> InsertingItem
		{
			add
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Subscribe<CollectionInsertEventArgs<AcqCustomProperty>, AcqCustomPropertyCollection.InteropSupport.InsertingItemEvent>( Handle, 3, value );
			}
			remove
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Unsubscribe<CollectionInsertEventArgs<AcqCustomProperty>>( Handle, 3, value );
			}
		}

		public override event EventHandler<CollectionInsertEventArgs<AcqCustomProperty>> InsertedItem
		{
			add
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Subscribe<CollectionInsertEventArgs<AcqCustomProperty>, AcqCustomPropertyCollection.InteropSupport.InsertedItemEvent>( Handle, 4, value );
			}
			remove
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Unsubscribe<CollectionInsertEventArgs<AcqCustomProperty>>( Handle, 4, value );
			}
		}

		/// <summary>
		/// The move events carry two integer indexes and no item, so their handlers convert nothing
		/// from native instance data apart from the sender.
		/// </summary>
		public override event EventHandler<CollectionMoveEventArgs> MovingItem
		{
			add
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Subscribe<CollectionMoveEventArgs, AcqCustomPropertyCollection.InteropSupport.MovingItemEvent>( Handle, 5, value );
			}
			remove
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Unsubscribe<CollectionMoveEventArgs>( Handle, 5, value );
			}
		}

		public override event EventHandler<CollectionMoveEventArgs> MovedItem
		{
			add
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Subscribe<CollectionMoveEventArgs, AcqCustomPropertyCollection.InteropSupport.MovedItemEvent>( Handle, 6, value );
			}
			remove
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Unsubscribe<CollectionMoveEventArgs>( Handle, 6, value );
			}
		}

		/// <summary>
		/// The remove events carry an index and the affected item. Slots 7 and 8 keep the before
		/// and after notifications apart.
		/// </summary>
		public override event EventHandler<CollectionRemoveEventArgs<AcqCustomProperty>> RemovingItem
		{
			add
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Subscribe<CollectionRemoveEventArgs<AcqCustomProperty>, AcqCustomPropertyCollection.InteropSupport.RemovingItemEvent>( Handle, 7, value );
			}
			remove
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Unsubscribe<CollectionRemoveEventArgs<AcqCustomProperty>>( Handle, 7, value );
			}
		}

		public override event EventHandler<CollectionRemoveEventArgs<AcqCustomProperty>> RemovedItem
		{
			add
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Subscribe<CollectionRemoveEventArgs<AcqCustomProperty>, AcqCustomPropertyCollection.InteropSupport.RemovedItemEvent>( Handle, 8, value );
			}
			remove
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Unsubscribe<CollectionRemoveEventArgs<AcqCustomProperty>>( Handle, 8, value );
			}
		}

		/// <summary>
		/// The replace events carry an index and two items. The handler passes both items to
		/// CollectionReplaceEventArgs in the order the native callback delivers them.
		/// </summary>
		public override event EventHandler<CollectionReplaceEventArgs<AcqCustomProperty>> ReplacingItem
		{
			add
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Subscribe<CollectionReplaceEventArgs<AcqCustomProperty>, AcqCustomPropertyCollection.InteropSupport.ReplacingItemEvent>( Handle, 9, value );
			}
			remove
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Unsubscribe<CollectionReplaceEventArgs<AcqCustomProperty>>( Handle, 9, value );
			}
		}

		public override event EventHandler<CollectionReplaceEventArgs<AcqCustomProperty>> ReplacedItem
		{
			add
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Subscribe<CollectionReplaceEventArgs<AcqCustomProperty>, AcqCustomPropertyCollection.InteropSupport.ReplacedItemEvent>( Handle, 10, value );
			}
			remove
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				EventManager.Unsubscribe<CollectionReplaceEventArgs<AcqCustomProperty>>( Handle, 10, value );
			}
		}

		/// <summary>
		/// Each read is a separate native call, so a loop that tests Count on every pass crosses
		/// the native boundary every time. GetEnumerator reads it once into a local.
		/// </summary>
		public override int Count
		{
			get
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				InstanceData _InResult_;
				int _OutResult_;
				_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_Get_Count( Conversion.ToHandle(this), out _OutResult_ );
				_InResult_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// The value comes from native. The mutators below do not consult this property; whether a
		/// read-only collection accepts a change is decided by the native call each mutator makes.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				InstanceData _InResult_;
				bool _OutResult_;
				// Passes a pointer to the native instance, obtained from Conversion.ToHandle,
				// rather than the wrapper itself. The bool is marshalled as one byte, as declared
				// in InteropSupport.
				_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_Get_IsReadOnly( Conversion.ToHandle(this), out _OutResult_ );
				_InResult_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// Reported as a 64-bit value, which matches the long taken by the capacity constructor and
		/// by Reserve. Count and all indexes are 32-bit ints.
		/// </summary>
		public override long Capacity
		{
			get
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				InstanceData _InResult_;
				long _OutResult_;
				_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_Get_Capacity( Conversion.ToHandle(this), out _OutResult_ );
				_InResult_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// Read straight from native as an int and returned unchanged. No managed copy of this
		/// state is kept.
		/// </summary>
		public override int ChangedEventSuspended
		{
			get
			{
				if ( _interopHandle == null )
					throw new ObjectDisposedException(nameof(Handle));
				InstanceData _InResult_;
				int _OutResult_;
				_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_Get_ChangedEventSuspended( Conversion.ToHandle(this), out _OutResult_ );
				_InResult_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// Fetches the item at the given index from native and converts the returned instance data
		/// to a managed AcqCustomProperty. The index range is not checked here, so an out-of-range
		/// index is reported only through the native status. The indexer, CopyTo and the enumerator
		/// all route through this method.
		/// </summary>
		public override AcqCustomProperty GetItem(int index)
		{
			if ( _interopHandle == null )
				throw new ObjectDisposedException(nameof(Handle));
			InstanceData _OutResult_, _InResult_;
			_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_Item_0_int32_tconst_( Conversion.ToHandle(this), index, out _OutResult_ );
			_InResult_.ThrowIfError();
			return Conversion.GetObject<AcqCustomProperty>( _OutResult_ );
		}

		/// <summary>
		/// Passes the item's native handle. The item is not checked for null in managed code, so a
		/// null item is handled by Conversion.ToHandle and the native call.
		/// </summary>
		public override void Add(AcqCustomProperty value)
		{
			if ( _interopHandle == null )
				throw new ObjectDisposedException(nameof(Handle));
			InstanceData _InResult_;
			_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_Add_0_const_std_shared_ptr_MivaNix_Acquisition_AcqCustomProperty__ref_( Conversion.ToHandle(this), Conversion.ToHandle(value) );
			_InResult_.ThrowIfError();
		}

		/// <summary>
		/// Removes all items with a single native call rather than calling RemoveAt in a loop.
		/// </summary>
		public override void Clear()
		{
			if ( _interopHandle == null )
				throw new ObjectDisposedException(nameof(Handle));
			InstanceData _InResult_;
			_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_Clear_( Conversion.ToHandle(this) );
			_InResult_.ThrowIfError();
		}

		/// <summary>
		/// Matching is done on the native side using the item's handle. The result follows native
		/// comparison rules, and the managed Equals of AcqCustomProperty is never called.
		/// </summary>
		public override bool Contains(AcqCustomProperty item)
		{
			if ( _interopHandle == null )
				throw new ObjectDisposedException(nameof(Handle));
			InstanceData _InResult_;
			bool _OutResult_;
			_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_Contains_0_const_std_shared_ptr_MivaNix_Acquisition_AcqCustomProperty__ref_const_( Conversion.ToHandle(this), Conversion.ToHandle(item), out _OutResult_ );
			_InResult_.ThrowIfError();
			return _OutResult_;
		}

		/// <summary>
		/// Matching happens on the native side in the same way as Contains. The returned int is
		/// passed through as it is.
		/// </summary>
		public override int IndexOf(AcqCustomProperty item)
		{
			if ( _interopHandle == null )
				throw new ObjectDisposedException(nameof(Handle));
			InstanceData _InResult_;
			int _OutResult_;
			_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Acquisition_AcqCustomProperty__ref_const_( Conversion.ToHandle(this), Conversion.ToHandle(item), out _OutResult_ );
			_InResult_.ThrowIfError();
			return _OutResult_;
		}

		/// <summary>
		/// Both the index and the item handle go to native unchecked. Range errors therefore arrive
		/// as an exception from ThrowIfError.
		/// </summary>
		public override void Insert(int index, AcqCustomProperty value)
		{
			if ( _interopHandle == null )
				throw new ObjectDisposedException(nameof(Handle));
			InstanceData _InResult_;
			_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Acquisition_AcqCustomProperty__ref_( Conversion.ToHandle(this), index, Conversion.ToHandle(value) );
			_InResult_.ThrowIfError();
		}

		/// <summary>
		/// Replaces the item at the given index. The indexer's setter calls this method.
		/// </summary>
		public override void setItem(int index, AcqCustomProperty value)
		{
			if ( _interopHandle == null )
				throw new ObjectDisposedException(nameof(Handle));
			InstanceData _InResult_;
			_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Acquisition_AcqCustomProperty__ref_( Conversion.ToHandle(this), index, Conversion.ToHandle(value) );
			_InResult_.ThrowIfError();
		}

		/// <summary>
		/// Both indexes are passed to native unchanged, with no range check and no early return
		/// when they are equal.
		/// </summary>
		public override void Move(int fromIndex, int toIndex)
		{
			if ( _interopHandle == null )
				throw new ObjectDisposedException(nameof(Handle));
			InstanceData _InResult_;
			_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_Move_0_int32_t_1_int32_t( Conversion.ToHandle(this), fromIndex, toIndex );
			_InResult_.ThrowIfError();
		}

		/// <summary>
		/// The bool result is read from native as one byte. Any exception from ThrowIfError is
		/// raised before that result is returned.
		/// </summary>
		public override bool Remove(AcqCustomProperty value)
		{
			if ( _interopHandle == null )
				throw new ObjectDisposedException(nameof(Handle));
			InstanceData _InResult_;
			bool _OutResult_;
			_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_Remove_0_const_std_shared_ptr_MivaNix_Acquisition_AcqCustomProperty__ref_( Conversion.ToHandle(this), Conversion.ToHandle(value), out _OutResult_ );
			_InResult_.ThrowIfError();
			return _OutResult_;
		}

		/// <summary>
		/// The index goes to native unchecked.
		/// </summary>
		public override void RemoveAt(int index)
		{
			if ( _interopHandle == null )
				throw new ObjectDisposedException(nameof(Handle));
			InstanceData _InResult_;
			_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_RemoveAt_0_int32_t( Conversion.ToHandle(this), index );
			_InResult_.ThrowIfError();
		}

		/// <summary>
		/// Forwards its long argument to native as a 64-bit value, the same width as Capacity.
		/// </summary>
		public override void Reserve(long index)
		{
			if ( _interopHandle == null )
				throw new ObjectDisposedException(nameof(Handle));
			InstanceData _InResult_;
			_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_Reserve_0_int64_t( Conversion.ToHandle(this), index );
			_InResult_.ThrowIfError();
		}

		/// <summary>
		/// Only forwards to native. No managed state changes here, so the suspension state lives in
		/// the native instance.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if ( _interopHandle == null )
				throw new ObjectDisposedException(nameof(Handle));
			InstanceData _InResult_;
			_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_ResumeAndRaiseChangedEvent_( Conversion.ToHandle(this) );
			_InResult_.ThrowIfError();
		}

		/// <summary>
		/// Only forwards to native, like ResumeAndRaiseChangedEvent.
		/// </summary>
		public override void SuspendChangedEvent()
		{
			if ( _interopHandle == null )
				throw new ObjectDisposedException(nameof(Handle));
			InstanceData _InResult_;
			_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_SuspendChangedEvent_( Conversion.ToHandle(this) );
			_InResult_.ThrowIfError();
		}

		/// <summary>
		/// Converts the returned instance data to a managed TypeMeta through Conversion.GetObject,
		/// the same way GetItem converts items.
		/// </summary>
		public override MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if ( _interopHandle == null )
				throw new ObjectDisposedException(nameof(Handle));
			InstanceData _OutResult_, _InResult_;
			_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_GetTypeMeta_const_( Conversion.ToHandle(this), out _OutResult_ );
			_InResult_.ThrowIfError();
			return Conversion.GetObject<MivaNix.Meta.TypeMeta>( _OutResult_ );
		}

		/// <summary>
		/// Unlike Object.ToString, this throws ObjectDisposedException when the handle is null, and
		/// native errors surface as exceptions. A debugger or logger that calls it on an unusable
		/// wrapper will see that exception.
		/// </summary>
		public override string ToString()
		{
			if ( _interopHandle == null )
				throw new ObjectDisposedException(nameof(Handle));
			InstanceData _InResult_;
			IntPtr _OutResult_;
			_InResult_ = InteropSupport.MivaNix_Acquisition_AcqCustomPropertyCollection_ToString_( Conversion.ToHandle(this), out _OutResult_ );
			_InResult_.ThrowIfError();
			// The text is built from the pointer returned by native, using Conversion.GetString.
			return Conversion.GetString( _OutResult_ );
		}

		/// <summary>
		/// The hash is derived only from the native address, so two wrappers over the same native
		/// instance produce the same hash. The handle is checked first, and if it is null the
		/// method throws instead of returning a hash.
		/// </summary>
		public override int GetHashCode()
		{
			if ( Handle == null )
				throw new ObjectDisposedException(nameof(Handle));
			return Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Two wrappers are equal when both are of this type and their handles have the same native
		/// address. The hash comparison runs first, so a null handle on either side throws
		/// ObjectDisposedException instead of returning false. A null or non-collection obj returns
		/// false without touching any handle.
		/// </summary>
		public override bool Equals(object obj)
		{
			if ( !(obj is AcqCustomPropertyCollection other) )
				return false;
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		/// <summary>
		/// The null case on the left is handled here so that Equals is never called on a null
		/// reference. A null on the right reaches Equals, which returns false for it. For example,
		/// null == null is true and x == null is false.
		/// </summary>
		public static bool operator ==(AcqCustomPropertyCollection a, AcqCustomPropertyCollection b)
		{
			if ( (object)a == null )
				return (object)b == null;
			return a.Equals(b);
		}

		/// <summary>
		/// Negates ==, so the null rules and address comparison above apply unchanged.
		/// </summary>
		public static bool operator !=(AcqCustomPropertyCollection a, AcqCustomPropertyCollection b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Follows the ICollection CopyTo checks in managed code before any item is fetched, so a
		/// bad argument throws before the array is touched.
		/// </summary>
		public override void CopyTo(AcqCustomProperty[] array, int arrayIndex)
		{
			if ( array == null)
				throw new System.ArgumentNullException(nameof(array));
			if ( arrayIndex < 0 || arrayIndex > array.Length )
				throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
			// Example: with an array of length 5 and arrayIndex 2, three slots remain. A Count of
			// 3 fits and fills indexes 2, 3 and 4, while a Count of 4 throws. An arrayIndex equal
			// to array.Length is accepted only when Count is 0.
			if ( (array.Length - arrayIndex) < Count )
				throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));

			// Count is read again and each item is fetched with its own GetItem call. No lock is
			// taken, so the copy reflects the collection as it is read item by item.
			int n = Count;
			for (int i = 0; i < n; ++i)
				array[arrayIndex + i] = GetItem(i);
		}

		/// <summary>
		/// The iterator body runs lazily, so Count is read at the first MoveNext, not when
		/// GetEnumerator is called. After that, each item is fetched by index with its own native
		/// call, and no snapshot of the items is taken.
		/// </summary>
		public override IEnumerator<AcqCustomProperty> GetEnumerator()
		{
			int _count = Count;
			for ( int _index = 0; _index < _count; ++_index )
			{
				yield return GetItem( _index );
			}
		}

		/// <summary>
		/// Both accessors forward to the native-backed methods, so indexing costs one native call
		/// per access.
		/// </summary>
		public override AcqCustomProperty this[int index]
		{
			get
			{
				return GetItem(index);
			}
			set
			{
				setItem(index, value);
			}
		}

		/// <summary>
		/// Adds items one at a time, in enumeration order, with a separate native Add for each. If
		/// one Add throws, the items added before it stay in the collection. A null items argument
		/// throws before anything is added.
		/// </summary>
		public void AddRange(IEnumerable<AcqCustomProperty> items)
		{
			if ( items == null)
				throw new System.ArgumentNullException(nameof(items));
			
			foreach ( var item in items )
				Add(item);
		}

		/// <summary>
		/// Type proxy used by the debugger. It is constructed with the collection being inspected.
		/// </summary>
		internal class DebugView
		{
			IEnumerable<AcqCustomProperty> _target;
			
			public DebugView(IEnumerable<AcqCustomProperty> t)
			{
				_target = t;
			}

			/// <summary>
			/// RootHidden makes the debugger show the items directly under the collection instead
			/// of under an Items node.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
			public AcqCustomProperty[] Items
			{
				get
				{
					// ToArray enumerates through GetEnumerator. A null target produces an empty
					// array instead of an exception.
					if (_target != null)
						return _target.ToArray();
					return System.Array.Empty<AcqCustomProperty>();
				}
			}
		}

		/// <summary>
		/// Holds the P/Invoke declarations, the callback delegate types and the event bridge
		/// classes. ExcludeFromCodeCoverage keeps this code out of coverage results. Every entry
		/// point returns an InstanceData status, and results come back through out parameters.
		/// </summary>
		[ExcludeFromCodeCoverage]
		private class InteropSupport
		{
			/// <summary>
			/// Signatures of the callbacks the native side invokes for each event. The sender comes
			/// first, followed by the event's data, and these match the argument lists that the
			/// handler classes below convert.
			/// </summary>
			public delegate void AcqCustomPropertyCollectionChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
			public delegate void AcqCustomPropertyCollectionClearingEventCallback(InstanceData sender);
			public delegate void AcqCustomPropertyCollectionClearedEventCallback(InstanceData sender);
			public delegate void AcqCustomPropertyCollectionInsertingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
			public delegate void AcqCustomPropertyCollectionInsertedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
			public delegate void AcqCustomPropertyCollectionMovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);
			public delegate void AcqCustomPropertyCollectionMovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);
			public delegate void AcqCustomPropertyCollectionRemovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
			public delegate void AcqCustomPropertyCollectionRemovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
			public delegate void AcqCustomPropertyCollectionReplacingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);
			public delegate void AcqCustomPropertyCollectionReplacedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);

			/// <summary>
			/// No calling convention or character set is given, so the DllImport defaults apply to
			/// every entry point here.
			/// </summary>
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_Construct_(out InstanceData _OutResult_);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_Construct_0_int64_t(long minimumCapacity, out InstanceData _OutResult_);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_Get_Count(IntPtr instance, out int _OutResult_);

			/// <summary>
			/// A bool is marshalled by default as a 4-byte Win32 BOOL. I1 declares it as a single
			/// byte instead, which keeps the out value matched to a one-byte native bool.
			/// </summary>
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_Get_IsReadOnly(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_Get_Capacity(IntPtr instance, out long _OutResult_);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

			/// <summary>
			/// The item comes back as InstanceData, which the managed side converts with
			/// Conversion.GetObject.
			/// </summary>
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_Item_0_int32_tconst_(IntPtr instance, int index, out InstanceData _OutResult_);

			/// <summary>
			/// Items cross the boundary as raw pointers produced by Conversion.ToHandle.
			/// </summary>
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_Add_0_const_std_shared_ptr_MivaNix_Acquisition_AcqCustomProperty__ref_(IntPtr instance, IntPtr value);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_Clear_(IntPtr instance);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_Contains_0_const_std_shared_ptr_MivaNix_Acquisition_AcqCustomProperty__ref_const_(IntPtr instance, IntPtr item, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Acquisition_AcqCustomProperty__ref_const_(IntPtr instance, IntPtr item, out int _OutResult_);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Acquisition_AcqCustomProperty__ref_(IntPtr instance, int index, IntPtr value);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Acquisition_AcqCustomProperty__ref_(IntPtr instance, int index, IntPtr value);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_Move_0_int32_t_1_int32_t(IntPtr instance, int fromIndex, int toIndex);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_Remove_0_const_std_shared_ptr_MivaNix_Acquisition_AcqCustomProperty__ref_(IntPtr instance, IntPtr value, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_RemoveAt_0_int32_t(IntPtr instance, int index);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_Reserve_0_int64_t(IntPtr instance, long index);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_ResumeAndRaiseChangedEvent_(IntPtr instance);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_SuspendChangedEvent_(IntPtr instance);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

			/// <summary>
			/// The string arrives as a raw pointer, and Conversion.GetString turns it into a
			/// managed string.
			/// </summary>
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_ToString_(IntPtr instance, out IntPtr _OutResult_);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_Member_Get_SfItem(out long _OutResult_);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_Member_Get_SfCount(out long _OutResult_);

			/// <summary>
			/// Registration takes the native instance, the subscriber id given to the handler's
			/// Subscribe override, the callback delegate, and the release function pointer passed
			/// through unchanged. The matching Unsubscribe takes only the instance and the same id.
			/// </summary>
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, AcqCustomPropertyCollectionChangedEventCallback callback, IntPtr releaseGCHandle);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_ClearingEvent_Subscribe(IntPtr instance, long subscriberId, AcqCustomPropertyCollectionClearingEventCallback callback, IntPtr releaseGCHandle);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_ClearingEvent_Unsubscribe(IntPtr instance, long subscriberId);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_ClearedEvent_Subscribe(IntPtr instance, long subscriberId, AcqCustomPropertyCollectionClearedEventCallback callback, IntPtr releaseGCHandle);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_ClearedEvent_Unsubscribe(IntPtr instance, long subscriberId);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_InsertingItemEvent_Subscribe(IntPtr instance, long subscriberId, AcqCustomPropertyCollectionInsertingItemEventCallback callback, IntPtr releaseGCHandle);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_InsertingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_InsertedItemEvent_Subscribe(IntPtr instance, long subscriberId, AcqCustomPropertyCollectionInsertedItemEventCallback callback, IntPtr releaseGCHandle);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_InsertedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_MovingItemEvent_Subscribe(IntPtr instance, long subscriberId, AcqCustomPropertyCollectionMovingItemEventCallback callback, IntPtr releaseGCHandle);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_MovingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_MovedItemEvent_Subscribe(IntPtr instance, long subscriberId, AcqCustomPropertyCollectionMovedItemEventCallback callback, IntPtr releaseGCHandle);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_MovedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_RemovingItemEvent_Subscribe(IntPtr instance, long subscriberId, AcqCustomPropertyCollectionRemovingItemEventCallback callback, IntPtr releaseGCHandle);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_RemovingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_RemovedItemEvent_Subscribe(IntPtr instance, long subscriberId, AcqCustomPropertyCollectionRemovedItemEventCallback callback, IntPtr releaseGCHandle);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_RemovedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_ReplacingItemEvent_Subscribe(IntPtr instance, long subscriberId, AcqCustomPropertyCollectionReplacingItemEventCallback callback, IntPtr releaseGCHandle);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_ReplacingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_ReplacedItemEvent_Subscribe(IntPtr instance, long subscriberId, AcqCustomPropertyCollectionReplacedItemEventCallback callback, IntPtr releaseGCHandle);
			
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			public static extern InstanceData MivaNix_Acquisition_AcqCustomPropertyCollection_ReplacedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
			
			/// <summary>
			/// Bridges native Changed callbacks to managed subscribers. The stored lambda converts
			/// the native sender and argument to managed objects and passes them to the base class
			/// Raise.
			/// </summary>
			public class ChangedEvent : InteropEventHandler<ChangedEventArgs>		
			{
				/// <summary>
				/// The delegate is kept in a field so it stays reachable for as long as this
				/// handler object does. The runtime does not keep a delegate alive just because
				/// native code holds a function pointer to it.
				/// </summary>
				AcqCustomPropertyCollectionChangedEventCallback callback;

				public ChangedEvent()
				{
					callback = (InstanceData sender, InstanceData arg0) => {
						// The sender is converted as a plain object. The argument is converted to
						// ChangedEventArgs through Conversion.GetObject.
						Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
					};
				}

				/// <summary>
				/// Passes the stored delegate, not a new lambda, so the pointer given to native
				/// refers to the delegate that the field keeps alive.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					_InResult_.ThrowIfError();
				}

				/// <summary>
				/// Only the owner and the subscriber id are needed here, because native identifies
				/// the registration by that id.
				/// </summary>
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
					_InResult_.ThrowIfError();
				}
			}
		
			/// <summary>
			/// Bridges Clearing callbacks. The native callback carries only the sender, so every
			/// raise uses EventArgs.Empty.
			/// </summary>
			public class ClearingEvent : InteropEventHandler<EventArgs>		
			{
				AcqCustomPropertyCollectionClearingEventCallback callback;

				public ClearingEvent()
				{
					callback = (InstanceData sender) => {
						Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
					};
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					_InResult_.ThrowIfError();
				}

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId);
					_InResult_.ThrowIfError();
				}
			}
		
			/// <summary>
			/// Works the same way as ClearingEvent but is registered through the Cleared entry
			/// points.
			/// </summary>
			public class ClearedEvent : InteropEventHandler<EventArgs>		
			{
				AcqCustomPropertyCollectionClearedEventCallback callback;

				public ClearedEvent()
				{
					callback = (InstanceData sender) => {
						Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
					};
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					_InResult_.ThrowIfError();
				}

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId);
					_InResult_.ThrowIfError();
				}
			}
		
			/// <summary>
			/// Each callback builds a fresh CollectionInsertEventArgs from the native index and the
			/// converted item.
			/// </summary>
			public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<AcqCustomProperty>>		
			{
				AcqCustomPropertyCollectionInsertingItemEventCallback callback;

				public InsertingItemEvent()
				{
					callback = (InstanceData sender, int arg0, InstanceData arg1) => {
						Raise(Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<AcqCustomProperty>(arg0, Conversion.GetObject<AcqCustomProperty>(arg1)));
					};
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					_InResult_.ThrowIfError();
				}

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId);
					_InResult_.ThrowIfError();
				}
			}
		
			/// <summary>
			/// Works the same way as InsertingItemEvent but is registered through the InsertedItem
			/// entry points.
			/// </summary>
			public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<AcqCustomProperty>>		
			{
				AcqCustomPropertyCollectionInsertedItemEventCallback callback;

				public InsertedItemEvent()
				{
					callback = (InstanceData sender, int arg0, InstanceData arg1) => {
						Raise(Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<AcqCustomProperty>(arg0, Conversion.GetObject<AcqCustomProperty>(arg1)));
					};
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					_InResult_.ThrowIfError();
				}

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId);
					_InResult_.ThrowIfError();
				}
			}
		
			/// <summary>
			/// The two indexes are plain ints and go into CollectionMoveEventArgs without
			/// conversion.
			/// </summary>
			public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs>		
			{
				AcqCustomPropertyCollectionMovingItemEventCallback callback;

				public MovingItemEvent()
				{
					callback = (InstanceData sender, int arg0, int arg1) => {
						Raise(Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1));
					};
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					_InResult_.ThrowIfError();
				}

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId);
					_InResult_.ThrowIfError();
				}
			}
		
			/// <summary>
			/// Works the same way as MovingItemEvent but uses the MovedItem entry points.
			/// </summary>
			public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs>		
			{
				AcqCustomPropertyCollectionMovedItemEventCallback callback;

				public MovedItemEvent()
				{
					callback = (InstanceData sender, int arg0, int arg1) => {
						Raise(Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1));
					};
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					_InResult_.ThrowIfError();
				}

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId);
					_InResult_.ThrowIfError();
				}
			}
		
			/// <summary>
			/// Each callback wraps the native index and the converted item in a new
			/// CollectionRemoveEventArgs.
			/// </summary>
			public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<AcqCustomProperty>>		
			{
				AcqCustomPropertyCollectionRemovingItemEventCallback callback;

				public RemovingItemEvent()
				{
					callback = (InstanceData sender, int arg0, InstanceData arg1) => {
						Raise(Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<AcqCustomProperty>(arg0, Conversion.GetObject<AcqCustomProperty>(arg1)));
					};
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					_InResult_.ThrowIfError();
				}

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId);
					_InResult_.ThrowIfError();
				}
			}
		
			/// <summary>
			/// Works the same way as RemovingItemEvent but uses the RemovedItem entry points.
			/// </summary>
			public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<AcqCustomProperty>>		
			{
				AcqCustomPropertyCollectionRemovedItemEventCallback callback;

				public RemovedItemEvent()
				{
					callback = (InstanceData sender, int arg0, InstanceData arg1) => {
						Raise(Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<AcqCustomProperty>(arg0, Conversion.GetObject<AcqCustomProperty>(arg1)));
					};
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					_InResult_.ThrowIfError();
				}

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId);
					_InResult_.ThrowIfError();
				}
			}
		
			/// <summary>
			/// Each of the two item arguments is converted separately, so both arrive as managed
			/// AcqCustomProperty objects in native argument order.
			/// </summary>
			public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<AcqCustomProperty>>		
			{
				AcqCustomPropertyCollectionReplacingItemEventCallback callback;

				public ReplacingItemEvent()
				{
					callback = (InstanceData sender, int arg0, InstanceData arg1, InstanceData arg2) => {
						Raise(Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<AcqCustomProperty>(arg0, Conversion.GetObject<AcqCustomProperty>(arg1), Conversion.GetObject<AcqCustomProperty>(arg2)));
					};
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					_InResult_.ThrowIfError();
				}

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId);
					_InResult_.ThrowIfError();
				}
			}
		
			/// <summary>
			/// Works the same way as ReplacingItemEvent but uses the ReplacedItem entry points.
			/// </summary>
			public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<AcqCustomProperty>>		
			{
				AcqCustomPropertyCollectionReplacedItemEventCallback callback;

				public ReplacedItemEvent()
				{
					callback = (InstanceData sender, int arg0, InstanceData arg1, InstanceData arg2) => {
						Raise(Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<AcqCustomProperty>(arg0, Conversion.GetObject<AcqCustomProperty>(arg1), Conversion.GetObject<AcqCustomProperty>(arg2)));
					};
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					_InResult_.ThrowIfError();
				}

				/// <summary>
				/// A failed unsubscription raises an exception through ThrowIfError, just as a
				/// failed subscription does.
				/// </summary>
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InstanceData _InResult_ = MivaNix_Acquisition_AcqCustomPropertyCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId);
					_InResult_.ThrowIfError();
				}
			}
		}
	}
}
