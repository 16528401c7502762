/*
 * Wraps a collection of Transform2DRigid values that lives in native code and exposes it as a
 * managed list with change events. Nearly every member follows one path: test the stored handle,
 * call a P/Invoke export with the native instance pointer, turn the returned error record into an
 * exception with ThrowIfError, and only then convert any out value into a managed object or value.
 * The events go through EventManager together with a nested handler class; that class gives native
 * code a callback delegate and turns each native notification into managed event arguments.
 * Equality and hashing use the native address, so two wrappers over one native collection compare
 * equal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;

using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using MivaNix;
using MivaNix.Implementation;
using MivaNix.Meta;

#pragma warning disable 0108, 0109, 1591, 1570

namespace MivaNix {
    /// <summary>
    /// Sealed managed face of one native collection; it overrides the abstract members of its base
    /// class by forwarding each one to a matching native export, and keeps no element data on the
    /// managed side.
    /// </summary>
    public sealed class Transform2DRigidCollection
                      : CollectionOfTransform2DRigidPtr,
                        IObject {

        /// <summary>
        /// The only instance state is the native handle. Most members test this field for null and
        /// throw ObjectDisposedException. Members without their own test (CopyTo, the enumerator,
        /// the indexer, AddRange) reach the test through Count, GetItem or Add. Equals has no test
        /// at all.
        /// </summary>
        private InteropHandle _interopHandle;
        /// <summary>
        /// Exposes the same field as an IInteropHandle; GetHashCode and the event accessors pass it
        /// on through this property, while most members test the field directly.
        /// </summary>
        public override IInteropHandle Handle {
            get {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Transform2DRigidCollection constructor
        /// </summary>
        public Transform2DRigidCollection() {


            // Both public constructors use the same protocol: the export returns an error record
            // and writes the new instance to an out parameter. Nothing is stored until the error
            // has been checked.
            InstanceData _error;
            InstanceData _result;
            _error = InteropSupport.MivaNix_Transform2DRigidCollection_Construct_(
                out _result);
            // If the native constructor reports a failure this throws, so the handle field is
            // never assigned and no half-built wrapper escapes.
            _error.ThrowIfError();
            // The native result is kept inside an InteropHandle; later calls pass this object to
            // Conversion.ToHandle to get back the IntPtr that every instance export takes.
            _interopHandle = new InteropHandle(_result);
        }
        /// <summary>
        /// Transform2DRigidCollection constructor
        /// </summary>
        /// <param name="minimumCapacity"> Number of elements that will be allocated to store elements in this collection. </param>
        public Transform2DRigidCollection(Int64 minimumCapacity) {


            InstanceData _error;
            InstanceData _result;
            // minimumCapacity is passed on unchanged as a 64-bit value with no managed range
            // check, so a negative or oversized request can only come back as the native error
            // thrown on the next step.
            _error = InteropSupport.MivaNix_Transform2DRigidCollection_Construct_0_int64_t(
                minimumCapacity,
                out _result);
            _error.ThrowIfError();
            _interopHandle = new InteropHandle(_result);
        }

        /// <summary>
        /// Adopts an existing handle with no native call and no null test; if the handle given is
        /// null, every guarded member of the new wrapper throws ObjectDisposedException.
        /// </summary>
        internal Transform2DRigidCollection(InteropHandle handle) {
            _interopHandle = handle;
        }

        /// <summary>
        /// All eleven events share one pattern: the add accessor passes the event-args type, the
        /// nested handler class, the handle and a per-event index to EventManager, and the remove
        /// accessor passes the same index. Changed uses index 0 and the rest follow in declaration
        /// order up to 10, so an edited event must keep its add and remove indices identical.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed {
             add {
                // Testing the field first means a subscription on a wrapper without a handle
                // throws here instead of handing a null handle to EventManager.
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                // ChangedEvent is the nested class whose callback turns the native sender and
                // payload into ChangedEventArgs before raising.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(
                    Handle, 0, value);
            }
            remove {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                // Removal names only the event-args type and the index, not the handler class; the
                // index is what ties it to the earlier Subscribe.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <summary>
        /// Index 1. The native callback for this event carries only the sender, so subscribers
        /// always receive EventArgs.Empty.
        /// </summary>
        public override event EventHandler<System.EventArgs> Clearing {
             add {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                // ClearingEvent supplies the sender-only callback used for this index.
                EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(
                    Handle, 1, value);
            }
            remove {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
            }
        }

        /// <summary>
        /// Index 2, with the same sender-only callback shape as Clearing and therefore also
        /// EventArgs.Empty for subscribers.
        /// </summary>
        public override event EventHandler<System.EventArgs> Cleared {
             add {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(
                    Handle, 2, value);
            }
            remove {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
            }
        }

        /// <summary>
        /// Index 3. The native callback supplies an integer index and an item handle, which
        /// InsertingItemEvent packs into CollectionInsertEventArgs.
        /// </summary>
        public override event EventHandler<CollectionInsertEventArgs<Transform2DRigid>> InsertingItem {
             add {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Subscribe<CollectionInsertEventArgs<Transform2DRigid>, InteropSupport.InsertingItemEvent>(
                    Handle, 3, value);
            }
            remove {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Unsubscribe<CollectionInsertEventArgs<Transform2DRigid>>(Handle, 3, value);
            }
        }

        /// <summary>
        /// Index 4, the same payload shape as InsertingItem, handled by InsertedItemEvent.
        /// </summary>
        public override event EventHandler<CollectionInsertEventArgs<Transform2DRigid>> InsertedItem {
             add {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Subscribe<CollectionInsertEventArgs<Transform2DRigid>, InteropSupport.InsertedItemEvent>(
                    Handle, 4, value);
            }
            remove {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Unsubscribe<CollectionInsertEventArgs<Transform2DRigid>>(Handle, 4, value);
            }
        }

        /// <summary>
        /// Index 5. The payload is two integers, passed to CollectionMoveEventArgs in the order the
        /// native callback supplies them.
        /// </summary>
        public override event EventHandler<CollectionMoveEventArgs> MovingItem {
             add {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(
                    Handle, 5, value);
            }
            remove {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 5, value);
            }
        }

        /// <summary>
        /// Index 6, with the same two-integer payload as MovingItem.
        /// </summary>
        public override event EventHandler<CollectionMoveEventArgs> MovedItem {
             add {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(
                    Handle, 6, value);
            }
            remove {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 6, value);
            }
        }

        /// <summary>
        /// Index 7. The payload is an index and an item handle, converted into
        /// CollectionRemoveEventArgs.
        /// </summary>
        public override event EventHandler<CollectionRemoveEventArgs<Transform2DRigid>> RemovingItem {
             add {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Subscribe<CollectionRemoveEventArgs<Transform2DRigid>, InteropSupport.RemovingItemEvent>(
                    Handle, 7, value);
            }
            remove {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Unsubscribe<CollectionRemoveEventArgs<Transform2DRigid>>(Handle, 7, value);
            }
        }

        /// <summary>
        /// Index 8, with the same payload shape as RemovingItem.
        /// </summary>
        public override event EventHandler<CollectionRemoveEventArgs<Transform2DRigid>> RemovedItem {
             add {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Subscribe<CollectionRemoveEventArgs<Transform2DRigid>, InteropSupport.RemovedItemEvent>(
                    Handle, 8, value);
            }
            remove {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Unsubscribe<CollectionRemoveEventArgs<Transform2DRigid>>(Handle, 8, value);
            }
        }

        /// <summary>
        /// Index 9. The payload is an index and two item handles, passed to
        /// CollectionReplaceEventArgs in native order.
        /// </summary>
        public override event EventHandler<CollectionReplaceEventArgs<Transform2DRigid>> ReplacingItem {
             add {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Subscribe<CollectionReplaceEventArgs<Transform2DRigid>, InteropSupport.ReplacingItemEvent>(
                    Handle, 9, value);
            }
            remove {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Unsubscribe<CollectionReplaceEventArgs<Transform2DRigid>>(Handle, 9, value);
            }
        }

        /// <summary>
        /// Index 10, the last slot, with the same three-part payload as ReplacingItem.
        /// </summary>
        public override event EventHandler<CollectionReplaceEventArgs<Transform2DRigid>> ReplacedItem {
             add {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Subscribe<CollectionReplaceEventArgs<Transform2DRigid>, InteropSupport.ReplacedItemEvent>(
                    Handle, 10, value);
            }
            remove {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Unsubscribe<CollectionReplaceEventArgs<Transform2DRigid>>(Handle, 10, value);
            }
        }

        /// <summary>
        /// Gets the number of items contained in this instance
        /// </summary>
        public override Int32 Count {
            // Each read is a fresh native call with no cached value, so a loop that tests Count on
            // every pass crosses into native code each time; CopyTo reads it twice and
            // GetEnumerator once.
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _error;
                Int32 _result;
                // The count comes back as Int32 through the out parameter and is only returned
                // after the error record has been checked.
                _error = InteropSupport.MivaNix_Transform2DRigidCollection_Get_Count(
                    Conversion.ToHandle(this),
                    out _result);
                _error.ThrowIfError();
                return _result;
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is readonly or not
        /// </summary>
        public override Boolean IsReadOnly {
            // The flag comes from native code on every read. The mutating members in this class do
            // not consult it; they call native code directly and report only what the native error
            // says.
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _error;
                Boolean _result;
                // The Boolean out value is marshalled as one byte; see the matching import.
                _error = InteropSupport.MivaNix_Transform2DRigidCollection_Get_IsReadOnly(
                    Conversion.ToHandle(this),
                    out _result);
                _error.ThrowIfError();
                return _result;
            }
        }
        /// <summary>
        /// Gets a value indicating the number of elements that currently fit in the storage owned by this collection.
        /// </summary>
        public override Int64 Capacity {
            // Capacity is Int64 while Count is Int32, so the two are not directly comparable
            // without widening.
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _error;
                Int64 _result;
                // Like Count, this is read from native code on every access; Reserve and the
                // minimumCapacity constructor are the members here that pass capacity values
                // inward.
                _error = InteropSupport.MivaNix_Transform2DRigidCollection_Get_Capacity(
                    Conversion.ToHandle(this),
                    out _result);
                _error.ThrowIfError();
                return _result;
            }
        }
        /// <summary>
        /// Returns the native Int32 as is; the managed side never changes it except through
        /// SuspendChangedEvent and ResumeAndRaiseChangedEvent below, which only forward.
        /// </summary>
        public override Int32 ChangedEventSuspended {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _error;
                Int32 _result;
                _error = InteropSupport.MivaNix_Transform2DRigidCollection_Get_ChangedEventSuspended(
                    Conversion.ToHandle(this),
                    out _result);
                _error.ThrowIfError();
                return _result;
            }
        }
        /// <summary>
        /// Gets the element at the specified index
        /// </summary>
        /// <param name="index">position of the element to be returned</param>
        /// <returns>the item in the collection at the indicated location</returns>
        public override Transform2DRigid GetItem(Int32 index) {
            // The index is not bounds-checked here; a negative or too-large index is reported only
            // through the native error record and turned into an exception on the next check.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _error;
            InstanceData _result;
            // The export name marks a const accessor, so reading an item does not change the
            // native collection.
            _error = InteropSupport.MivaNix_Transform2DRigidCollection_Item_0_int32_tconst_(
                Conversion.ToHandle(this),
                index,
                out _result);
            _error.ThrowIfError();
            // The native item record is turned into a managed Transform2DRigid by
            // Conversion.GetObject; the indexer getter, CopyTo, the enumerator and DebugView all
            // fetch items this way, one native call per element.
            return Conversion.GetObject<Transform2DRigid>(_result);
        }
        /// <summary>
        /// Adds an item to the collections
        /// </summary>
        /// <param name="value">the element to be added to the collection</param>
        public override void Add(Transform2DRigid value) {
            // Add returns nothing, so the error record is checked inline with a chained
            // ThrowIfError instead of a local variable.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }

            // The item crosses the boundary as a handle from Conversion.ToHandle, so the native
            // collection stores a reference to the native item rather than a managed copy.
            InteropSupport.MivaNix_Transform2DRigidCollection_Add_0_const_std_shared_ptr_MivaNix_Transform2DRigid__ref_(
                Conversion.ToHandle(this),
                Conversion.ToHandle(value))
                .ThrowIfError();
        }
        /// <summary>
        /// Clearing is a single native call with no managed loop over the items.
        /// </summary>
        public override void Clear() {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }

            InteropSupport.MivaNix_Transform2DRigidCollection_Clear_(
                Conversion.ToHandle(this))
                .ThrowIfError();
        }
        /// <summary>
        /// Determines whether the collection contains a specific value.
        /// </summary>
        /// <param name="item">the object to locate in the collection.</param>
        /// <returns>true if the value is found in the collection otherwise false.</returns>
        public override bool Contains(Transform2DRigid item) {
            // Membership is decided in native code by comparing against the item's handle; no
            // managed Equals on Transform2DRigid is used.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _error;
            Boolean _result;
            // The Boolean result uses the one-byte marshalling declared on the import.
            _error = InteropSupport.MivaNix_Transform2DRigidCollection_Contains_0_const_std_shared_ptr_MivaNix_Transform2DRigid__ref_const_(
                Conversion.ToHandle(this),
                Conversion.ToHandle(item),
                out _result);
            _error.ThrowIfError();
            return _result;
        }
        /// <summary>
        /// Determines the index of a specific item in the collection.
        /// </summary>
        /// <param name="item">
        /// the object to locate in the collection.
        /// </param>
        /// <returns>the index of value if found in the collection otherwise -1.</returns>
        public override int IndexOf(Transform2DRigid item) {
            // The native result is returned directly; the documented -1 for a missing item is
            // whatever native code writes, with no managed translation.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _error;
            Int32 _result;
            _error = InteropSupport.MivaNix_Transform2DRigidCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Transform2DRigid__ref_const_(
                Conversion.ToHandle(this),
                Conversion.ToHandle(item),
                out _result);
            _error.ThrowIfError();
            return _result;
        }
        /// <summary>
        /// Inserts an item to the collection at the specified position.
        /// </summary>
        /// <param name="index">the zero-based index that represents the position where the item is to be placed</param>
        /// <param name="value">the value to insert into the collection.</param>
        public override void Insert(Int32 index, Transform2DRigid value) {
            // Index and item are forwarded unchanged; whether an index equal to Count (append
            // position) or beyond it is accepted is up to native code, and a rejection surfaces as
            // an exception.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }

            InteropSupport.MivaNix_Transform2DRigidCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Transform2DRigid__ref_(
                Conversion.ToHandle(this),
                index,
                Conversion.ToHandle(value))
                .ThrowIfError();
        }
        /// <summary>
        /// sets the item at the specified index.
        /// </summary>
        /// <param name="index">
        /// index of the element
        /// </param>
        /// <param name="value">
        /// the element that should be at the specified <paramref name="index"/>
        /// </param>
        public override void setItem(Int32 index, Transform2DRigid value) {
            // The lower-case name is the one the base class declares and this method overrides;
            // the indexer setter routes here.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }

            InteropSupport.MivaNix_Transform2DRigidCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Transform2DRigid__ref_(
                Conversion.ToHandle(this),
                index,
                Conversion.ToHandle(value))
                .ThrowIfError();
        }
        /// <summary>
        /// Moves the element at index <paramref name="fromIndex"/> to index <paramref name="toIndex"/>
        /// </summary>
        /// <param name="fromIndex">
        /// index of the element to be moved
        /// </param>
        /// <param name="toIndex">
        /// index the element is moved to
        /// </param>
        public override void Move(Int32 fromIndex, Int32 toIndex) {
            // Both indices go to native code unchanged, with no managed check for range or for
            // fromIndex equal to toIndex.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }

            InteropSupport.MivaNix_Transform2DRigidCollection_Move_0_int32_t_1_int32_t(
                Conversion.ToHandle(this),
                fromIndex,
                toIndex)
                .ThrowIfError();
        }
        /// <summary>
        /// Removes a value from the collection.
        /// </summary>
        /// <param name="value">the value to be removed.</param>
        /// <returns>true if removal succeeds</returns>
        public override bool Remove(Transform2DRigid value) {
            // Removal by value reports success as a native Boolean, while RemoveAt returns nothing
            // and signals a bad index only through the error record.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _error;
            Boolean _result;
            _error = InteropSupport.MivaNix_Transform2DRigidCollection_Remove_0_const_std_shared_ptr_MivaNix_Transform2DRigid__ref_(
                Conversion.ToHandle(this),
                Conversion.ToHandle(value),
                out _result);
            _error.ThrowIfError();
            return _result;
        }
        /// <summary>
        /// Removes the item at specified index from the collection.
        /// </summary>
        /// <param name="index">the position of the item to be removed.</param>
        public override void RemoveAt(Int32 index) {
            // The index is forwarded without a managed bounds check, as in GetItem.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }

            InteropSupport.MivaNix_Transform2DRigidCollection_RemoveAt_0_int32_t(
                Conversion.ToHandle(this),
                index)
                .ThrowIfError();
        }
        /// <summary>
        /// resizes the storage owned by this collection if the given size is bigger than the current number of items stored by this collection.
        /// </summary>
        /// <param name="index">the number of items that should fit in the collection after reserve.</param>
        public override void Reserve(Int64 index) {
            // Although the parameter is named index, the documentation treats it as the number of
            // items that should fit; it is forwarded as Int64 to match Capacity.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }

            InteropSupport.MivaNix_Transform2DRigidCollection_Reserve_0_int64_t(
                Conversion.ToHandle(this),
                index)
                .ThrowIfError();
        }
        /// <summary>
        /// Only forwards to native code; this pairs with SuspendChangedEvent and
        /// ChangedEventSuspended, and the managed side keeps no suspension state of its own.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent() {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }

            InteropSupport.MivaNix_Transform2DRigidCollection_ResumeAndRaiseChangedEvent_(
                Conversion.ToHandle(this))
                .ThrowIfError();
        }
        /// <summary>
        /// Suspends the changed event of this collection
        /// </summary>
        public override void SuspendChangedEvent() {
            // Forwards to native code only; the state it changes is visible through
            // ChangedEventSuspended.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }

            InteropSupport.MivaNix_Transform2DRigidCollection_SuspendChangedEvent_(
                Conversion.ToHandle(this))
                .ThrowIfError();
        }
        /// <summary>
        /// The native type description is converted into a managed TypeMeta with the same GetObject
        /// path used for items.
        /// </summary>
        public override TypeMeta GetTypeMeta() {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _error;
            InstanceData _result;
            _error = InteropSupport.MivaNix_Transform2DRigidCollection_GetTypeMeta_const_(
                Conversion.ToHandle(this),
                out _result);
            _error.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_result);
        }
        /// <summary>
        /// Unlike the default object.ToString, this throws ObjectDisposedException when the handle
        /// is null, because the text comes from native code.
        /// </summary>
        public override string ToString() {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _error;
            IntPtr _result;
            // Native code returns the text as a raw IntPtr, and Conversion.GetString turns it into
            // a managed string after the error check.
            _error = InteropSupport.MivaNix_Transform2DRigidCollection_ToString_(
                Conversion.ToHandle(this),
                out _result);
            _error.ThrowIfError();
            return Conversion.GetString(_result);
        }
        /// <summary>
        /// Uses the property, not the field, but tests the same value for null.
        /// </summary>
        public override int GetHashCode() {
            if (Handle == null) {
                throw new ObjectDisposedException("Handle");
            }
            // The hash comes from the native address, so every wrapper over the same native
            // collection gets the same hash, which keeps it consistent with Equals.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality compares native addresses, so only a wrapper of the same native collection
        /// counts as equal. A null argument returns false before GetHashCode is called on it.
        /// </summary>
        public override bool Equals(object obj) {
            // The pattern match also rejects objects of any other type, including other
            // implementations of the same base class.
            if (!(obj is Transform2DRigidCollection other)) {
                return false;
            }
            // Comparing hashes first is a cheap early exit, and the address comparison decides the
            // result. For example, two wrappers built from one native pointer are equal, while two
            // collections from new() have different addresses and are unequal even when both are
            // empty.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(Transform2DRigidCollection a, Transform2DRigidCollection b) {
            // Casting to object makes this a reference null test, so it does not call this
            // operator again. Both null gives true, and a null a with a non-null b gives false.
            if (((object)a) == null) {
                return ((object)b) == null;
            }
            // When a is not null, Equals handles a null b by returning false through its type
            // test.
            return a.Equals(b);
        }

        public static bool operator !=(Transform2DRigidCollection a, Transform2DRigidCollection b) {
            // Defined as the exact negation of ==, so the two operators cannot disagree.
            return !(a == b);
        }

        public override void CopyTo(Transform2DRigid[] array, int arrayIndex) {
            // The argument checks follow the usual ICollection.CopyTo order: null array, then a
            // start index outside the array, then too little room.
            if (array == null) {
                throw new System.ArgumentNullException("array");
            }
            // arrayIndex may equal array.Length; that passes here, and the next check then lets it
            // through only when Count is 0.
            if ((arrayIndex < 0) || (arrayIndex > array.Length)) {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            // Worked case: an array of length 5 with arrayIndex 2 leaves 3 slots, so a Count of 3
            // fills slots 2 to 4, while a Count of 4 throws here before anything is written.
            if ((array.Length - arrayIndex) < Count) {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            // Count is read again here with a second native call, and each element is then fetched
            // by its own GetItem call.
            int num = Count;
            for (int i = 0; i < num; i++) {
                array[arrayIndex + i] = GetItem(i);
            }
        }
        /// <summary>
        /// As an iterator, this body runs only at the first MoveNext, so no handle test or native
        /// call happens when GetEnumerator itself is called.
        /// </summary>
        public override IEnumerator<Transform2DRigid> GetEnumerator() {
            // Count is captured once in j, so items added during the loop are not visited, and the
            // loop always asks for indices 0 to j - 1 of the count taken at the start.
            for (int i = 0, j = Count; i < j; ++i) {
                yield return GetItem(i);
            }
        }

        /// <summary>
        /// Both accessors only route to GetItem and setItem, so they share those methods' handle
        /// test and native index checking.
        /// </summary>
        public override Transform2DRigid this[int index] {
            get {
                return GetItem(index);
            }  
            set {
                setItem(index, value);
            }
        }

        /// <summary>
        /// Add multiple values to the end of this collection.
        /// </summary>
        /// <param name="items">The items to add to this collection.</param>
        public void AddRange(IEnumerable<Transform2DRigid> items) {
            // The null test comes before any Add, so a null argument leaves the collection
            // unchanged.
            if (items == null) {
                throw new System.ArgumentNullException("items");
            }
            // Items are added one at a time, so an exception partway through keeps the earlier
            // items. For example, if the second of three Adds throws, the first stays in the
            // collection and the third is never attempted.
            foreach (var element in items) {
                Add(element);
            }
        }

        /// <summary>
        /// Debugger helper that holds any sequence of Transform2DRigid and shows it as an array
        /// snapshot taken when Items is read.
        /// </summary>
        internal class DebugView {
            public DebugView(IEnumerable<Transform2DRigid> t) {
                _target = t;
            }

            /// <summary>
            /// RootHidden makes the debugger list the array's elements directly, without an Items
            /// node above them.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public Transform2DRigid[] Items {
                get {
                    // ToArray enumerates the target in full; for this collection that means one
                    // Count call plus one GetItem call per element.
                    if (_target != null) {
                        return _target.ToArray();
                    }
                    // A null target yields an empty array, so the debugger view has something to
                    // show.
                    return new Transform2DRigid[0];
                }
            }

            private IEnumerable<Transform2DRigid> _target;
        }

        /// <summary>
        /// Holds the interop layer: one callback delegate type and one handler class per event,
        /// plus the P/Invoke declarations. Every export returns an InstanceData error record, with
        /// any real result passed back through an out parameter.
        /// </summary>
        private class InteropSupport {

            /// <summary>
            /// Every import below binds to this one library name, so they all resolve through the
            /// same native module.
            /// </summary>
            private const string DllName = "MivaNix.Core.ffi.dll";

            /// <summary>
            /// Callback for the "Changed" event of type "ChangedEventHandler".
            /// </summary>
            public delegate void Transform2DRigidCollectionChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

            /// <summary>
            /// Common wrapper code for dealing with events of type "Changed".
            /// </summary>
            [SuppressMessage("Style", "IDE1006: Naming Styles", Justification = "Not our API.")]
            [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300: Element must start with uppercase letter", Justification = "Not our API.")]
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs> {
                /// <summary>
                /// Holding the delegate in a field keeps it alive for as long as this handler
                /// object lives. A delegate marshalled to native code as a function pointer is not
                /// kept alive by the native side, so it must stay referenced from managed code.
                /// </summary>
                private Transform2DRigidCollectionChangedEventCallback callback;

                public ChangedEvent() {
                    // The lambda turns the native sender into a plain object and the payload into
                    // ChangedEventArgs, then Raise passes both to the managed subscribers held by
                    // the base class.
                    callback = (sender, arg0) => {
                        Raise(Conversion.GetObject<System.Object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Hook called by the base class with the native source pointer, a subscriber id
                /// and a release function pointer; all of them go to native code together with the
                /// stored callback delegate.
                /// </summary>
                protected override void Subscribe(
                    IntPtr eventSource,
                    Int64 subscriberId,
                    IntPtr releaseGCHandleFP) {
                    // A failed native subscription throws here, so it never counts as registered
                    // on the managed side.
                    InteropSupport.MivaNix_Transform2DRigidCollection_ChangedEvent_Subscribe(
                        eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Unsubscribing needs only the owner pointer and the id, so the id must be the one
                /// given to Subscribe.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_ChangedEvent_Unsubscribe(
                        eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Callback for the "Clearing" event of type "ClearingEventHandler"
            /// </summary>
            public delegate void Transform2DRigidCollectionClearingEventCallback(InstanceData sender);

            /// <summary>
            /// Common wrapper code for dealing with events of type "Clearing".
            /// </summary>
            [SuppressMessage("Style", "IDE1006: Naming Styles", Justification = "Not our API.")]
            [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300: Element must start with uppercase letter", Justification = "Not our API.")]
            public class ClearingEvent : InteropEventHandler<System.EventArgs> {
                /// <summary>
                /// Kept in a field for the same lifetime reason as in ChangedEvent.
                /// </summary>
                private Transform2DRigidCollectionClearingEventCallback callback;

                public ClearingEvent() {
                    // The sender is the only native input; EventArgs.Empty is the shared empty
                    // instance, so no allocation happens per notification.
                    callback = (sender) => {
                        Raise(Conversion.GetObject<System.Object>(sender), System.EventArgs.Empty);
                    };
                }

                protected override void Subscribe(
                    IntPtr eventSource,
                    Int64 subscriberId,
                    IntPtr releaseGCHandleFP) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_ClearingEvent_Subscribe(
                        eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_ClearingEvent_Unsubscribe(
                        eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Same parameter list as the Clearing callback but declared as a separate type,
            /// because each subscribe import names its own delegate type.
            /// </summary>
            public delegate void Transform2DRigidCollectionClearedEventCallback(InstanceData sender);

            //  Common wrapper code for dealing with events of type "Cleared".
            [SuppressMessage("Style", "IDE1006: Naming Styles", Justification = "Not our API.")]
            [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300: Element must start with uppercase letter", Justification = "Not our API.")]
            public class ClearedEvent : InteropEventHandler<System.EventArgs> {
                /// <summary>
                /// Holds the Cleared delegate for the lifetime of the handler, for the same reason
                /// as the other callback fields.
                /// </summary>
                private Transform2DRigidCollectionClearedEventCallback callback;

                public ClearedEvent() {
                    // Mirrors the Clearing conversion: sender only, then EventArgs.Empty.
                    callback = (sender) => {
                        Raise(Conversion.GetObject<System.Object>(sender), System.EventArgs.Empty);
                    };
                }

                protected override void Subscribe(
                    IntPtr eventSource,
                    Int64 subscriberId,
                    IntPtr releaseGCHandleFP) {
                    // Registers this handler's own callback for the Cleared notification only.
                    InteropSupport.MivaNix_Transform2DRigidCollection_ClearedEvent_Subscribe(
                        eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_ClearedEvent_Unsubscribe(
                        eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Insert callbacks pass an integer index and the inserted item as a native record.
            /// </summary>
            public delegate void Transform2DRigidCollectionInsertingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

            [SuppressMessage("Style", "IDE1006: Naming Styles", Justification = "Not our API.")]
            [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300: Element must start with uppercase letter", Justification = "Not our API.")]
            public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<Transform2DRigid>> {
                private Transform2DRigidCollectionInsertingItemEventCallback callback;

                public InsertingItemEvent() {
                    callback = (sender, arg0, arg1) => {
                        // The item record is converted with GetObject before the args are built,
                        // so subscribers receive a managed Transform2DRigid.
                        Raise(Conversion.GetObject<System.Object>(sender), new CollectionInsertEventArgs<Transform2DRigid>(arg0, Conversion.GetObject<Transform2DRigid>(arg1)));
                    };
                }

                protected override void Subscribe(
                    IntPtr eventSource,
                    Int64 subscriberId,
                    IntPtr releaseGCHandleFP) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_InsertingItemEvent_Subscribe(
                        eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_InsertingItemEvent_Unsubscribe(
                        eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Same parameter shape as the inserting callback, kept as a distinct type for its own
            /// import.
            /// </summary>
            public delegate void Transform2DRigidCollectionInsertedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

            [SuppressMessage("Style", "IDE1006: Naming Styles", Justification = "Not our API.")]
            [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300: Element must start with uppercase letter", Justification = "Not our API.")]
            public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<Transform2DRigid>> {
                private Transform2DRigidCollectionInsertedItemEventCallback callback;

                public InsertedItemEvent() {
                    callback = (sender, arg0, arg1) => {
                        // Builds the same CollectionInsertEventArgs as InsertingItemEvent, from
                        // the index and the converted item.
                        Raise(Conversion.GetObject<System.Object>(sender), new CollectionInsertEventArgs<Transform2DRigid>(arg0, Conversion.GetObject<Transform2DRigid>(arg1)));
                    };
                }

                protected override void Subscribe(
                    IntPtr eventSource,
                    Int64 subscriberId,
                    IntPtr releaseGCHandleFP) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_InsertedItemEvent_Subscribe(
                        eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_InsertedItemEvent_Unsubscribe(
                        eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Move callbacks pass two integers and no item, so the args need no object conversion.
            /// </summary>
            public delegate void Transform2DRigidCollectionMovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);

            [SuppressMessage("Style", "IDE1006: Naming Styles", Justification = "Not our API.")]
            [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300: Element must start with uppercase letter", Justification = "Not our API.")]
            public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs> {
                private Transform2DRigidCollectionMovingItemEventCallback callback;

                public MovingItemEvent() {
                    callback = (sender, arg0, arg1) => {
                        // The two integers go to CollectionMoveEventArgs in the order received;
                        // changing this order would swap the values subscribers see.
                        Raise(Conversion.GetObject<System.Object>(sender), new CollectionMoveEventArgs(arg0, arg1));
                    };
                }

                protected override void Subscribe(
                    IntPtr eventSource,
                    Int64 subscriberId,
                    IntPtr releaseGCHandleFP) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_MovingItemEvent_Subscribe(
                        eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_MovingItemEvent_Unsubscribe(
                        eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Same two-integer shape as the moving callback.
            /// </summary>
            public delegate void Transform2DRigidCollectionMovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);

            [SuppressMessage("Style", "IDE1006: Naming Styles", Justification = "Not our API.")]
            [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300: Element must start with uppercase letter", Justification = "Not our API.")]
            public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs> {
                private Transform2DRigidCollectionMovedItemEventCallback callback;

                public MovedItemEvent() {
                    callback = (sender, arg0, arg1) => {
                        // Identical conversion to MovingItemEvent; only the registered native
                        // event differs.
                        Raise(Conversion.GetObject<System.Object>(sender), new CollectionMoveEventArgs(arg0, arg1));
                    };
                }

                protected override void Subscribe(
                    IntPtr eventSource,
                    Int64 subscriberId,
                    IntPtr releaseGCHandleFP) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_MovedItemEvent_Subscribe(
                        eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_MovedItemEvent_Unsubscribe(
                        eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Remove callbacks pass an index and the removed item record.
            /// </summary>
            public delegate void Transform2DRigidCollectionRemovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

            [SuppressMessage("Style", "IDE1006: Naming Styles", Justification = "Not our API.")]
            [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300: Element must start with uppercase letter", Justification = "Not our API.")]
            public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<Transform2DRigid>> {
                private Transform2DRigidCollectionRemovingItemEventCallback callback;

                public RemovingItemEvent() {
                    callback = (sender, arg0, arg1) => {
                        // The removed item is converted before the args are constructed, like the
                        // insert handlers.
                        Raise(Conversion.GetObject<System.Object>(sender), new CollectionRemoveEventArgs<Transform2DRigid>(arg0, Conversion.GetObject<Transform2DRigid>(arg1)));
                    };
                }

                protected override void Subscribe(
                    IntPtr eventSource,
                    Int64 subscriberId,
                    IntPtr releaseGCHandleFP) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_RemovingItemEvent_Subscribe(
                        eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_RemovingItemEvent_Unsubscribe(
                        eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Same parameter shape as the removing callback.
            /// </summary>
            public delegate void Transform2DRigidCollectionRemovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

            [SuppressMessage("Style", "IDE1006: Naming Styles", Justification = "Not our API.")]
            [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300: Element must start with uppercase letter", Justification = "Not our API.")]
            public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<Transform2DRigid>> {
                private Transform2DRigidCollectionRemovedItemEventCallback callback;

                public RemovedItemEvent() {
                    callback = (sender, arg0, arg1) => {
                        // Builds CollectionRemoveEventArgs exactly as RemovingItemEvent does.
                        Raise(Conversion.GetObject<System.Object>(sender), new CollectionRemoveEventArgs<Transform2DRigid>(arg0, Conversion.GetObject<Transform2DRigid>(arg1)));
                    };
                }

                protected override void Subscribe(
                    IntPtr eventSource,
                    Int64 subscriberId,
                    IntPtr releaseGCHandleFP) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_RemovedItemEvent_Subscribe(
                        eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_RemovedItemEvent_Unsubscribe(
                        eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Replace callbacks pass an index and two item records, the most arguments of any
            /// callback here.
            /// </summary>
            public delegate void Transform2DRigidCollectionReplacingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);

            [SuppressMessage("Style", "IDE1006: Naming Styles", Justification = "Not our API.")]
            [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300: Element must start with uppercase letter", Justification = "Not our API.")]
            public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<Transform2DRigid>> {
                private Transform2DRigidCollectionReplacingItemEventCallback callback;

                public ReplacingItemEvent() {
                    callback = (sender, arg0, arg1, arg2) => {
                        // Both item records are converted and passed to CollectionReplaceEventArgs
                        // in native order after the index; which one is old and which new follows
                        // from that order alone.
                        Raise(Conversion.GetObject<System.Object>(sender), new CollectionReplaceEventArgs<Transform2DRigid>(arg0, Conversion.GetObject<Transform2DRigid>(arg1), Conversion.GetObject<Transform2DRigid>(arg2)));
                    };
                }

                protected override void Subscribe(
                    IntPtr eventSource,
                    Int64 subscriberId,
                    IntPtr releaseGCHandleFP) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_ReplacingItemEvent_Subscribe(
                        eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_ReplacingItemEvent_Unsubscribe(
                        eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Same three-part shape as the replacing callback.
            /// </summary>
            public delegate void Transform2DRigidCollectionReplacedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);

            [SuppressMessage("Style", "IDE1006: Naming Styles", Justification = "Not our API.")]
            [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300: Element must start with uppercase letter", Justification = "Not our API.")]
            public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<Transform2DRigid>> {
                private Transform2DRigidCollectionReplacedItemEventCallback callback;

                public ReplacedItemEvent() {
                    callback = (sender, arg0, arg1, arg2) => {
                        // Same conversion as ReplacingItemEvent, keeping the argument order.
                        Raise(Conversion.GetObject<System.Object>(sender), new CollectionReplaceEventArgs<Transform2DRigid>(arg0, Conversion.GetObject<Transform2DRigid>(arg1), Conversion.GetObject<Transform2DRigid>(arg2)));
                    };
                }

                protected override void Subscribe(
                    IntPtr eventSource,
                    Int64 subscriberId,
                    IntPtr releaseGCHandleFP) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_ReplacedItemEvent_Subscribe(
                        eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId) {
                    InteropSupport.MivaNix_Transform2DRigidCollection_ReplacedItemEvent_Unsubscribe(
                        eventOwner, subscriberId).ThrowIfError();
                }
            }

            //  dll imports
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_Construct_(
                out InstanceData _OutResult_);

            /// <summary>
            /// Capacity-taking constructor export; the out record becomes the new handle only after
            /// the error check.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_Construct_0_int64_t(
                Int64 minimumCapacity,
                out InstanceData _OutResult_);

            /// <summary>
            /// Every instance export takes the native pointer first as an IntPtr.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_Get_Count(
                IntPtr instance,
                out Int32 _OutResult_);

            /// <summary>
            /// UnmanagedType.I1 marshals the Boolean as a single byte instead of the default
            /// four-byte Win32 BOOL, matching a one-byte native bool.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_Get_IsReadOnly(
                IntPtr instance, 
                [MarshalAs(UnmanagedType.I1)]out Boolean _OutResult_);

            /// <summary>
            /// The 64-bit out parameter matches the Int64 Capacity property.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_Get_Capacity(
                IntPtr instance,
                out Int64 _OutResult_);

            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_Get_ChangedEventSuspended(
                IntPtr instance,
                out Int32 _OutResult_);

            /// <summary>
            /// Returns the item as an InstanceData record that the caller converts with GetObject.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_Item_0_int32_tconst_(
                IntPtr instance, 
                Int32 index,
                out InstanceData _OutResult_);

            /// <summary>
            /// The item is passed as a raw pointer produced by Conversion.ToHandle.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_Add_0_const_std_shared_ptr_MivaNix_Transform2DRigid__ref_(
                IntPtr instance, 
                IntPtr value);

            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_Clear_(
                IntPtr instance);

            /// <summary>
            /// One-byte Boolean marshalling again, as in every import that returns a flag.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_Contains_0_const_std_shared_ptr_MivaNix_Transform2DRigid__ref_const_(
                IntPtr instance, 
                IntPtr item, 
                [MarshalAs(UnmanagedType.I1)]out Boolean _OutResult_);

            /// <summary>
            /// The index comes back as Int32 to match the Int32 Count and indices.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Transform2DRigid__ref_const_(
                IntPtr instance, 
                IntPtr item,
                out Int32 _OutResult_);

            /// <summary>
            /// Index before item, the same order as the managed Insert parameters.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Transform2DRigid__ref_(
                IntPtr instance, 
                Int32 index, 
                IntPtr value);

            /// <summary>
            /// Same argument layout as Insert, used for replacement through setItem.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Transform2DRigid__ref_(
                IntPtr instance, 
                Int32 index, 
                IntPtr value);

            /// <summary>
            /// The source index comes before the target index, matching Move.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_Move_0_int32_t_1_int32_t(
                IntPtr instance, 
                Int32 fromIndex, 
                Int32 toIndex);

            /// <summary>
            /// Remove reports its result through a one-byte Boolean out parameter.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_Remove_0_const_std_shared_ptr_MivaNix_Transform2DRigid__ref_(
                IntPtr instance, 
                IntPtr value, 
                [MarshalAs(UnmanagedType.I1)]out Boolean _OutResult_);

            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_RemoveAt_0_int32_t(
                IntPtr instance, 
                Int32 index);

            /// <summary>
            /// The capacity request crosses as Int64.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_Reserve_0_int64_t(
                IntPtr instance, 
                Int64 index);

            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_ResumeAndRaiseChangedEvent_(
                IntPtr instance);

            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_SuspendChangedEvent_(
                IntPtr instance);

            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_GetTypeMeta_const_(
                IntPtr instance, 
                out InstanceData _OutResult_);

            /// <summary>
            /// The text comes back as a raw pointer that Conversion.GetString reads.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_ToString_(
                IntPtr instance, 
                out IntPtr _OutResult_);

            /// <summary>
            /// Takes no instance pointer, so the value it reports belongs to the type and not to
            /// one collection.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_Member_Get_SfItem(
                out Int64 _OutResult_);

            /// <summary>
            /// Also type-level, with the same Int64 out shape as the import above.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_Member_Get_SfCount(
                out Int64 _OutResult_);

            /// <summary>
            /// The callback parameter is marshalled as a function pointer to the delegate, which is
            /// why each handler keeps its delegate in a field; releaseGCHandle is passed through
            /// unchanged from the base class hook.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_ChangedEvent_Subscribe(
                IntPtr instance, 
                Int64 subscriberId, 
                Transform2DRigidCollectionChangedEventCallback callback, 
                IntPtr releaseGCHandle);

            /// <summary>
            /// Takes only the owner and subscriber id; no delegate is needed to unsubscribe.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_ChangedEvent_Unsubscribe(
                IntPtr instance, 
                Int64 subscriberId);

            /// <summary>
            /// Uses the sender-only delegate type, matching ClearingEvent.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_ClearingEvent_Subscribe(
                IntPtr instance, 
                Int64 subscriberId, 
                Transform2DRigidCollectionClearingEventCallback callback, 
                IntPtr releaseGCHandle);

            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_ClearingEvent_Unsubscribe(
                IntPtr instance, 
                Int64 subscriberId);

            /// <summary>
            /// Needs the Cleared delegate type, not the Clearing one, even though their signatures
            /// match.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_ClearedEvent_Subscribe(
                IntPtr instance, 
                Int64 subscriberId, 
                Transform2DRigidCollectionClearedEventCallback callback, 
                IntPtr releaseGCHandle);

            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_ClearedEvent_Unsubscribe(
                IntPtr instance, 
                Int64 subscriberId);

            /// <summary>
            /// Uses the index-plus-item delegate.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_InsertingItemEvent_Subscribe(
                IntPtr instance, 
                Int64 subscriberId, 
                Transform2DRigidCollectionInsertingItemEventCallback callback, 
                IntPtr releaseGCHandle);

            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_InsertingItemEvent_Unsubscribe(
                IntPtr instance, 
                Int64 subscriberId);

            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_InsertedItemEvent_Subscribe(
                IntPtr instance, 
                Int64 subscriberId, 
                Transform2DRigidCollectionInsertedItemEventCallback callback, 
                IntPtr releaseGCHandle);

            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_InsertedItemEvent_Unsubscribe(
                IntPtr instance, 
                Int64 subscriberId);

            /// <summary>
            /// Uses the two-integer delegate for move notifications.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_MovingItemEvent_Subscribe(
                IntPtr instance, 
                Int64 subscriberId, 
                Transform2DRigidCollectionMovingItemEventCallback callback, 
                IntPtr releaseGCHandle);

            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_MovingItemEvent_Unsubscribe(
                IntPtr instance, 
                Int64 subscriberId);

            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_MovedItemEvent_Subscribe(
                IntPtr instance, 
                Int64 subscriberId, 
                Transform2DRigidCollectionMovedItemEventCallback callback, 
                IntPtr releaseGCHandle);

            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_MovedItemEvent_Unsubscribe(
                IntPtr instance, 
                Int64 subscriberId);

            /// <summary>
            /// Uses the index-plus-item delegate for remove notifications.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_RemovingItemEvent_Subscribe(
                IntPtr instance, 
                Int64 subscriberId, 
                Transform2DRigidCollectionRemovingItemEventCallback callback, 
                IntPtr releaseGCHandle);

            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_RemovingItemEvent_Unsubscribe(
                IntPtr instance, 
                Int64 subscriberId);

            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_RemovedItemEvent_Subscribe(
                IntPtr instance, 
                Int64 subscriberId, 
                Transform2DRigidCollectionRemovedItemEventCallback callback, 
                IntPtr releaseGCHandle);

            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_RemovedItemEvent_Unsubscribe(
                IntPtr instance, 
                Int64 subscriberId);

            /// <summary>
            /// Uses the three-part replace delegate.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_ReplacingItemEvent_Subscribe(
                IntPtr instance, 
                Int64 subscriberId, 
                Transform2DRigidCollectionReplacingItemEventCallback callback, 
                IntPtr releaseGCHandle);

            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_ReplacingItemEvent_Unsubscribe(
                IntPtr instance, 
                Int64 subscriberId);

            /// <summary>
            /// The last subscribe import, with the same argument layout as every other subscribe
            /// export.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_ReplacedItemEvent_Subscribe(
                IntPtr instance, 
                Int64 subscriberId, 
                Transform2DRigidCollectionReplacedItemEventCallback callback, 
                IntPtr releaseGCHandle);

            /// <summary>
            /// Closes the per-event subscribe and unsubscribe pairs; each of the eleven events has
            /// exactly one of each here.
            /// </summary>
            [DllImport(DllName)]
            public static extern InstanceData MivaNix_Transform2DRigidCollection_ReplacedItemEvent_Unsubscribe(
                IntPtr instance, 
                Int64 subscriberId);
        }
    }
}
