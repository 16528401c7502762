/*
 * Presents a collection of FakePropertyMeta items whose storage lives in native code, exposing it
 * through the managed collection, list and event members of its base class. The class holds one
 * handle. Nearly every member first checks that the handle is present, then calls an exported
 * native function with it. ThrowIfError turns the returned status into an exception, and the out
 * values are converted to managed types. Events go through EventManager, using a fixed number per
 * event and nested handler classes that receive native callbacks and raise the managed event.
 * Enumeration, CopyTo, AddRange and the debugger view are built on Count, GetItem and Add, so each
 * element costs its own native call.
 */
using Rbbt = Cognex.Rbbt;
#pragma warning disable 109, 114, 219, 429, 168, 162
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;

namespace MivaNix.Meta
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// Every override here forwards to native code. The wrapper keeps no items, cache or counters
    /// of its own, so two wrappers over the same native object always see the same contents.
    /// </summary>
    public sealed class FakePropertyMetaCollection : Meta.Implementation.CollectionOfFakePropertyMetaPtr, IObject
    {
        /// <summary>
        /// This is the class's only instance state. A null value is treated as disposed: members
        /// that check it throw ObjectDisposedException instead of passing a null pointer to native
        /// code.
        /// </summary>
        private InteropHandle _interopHandle;

        #region Construction
        /// <summary>
        /// Default constructor.
        /// </summary>
        public FakePropertyMetaCollection()
        {
            // The same native call fills both variables: the return value carries the call status
            // and the out parameter carries the new native object.
            InstanceData _Result;
            InstanceData _Result_;
            // Native failures arrive as a status value rather than as a managed exception.
            // ThrowIfError must therefore run before the handle is built, so a failed construction
            // throws and never yields a usable wrapper.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_Construct_(out _Result);
            _Result_.ThrowIfError();
            // From this point the instance counts as live. Every checked member depends on this
            // field being non-null.
            _interopHandle = new InteropHandle(_Result);
        }

        /// <summary>
        /// Constructs a new CollectionOfFakePropertyMetaPtr initializing its capacity with the specified minimum value.
        /// </summary>
        /// <param name="minimumCapacity">The minimum capacity of the new CollectionOfFakePropertyMetaPtr</param>
        public FakePropertyMetaCollection(long minimumCapacity)
        {
            InstanceData _Result;
            InstanceData _Result_;
            // The wrapper forwards minimumCapacity without a range check of its own, so any
            // rejection of the value can only come back through the status checked on the next
            // line.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_Construct_0_int64_t(minimumCapacity, out _Result);
            _Result_.ThrowIfError();
            _interopHandle = new InteropHandle(_Result);
        }

        /// <summary>
        /// Wraps a native object that already exists, without making any native call. The handle is
        /// stored as given, so a null handle produces a wrapper on which every checked member
        /// throws ObjectDisposedException.
        /// </summary>
        internal FakePropertyMetaCollection(InteropHandle handle)
        {
            this._interopHandle = handle;
        }
        #endregion // Construction

        #region Properties
        /// <summary>
        /// Returns a low-level handle to access the underlying .NET-wrapped unmanaged resource data.
        /// See <see href="FakePropertyMetaCollection_Handle.html">FakePropertyMetaCollection</see>  for more information.
        /// </summary>
        public override Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                // Returns the field directly without the disposal check used elsewhere, so a
                // disposed wrapper yields null here instead of throwing. GetHashCode and Equals
                // read the address through this property.
                return this._interopHandle;
            }
        }

        /// <summary>
        /// <para xml:lang="en">
        /// Occurs after the collection has changed (any change).
        /// </para>
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
          add
          {
            // Both accessors check the handle first, so subscribing or unsubscribing on a disposed
            // wrapper fails in managed code before EventManager or native code is reached.
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            // The number 0 identifies this event, and the same number is passed on removal.
            // ChangedEvent names the nested handler type that turns the native callback into a
            // managed Raise.
            EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
          }
          remove
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            // Removal passes the same handle and event number as the add accessor did, so the two
            // calls refer to the same subscription target.
            EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
          }
        }

        /// <summary>
        /// <para xml:lang="en">
        /// Occurs just before the collection is cleared.
        /// </para>
        /// </summary>
        public override event EventHandler<EventArgs> Clearing
        {
          add
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            // Uses event number 1 with the ClearingEvent handler. Each event in this class uses
            // its own constant, 0 through 10, in both its add and its remove accessor, and the two
            // must stay equal.
            EventManager.Subscribe<EventArgs, InteropSupport.ClearingEvent>(Handle, 1L, value);
          }
          remove
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            // Uses event number 1 again, matching the add accessor above.
            EventManager.Unsubscribe<EventArgs>(Handle, 1L, value);
          }
        }

        /// <summary>
        /// <para xml:lang="en">
        /// Occurs after the collection is cleared.
        /// </para>
        /// </summary>
        public override event EventHandler<EventArgs> Cleared
        {
          add
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            // Uses event number 2 with the ClearedEvent handler. Like Clearing, its native
            // callback carries only the sender.
            EventManager.Subscribe<EventArgs, InteropSupport.ClearedEvent>(Handle, 2L, value);
          }
          remove
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            EventManager.Unsubscribe<EventArgs>(Handle, 2L, value);
          }
        }

        /// <summary>
        /// <para xml:lang="en">
        /// Occurs just before an item is inserted into the collection.
        /// </para>
        /// </summary>
        public override event EventHandler<CollectionInsertEventArgs<FakePropertyMeta>> InsertingItem
        {
          add
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            // Uses event number 3. Subscribers receive an index and the item being inserted, both
            // built from the native callback's arguments.
            EventManager.Subscribe<CollectionInsertEventArgs<FakePropertyMeta>, InteropSupport.InsertingItemEvent>(Handle, 3L, value);
          }
          remove
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            EventManager.Unsubscribe<CollectionInsertEventArgs<FakePropertyMeta>>(Handle, 3L, value);
          }
        }

        /// <summary>
        /// <para xml:lang="en">
        /// Occurs after an item is inserted into the collection.
        /// </para>
        /// </summary>
        public override event EventHandler<CollectionInsertEventArgs<FakePropertyMeta>> InsertedItem
        {
          add
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            // Uses event number 4 with the InsertedItemEvent handler, which produces the same
            // argument shape as InsertingItem.
            EventManager.Subscribe<CollectionInsertEventArgs<FakePropertyMeta>, InteropSupport.InsertedItemEvent>(Handle, 4L, value);
          }
          remove
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            EventManager.Unsubscribe<CollectionInsertEventArgs<FakePropertyMeta>>(Handle, 4L, value);
          }
        }

        /// <summary>
        /// <para xml:lang="en">
        /// Occurs just before an item is moved within the collection.
        /// </para>
        /// </summary>
        public override event EventHandler<CollectionMoveEventArgs> MovingItem
        {
          add
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            // Uses event number 5. Move notifications carry two plain integers and no item
            // objects.
            EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5L, value);
          }
          remove
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 5L, value);
          }
        }

        /// <summary>
        /// <para xml:lang="en">
        /// Occurs after an item is moved within the collection.
        /// </para>
        /// </summary>
        public override event EventHandler<CollectionMoveEventArgs> MovedItem
        {
          add
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            // Uses event number 6 with the MovedItemEvent handler.
            EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6L, value);
          }
          remove
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 6L, value);
          }
        }

        /// <summary>
        /// <para xml:lang="en">
        /// Occurs just before an item is removed from the collection.
        /// </para>
        /// </summary>
        public override event EventHandler<CollectionRemoveEventArgs<FakePropertyMeta>> RemovingItem
        {
          add
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            // Uses event number 7. The arguments carry an index and the affected item, converted
            // from native instance data.
            EventManager.Subscribe<CollectionRemoveEventArgs<FakePropertyMeta>, InteropSupport.RemovingItemEvent>(Handle, 7L, value);
          }
          remove
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            EventManager.Unsubscribe<CollectionRemoveEventArgs<FakePropertyMeta>>(Handle, 7L, value);
          }
        }

        /// <summary>
        /// <para xml:lang="en">
        /// Occurs after an item is removed from the collection.
        /// </para>
        /// </summary>
        public override event EventHandler<CollectionRemoveEventArgs<FakePropertyMeta>> RemovedItem
        {
          add
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            // Uses event number 8 with the RemovedItemEvent handler.
            EventManager.Subscribe<CollectionRemoveEventArgs<FakePropertyMeta>, InteropSupport.RemovedItemEvent>(Handle, 8L, value);
          }
          remove
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            EventManager.Unsubscribe<CollectionRemoveEventArgs<FakePropertyMeta>>(Handle, 8L, value);
          }
        }

        /// <summary>
        /// <para xml:lang="en">
        /// Occurs just before an item within the collection is replaced.
        /// </para>
        /// </summary>
        public override event EventHandler<CollectionReplaceEventArgs<FakePropertyMeta>> ReplacingItem
        {
          add
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            // Uses event number 9. Replace notifications carry an index and two items, taken in
            // the order the native callback supplies them.
            EventManager.Subscribe<CollectionReplaceEventArgs<FakePropertyMeta>, InteropSupport.ReplacingItemEvent>(Handle, 9L, value);
          }
          remove
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            EventManager.Unsubscribe<CollectionReplaceEventArgs<FakePropertyMeta>>(Handle, 9L, value);
          }
        }

        /// <summary>
        /// <para xml:lang="en">
        /// Occurs after an item within the collection has been replaced.
        /// </para>
        /// </summary>
        public override event EventHandler<CollectionReplaceEventArgs<FakePropertyMeta>> ReplacedItem
        {
          add
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            // Uses event number 10, the highest number used in this class. A new event added here
            // would need its own unused number in both accessors.
            EventManager.Subscribe<CollectionReplaceEventArgs<FakePropertyMeta>, InteropSupport.ReplacedItemEvent>(Handle, 10L, value);
          }
          remove
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            EventManager.Unsubscribe<CollectionReplaceEventArgs<FakePropertyMeta>>(Handle, 10L, value);
          }
        }

        /// <summary>
        /// <para xml:lang="en">
        /// Specifies the number of elements the collection contains.
        /// </para>
        /// [get:] Returns the current value.
        /// </summary>
        public override int Count
        {
          get
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            Int32 _getValue;
            InstanceData _Result_;
            // Conversion.ToHandle(this) supplies the native pointer for this wrapper. The count is
            // read from native code on every access and never cached, so CopyTo and GetEnumerator
            // each make their own native read.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_Get_Count(Conversion.ToHandle(this), out _getValue);
            _Result_.ThrowIfError();
            return _getValue;
          }
        }

        /// <summary>
        /// <para xml:lang="en">
        /// Determines whether the collection is read-only.
        /// </para>
        /// [get:] Returns the current value.
        /// </summary>
        public override bool IsReadOnly
        {
          get
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            bool _getValue;
            InstanceData _Result_;
            // The flag comes back as a one-byte boolean, matching the MarshalAs setting on the
            // import.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_Get_IsReadOnly(Conversion.ToHandle(this), out _getValue);
            _Result_.ThrowIfError();
            return _getValue;
          }
        }

        /// <summary>
        /// <para xml:lang="en">
        /// Specifies the number of elements the collection can store.
        /// </para>
        /// [get:] Returns the current value.
        /// </summary>
        public override long Capacity
        {
          get
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            Int64 _getValue;
            InstanceData _Result_;
            // Capacity is read as a 64-bit value while Count is 32-bit, so the two are compared
            // only after widening Count.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_Get_Capacity(Conversion.ToHandle(this), out _getValue);
            _Result_.ThrowIfError();
            return _getValue;
          }
        }

        /// <summary>
        /// <para xml:lang="en">
        /// Specifies a numeric value that represents the number of times the collection Change event has been suspended.
        /// </para>
        /// [get:] Returns the current value.
        /// </summary>
        public override int ChangedEventSuspended
        {
          get
          {
            if (Object.ReferenceEquals(_interopHandle, null))
              throw new ObjectDisposedException("Handle");

            Int32 _getValue;
            InstanceData _Result_;
            // This value is read only from native code. Comparing it before and after a batch of
            // SuspendChangedEvent and ResumeAndRaiseChangedEvent calls shows whether the calls
            // were balanced.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _getValue);
            _Result_.ThrowIfError();
            return _getValue;
          }
        }
        #endregion // Properties

        #region IList<FakePropertyMeta>
        /// <summary>
        /// <para xml:lang="en">
        /// Returns or sets the data object at the specified index location.
        /// </para>
        /// </summary>
        public override FakePropertyMeta this[int index]
        {
            // Reading goes through GetItem, so the index range, the disposal check and the error
            // reporting are exactly those of GetItem.
            get {return GetItem(index);}
            // Assigning through the indexer replaces the item through setItem. It never inserts,
            // so an index equal to Count is outside setItem's documented range.
            set {setItem(index, value);}
        }
    
        /// <summary>
        /// <para xml:lang="en">
        /// Returns the data object at the specified index location.
        /// </para>
        /// <param name="index">
        /// <para xml:lang="en">The position that identifies the data object, Range: [0, Count)</para>
        /// </param>
        /// </summary>
        public override FakePropertyMeta GetItem (int index)
        {
            if (Object.ReferenceEquals(_interopHandle, null))
                throw new ObjectDisposedException("Handle");

            InstanceData _ret;
            InstanceData _Result_;
            // The index goes to native code without a check against Count, so an out-of-range
            // index can only be reported through the returned status. On success, GetObject turns
            // the returned instance data into a managed FakePropertyMeta.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out _ret);
            _Result_.ThrowIfError();
            return Conversion.GetObject<FakePropertyMeta>(_ret);
        }
    
        /// <summary>
        /// <para xml:lang="en">
        /// Adds a data object to the end of the collection.
        /// </para>
        /// <param name="value">
        /// <para xml:lang="en">The data object to add.</para>
        /// </param>
        /// </summary>
        public override void Add (FakePropertyMeta value)
        {
            if (Object.ReferenceEquals(_interopHandle, null))
                throw new ObjectDisposedException("Handle");

            InstanceData _Result_;
            // The item is passed as its native handle through Conversion.ToHandle. The wrapper
            // does no null check of its own before the call.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_Add_0_const_std_shared_ptr_MivaNix_Meta_FakePropertyMeta__ref_(Conversion.ToHandle(this), Conversion.ToHandle(value));
            _Result_.ThrowIfError();
        }
    
        /// <summary>
        /// <para xml:lang="en">
        /// Removes all data objects from the collection.
        /// </para>
        /// </summary>
        public override void Clear ()
        {
            if (Object.ReferenceEquals(_interopHandle, null))
                throw new ObjectDisposedException("Handle");

            InstanceData _Result_;
            // One native call empties the whole collection. This differs from looping over
            // RemoveAt, which would make one call per item.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_Clear_(Conversion.ToHandle(this));
            _Result_.ThrowIfError();
        }
    
        /// <summary>
        /// <para xml:lang="en">
        /// Determines whether a specified data object is in the collection.
        /// </para>
        /// <param name="item">
        /// <para xml:lang="en">The data object to locate. The object can be null.</para>
        /// </param>
        /// </summary>
        public override bool Contains (FakePropertyMeta item)
        {
            if (Object.ReferenceEquals(_interopHandle, null))
                throw new ObjectDisposedException("Handle");

            bool _ret;
            InstanceData _Result_;
            // Membership is decided in native code from the item's handle, so the result depends
            // on the native comparison, not on managed Equals. The documented null case is
            // forwarded unchanged.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_Contains_0_const_std_shared_ptr_MivaNix_Meta_FakePropertyMeta__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(item), out _ret);
            _Result_.ThrowIfError();
            return _ret;
        }
    
        /// <summary>
        /// <para xml:lang="en">
        /// Returns the index in the collection of the specified data object.
        /// </para>
        /// <param name="item">
        /// <para xml:lang="en">The data object to locate in the collection. The object can be null.</para>
        /// </param>
        /// </summary>
        public override int IndexOf (FakePropertyMeta item)
        {
            if (Object.ReferenceEquals(_interopHandle, null))
                throw new ObjectDisposedException("Handle");

            Int32 _ret;
            InstanceData _Result_;
            // The index comes straight from native code, including the value returned when the
            // item is absent. No managed search takes place.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Meta_FakePropertyMeta__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(item), out _ret);
            _Result_.ThrowIfError();
            return _ret;
        }
    
        /// <summary>
        /// <para xml:lang="en">
        /// Inserts a data object at the specified index location.
        /// </para>
        /// <param name="index">
        /// <para xml:lang="en">The location where to insert the data object. Range: [0, Count]</para>
        /// </param>
        /// <param name="value">
        /// <para xml:lang="en">The data object to insert.</para>
        /// </param>
        /// </summary>
        public override void Insert (int index, FakePropertyMeta value)
        {
            if (Object.ReferenceEquals(_interopHandle, null))
                throw new ObjectDisposedException("Handle");

            InstanceData _Result_;
            // Unlike the other index arguments, Insert accepts Count itself. For example, with
            // three items Insert(3, x) places x at the end, the same position Add would use.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_FakePropertyMeta__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value));
            _Result_.ThrowIfError();
        }
    
        /// <summary>
        /// <para xml:lang="en">
        /// Replaces the data object at the specified index location with a new data object.
        /// </para>
        /// <param name="index">
        /// <para xml:lang="en">The location of the data object to replace. Range: [0, Count)</para>
        /// </param>
        /// <param name="value">
        /// <para xml:lang="en">The new data object.</para>
        /// </param>
        /// </summary>
        public override void setItem (int index, FakePropertyMeta value)
        {
            if (Object.ReferenceEquals(_interopHandle, null))
                throw new ObjectDisposedException("Handle");

            InstanceData _Result_;
            // Replaces the item at index in place, so Count stays the same. The indexer setter
            // reaches native code only through this method.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_FakePropertyMeta__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value));
            _Result_.ThrowIfError();
        }
    
        /// <summary>
        /// <para xml:lang="en">
        /// Moves the data object at the specified index location to a new location in the list.
        /// </para>
        /// <param name="fromIndex">
        /// <para xml:lang="en">The position to get the item from. Range: [0, Count)</para>
        /// </param>
        /// <param name="toIndex">
        /// <para xml:lang="en">The position to put the item to. Range: [0, Count)</para>
        /// </param>
        /// </summary>
        public override void Move (int fromIndex, int toIndex)
        {
            if (Object.ReferenceEquals(_interopHandle, null))
                throw new ObjectDisposedException("Handle");

            InstanceData _Result_;
            // Both indices are forwarded in the order given, with no managed range check. Any
            // index outside [0, Count) is reported by the native status.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_Move_0_int32_t_1_int32_t(Conversion.ToHandle(this), fromIndex, toIndex);
            _Result_.ThrowIfError();
        }
    
        /// <summary>
        /// <para xml:lang="en">
        /// Removes the first occurrence of a specific data object from the collection.
        /// </para>
        /// <param name="value">
        /// <para xml:lang="en">The data object to remove.</para>
        /// </param>
        /// </summary>
        public override bool Remove (FakePropertyMeta value)
        {
            if (Object.ReferenceEquals(_interopHandle, null))
                throw new ObjectDisposedException("Handle");

            bool _ret;
            InstanceData _Result_;
            // Removes at most one match per call, so an item stored twice needs two calls. The
            // returned flag reports whether a match was found.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_Remove_0_const_std_shared_ptr_MivaNix_Meta_FakePropertyMeta__ref_(Conversion.ToHandle(this), Conversion.ToHandle(value), out _ret);
            _Result_.ThrowIfError();
            return _ret;
        }
    
        /// <summary>
        /// <para xml:lang="en">
        /// Removes the data object at the specified index location.
        /// </para>
        /// <param name="index">
        /// <para xml:lang="en">The position of the data object to remove. Range: [0, Count)</para>
        /// </param>
        /// </summary>
        public override void RemoveAt (int index)
        {
            if (Object.ReferenceEquals(_interopHandle, null))
                throw new ObjectDisposedException("Handle");

            InstanceData _Result_;
            // The position must be in [0, Count). After removal the native list determines where
            // later items end up.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_RemoveAt_0_int32_t(Conversion.ToHandle(this), index);
            _Result_.ThrowIfError();
        }
        #endregion // IList<FakePropertyMeta>

        #region CollectionOfFakePropertyMetaPtr/ICollection<FakePropertyMeta>
        /// <summary>
        /// <para xml:lang="en">
        /// Reserves enough memory for the collection to expand without having to reallocate the memory in the collection.
        /// </para>
        /// <param name="index">
        /// <para xml:lang="en">The minimum number of items for which space should be allocated. Range: [-inf, +inf]</para>
        /// </param>
        /// </summary>
        public override void Reserve (long index)
        {
            if (Object.ReferenceEquals(_interopHandle, null))
                throw new ObjectDisposedException("Handle");

            InstanceData _Result_;
            // Although the parameter is named index, it carries an item count. It is 64-bit,
            // matching Capacity and the sizing constructor.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_Reserve_0_int64_t(Conversion.ToHandle(this), index);
            _Result_.ThrowIfError();
        }
    
        /// <summary>
        /// <para xml:lang="en">
        /// Resumes the execution of the Change event and, unless explicitly suspended more than once, raises the Change event.
        /// </para>
        /// </summary>
        public override void ResumeAndRaiseChangedEvent ()
        {
            if (Object.ReferenceEquals(_interopHandle, null))
                throw new ObjectDisposedException("Handle");

            InstanceData _Result_;
            // Pairs with SuspendChangedEvent. When a batch of edits is wrapped in these two calls,
            // placing this one in a finally block keeps an exception during the batch from leaving
            // the Changed event suspended.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            _Result_.ThrowIfError();
        }
    
        /// <summary>
        /// <para xml:lang="en">
        /// Suspends the execution of the Change event until the <see cref="MivaNix.Meta.FakePropertyMetaCollection.ResumeAndRaiseChangedEvent()"/>  method is called. This method can be called multiple times. The execution of the Change event will resume only after all calls to SuspendChangedEvent method are followed by calls to <see cref="MivaNix.Meta.FakePropertyMetaCollection.ResumeAndRaiseChangedEvent()"/>  method.
        /// </para>
        /// </summary>
        public override void SuspendChangedEvent ()
        {
            if (Object.ReferenceEquals(_interopHandle, null))
                throw new ObjectDisposedException("Handle");

            InstanceData _Result_;
            // Each call adds one suspension that ResumeAndRaiseChangedEvent must undo. For
            // example, calling this twice and resuming once leaves the event still suspended.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_SuspendChangedEvent_(Conversion.ToHandle(this));
            _Result_.ThrowIfError();
        }

        #endregion // CollectionOfFakePropertyMetaPtr/ICollection<FakePropertyMeta>

        #region Methods (public)
        /// <summary>
        /// <para xml:lang="en">
        /// Retrieves the type descriptor for this type.
        /// </para>
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta ()
        {
            if (Object.ReferenceEquals(_interopHandle, null))
                throw new ObjectDisposedException("Handle");

            InstanceData _ret;
            InstanceData _Result_;
            // Asks native code for the type descriptor of this collection type and wraps the
            // returned instance data as a managed TypeMeta.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_GetTypeMeta_const_(Conversion.ToHandle(this), out _ret);
            _Result_.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_ret);
        }
    
        /// <summary>
        /// <para xml:lang="en">Converts this object to its string representation.</para>
        /// </summary>
        public override String ToString ()
        {
            if (Object.ReferenceEquals(_interopHandle, null))
                throw new ObjectDisposedException("Handle");

            IntPtr _ret;
            InstanceData _Result_;
            // The text is built in native code and returned as a pointer that Conversion.GetString
            // turns into a managed string. Unlike object.ToString, this override throws once the
            // wrapper is disposed.
            _Result_  = InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_ToString_(Conversion.ToHandle(this), out _ret);
            _Result_.ThrowIfError();
            return Conversion.GetString(_ret);
        }

        #region standard object methods

        /// <summary>
        /// Returns the key to be used in hash tables.
        /// </summary>
        public override Int32 GetHashCode()
        {
            // Checks the Handle property, which returns the same field the other guards read.
            if (Object.ReferenceEquals(Handle, null))
                throw new ObjectDisposedException("Handle");
             // Hashes the native address rather than the managed reference, so separate wrappers
             // over the same native object hash alike, as dictionary keys require.
             return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Determines whether two objects represents the same underlying object.
        /// </summary>
        /// <param name="obj">An object derived from this class.</param>
        public override Boolean Equals(Object obj)
        {
            // Any other type, and null, gives false. A disposed wrapper on either side throws,
            // because GetHashCode checks the handle before the addresses are compared.
            if (!(obj is FakePropertyMetaCollection other))
                return false;
            // Equality rests on native addresses, so two wrappers around the same native object
            // compare equal.
            return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
        }
    
        /// <summary>
        /// Determines whether two objects represents the same underlying unmanaged data.
        /// </summary>
        /// <param name="a">An object derived from this object.</param>
        /// <param name="b">An object derived from this object.</param>
        public static bool operator ==(FakePropertyMetaCollection a, FakePropertyMetaCollection b)
        {
            // Two nulls are equal. A null left side with a non-null right side is unequal. A
            // non-null left side defers to Equals, whose type test returns false for a null right
            // side.
            if (Object.ReferenceEquals(a, null))
                return Object.ReferenceEquals(b, null);
            else
                return a.Equals(b);
        }
    
        /// <summary>
        /// Determines whether two objects do not represent the same underlying unmanaged data.
        /// </summary>
        /// <param name="a">An object derived from this class.</param>
        /// <param name="b">An object derived from this class.</param>
        public static bool operator !=(FakePropertyMetaCollection a, FakePropertyMetaCollection b)
        {
            // Defined as the negation of ==, so both operators always agree, including on null
            // operands.
            return !(a == b);
        }
        #endregion
        #endregion // Methods (public)

        #region ICollection

        /// <summary>
        /// Copies the elements of the collection to an array, starting at a particular array index.
        /// </summary>
        /// <param name="array">The one-dimensional array that is the destination of the elements copied from collection.</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
        public override void CopyTo(FakePropertyMeta[] array, Int32 arrayIndex)
        {
          // These checks follow the ICollection contract. arrayIndex may equal array.Length, but
          // only if the collection is empty, because the next check requires room for every item.
          if (array == null)
            throw new System.ArgumentNullException("array");
          if (arrayIndex < 0 || arrayIndex > array.Length)
            throw new System.ArgumentOutOfRangeException("arrayIndex");
          // For example, with Count = 3, array.Length = 5 and arrayIndex = 2, the room is 5 - 2 =
          // 3, which is enough, so items fill array[2] to array[4]. With array.Length = 4 the room
          // is 2, which is less than 3, so this throws before anything is written.
          if (array.Length - arrayIndex < this.Count)
            throw new System.ArgumentOutOfRangeException("arrayIndex");
    
          // i counts down from Count only to bound the loop, while j walks the source index 0, 1,
          // 2 and the target slot arrayIndex + j. This is another native read of Count, and each
          // element costs one GetItem call.
          for (Int32 i = this.Count, j = 0; i-- > 0; j++)
            array[arrayIndex + j] = this.GetItem(j);
        }

        /// <summary>Returns a Enumerator that can iterate through the collection.</summary>
        public override System.Collections.Generic.IEnumerator<FakePropertyMeta> GetEnumerator()
        {
            // Because this is an iterator, nothing runs until the first MoveNext, including the
            // disposal check inside Count. The count is read once at that point, so items added
            // during enumeration are not visited.
            for (Int32 i = this.Count, j = 0; i-- > 0; j++)
                yield return GetItem(j);
        }

        #endregion // ICollection

        #region DebugView

        /// <summary>
        /// Builds a plain array view of a FakePropertyMeta sequence for the debugger. It only reads
        /// its target, never changes it.
        /// </summary>
        internal class DebugView
        {
            private IEnumerable<FakePropertyMeta> _target;

            public DebugView(IEnumerable<FakePropertyMeta> t)
            {
                this._target = t;
            }

            /// <summary>
            /// RootHidden makes the debugger show the array's elements directly, without an extra
            /// Items node above them.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public FakePropertyMeta[] Items
            {
                get
                {
                    // A null target gives an empty array instead of an exception, so the debugger
                    // display does not fail.
                    if (_target != null)
                    {
                        // ToArray enumerates the target. For this collection that means one native
                        // call per item, which happens each time the debugger evaluates the
                        // property.
                        return _target.ToArray();
                    }
                    return new FakePropertyMeta[0];
                }
            }
        }
        #endregion


        #region ICollection Extensions

        /// <summary>
        /// Adds a range of elements to end of the ICollection object.
        /// </summary>
        /// <param name="items">The objects to add to the ICollection object.</param>
        public void AddRange(IEnumerable<FakePropertyMeta> items)
        {
          // Only a null sequence is rejected up front. Null elements inside it are passed on to
          // Add.
          if (items == null)
            throw new System.ArgumentNullException("items");
          // Items are added one by one in enumeration order, each with its own native call. If one
          // Add throws, the items before it stay in the collection and the rest are not added.
          foreach (FakePropertyMeta item in items)
            this.Add(item);
        }
        #endregion // ICollection Extensions

        #region InteropSupport
        /// <summary>
        /// Holds the native entry points and the per-event handler classes. It is private, so only
        /// this wrapper calls into native code through these declarations.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Adapts the native Changed callback into a managed Raise of ChangedEventArgs.
            /// EventManager receives this type as a generic argument from the Changed add accessor.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Holding the delegate in a field keeps it reachable for as long as the handler
                /// object lives. A delegate passed to native code as a function pointer must not be
                /// garbage-collected while native code may still call it.
                /// </summary>
                FakePropertyMetaCollectionChangedEventCallback callback;
                public ChangedEvent()
                {
                    // The lambda converts both native arguments into managed objects before
                    // raising, so subscribers never see raw instance data.
                    callback = new FakePropertyMetaCollectionChangedEventCallback(
                    (sender, arg0) =>
                    {
                      // The sender is rebuilt from the native value rather than taken from a
                      // particular wrapper, because a handler is not tied to one collection
                      // instance.
                      Raise(Conversion.GetObject<object>(sender),
                        Conversion.GetObject<ChangedEventArgs>(arg0)
                      );
                    }
                    );
                }

                /// <summary>
                /// The event source, subscriber id and release function pointer arrive from the
                /// caller and are forwarded unchanged together with the stored callback. A failure
                /// reported by native code is thrown.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError() ;
                }

                /// <summary>
                /// Removal needs only the owner and subscriber id. The callback is not passed
                /// again, so the id alone must identify the subscription on the native side.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError() ;
                }
            }

            /// <summary>
            /// Handles the Clearing notification, whose native callback carries only the sender.
            /// </summary>
            public class ClearingEvent : InteropEventHandler<EventArgs>
            {
                FakePropertyMetaCollectionClearingEventCallback callback;
                public ClearingEvent()
                {
                    callback = new FakePropertyMetaCollectionClearingEventCallback(
                    (sender) =>
                    {
                      // There is no native payload to convert, so subscribers receive the shared
                      // EventArgs.Empty instance.
                      Raise(Conversion.GetObject<object>(sender),
                        EventArgs.Empty
                      );
                    }
                    );
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_ClearingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError() ;
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError() ;
                }
            }

            /// <summary>
            /// Same shape as ClearingEvent, but subscribed through the Cleared entry points.
            /// </summary>
            public class ClearedEvent : InteropEventHandler<EventArgs>
            {
                FakePropertyMetaCollectionClearedEventCallback callback;
                public ClearedEvent()
                {
                    callback = new FakePropertyMetaCollectionClearedEventCallback(
                    (sender) =>
                    {
                      Raise(Conversion.GetObject<object>(sender),
                        EventArgs.Empty
                      );
                    }
                    );
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_ClearedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError() ;
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError() ;
                }
            }

            /// <summary>
            /// Builds insert arguments from two native values: an integer position and the item's
            /// instance data.
            /// </summary>
            public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<FakePropertyMeta>>
            {
                FakePropertyMetaCollectionInsertingItemEventCallback callback;
                public InsertingItemEvent()
                {
                    callback = new FakePropertyMetaCollectionInsertingItemEventCallback(
                    (sender, arg0, arg1) =>
                    {
                      // arg0 is passed through as the integer index. arg1 is converted to a
                      // FakePropertyMeta wrapper before the event args are built.
                      Raise(Conversion.GetObject<object>(sender),
                        new CollectionInsertEventArgs<FakePropertyMeta>(
                          arg0,
                          Conversion.GetObject<FakePropertyMeta>(arg1)
                      ));
                    }
                    );
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError() ;
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError() ;
                }
            }

            /// <summary>
            /// Same shape as InsertingItemEvent, but wired to the Inserted entry points and used by
            /// the InsertedItem accessor.
            /// </summary>
            public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<FakePropertyMeta>>
            {
                FakePropertyMetaCollectionInsertedItemEventCallback callback;
                public InsertedItemEvent()
                {
                    callback = new FakePropertyMetaCollectionInsertedItemEventCallback(
                    (sender, arg0, arg1) =>
                    {
                      Raise(Conversion.GetObject<object>(sender),
                        new CollectionInsertEventArgs<FakePropertyMeta>(
                          arg0,
                          Conversion.GetObject<FakePropertyMeta>(arg1)
                      ));
                    }
                    );
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError() ;
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError() ;
                }
            }

            /// <summary>
            /// Both callback arguments are plain integers, so the move arguments need no object
            /// conversion.
            /// </summary>
            public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                FakePropertyMetaCollectionMovingItemEventCallback callback;
                public MovingItemEvent()
                {
                    callback = new FakePropertyMetaCollectionMovingItemEventCallback(
                    (sender, arg0, arg1) =>
                    {
                      // arg0 and arg1 go into CollectionMoveEventArgs in the order the native
                      // callback supplies them.
                      Raise(Conversion.GetObject<object>(sender),
                        new CollectionMoveEventArgs(
                          arg0,
                          arg1
                      ));
                    }
                    );
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError() ;
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError() ;
                }
            }

            /// <summary>
            /// Same shape as MovingItemEvent, but wired to the Moved entry points.
            /// </summary>
            public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                FakePropertyMetaCollectionMovedItemEventCallback callback;
                public MovedItemEvent()
                {
                    callback = new FakePropertyMetaCollectionMovedItemEventCallback(
                    (sender, arg0, arg1) =>
                    {
                      Raise(Conversion.GetObject<object>(sender),
                        new CollectionMoveEventArgs(
                          arg0,
                          arg1
                      ));
                    }
                    );
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError() ;
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError() ;
                }
            }

            /// <summary>
            /// Builds remove arguments from the position and the affected item's instance data, in
            /// the same way the insert handlers do.
            /// </summary>
            public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<FakePropertyMeta>>
            {
                FakePropertyMetaCollectionRemovingItemEventCallback callback;
                public RemovingItemEvent()
                {
                    callback = new FakePropertyMetaCollectionRemovingItemEventCallback(
                    (sender, arg0, arg1) =>
                    {
                      Raise(Conversion.GetObject<object>(sender),
                        new CollectionRemoveEventArgs<FakePropertyMeta>(
                          arg0,
                          Conversion.GetObject<FakePropertyMeta>(arg1)
                      ));
                    }
                    );
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError() ;
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError() ;
                }
            }

            /// <summary>
            /// Same shape as RemovingItemEvent, but wired to the Removed entry points.
            /// </summary>
            public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<FakePropertyMeta>>
            {
                FakePropertyMetaCollectionRemovedItemEventCallback callback;
                public RemovedItemEvent()
                {
                    callback = new FakePropertyMetaCollectionRemovedItemEventCallback(
                    (sender, arg0, arg1) =>
                    {
                      Raise(Conversion.GetObject<object>(sender),
                        new CollectionRemoveEventArgs<FakePropertyMeta>(
                          arg0,
                          Conversion.GetObject<FakePropertyMeta>(arg1)
                      ));
                    }
                    );
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError() ;
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError() ;
                }
            }

            /// <summary>
            /// The only callback shape with three payload values: one index and two items, each
            /// item converted from its own instance data.
            /// </summary>
            public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<FakePropertyMeta>>
            {
                FakePropertyMetaCollectionReplacingItemEventCallback callback;
                public ReplacingItemEvent()
                {
                    callback = new FakePropertyMetaCollectionReplacingItemEventCallback(
                    (sender, arg0, arg1, arg2) =>
                    {
                      // The two items are passed to CollectionReplaceEventArgs in callback order,
                      // so their meaning depends on how the native side orders them.
                      Raise(Conversion.GetObject<object>(sender),
                        new CollectionReplaceEventArgs<FakePropertyMeta>(
                          arg0,
                          Conversion.GetObject<FakePropertyMeta>(arg1),
                          Conversion.GetObject<FakePropertyMeta>(arg2)
                      ));
                    }
                    );
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError() ;
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError() ;
                }
            }

            /// <summary>
            /// Same shape as ReplacingItemEvent, but wired to the Replaced entry points.
            /// </summary>
            public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<FakePropertyMeta>>
            {
                FakePropertyMetaCollectionReplacedItemEventCallback callback;
                public ReplacedItemEvent()
                {
                    callback = new FakePropertyMetaCollectionReplacedItemEventCallback(
                    (sender, arg0, arg1, arg2) =>
                    {
                      Raise(Conversion.GetObject<object>(sender),
                        new CollectionReplaceEventArgs<FakePropertyMeta>(
                          arg0,
                          Conversion.GetObject<FakePropertyMeta>(arg1),
                          Conversion.GetObject<FakePropertyMeta>(arg2)
                      ));
                    }
                    );
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError() ;
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_Meta_FakePropertyMetaCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError() ;
                }
            }

            /// <summary>
            /// Every import here follows one convention: the return value is a status that
            /// ThrowIfError checks, and any result comes back through a trailing out parameter.
            /// This one creates a native collection with default sizing.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_Construct_(
            out InstanceData _OutResult_
            );

            /// <summary>
            /// Takes the minimum capacity as a 64-bit integer, matching the long parameter of the
            /// public constructor.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_Construct_0_int64_t(
            Int64 minimumCapacity            , out InstanceData _OutResult_
            );

            /// <summary>
            /// The instance pointer here, and in the other instance imports, comes from
            /// Conversion.ToHandle on the wrapper.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_Get_Count(
            IntPtr instance  , out Int32 _OutResult_
            );

            /// <summary>
            /// I1 marshals the result as a single byte. Without it, interop marshals bool as a
            /// four-byte Windows BOOL by default, which would not match a one-byte native value.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_Get_IsReadOnly(
            IntPtr instance            , [MarshalAs(UnmanagedType.I1)] out bool _OutResult_
            );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_Get_Capacity(
            IntPtr instance  , out Int64 _OutResult_
            );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_Get_ChangedEventSuspended(
            IntPtr instance  , out Int32 _OutResult_
            );

            /// <summary>
            /// Returns the element as instance data, which GetItem then converts to a managed
            /// object.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_Item_0_int32_tconst_(
            IntPtr instance           , Int32 index, out InstanceData _OutResult_
            );

            /// <summary>
            /// The item crosses as a raw pointer obtained from Conversion.ToHandle, the same way
            /// every import that takes an item receives it.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_Add_0_const_std_shared_ptr_MivaNix_Meta_FakePropertyMeta__ref_(
            IntPtr instance  , 
            IntPtr value
            );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_Clear_(
            IntPtr instance
            );

            /// <summary>
            /// Uses the same one-byte boolean marshalling as IsReadOnly and Remove.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_Contains_0_const_std_shared_ptr_MivaNix_Meta_FakePropertyMeta__ref_const_(
            IntPtr instance  , 
            IntPtr item            , [MarshalAs(UnmanagedType.I1)] out bool _OutResult_
            );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Meta_FakePropertyMeta__ref_const_(
            IntPtr instance  , 
            IntPtr item  , out Int32 _OutResult_
            );

            /// <summary>
            /// The index comes before the item, matching the managed Insert argument order.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_FakePropertyMeta__ref_(
            IntPtr instance           , Int32 index           , 
            IntPtr value
            );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_FakePropertyMeta__ref_(
            IntPtr instance           , Int32 index           , 
            IntPtr value
            );

            /// <summary>
            /// Both indices are 32-bit, like every other position in this class.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_Move_0_int32_t_1_int32_t(
            IntPtr instance           , Int32 fromIndex           , Int32 toIndex
            );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_Remove_0_const_std_shared_ptr_MivaNix_Meta_FakePropertyMeta__ref_(
            IntPtr instance  , 
            IntPtr value  , [MarshalAs(UnmanagedType.I1)] out bool _OutResult_
            );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_RemoveAt_0_int32_t(
            IntPtr instance           , Int32 index
            );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_Reserve_0_int64_t(
            IntPtr instance           , Int64 index
            );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_ResumeAndRaiseChangedEvent_(
            IntPtr instance
            );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_SuspendChangedEvent_(
            IntPtr instance
            );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_GetTypeMeta_const_(
            IntPtr instance, out InstanceData _OutResult_
            );

            /// <summary>
            /// The string result crosses as a raw pointer that Conversion.GetString converts.
            /// Nothing in this declaration marshals text by itself.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_ToString_(
            IntPtr instance  , out IntPtr _OutResult_
            );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_Member_Get_SfItem(out Int64 _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_Member_Get_SfCount(out Int64 _OutResult_);

            /// <summary>
            /// The delegate parameter is marshalled as a native function pointer. That is why each
            /// handler stores its callback in a field instead of building a new one per call.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_ChangedEvent_Subscribe(
            IntPtr instance         , Int64 subscriberId         , FakePropertyMetaCollectionChangedEventCallback callback         , IntPtr releaseGCHandle     );

            /// <summary>
            /// Unsubscribe imports take only the instance and subscriber id, mirroring the
            /// Unsubscribe overrides in the handler classes.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_ChangedEvent_Unsubscribe(
            IntPtr instance, Int64 subscriberId);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_ClearingEvent_Subscribe(
            IntPtr instance         , Int64 subscriberId         , FakePropertyMetaCollectionClearingEventCallback callback         , IntPtr releaseGCHandle     );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_ClearingEvent_Unsubscribe(
            IntPtr instance, Int64 subscriberId);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_ClearedEvent_Subscribe(
            IntPtr instance         , Int64 subscriberId         , FakePropertyMetaCollectionClearedEventCallback callback         , IntPtr releaseGCHandle     );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_ClearedEvent_Unsubscribe(
            IntPtr instance, Int64 subscriberId);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_InsertingItemEvent_Subscribe(
            IntPtr instance         , Int64 subscriberId         , FakePropertyMetaCollectionInsertingItemEventCallback callback         , IntPtr releaseGCHandle     );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_InsertingItemEvent_Unsubscribe(
            IntPtr instance, Int64 subscriberId);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_InsertedItemEvent_Subscribe(
            IntPtr instance         , Int64 subscriberId         , FakePropertyMetaCollectionInsertedItemEventCallback callback         , IntPtr releaseGCHandle     );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_InsertedItemEvent_Unsubscribe(
            IntPtr instance, Int64 subscriberId);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_MovingItemEvent_Subscribe(
            IntPtr instance         , Int64 subscriberId         , FakePropertyMetaCollectionMovingItemEventCallback callback         , IntPtr releaseGCHandle     );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_MovingItemEvent_Unsubscribe(
            IntPtr instance, Int64 subscriberId);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_MovedItemEvent_Subscribe(
            IntPtr instance         , Int64 subscriberId         , FakePropertyMetaCollectionMovedItemEventCallback callback         , IntPtr releaseGCHandle     );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_MovedItemEvent_Unsubscribe(
            IntPtr instance, Int64 subscriberId);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_RemovingItemEvent_Subscribe(
            IntPtr instance         , Int64 subscriberId         , FakePropertyMetaCollectionRemovingItemEventCallback callback         , IntPtr releaseGCHandle     );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_RemovingItemEvent_Unsubscribe(
            IntPtr instance, Int64 subscriberId);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_RemovedItemEvent_Subscribe(
            IntPtr instance         , Int64 subscriberId         , FakePropertyMetaCollectionRemovedItemEventCallback callback         , IntPtr releaseGCHandle     );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_RemovedItemEvent_Unsubscribe(
            IntPtr instance, Int64 subscriberId);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_ReplacingItemEvent_Subscribe(
            IntPtr instance         , Int64 subscriberId         , FakePropertyMetaCollectionReplacingItemEventCallback callback         , IntPtr releaseGCHandle     );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_ReplacingItemEvent_Unsubscribe(
            IntPtr instance, Int64 subscriberId);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_ReplacedItemEvent_Subscribe(
            IntPtr instance         , Int64 subscriberId         , FakePropertyMetaCollectionReplacedItemEventCallback callback         , IntPtr releaseGCHandle     );

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMetaCollection_ReplacedItemEvent_Unsubscribe(
            IntPtr instance, Int64 subscriberId);

            /// <summary>
            /// The delegate signatures set the argument layout that native code calls back with.
            /// The sender is always the first parameter, followed by that event's payload values.
            /// </summary>
            public delegate void FakePropertyMetaCollectionChangedEventCallback(
                InstanceData sender, 
                [Out] InstanceData arg0
            );

            /// <summary>
            /// Clearing and Cleared carry no payload, which is why their handlers raise
            /// EventArgs.Empty.
            /// </summary>
            public delegate void FakePropertyMetaCollectionClearingEventCallback(
                InstanceData sender
            );

            public delegate void FakePropertyMetaCollectionClearedEventCallback(
                InstanceData sender
            );

            /// <summary>
            /// The integer is the position and the instance data is the item, matching how
            /// InsertingItemEvent builds its event args.
            /// </summary>
            public delegate void FakePropertyMetaCollectionInsertingItemEventCallback(
                InstanceData sender, 
                [Out] Int32 arg0, 
                [Out] InstanceData arg1
            );

            public delegate void FakePropertyMetaCollectionInsertedItemEventCallback(
                InstanceData sender, 
                [Out] Int32 arg0, 
                [Out] InstanceData arg1
            );

            /// <summary>
            /// Move callbacks carry two positions and no item data.
            /// </summary>
            public delegate void FakePropertyMetaCollectionMovingItemEventCallback(
                InstanceData sender, 
                [Out] Int32 arg0, 
                [Out] Int32 arg1
            );

            public delegate void FakePropertyMetaCollectionMovedItemEventCallback(
                InstanceData sender, 
                [Out] Int32 arg0, 
                [Out] Int32 arg1
            );

            public delegate void FakePropertyMetaCollectionRemovingItemEventCallback(
                InstanceData sender, 
                [Out] Int32 arg0, 
                [Out] InstanceData arg1
            );

            public delegate void FakePropertyMetaCollectionRemovedItemEventCallback(
                InstanceData sender, 
                [Out] Int32 arg0, 
                [Out] InstanceData arg1
            );

            /// <summary>
            /// Replace callbacks carry one position and two items in a fixed order that both
            /// replace handlers pass straight through.
            /// </summary>
            public delegate void FakePropertyMetaCollectionReplacingItemEventCallback(
                InstanceData sender, 
                [Out] Int32 arg0, 
                [Out] InstanceData arg1, 
                [Out] InstanceData arg2
            );

            public delegate void FakePropertyMetaCollectionReplacedItemEventCallback(
                InstanceData sender, 
                [Out] Int32 arg0, 
                [Out] InstanceData arg1, 
                [Out] InstanceData arg2
            );
        } // InteropSupport
        #endregion // InteropSupport
    }
}
