// The 64-bit counterpart of MivaNix.Int32Collection (192_MivaNix/src/Int32Collection.cs), over CollectionOfint64_t; every member forwards to the native library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
namespace MivaNix
{
    /// <summary>
    /// Represents a collection of 64 bit integer values.
    /// </summary>
    public sealed class Int64Collection : MivaNix.Implementation.CollectionOfint64_t, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// This field is the only link to the native instance. It is null when the object counts as
        /// disposed, which is the state every member checks before making a native call.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        /// <summary>
        /// Gets an IInteropHandle object that is a interop wrapper of the native instance.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                // This returns the field directly and does not check for disposal. It is the only
                // member that can be read while the handle is null.
                return _interopHandle;
            }
        }
        /// <summary>
        /// Construct a new Int64Collection object that represents an empty collection.
        /// </summary>
        public Int64Collection()
        {
            Cognex.Rbbt.Interop.InstanceData instance;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // The return value carries the native call's status, and the new instance comes back
            // through the out parameter. ThrowIfError runs before the handle is created, so a
            // failed construction throws without leaving a wrapper around an invalid instance.
            instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_Construct_(out _OutResult_);
            instance.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }
        /// <summary>
        /// Construct a new Int64Collection object with specified minimum capacity.
        /// </summary>
        /// <param name="minimumCapacity">the minimum capacity of specified collection.</param>
        public Int64Collection(long minimumCapacity)
        {
            Cognex.Rbbt.Interop.InstanceData instance;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // The capacity is passed to native code as a 64-bit value, the same type that Capacity
            // and Reserve use. A value the native side rejects is reported through ThrowIfError,
            // and no wrapper is created.
            instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_Construct_0_int64_t(minimumCapacity, out _OutResult_);
            instance.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }
        /// <summary>
        /// create a wrapper Int64Collectionect encapsulates the native instance specified by a handle.
        /// </summary>
        /// <param name="handle">The handle.</param>
        internal Int64Collection(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            // This constructor adopts an existing native instance and does not construct a new
            // one. The handle is stored as given, and a null handle makes every member throw
            // ObjectDisposedException.
            _interopHandle = handle;
        }
        public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed
        {
            add
            {
                // A null handle is treated as a disposed instance. Every member that reaches
                // native memory checks this first, so nothing is passed to native code without a
                // handle.
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Each event is identified to EventManager by a fixed number from 0 to 10. The add
                // and remove accessors of one event must use the same number and the same handler
                // type, or removing a handler would not find the subscription made when it was
                // added.
                Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.ChangedEventArgs, MivaNix.Int64Collection.InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(Handle, 0, value);
            }
        }
        public override event System.EventHandler<System.EventArgs> Clearing
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, MivaNix.Int64Collection.InteropSupport.ClearingEvent>(Handle, 1, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
            }
        }
        public override event System.EventHandler<System.EventArgs> Cleared
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, MivaNix.Int64Collection.InteropSupport.ClearedEvent>(Handle, 2, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<long>> InsertingItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<long>, MivaNix.Int64Collection.InteropSupport.InsertingItemEvent>(Handle, 3, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<long>>(Handle, 3, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<long>> InsertedItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<long>, MivaNix.Int64Collection.InteropSupport.InsertedItemEvent>(Handle, 4, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<long>>(Handle, 4, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, MivaNix.Int64Collection.InteropSupport.MovingItemEvent>(Handle, 5, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(Handle, 5, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, MivaNix.Int64Collection.InteropSupport.MovedItemEvent>(Handle, 6, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(Handle, 6, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<long>> RemovingItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<long>, MivaNix.Int64Collection.InteropSupport.RemovingItemEvent>(Handle, 7, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<long>>(Handle, 7, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<long>> RemovedItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<long>, MivaNix.Int64Collection.InteropSupport.RemovedItemEvent>(Handle, 8, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<long>>(Handle, 8, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<long>> ReplacingItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<long>, MivaNix.Int64Collection.InteropSupport.ReplacingItemEvent>(Handle, 9, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<long>>(Handle, 9, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<long>> ReplacedItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<long>, MivaNix.Int64Collection.InteropSupport.ReplacedItemEvent>(Handle, 10, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<long>>(Handle, 10, value);
            }
        }
        /// <summary>
        /// Gets the number of items currently in the collection.
        /// </summary>
        public override int Count
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                int _OutResult_;
                // Count is not cached. Each read makes one native call, so loops that test Count
                // on every pass also make one native call per pass.
                instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                instance.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Gets a value indicating whether the collection is read-only.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                bool _OutResult_;
                // The native side returns a one-byte bool, as declared with MarshalAs I1 on the
                // import. The default bool marshaling is four bytes, so that attribute must stay
                // on the declaration.
                instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_Get_IsReadOnly(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                instance.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Gets the total number of items allocated for the collection.
        /// </summary>
        public override long Capacity
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                long _OutResult_;
                // Capacity is a 64-bit value, while Count is 32-bit. The two types are kept as
                // native code reports them.
                instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_Get_Capacity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                instance.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Gets whether the Changed event is suspended.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                int _OutResult_;
                // The suspended state is returned as an int, not as a bool. The value is passed
                // through exactly as native code reports it.
                instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                instance.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Gets the value of the specified item in the collection using read-only access.
        /// </summary>
        /// <param name="index">The item index to be retrieved.  The first item in the collection has an index of zero. The index into the array is zero based.</param>
        /// <returns>The item stored at the given index in the collection.</returns>
        public override long GetItem(int index)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            long _OutResult_;
            // The index is not checked here. Range checking happens in native code, and a failure
            // comes back through ThrowIfError.
            instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutResult_);
            instance.ThrowIfError();
            return _OutResult_;
        }
        /// <summary>
        /// Adds <value> to the end of the collection.
        /// </summary>
        /// <param name="value">The value to be added to the collection.</param>
        public override void Add(long value)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            // The value is passed by value, and native code stores its own copy in native memory.
            instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_Add_0_const_int64_t_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
            instance.ThrowIfError();
        }
        /// <summary>
        /// Clears the collection.
        /// </summary>
        public override void Clear()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            // Clearing takes a single native call. Any Clearing or Cleared handlers run from
            // native callbacks.
            instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_Clear_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            instance.ThrowIfError();
        }
        /// <summary>
        /// Returns a value indicating whether an item exists in the collection.
        /// </summary>
        /// <param name="item">The item to search for.</param>
        /// <returns>bool</returns>
        public override bool Contains(long item)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            bool _OutResult_;
            // The search runs entirely in native code, using its own comparison of 64-bit values.
            instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_Contains_0_const_int64_t_ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), item, out _OutResult_);
            instance.ThrowIfError();
            return _OutResult_;
        }
        /// <summary>
        /// Returns the index of the first occurrence of <item>.
        /// </summary>
        /// <param name="item">The value to search for.</param>
        /// <returns>The first index of item, if found, otherwise -1.</returns>
        public override int IndexOf(long item)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            int _OutResult_;
            // The result is passed through unchanged from native code. The documented not-found
            // value is -1.
            instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_IndexOf_0_const_int64_t_ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), item, out _OutResult_);
            instance.ThrowIfError();
            return _OutResult_;
        }
        /// <summary>
        /// Insert <value> at <index>.
        /// </summary>
        /// <param name="index">The index to insert the value. The index into the array is zero based.</param>
        /// <param name="value">The value to be inserted.</param>
        public override void Insert(int index, long value)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            // Neither index nor value is checked in managed code. Native code decides which
            // positions are valid, and errors come back through ThrowIfError.
            instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_Insert_0_int32_t_1_const_int64_t_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, value);
            instance.ThrowIfError();
        }
        /// <summary>
        /// Replaces the item at index with value. The indexer's setter calls this method, and
        /// native code checks the index.
        /// </summary>
        public override void setItem(int index, long value)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_setItem_0_int32_t_1_const_int64_t_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, value);
            instance.ThrowIfError();
        }
        /// <summary>
        /// Moves the item at <fromIndex> to <toIndex>.
        /// </summary>
        /// <param name="fromIndex">The index of the item to be moved.</param>
        /// <param name="toIndex">The destination index.</param>
        public override void Move(int fromIndex, int toIndex)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            // Both indexes go to native code unchecked. The order is from-index first, then
            // to-index, matching the import declaration.
            instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_Move_0_int32_t_1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), fromIndex, toIndex);
            instance.ThrowIfError();
        }
        /// <summary>
        /// Remove the first occurrence of <value>. If <value> is found , returns true, otherwise false.
        /// </summary>
        /// <param name="value">The value to be removed.</param>
        /// <returns>True if the value was removed. False if the value was not removed.</returns>
        public override bool Remove(long value)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            bool _OutResult_;
            // The removal result comes back as a one-byte bool. False means no matching item was
            // found, and that outcome does not throw.
            instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_Remove_0_const_int64_t_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value, out _OutResult_);
            instance.ThrowIfError();
            return _OutResult_;
        }
        /// <summary>
        /// Remove the item at <index>.  <index> must be greater or equal to zero and smaller than the length of the collection. Otherwise, a ArgumentOutOfRangeException object would be thrown.
        /// </summary>
        /// <param name="index">The zero based index of the item to be removed.</param>
        public override void RemoveAt(int index)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            // The index is not checked here. An index outside the collection is reported by native
            // code through ThrowIfError.
            instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_RemoveAt_0_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index);
            instance.ThrowIfError();
        }
        /// <summary>
        /// Reserve <index> items of capacity, the length of the collection is not changed. A invalid argument exception is thrown if <index> is invalid.
        /// </summary>
        /// <param name="index">capacity to reserve.</param>
        public override void Reserve(long index)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            // Despite its name, this parameter is the capacity to reserve, not a position. It is
            // passed as a 64-bit value, and the length of the collection is left unchanged.
            instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_Reserve_0_int64_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index);
            instance.ThrowIfError();
        }
        /// <summary>
        /// Resume the change event and raise the event if it is suspended.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            // The resume and the raising of the Changed event both happen in native code. Any
            // Changed handlers run from a native callback during this call.
            instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            instance.ThrowIfError();
        }
        /// <summary>
        /// Suspend the change event. ResumeAndRaiseChangedEvent can be used to resume the event.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            // Suspension is kept in native code, and ChangedEventSuspended reports that state.
            instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            instance.ThrowIfError();
        }
        /// <summary>
        /// Get the type meta for Collection&lt;System.Int64&gt;
        /// </summary>
        /// <returns>Type meta of Collection&lt;System.Int64&gt;</returns>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            instance.ThrowIfError();
            // The returned instance data is converted to a managed TypeMeta object by the shared
            // conversion helper.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }
        /// <summary>
        /// Returns a string representation for the current System.Object.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            nint _OutResult_;
            // The text comes back as a native pointer, and GetString converts it to a managed
            // string.
            instance = MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            instance.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        /// <summary>
        /// Serves as the default hash function.
        /// </summary>
        /// <returns>A hash code for the current Int64Collection.</returns>
        public override int GetHashCode()
        {
            // This check reads the Handle property rather than the field. That property returns
            // the same field, so a disposed instance throws here just as the other members do.
            if (Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // The hash comes from the native address, not from the items. It stays the same when
            // items are added or removed, and every wrapper sharing the native instance gets the
            // same value. Equals and the == operator rely on this value, so changing it changes
            // equality too.
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Determines whether the specified Int64Collection  is equal to the current Int64Collection.
        /// </summary>
        /// <param name="obj">The Int64Collection  to compare with the current Int64Collection.</param>
        public override bool Equals(object obj)
        {
            if (!(obj is Int64Collection other))
            {
                return false;
            }
            // Two objects count as equal when they wrap the same native address. So two wrappers
            // around the same native instance compare equal, while two collections holding the
            // same items at different addresses do not. A null argument returns false before any
            // hash is taken, so passing null never throws here, even on a disposed instance.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
        /// <summary>
        /// ==
        /// </summary>
        /// <param name="a">a</param>
        /// <param name="b">b</param>
        public static bool operator ==(MivaNix.Int64Collection a, MivaNix.Int64Collection b)
        {
            // The casts to object force a reference comparison with null. Without them, the
            // comparison would call this same operator again and recurse. Two nulls are equal. A
            // null left side with a non-null right side is unequal. A non-null left side goes to
            // Equals, which returns false for a null right side.
            if ((object)a == null)
            {
                return (object)b == null;
            }
            return a.Equals(b);
        }
        /// <summary>
        /// !=
        /// </summary>
        /// <param name="a">a</param>
        /// <param name="b">b</param>
        public static bool operator !=(MivaNix.Int64Collection a, MivaNix.Int64Collection b)
        {
            // Defined as the negation of ==, so the two operators can never disagree.
            return !(a == b);
        }
        /// <summary>
        /// Copies all of the items in the collection to a destination array, starting from a specified index in the destination array. 
        /// </summary>
        /// <param name="array">The destination array.</param>
        /// <param name="arrayIndex">The zero-based index in the destination array at which the copying begins.</param>
        public override void CopyTo(long[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }
            // An arrayIndex equal to array.Length is accepted. That leaves zero free slots, which
            // is valid when the collection is empty, and the next check rejects it otherwise.
            if ((arrayIndex < 0) || (arrayIndex > array.Length))
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            // The whole destination range is checked before anything is written, so a too-small
            // array leaves the array untouched. For example, with a length of 10, an arrayIndex of
            // 7 and a Count of 4, only 3 slots remain, 3 < 4, and the method throws without
            // writing anything.
            if ((array.Length - arrayIndex) < Count)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            // Count is read from native memory again here, separately from the range check above.
            // The loop then makes one native GetItem call per item.
            int count = Count;
            for (int i = 0; i < count; i++)
            {
                // Items are written in index order, starting at arrayIndex. If a GetItem call
                // throws partway through, the earlier slots already hold copied values.
                array[arrayIndex + i] = GetItem(i);
            }
        }
        /// <summary>
        /// Return an enumerator for the collection.
        /// </summary>
        /// <returns>An enumerator for the collection.</returns>
        public override System.Collections.Generic.IEnumerator<long> GetEnumerator()
        {
            // The count is taken once, when enumeration starts, and is not re-read. Items added
            // later are not visited. If items are removed during enumeration, later indexes go to
            // native GetItem, which may report an error that ThrowIfError raises.
            int count = Count;
            for (int i = 0; i < count; i++)
            {
                // Each item is fetched from native memory as it is reached, not from a snapshot.
                // Values changed before their index is reached appear with their new value.
                yield return GetItem(i);
            }
        }
        /// <summary>
        /// Gets the value of the specified item in the collection.
        /// </summary>
        /// <param name="index">The item index to be retrieved.  The first item in the collection has an index of zero.
        /// The index into the array is zero based.</param>
        /// <returns>The item stored at the given index in the collection.</returns>
        public override long this[int index]
        {
            get
            {
                // The indexer adds no checks of its own. Reads go through GetItem and writes go
                // through setItem.
                return GetItem(index);
            }
            set
            {
                setItem(index, value);
            }
        }
        /// <summary>
        /// Add all items into collection.
        /// </summary>
        /// <param name="items">items that add to the colletion.</param>
        public void AddRange(System.Collections.Generic.IEnumerable<long> items)
        {
            // A null sequence is rejected before anything is added. An empty sequence adds nothing
            // and makes no native call.
            if (items == null)
            {
                throw new System.ArgumentNullException("items");
            }
            // Items are added one at a time, with one native Add call each. If one Add throws, the
            // items before it stay in the collection. Because items is enumerated lazily, a source
            // that reads this same collection would see the additions as they happen.
            foreach (var item in items)
            {
                Add(item);
            }
        }
        /// <summary>
        /// This type gives the debugger a flat array view of the items. Building that view
        /// enumerates the collection, which makes one native call per item.
        /// </summary>
        internal class DebugView
        {
            private System.Collections.Generic.IEnumerable<long> _target;
            public DebugView(System.Collections.Generic.IEnumerable<long> t)
            {
                _target = t;
            }
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public long[] Items
            {
                get
                {
                    // A null target shows as an empty array instead of throwing inside the
                    // debugger.
                    if (_target != null)
                    {
                        return _target.ToArray();
                    }
                    else
                    {
                        return new long[0];
                    }
                }
            }
        }
        /// <summary>
        /// This class holds the native entry points and the event bridges. Each import returns
        /// instance data that the caller must check with ThrowIfError. The entry point names must
        /// match the exported names exactly.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// MivaNix.Int64Collection.Construct
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// MivaNix.Int64Collection.Construct
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_Construct_0_int64_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_Construct_0_int64_t(long minimumCapacity, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// MivaNix.Int64Collection.Count
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_Get_Count")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_Get_Count(nint instance, out int _OutResult_);
            /// <summary>
            /// MivaNix.Int64Collection.IsReadOnly
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_Get_IsReadOnly")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_Get_IsReadOnly(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            /// <summary>
            /// MivaNix.Int64Collection.Capacity
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_Get_Capacity")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_Get_Capacity(nint instance, out long _OutResult_);
            /// <summary>
            /// MivaNix.Int64Collection.ChangedEventSuspended
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_Get_ChangedEventSuspended")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_Get_ChangedEventSuspended(nint instance, out int _OutResult_);
            /// <summary>
            /// MivaNix.Int64Collection.Item[Int32]
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_Item_0_int32_tconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_Item_0_int32_tconst_(nint instance, int index, out long _OutResult_);
            /// <summary>
            /// MivaNix.Int64Collection.Add
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_Add_0_const_int64_t_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_Add_0_const_int64_t_ref_(nint instance, long value);
            /// <summary>
            /// MivaNix.Int64Collection.Clear
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_Clear_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_Clear_(nint instance);
            /// <summary>
            /// MivaNix.Int64Collection.Contains
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_Contains_0_const_int64_t_ref_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_Contains_0_const_int64_t_ref_const_(nint instance, long item, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            /// <summary>
            /// MivaNix.Int64Collection.IndexOf
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_IndexOf_0_const_int64_t_ref_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_IndexOf_0_const_int64_t_ref_const_(nint instance, long item, out int _OutResult_);
            /// <summary>
            /// MivaNix.Int64Collection.Insert
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_Insert_0_int32_t_1_const_int64_t_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_Insert_0_int32_t_1_const_int64_t_ref_(nint instance, int index, long value);
            /// <summary>
            /// MivaNix.Int64Collection.setItem
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_setItem_0_int32_t_1_const_int64_t_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_setItem_0_int32_t_1_const_int64_t_ref_(nint instance, int index, long value);
            /// <summary>
            /// MivaNix.Int64Collection.Move
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_Move_0_int32_t_1_int32_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_Move_0_int32_t_1_int32_t(nint instance, int fromIndex, int toIndex);
            /// <summary>
            /// MivaNix.Int64Collection.Remove
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_Remove_0_const_int64_t_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_Remove_0_const_int64_t_ref_(nint instance, long value, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            /// <summary>
            /// MivaNix.Int64Collection.RemoveAt
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_RemoveAt_0_int32_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_RemoveAt_0_int32_t(nint instance, int index);
            /// <summary>
            /// MivaNix.Int64Collection.Reserve
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_Reserve_0_int64_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_Reserve_0_int64_t(nint instance, long index);
            /// <summary>
            /// MivaNix.Int64Collection.ResumeAndRaiseChangedEvent
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_ResumeAndRaiseChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_ResumeAndRaiseChangedEvent_(nint instance);
            /// <summary>
            /// MivaNix.Int64Collection.SuspendChangedEvent
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_SuspendChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_SuspendChangedEvent_(nint instance);
            /// <summary>
            /// MivaNix.Int64Collection.GetTypeMeta
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_GetTypeMeta_const_(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// MivaNix.Int64Collection.ToString
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_ToString_(nint instance, out nint _OutResult_);
            /// <summary>
            /// MivaNix.Int64Collection.Item.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_Member_Get_SfItem")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_Member_Get_SfItem(out long _OutResult_);
            /// <summary>
            /// MivaNix.Int64Collection.Count.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_Member_Get_SfCount")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_Member_Get_SfCount(out long _OutResult_);
            /// <summary>
            /// MivaNix.Int64Collection.Changed
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_ChangedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_ChangedEvent_Subscribe(nint instance, long subscriberId, MivaNix.Int64Collection.InteropSupport.Int64CollectionChangedEventCallback callback, nint releaseGCHandle);
            /// <summary>
            /// MivaNix.Int64Collection.Changed
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_ChangedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_ChangedEvent_Unsubscribe(nint instance, long subscriberId);
            /// <summary>
            /// MivaNix.Int64Collection.Clearing
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_ClearingEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_ClearingEvent_Subscribe(nint instance, long subscriberId, MivaNix.Int64Collection.InteropSupport.Int64CollectionClearingEventCallback callback, nint releaseGCHandle);
            /// <summary>
            /// MivaNix.Int64Collection.Clearing
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_ClearingEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_ClearingEvent_Unsubscribe(nint instance, long subscriberId);
            /// <summary>
            /// MivaNix.Int64Collection.Cleared
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_ClearedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_ClearedEvent_Subscribe(nint instance, long subscriberId, MivaNix.Int64Collection.InteropSupport.Int64CollectionClearedEventCallback callback, nint releaseGCHandle);
            /// <summary>
            /// MivaNix.Int64Collection.Cleared
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_ClearedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_ClearedEvent_Unsubscribe(nint instance, long subscriberId);
            /// <summary>
            /// MivaNix.Int64Collection.InsertingItem
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_InsertingItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_InsertingItemEvent_Subscribe(nint instance, long subscriberId, MivaNix.Int64Collection.InteropSupport.Int64CollectionInsertingItemEventCallback callback, nint releaseGCHandle);
            /// <summary>
            /// MivaNix.Int64Collection.InsertingItem
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_InsertingItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_InsertingItemEvent_Unsubscribe(nint instance, long subscriberId);
            /// <summary>
            /// MivaNix.Int64Collection.InsertedItem
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_InsertedItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_InsertedItemEvent_Subscribe(nint instance, long subscriberId, MivaNix.Int64Collection.InteropSupport.Int64CollectionInsertedItemEventCallback callback, nint releaseGCHandle);
            /// <summary>
            /// MivaNix.Int64Collection.InsertedItem
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_InsertedItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_InsertedItemEvent_Unsubscribe(nint instance, long subscriberId);
            /// <summary>
            /// MivaNix.Int64Collection.MovingItem
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_MovingItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_MovingItemEvent_Subscribe(nint instance, long subscriberId, MivaNix.Int64Collection.InteropSupport.Int64CollectionMovingItemEventCallback callback, nint releaseGCHandle);
            /// <summary>
            /// MivaNix.Int64Collection.MovingItem
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_MovingItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_MovingItemEvent_Unsubscribe(nint instance, long subscriberId);
            /// <summary>
            /// MivaNix.Int64Collection.MovedItem
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_MovedItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_MovedItemEvent_Subscribe(nint instance, long subscriberId, MivaNix.Int64Collection.InteropSupport.Int64CollectionMovedItemEventCallback callback, nint releaseGCHandle);
            /// <summary>
            /// MivaNix.Int64Collection.MovedItem
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_MovedItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_MovedItemEvent_Unsubscribe(nint instance, long subscriberId);
            /// <summary>
            /// MivaNix.Int64Collection.RemovingItem
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_RemovingItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_RemovingItemEvent_Subscribe(nint instance, long subscriberId, MivaNix.Int64Collection.InteropSupport.Int64CollectionRemovingItemEventCallback callback, nint releaseGCHandle);
            /// <summary>
            /// MivaNix.Int64Collection.RemovingItem
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_RemovingItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_RemovingItemEvent_Unsubscribe(nint instance, long subscriberId);
            /// <summary>
            /// MivaNix.Int64Collection.RemovedItem
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_RemovedItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_RemovedItemEvent_Subscribe(nint instance, long subscriberId, MivaNix.Int64Collection.InteropSupport.Int64CollectionRemovedItemEventCallback callback, nint releaseGCHandle);
            /// <summary>
            /// MivaNix.Int64Collection.RemovedItem
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_RemovedItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_RemovedItemEvent_Unsubscribe(nint instance, long subscriberId);
            /// <summary>
            /// MivaNix.Int64Collection.ReplacingItem
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_ReplacingItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_ReplacingItemEvent_Subscribe(nint instance, long subscriberId, MivaNix.Int64Collection.InteropSupport.Int64CollectionReplacingItemEventCallback callback, nint releaseGCHandle);
            /// <summary>
            /// MivaNix.Int64Collection.ReplacingItem
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_ReplacingItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_ReplacingItemEvent_Unsubscribe(nint instance, long subscriberId);
            /// <summary>
            /// MivaNix.Int64Collection.ReplacedItem
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_ReplacedItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_ReplacedItemEvent_Subscribe(nint instance, long subscriberId, MivaNix.Int64Collection.InteropSupport.Int64CollectionReplacedItemEventCallback callback, nint releaseGCHandle);
            /// <summary>
            /// MivaNix.Int64Collection.ReplacedItem
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Int64Collection_ReplacedItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Int64Collection_ReplacedItemEvent_Unsubscribe(nint instance, long subscriberId);
            /// <summary>
            /// ChangedEvent callback.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="arg0">The handle of generalized reference to the event arguments.</param>
            public delegate void Int64CollectionChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
            /// <summary>
            /// ClearedEvent callback.
            /// </summary>
            /// <param name="sender">The sender.</param>
            public delegate void Int64CollectionClearedEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
            /// <summary>
            /// ClearingEvent callback.
            /// </summary>
            /// <param name="sender">The sender.</param>
            public delegate void Int64CollectionClearingEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
            /// <summary>
            /// InsertedItemEvent callback.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="value">The value of 'arg1'</param>
            /// <param name="index">The value of 'arg2'</param>
            public delegate void Int64CollectionInsertedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] long arg1);
            /// <summary>
            /// InsertingItemEvent callback.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="value">The value of 'arg1'</param>
            /// <param name="index">The value of 'arg2'</param>
            public delegate void Int64CollectionInsertingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] long arg1);
            /// <summary>
            /// MovedItemEvent callback.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="fromIndex">The value of 'arg1'</param>
            /// <param name="toIndex">The value of 'arg2'</param>
            public delegate void Int64CollectionMovedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] int arg1);
            /// <summary>
            /// MovingItemEvent callback.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="fromIndex">The value of 'arg1'</param>
            /// <param name="toIndex">The value of 'arg2'</param>
            public delegate void Int64CollectionMovingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] int arg1);
            /// <summary>
            /// RemovedItemEvent callback.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="value">The value of 'arg1'</param>
            /// <param name="index">The value of 'arg2'</param>
            public delegate void Int64CollectionRemovedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] long arg1);
            /// <summary>
            /// RemovingItemEvent callback.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="value">The value of 'arg1'</param>
            /// <param name="index">The value of 'arg2'</param>
            public delegate void Int64CollectionRemovingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] long arg1);
            /// <summary>
            /// ReplacedItemEvent callback.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="index">The value of 'arg1'</param>
            /// <param name="oldValue">The value of 'arg2'</param>
            /// <param name="newValue">The value of 'arg3'</param>
            public delegate void Int64CollectionReplacedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] long arg1, [System.Runtime.InteropServices.Out] long arg2);
            /// <summary>
            /// ReplacingItemEvent callback.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="index">The value of 'arg1'</param>
            /// <param name="oldValue">The value of 'arg2'</param>
            /// <param name="newValue">The value of 'arg3'</param>
            public delegate void Int64CollectionReplacingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] long arg1, [System.Runtime.InteropServices.Out] long arg2);
            /// <summary>
            /// Construct a new <see href='InteropSupport'/> object.
            /// </summary>
            public InteropSupport()
            {
            }
            /// <summary>
            /// The Changed singleton event handler. 
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs>
            {
                /// <summary>
                /// The callback delegate.
                /// </summary>
                private MivaNix.Int64Collection.InteropSupport.Int64CollectionChangedEventCallback callback;
                /// <summary>
                /// Construct a new <see href='ChangedEvent'/> object.
                /// </summary>
                public ChangedEvent() : base()
                {
                    // The lambda is stored in a field so that the delegate passed to native code
                    // stays referenced for as long as this handler object lives. Native code calls
                    // this delegate, and the sender is converted back to a managed object before
                    // handlers are raised.
                    this.callback = (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) => 
                      {
                        this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
                      };
                }
                /// <summary>
                /// Subscribe to singleton event.
                /// </summary>
                /// <param name="eventSource">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                /// <param name="releaseGCHandleFP">The release GCHandle function pointer.</param>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    // The stored delegate and the release function pointer are both handed to
                    // native code. If subscription fails, the call throws instead of leaving a
                    // half-registered callback.
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Unsdubscribe to singleton event.
                /// </summary>
                /// <param name="eventOwner">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    // Unsubscription uses the same subscriber id that was used when subscribing. A
                    // native failure here throws through ThrowIfError.
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// The Clearing singleton event handler. 
            /// </summary>
            public class ClearingEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                /// <summary>
                /// The callback delegate.
                /// </summary>
                private MivaNix.Int64Collection.InteropSupport.Int64CollectionClearingEventCallback callback;
                /// <summary>
                /// Construct a new <see href='ClearingEvent'/> object.
                /// </summary>
                public ClearingEvent() : base()
                {
                    // Clearing carries no data, so the shared empty EventArgs instance is used and
                    // nothing is allocated per call.
                    this.callback = (Cognex.Rbbt.Interop.InstanceData sender) => 
                      {
                        this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                      };
                }
                /// <summary>
                /// Subscribe to singleton event.
                /// </summary>
                /// <param name="eventSource">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                /// <param name="releaseGCHandleFP">The release GCHandle function pointer.</param>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_ClearingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Unsdubscribe to singleton event.
                /// </summary>
                /// <param name="eventOwner">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// The Cleared singleton event handler. 
            /// </summary>
            public class ClearedEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                /// <summary>
                /// The callback delegate.
                /// </summary>
                private MivaNix.Int64Collection.InteropSupport.Int64CollectionClearedEventCallback callback;
                /// <summary>
                /// Construct a new <see href='ClearedEvent'/> object.
                /// </summary>
                public ClearedEvent() : base()
                {
                    // Like Clearing, Cleared raises the shared empty EventArgs, and only the
                    // sender is converted.
                    this.callback = (Cognex.Rbbt.Interop.InstanceData sender) => 
                      {
                        this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                      };
                }
                /// <summary>
                /// Subscribe to singleton event.
                /// </summary>
                /// <param name="eventSource">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                /// <param name="releaseGCHandleFP">The release GCHandle function pointer.</param>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_ClearedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Unsdubscribe to singleton event.
                /// </summary>
                /// <param name="eventOwner">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// The InsertingItem singleton event handler. 
            /// </summary>
            public class InsertingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<long>>
            {
                /// <summary>
                /// The callback delegate.
                /// </summary>
                private MivaNix.Int64Collection.InteropSupport.Int64CollectionInsertingItemEventCallback callback;
                /// <summary>
                /// Construct a new <see href='InsertingItemEvent'/> object.
                /// </summary>
                public InsertingItemEvent() : base()
                {
                    this.callback = (Cognex.Rbbt.Interop.InstanceData sender, int arg0, long arg1) => 
                      {
                        // The two integers from native code are passed to the event arguments in
                        // the same order they arrive.
                        this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<long>(arg0, arg1));
                      };
                }
                /// <summary>
                /// Subscribe to singleton event.
                /// </summary>
                /// <param name="eventSource">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                /// <param name="releaseGCHandleFP">The release GCHandle function pointer.</param>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_InsertingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Unsdubscribe to singleton event.
                /// </summary>
                /// <param name="eventOwner">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// The InsertedItem singleton event handler. 
            /// </summary>
            public class InsertedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<long>>
            {
                /// <summary>
                /// The callback delegate.
                /// </summary>
                private MivaNix.Int64Collection.InteropSupport.Int64CollectionInsertedItemEventCallback callback;
                /// <summary>
                /// Construct a new <see href='InsertedItemEvent'/> object.
                /// </summary>
                public InsertedItemEvent() : base()
                {
                    this.callback = (Cognex.Rbbt.Interop.InstanceData sender, int arg0, long arg1) => 
                      {
                        // The argument order matches InsertingItem, so handlers of both events
                        // read the same fields.
                        this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<long>(arg0, arg1));
                      };
                }
                /// <summary>
                /// Subscribe to singleton event.
                /// </summary>
                /// <param name="eventSource">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                /// <param name="releaseGCHandleFP">The release GCHandle function pointer.</param>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_InsertedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Unsdubscribe to singleton event.
                /// </summary>
                /// <param name="eventOwner">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// The MovingItem singleton event handler. 
            /// </summary>
            public class MovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
            {
                /// <summary>
                /// The callback delegate.
                /// </summary>
                private MivaNix.Int64Collection.InteropSupport.Int64CollectionMovingItemEventCallback callback;
                /// <summary>
                /// Construct a new <see href='MovingItemEvent'/> object.
                /// </summary>
                public MovingItemEvent() : base()
                {
                    this.callback = (Cognex.Rbbt.Interop.InstanceData sender, int arg0, int arg1) => 
                      {
                        // The two indexes are passed on in arrival order, the same order Move
                        // sends them to native code.
                        this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
                      };
                }
                /// <summary>
                /// Subscribe to singleton event.
                /// </summary>
                /// <param name="eventSource">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                /// <param name="releaseGCHandleFP">The release GCHandle function pointer.</param>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_MovingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Unsdubscribe to singleton event.
                /// </summary>
                /// <param name="eventOwner">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// The MovedItem singleton event handler. 
            /// </summary>
            public class MovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
            {
                /// <summary>
                /// The callback delegate.
                /// </summary>
                private MivaNix.Int64Collection.InteropSupport.Int64CollectionMovedItemEventCallback callback;
                /// <summary>
                /// Construct a new <see href='MovedItemEvent'/> object.
                /// </summary>
                public MovedItemEvent() : base()
                {
                    this.callback = (Cognex.Rbbt.Interop.InstanceData sender, int arg0, int arg1) => 
                      {
                        this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
                      };
                }
                /// <summary>
                /// Subscribe to singleton event.
                /// </summary>
                /// <param name="eventSource">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                /// <param name="releaseGCHandleFP">The release GCHandle function pointer.</param>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_MovedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Unsdubscribe to singleton event.
                /// </summary>
                /// <param name="eventOwner">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// The RemovingItem singleton event handler. 
            /// </summary>
            public class RemovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<long>>
            {
                /// <summary>
                /// The callback delegate.
                /// </summary>
                private MivaNix.Int64Collection.InteropSupport.Int64CollectionRemovingItemEventCallback callback;
                /// <summary>
                /// Construct a new <see href='RemovingItemEvent'/> object.
                /// </summary>
                public RemovingItemEvent() : base()
                {
                    this.callback = (Cognex.Rbbt.Interop.InstanceData sender, int arg0, long arg1) => 
                      {
                        // The two integers are passed on in arrival order. RemovedItem uses the
                        // same order.
                        this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<long>(arg0, arg1));
                      };
                }
                /// <summary>
                /// Subscribe to singleton event.
                /// </summary>
                /// <param name="eventSource">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                /// <param name="releaseGCHandleFP">The release GCHandle function pointer.</param>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_RemovingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Unsdubscribe to singleton event.
                /// </summary>
                /// <param name="eventOwner">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// The RemovedItem singleton event handler. 
            /// </summary>
            public class RemovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<long>>
            {
                /// <summary>
                /// The callback delegate.
                /// </summary>
                private MivaNix.Int64Collection.InteropSupport.Int64CollectionRemovedItemEventCallback callback;
                /// <summary>
                /// Construct a new <see href='RemovedItemEvent'/> object.
                /// </summary>
                public RemovedItemEvent() : base()
                {
                    this.callback = (Cognex.Rbbt.Interop.InstanceData sender, int arg0, long arg1) => 
                      {
                        this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<long>(arg0, arg1));
                      };
                }
                /// <summary>
                /// Subscribe to singleton event.
                /// </summary>
                /// <param name="eventSource">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                /// <param name="releaseGCHandleFP">The release GCHandle function pointer.</param>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_RemovedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Unsdubscribe to singleton event.
                /// </summary>
                /// <param name="eventOwner">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// The ReplacingItem singleton event handler. 
            /// </summary>
            public class ReplacingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<long>>
            {
                /// <summary>
                /// The callback delegate.
                /// </summary>
                private MivaNix.Int64Collection.InteropSupport.Int64CollectionReplacingItemEventCallback callback;
                /// <summary>
                /// Construct a new <see href='ReplacingItemEvent'/> object.
                /// </summary>
                public ReplacingItemEvent() : base()
                {
                    // The three integers are passed on unchanged and in arrival order.
                    // ReplacedItem uses the same layout.
                    this.callback = (Cognex.Rbbt.Interop.InstanceData sender, int arg0, long arg1, long arg2) => 
                      {
                        this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<long>(arg0, arg1, arg2));
                      };
                }
                /// <summary>
                /// Subscribe to singleton event.
                /// </summary>
                /// <param name="eventSource">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                /// <param name="releaseGCHandleFP">The release GCHandle function pointer.</param>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Unsdubscribe to singleton event.
                /// </summary>
                /// <param name="eventOwner">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// The ReplacedItem singleton event handler. 
            /// </summary>
            public class ReplacedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<long>>
            {
                /// <summary>
                /// The callback delegate.
                /// </summary>
                private MivaNix.Int64Collection.InteropSupport.Int64CollectionReplacedItemEventCallback callback;
                /// <summary>
                /// Construct a new <see href='ReplacedItemEvent'/> object.
                /// </summary>
                public ReplacedItemEvent() : base()
                {
                    this.callback = (Cognex.Rbbt.Interop.InstanceData sender, int arg0, long arg1, long arg2) => 
                      {
                        // The layout matches ReplacingItem, so one handler type can serve both
                        // events.
                        this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<long>(arg0, arg1, arg2));
                      };
                }
                /// <summary>
                /// Subscribe to singleton event.
                /// </summary>
                /// <param name="eventSource">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                /// <param name="releaseGCHandleFP">The release GCHandle function pointer.</param>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Unsdubscribe to singleton event.
                /// </summary>
                /// <param name="eventOwner">The event source.</param>
                /// <param name="subscriberId">The susbcriber Id.</param>
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix.Int64Collection.InteropSupport.MivaNix_Int64Collection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
    }
}
