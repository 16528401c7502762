/*
 * Wraps a collection of PropertyMeta objects that lives in native code, exposing it as a managed
 * list-like type whose element reads and writes are all forwarded through P/Invoke. The class
 * holds one interop handle and converts it to a raw pointer for each call. It checks the returned
 * status with ThrowIfError and only then reads the out value or converts it into a managed object.
 * Eleven events are routed through EventManager by a numeric id paired with a nested handler
 * class; each handler registers a native callback that rebuilds the event arguments and raises
 * them on the managed side. Equality follows the native address, not the wrapper instance.
 */
namespace MivaNix.Meta
{
    using Cognex.Rbbt;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt.Interop;
    using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;

    /// <summary>
    /// Every override below has the same shape: reject a null handle with ObjectDisposedException,
    /// call the matching native entry point with this object's pointer, check the status, then
    /// return or convert the out value. The members with more logic than that are CopyTo,
    /// GetEnumerator, AddRange and the equality members, and they are built on the forwarding
    /// members rather than on new native calls.
    /// </summary>
    public sealed class PropertyMetaCollection : MivaNix.Meta.Implementation.CollectionOfPropertyMetaPtr, IObject
    {
        /// <summary>
        /// The only per-instance state. Only the constructors assign it, and no code here sets it
        /// back to null. Every member that talks to native code tests it first, so a wrapper
        /// created with a null handle fails on first use with ObjectDisposedException instead of
        /// passing a null pointer onward.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <summary>
        /// Returns the stored handle unchanged. GetHashCode and Equals read the native address
        /// through this property, and EventManager receives it when handlers are added or removed.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Creates a new, empty native collection and takes ownership of the handle that the native
        /// side returns.
        /// </summary>
        public PropertyMetaCollection()
        {
            // The return value is only a status, and the created instance arrives separately
            // through the out parameter. The two must not be confused when another constructor
            // overload is added.
            InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_Construct_(out var result_);
            // The status is checked before the handle is wrapped. If native construction fails,
            // the constructor throws, _interopHandle is never assigned, and no half-built wrapper
            // reaches the caller.
            @result.ThrowIfError();
            // This runs only after a successful status check, so the stored handle always refers
            // to an object the native side reported as created.
            _interopHandle = new InteropHandle(result_);
        }

        /// <summary>
        /// The same sequence as the parameterless constructor, but the native side is asked to
        /// preallocate room for minimumCapacity entries.
        /// </summary>
        public PropertyMetaCollection(long minimumCapacity)
        {
            // minimumCapacity is passed unchanged as a 64-bit value. Nothing here checks for zero
            // or negative numbers, so how such values are handled is decided by the native call
            // and reported through its status.
            InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_Construct_0_int64_t(minimumCapacity, out var result_);
            @result.ThrowIfError();
            _interopHandle = new InteropHandle(result_);
        }

        /// <summary>
        /// Adopts an existing native handle without any native call. It is used where a native
        /// object already exists and only needs a managed wrapper. No null check is done here, so a
        /// null argument produces a wrapper whose members throw ObjectDisposedException.
        /// </summary>
        internal PropertyMetaCollection(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Id 0 in EventManager. Handlers receive the ChangedEventArgs that the native callback
        /// supplies, converted by InteropSupport.ChangedEvent.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // This guard comes before every subscription so that EventManager never receives a
                // null handle. The same check is repeated in each accessor below.
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The id 0 and the handler type InteropSupport.ChangedEvent tie this event to its
                // native subscribe and unsubscribe entry points. Remove passes the same id without
                // the type, so the add and remove of one event must keep the same number, and no
                // two events here share one.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The handler type is not needed here because the registration is looked up by
                // handle, id and delegate, the same values given to Subscribe.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }

        /// <summary>
        /// Id 1. The native callback carries only the sender, so handlers always receive
        /// EventArgs.Empty; see ClearingEvent.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Clearing
        {
            add
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // This type argument selects ClearingEvent, whose callback takes a single sender
                // parameter. Pairing id 1 with any other handler class would bind the wrong native
                // signature.
                EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(Handle, 1L, value);
            }
            remove
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<System.EventArgs>(Handle, 1L, value);
            }
        }

        /// <summary>
        /// Id 2. Like Clearing, it carries no data beyond the sender and is raised with
        /// EventArgs.Empty.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Cleared
        {
            add
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(Handle, 2L, value);
            }
            remove
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<System.EventArgs>(Handle, 2L, value);
            }
        }

        /// <summary>
        /// Id 3. The arguments hold the index and the PropertyMeta passed by the native callback
        /// before insertion, built in InsertingItemEvent.
        /// </summary>
        public override event System.EventHandler<CollectionInsertEventArgs<PropertyMeta>> InsertingItem
        {
            add
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionInsertEventArgs<PropertyMeta>, InteropSupport.InsertingItemEvent>(Handle, 3L, value);
            }
            remove
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionInsertEventArgs<PropertyMeta>>(Handle, 3L, value);
            }
        }

        /// <summary>
        /// Id 4. The argument shape is the same as InsertingItem, but it is bound to the separate
        /// native InsertedItem entry points.
        /// </summary>
        public override event System.EventHandler<CollectionInsertEventArgs<PropertyMeta>> InsertedItem
        {
            add
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionInsertEventArgs<PropertyMeta>, InteropSupport.InsertedItemEvent>(Handle, 4L, value);
            }
            remove
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionInsertEventArgs<PropertyMeta>>(Handle, 4L, value);
            }
        }

        /// <summary>
        /// Id 5. The arguments hold the two integers from the native callback, passed to
        /// CollectionMoveEventArgs in the order received.
        /// </summary>
        public override event System.EventHandler<CollectionMoveEventArgs> MovingItem
        {
            add
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5L, value);
            }
            remove
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 5L, value);
            }
        }

        /// <summary>
        /// Id 6. The argument shape is the same as MovingItem, bound to the MovedItem entry points.
        /// </summary>
        public override event System.EventHandler<CollectionMoveEventArgs> MovedItem
        {
            add
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6L, value);
            }
            remove
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 6L, value);
            }
        }

        /// <summary>
        /// Id 7. The arguments hold an index and the affected PropertyMeta, converted from native
        /// instance data.
        /// </summary>
        public override event System.EventHandler<CollectionRemoveEventArgs<PropertyMeta>> RemovingItem
        {
            add
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionRemoveEventArgs<PropertyMeta>, InteropSupport.RemovingItemEvent>(Handle, 7L, value);
            }
            remove
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionRemoveEventArgs<PropertyMeta>>(Handle, 7L, value);
            }
        }

        /// <summary>
        /// Id 8. The argument shape is the same as RemovingItem, bound to the RemovedItem entry
        /// points.
        /// </summary>
        public override event System.EventHandler<CollectionRemoveEventArgs<PropertyMeta>> RemovedItem
        {
            add
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionRemoveEventArgs<PropertyMeta>, InteropSupport.RemovedItemEvent>(Handle, 8L, value);
            }
            remove
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionRemoveEventArgs<PropertyMeta>>(Handle, 8L, value);
            }
        }

        /// <summary>
        /// Id 9. The arguments hold an index and two PropertyMeta objects, kept in the order the
        /// native callback delivers them.
        /// </summary>
        public override event System.EventHandler<CollectionReplaceEventArgs<PropertyMeta>> ReplacingItem
        {
            add
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionReplaceEventArgs<PropertyMeta>, InteropSupport.ReplacingItemEvent>(Handle, 9L, value);
            }
            remove
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionReplaceEventArgs<PropertyMeta>>(Handle, 9L, value);
            }
        }

        /// <summary>
        /// Id 10, the highest id used here. The argument shape is the same as ReplacingItem. A new
        /// event would need a number not already taken from 0 to 10.
        /// </summary>
        public override event System.EventHandler<CollectionReplaceEventArgs<PropertyMeta>> ReplacedItem
        {
            add
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionReplaceEventArgs<PropertyMeta>, InteropSupport.ReplacedItemEvent>(Handle, 10L, value);
            }
            remove
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionReplaceEventArgs<PropertyMeta>>(Handle, 10L, value);
            }
        }

        /// <summary>
        /// Not cached; each read is a native call. CopyTo and GetEnumerator read it and then fetch
        /// elements one by one, so they see whatever count the native side reports at that moment.
        /// </summary>
        public override int Count
        {
            get
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The count comes back as a 32-bit int through the out parameter, even though
                // Capacity and Reserve use 64-bit values.
                InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var result_);
                @result.ThrowIfError();
                return result_;
            }
        }

        /// <summary>
        /// Read from native code on every access. The bool is marshalled as a single byte; see the
        /// I1 attribute on the import.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_Get_IsReadOnly(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var result_);
                @result.ThrowIfError();
                return result_;
            }
        }

        /// <summary>
        /// A 64-bit value read from native code on each access. It is set by the minimumCapacity
        /// constructor and by Reserve.
        /// </summary>
        public override long Capacity
        {
            get
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_Get_Capacity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var result_);
                @result.ThrowIfError();
                return result_;
            }
        }

        /// <summary>
        /// Exposed as an int read straight from native code, not a bool. Its value is paired with
        /// the SuspendChangedEvent and ResumeAndRaiseChangedEvent calls below.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var result_);
                @result.ThrowIfError();
                return result_;
            }
        }

        /// <summary>
        /// Also used by the indexer getter, CopyTo and the enumerator. No managed bounds check is
        /// made, so any range check is left to the native call, whose status is checked before the
        /// result is converted.
        /// </summary>
        public override PropertyMeta GetItem(int index)
        {
            if ((object)_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The element comes back as instance data, not as a pointer, and must be converted
            // before it can be returned.
            InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out var result_);
            @result.ThrowIfError();
            // Conversion.GetObject turns the native instance data into a PropertyMeta wrapper of
            // the requested type.
            return Cognex.Rbbt.Interop.Conversion.GetObject<PropertyMeta>(result_);
        }

        /// <summary>
        /// Passes the element as a native pointer obtained from its own handle. AddRange calls this
        /// once per item.
        /// </summary>
        public override void Add(PropertyMeta value)
        {
            if ((object)_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_Add_0_const_std_shared_ptr_MivaNix_Meta_PropertyMeta__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
            @result.ThrowIfError();
        }

        /// <summary>
        /// A single native call. Any Clearing and Cleared notifications to subscribers come back
        /// through the callbacks registered under ids 1 and 2.
        /// </summary>
        public override void Clear()
        {
            if ((object)_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_Clear_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            @result.ThrowIfError();
        }

        /// <summary>
        /// Membership is decided by the native call on the element's pointer, and the one-byte bool
        /// result is read only after the status check.
        /// </summary>
        public override bool Contains(PropertyMeta item)
        {
            if ((object)_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_Contains_0_const_std_shared_ptr_MivaNix_Meta_PropertyMeta__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out var result_);
            @result.ThrowIfError();
            return result_;
        }

        /// <summary>
        /// The position is produced entirely by the native side. This wrapper defines no sentinel
        /// of its own for an element that is not found.
        /// </summary>
        public override int IndexOf(PropertyMeta item)
        {
            if ((object)_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Meta_PropertyMeta__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out var result_);
            @result.ThrowIfError();
            return result_;
        }

        /// <summary>
        /// Index and element pointer are forwarded in that order. No managed validation of the
        /// index is done.
        /// </summary>
        public override void Insert(int index, PropertyMeta value)
        {
            if ((object)_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_PropertyMeta__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value));
            @result.ThrowIfError();
        }

        /// <summary>
        /// Replaces the element at index. The indexer setter calls this, so both paths reach the
        /// same native entry point.
        /// </summary>
        public override void setItem(int index, PropertyMeta value)
        {
            if ((object)_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_PropertyMeta__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value));
            @result.ThrowIfError();
        }

        /// <summary>
        /// Both indices are forwarded unchanged. Whether equal or out-of-range indices are accepted
        /// is decided natively and reported through the status.
        /// </summary>
        public override void Move(int fromIndex, int toIndex)
        {
            if ((object)_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_Move_0_int32_t_1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), fromIndex, toIndex);
            @result.ThrowIfError();
        }

        /// <summary>
        /// Returns the native bool result. The status is checked first, so a failed call throws
        /// rather than returning false.
        /// </summary>
        public override bool Remove(PropertyMeta value)
        {
            if ((object)_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_Remove_0_const_std_shared_ptr_MivaNix_Meta_PropertyMeta__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value), out var result_);
            @result.ThrowIfError();
            return result_;
        }

        /// <summary>
        /// Index-based removal with no managed bounds check, in contrast to Remove, which looks the
        /// element up by its pointer.
        /// </summary>
        public override void RemoveAt(int index)
        {
            if ((object)_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_RemoveAt_0_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index);
            @result.ThrowIfError();
        }

        /// <summary>
        /// The 64-bit argument, named index here, is passed unchanged to the native reserve entry
        /// point. Capacity can be read afterwards to see the effect.
        /// </summary>
        public override void Reserve(long index)
        {
            if ((object)_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_Reserve_0_int64_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index);
            @result.ThrowIfError();
        }

        /// <summary>
        /// Unlike the default object.ToString, this throws ObjectDisposedException when the handle
        /// is null. String formatting or debugger display of such a wrapper therefore raises an
        /// exception.
        /// </summary>
        public override string ToString()
        {
            if ((object)_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var result_);
            @result.ThrowIfError();
            // The native side returns a raw pointer, and Conversion.GetString turns it into a
            // managed string.
            return Cognex.Rbbt.Interop.Conversion.GetString(result_);
        }

        /// <summary>
        /// One half of a pair with SuspendChangedEvent. Both are plain forwards, and their effect
        /// is visible through the ChangedEventSuspended property and the Changed event.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if ((object)_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            @result.ThrowIfError();
        }

        /// <summary>
        /// Forwarded without managed bookkeeping, so the managed side keeps no count of its own and
        /// relies on ChangedEventSuspended from native code.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if ((object)_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            @result.ThrowIfError();
        }

        /// <summary>
        /// Returns the native type description converted to a TypeMeta wrapper, following the same
        /// status check and conversion path as GetItem.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if ((object)_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var result_);
            @result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<TypeMeta>(result_);
        }

        /// <summary>
        /// The hash comes from the native address, so two wrappers around the same native object
        /// hash alike. Equals relies on this, and a null handle makes both members throw.
        /// </summary>
        public override int GetHashCode()
        {
            if ((object)Handle == null)
                throw new ObjectDisposedException("Handle");
            // Address.GetHashCode gives a stable value for as long as the handle keeps the same
            // address.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Identity follows the native object, not the managed wrapper. Two distinct wrapper
        /// instances for the same native address compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // Any other type, including other wrappers over the same native address, is never
            // equal to this collection.
            var other = obj as PropertyMetaCollection;
            if ((object)other == null)
                return false;
            // The hash comparison is a quick reject, and the address comparison decides. Both
            // sides call GetHashCode, so comparing against a wrapper with a null handle throws
            // ObjectDisposedException instead of returning false.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// The casts to object avoid recursing into this operator. A null a equals only a null b;
        /// otherwise Equals decides, and it returns false for a null b.
        /// </summary>
        public static bool operator ==(PropertyMetaCollection a, PropertyMetaCollection b)
        {
            if ((object)a == null)
                return (object)b == null;
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so both operators always agree, including when either
        /// side is null.
        /// </summary>
        public static bool operator !=(PropertyMetaCollection a, PropertyMetaCollection b)
        {
            return !(a == b);
        }

        /// <summary>
        /// The checks follow the usual ICollection rules. For example, an array of length 5 with
        /// arrayIndex 3 leaves 2 slots, so a Count of 3 throws ArgumentOutOfRangeException. An
        /// arrayIndex equal to the array length is accepted only when Count is 0.
        /// </summary>
        public override void CopyTo(PropertyMeta[] array, int arrayIndex)
        {
            if (array == null)
                throw new System.ArgumentNullException("array");
            // The upper bound is inclusive of array.Length, so copying an empty collection just
            // past the end of the array is allowed.
            if ((arrayIndex < 0) || (arrayIndex > array.Length))
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            // The remaining room is computed by subtraction. Since arrayIndex is already known to
            // be between 0 and array.Length, the difference cannot be negative or overflow.
            if ((array.Length - arrayIndex) < Count)
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            // Count is read again for the loop, and each element is a separate native call through
            // GetItem. Elements are written to the array starting at arrayIndex, in index order.
            for (int count = Count, i = 0; i < count; ++i)
                array[arrayIndex + i] = GetItem(i);
        }

        /// <summary>
        /// A lazy iterator. The count is captured once, when enumeration starts, and each element
        /// is fetched by GetItem only when the loop reaches it. Items added after enumeration
        /// begins are not visited.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<PropertyMeta> GetEnumerator()
        {
            // Each yield is one native call, so a full pass over n elements costs n calls plus one
            // for Count.
            for (int count = Count, i = 0; i < count; ++i)
                yield return GetItem(i);
        }

        /// <summary>
        /// Pure sugar over GetItem and setItem, with the same null-handle check and no extra
        /// validation.
        /// </summary>
        public override PropertyMeta this[int index]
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
        /// A null sequence throws ArgumentNullException before anything is added, and an empty one
        /// makes no native calls.
        /// </summary>
        public void AddRange(System.Collections.Generic.IEnumerable<PropertyMeta> items)
        {
            if (items == null)
                throw new System.ArgumentNullException("items");
            // Items are added one at a time through Add, so per-item native work and any events
            // happen once per element. If one Add throws, the items already added stay in the
            // collection.
            foreach (PropertyMeta item in items)
                Add(item);
        }

        /// <summary>
        /// A debugger-style view of any PropertyMeta sequence. It captures the sequence in its
        /// constructor and materializes it only when Items is read.
        /// </summary>
        internal class DebugView
        {
            private IEnumerable<PropertyMeta> _target;
            public DebugView(IEnumerable<PropertyMeta> t)
            { 
                _target = t;
            }

            /// <summary>
            /// RootHidden makes a debugger show the array elements directly, in place of an Items
            /// node.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public PropertyMeta[] Items
            {
                get
                {
                    // ToArray enumerates the target. For this collection that means one native
                    // call per element plus one for Count, and a null target yields an empty array
                    // instead of throwing.
                    return _target != null ? _target.ToArray() : new PropertyMeta[0];
                }
            }
        }

        /// <summary>
        /// Holds the native entry points and the per-event handler classes. Every import returns an
        /// InstanceData status, and results come back only through out parameters.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Each import names its native symbol explicitly through EntryPoint. Renaming the C#
            /// method is harmless, but the EntryPoint string must keep matching the exported
            /// symbol.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_Construct_")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_Construct_(out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_Construct_0_int64_t")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_Construct_0_int64_t(long minimumCapacity, out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_Get_Count")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_Get_Count(System.IntPtr instance, out int _OutResult_);

            /// <summary>
            /// UnmanagedType.I1 marshals the bool as one byte. Without it, the default bool
            /// marshalling would use a four-byte value and misread the result.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_Get_IsReadOnly")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_Get_IsReadOnly(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_Get_Capacity")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_Get_Capacity(System.IntPtr instance, out long _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_Item_0_int32_tconst_")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_Item_0_int32_tconst_(System.IntPtr instance, int index, out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_Add_0_const_std_shared_ptr_MivaNix_Meta_PropertyMeta__ref_")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_Add_0_const_std_shared_ptr_MivaNix_Meta_PropertyMeta__ref_(System.IntPtr instance, System.IntPtr value);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_Clear_")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_Clear_(System.IntPtr instance);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_Contains_0_const_std_shared_ptr_MivaNix_Meta_PropertyMeta__ref_const_")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_Contains_0_const_std_shared_ptr_MivaNix_Meta_PropertyMeta__ref_const_(System.IntPtr instance, System.IntPtr item, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Meta_PropertyMeta__ref_const_")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Meta_PropertyMeta__ref_const_(System.IntPtr instance, System.IntPtr item, out int _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_PropertyMeta__ref_")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_PropertyMeta__ref_(System.IntPtr instance, int index, System.IntPtr value);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_PropertyMeta__ref_")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_PropertyMeta__ref_(System.IntPtr instance, int index, System.IntPtr value);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_Move_0_int32_t_1_int32_t")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_Move_0_int32_t_1_int32_t(System.IntPtr instance, int fromIndex, int toIndex);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_Remove_0_const_std_shared_ptr_MivaNix_Meta_PropertyMeta__ref_")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_Remove_0_const_std_shared_ptr_MivaNix_Meta_PropertyMeta__ref_(System.IntPtr instance, System.IntPtr value, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_RemoveAt_0_int32_t")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_RemoveAt_0_int32_t(System.IntPtr instance, int index);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_Reserve_0_int64_t")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_Reserve_0_int64_t(System.IntPtr instance, long index);

            /// <summary>
            /// The string arrives as a raw pointer and is decoded by Conversion.GetString in the
            /// managed ToString above.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_ToString_")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_ResumeAndRaiseChangedEvent_(System.IntPtr instance);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_SuspendChangedEvent_(System.IntPtr instance);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_GetTypeMeta_const_(System.IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_Member_Get_SfItem")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_Member_Get_SfItem(out long _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_Member_Get_SfCount")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_Member_Get_SfCount(out long _OutResult_);

            /// <summary>
            /// The callback delegate is marshalled to a native function pointer. releaseGCHandle is
            /// passed through unchanged from the handler base class, together with the subscriber
            /// id that Unsubscribe later uses.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, PropertyMetaCollectionChangedEventCallback callback, System.IntPtr releaseGCHandle);

            /// <summary>
            /// Unsubscription identifies the registration only by instance and subscriber id, so
            /// the id given here must match the one used when subscribing.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_ClearingEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_ClearingEvent_Subscribe(System.IntPtr instance, long subscriberId, PropertyMetaCollectionClearingEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_ClearingEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_ClearingEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_ClearedEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_ClearedEvent_Subscribe(System.IntPtr instance, long subscriberId, PropertyMetaCollectionClearedEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_ClearedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_ClearedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_InsertingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_InsertingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, PropertyMetaCollectionInsertingItemEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_InsertingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_InsertingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_InsertedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_InsertedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, PropertyMetaCollectionInsertedItemEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_InsertedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_InsertedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_MovingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_MovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, PropertyMetaCollectionMovingItemEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_MovingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_MovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_MovedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_MovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, PropertyMetaCollectionMovedItemEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_MovedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_MovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_RemovingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_RemovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, PropertyMetaCollectionRemovingItemEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_RemovingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_RemovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_RemovedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_RemovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, PropertyMetaCollectionRemovedItemEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_RemovedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_RemovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_ReplacingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_ReplacingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, PropertyMetaCollectionReplacingItemEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_ReplacingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_ReplacingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_ReplacedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_ReplacedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, PropertyMetaCollectionReplacedItemEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_PropertyMetaCollection_ReplacedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_PropertyMetaCollection_ReplacedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            /// <summary>
            /// An empty public constructor, which has no effect on the static imports.
            /// </summary>
            public InteropSupport()
            {
            }

            /// <summary>
            /// Binds the Changed event to its native subscribe and unsubscribe entry points and
            /// converts native callback data into ChangedEventArgs before raising.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Holding the delegate in a field keeps it reachable for as long as this handler
                /// object lives. The native side keeps only the function pointer made from it, and
                /// the delegate must not be collected while native code can still call it.
                /// </summary>
                private PropertyMetaCollectionChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Both the sender and the argument arrive as native instance data and are
                    // converted with Conversion.GetObject before Raise is called.
                    callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                }

                /// <summary>
                /// Passes the stored callback field, never a fresh lambda. The function pointer
                /// given to native code therefore refers to the delegate this object keeps alive.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    @result.ThrowIfError();
                }

                /// <summary>
                /// Uses the same subscriber id that Subscribe received, and the status is checked
                /// so a failed unsubscription throws.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                    @result.ThrowIfError();
                }
            }

            /// <summary>
            /// The native callback for Clearing has only a sender parameter, which matches
            /// PropertyMetaCollectionClearingEventCallback.
            /// </summary>
            public class ClearingEvent : InteropEventHandler<System.EventArgs>
            {
                private PropertyMetaCollectionClearingEventCallback callback;

                public ClearingEvent()
                {
                    // No event data is sent, so EventArgs.Empty is raised every time. ClearedEvent
                    // below does the same.
                    callback = (sender) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    @result.ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId);
                    @result.ThrowIfError();
                }
            }

            public class ClearedEvent : InteropEventHandler<System.EventArgs>
            {
                private PropertyMetaCollectionClearedEventCallback callback;

                public ClearedEvent()
                {
                    callback = (sender) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    @result.ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId);
                    @result.ThrowIfError();
                }
            }

            /// <summary>
            /// Converts the native index and instance data into
            /// CollectionInsertEventArgs&lt;PropertyMeta&gt;. InsertedItemEvent, RemovingItemEvent
            /// and RemovedItemEvent follow the same pattern with their own argument types and entry
            /// points.
            /// </summary>
            public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<PropertyMeta>>
            {
                private PropertyMetaCollectionInsertingItemEventCallback callback;

                public InsertingItemEvent()
                {
                    // arg0 is passed through as the integer argument and arg1 is converted to a
                    // PropertyMeta, in that order, when the event arguments are built.
                    callback = (sender, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<PropertyMeta>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<PropertyMeta>(arg1)));
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    @result.ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    @result.ThrowIfError();
                }
            }

            public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<PropertyMeta>>
            {
                private PropertyMetaCollectionInsertedItemEventCallback callback;

                public InsertedItemEvent()
                {
                    callback = (sender, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<PropertyMeta>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<PropertyMeta>(arg1)));
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    @result.ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    @result.ThrowIfError();
                }
            }

            /// <summary>
            /// Its callback carries two integers and no object data, so no conversion is needed
            /// beyond the sender.
            /// </summary>
            public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                private PropertyMetaCollectionMovingItemEventCallback callback;

                public MovingItemEvent()
                {
                    // arg0 and arg1 are passed to CollectionMoveEventArgs in the order received.
                    // Swapping them here would reverse the reported move.
                    callback = (sender, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1));
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    @result.ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    @result.ThrowIfError();
                }
            }

            public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                private PropertyMetaCollectionMovedItemEventCallback callback;

                public MovedItemEvent()
                {
                    callback = (sender, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1));
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    @result.ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    @result.ThrowIfError();
                }
            }

            public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<PropertyMeta>>
            {
                private PropertyMetaCollectionRemovingItemEventCallback callback;

                public RemovingItemEvent()
                {
                    callback = (sender, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<PropertyMeta>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<PropertyMeta>(arg1)));
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    @result.ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    @result.ThrowIfError();
                }
            }

            public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<PropertyMeta>>
            {
                private PropertyMetaCollectionRemovedItemEventCallback callback;

                public RemovedItemEvent()
                {
                    callback = (sender, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<PropertyMeta>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<PropertyMeta>(arg1)));
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    @result.ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    @result.ThrowIfError();
                }
            }

            /// <summary>
            /// Carries one integer and two PropertyMeta objects. ReplacedItemEvent below is
            /// identical apart from its entry points.
            /// </summary>
            public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<PropertyMeta>>
            {
                private PropertyMetaCollectionReplacingItemEventCallback callback;

                public ReplacingItemEvent()
                {
                    // arg1 and arg2 are each converted separately and keep their positions in
                    // CollectionReplaceEventArgs, so handlers see them in the order the native
                    // side sent them.
                    callback = (sender, arg0, arg1, arg2) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<PropertyMeta>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<PropertyMeta>(arg1), Cognex.Rbbt.Interop.Conversion.GetObject<PropertyMeta>(arg2)));
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    @result.ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    @result.ThrowIfError();
                }
            }

            public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<PropertyMeta>>
            {
                private PropertyMetaCollectionReplacedItemEventCallback callback;

                public ReplacedItemEvent()
                {
                    callback = (sender, arg0, arg1, arg2) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<PropertyMeta>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<PropertyMeta>(arg1), Cognex.Rbbt.Interop.Conversion.GetObject<PropertyMeta>(arg2)));
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    @result.ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData @result = InteropSupport.MivaNix_Meta_PropertyMetaCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    @result.ThrowIfError();
                }
            }

            /// <summary>
            /// The marshaller builds each native-callable thunk from these signatures. Parameter
            /// count, order and types must match what the native callbacks pass.
            /// </summary>
            public delegate void PropertyMetaCollectionChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

            public delegate void PropertyMetaCollectionClearedEventCallback(InstanceData sender);

            public delegate void PropertyMetaCollectionClearingEventCallback(InstanceData sender);

            /// <summary>
            /// Inserted and Inserting share this shape of sender, integer and instance data, and so
            /// do the two Removed and Removing delegates.
            /// </summary>
            public delegate void PropertyMetaCollectionInsertedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

            public delegate void PropertyMetaCollectionInsertingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

            /// <summary>
            /// The move callbacks carry two integers, with no instance data beyond the sender.
            /// </summary>
            public delegate void PropertyMetaCollectionMovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);

            public delegate void PropertyMetaCollectionMovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);

            public delegate void PropertyMetaCollectionRemovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

            public delegate void PropertyMetaCollectionRemovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

            /// <summary>
            /// The replace callbacks carry an integer and two instance data values, which
            /// ReplacingItemEvent and ReplacedItemEvent convert to two PropertyMeta objects.
            /// </summary>
            public delegate void PropertyMetaCollectionReplacedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);

            public delegate void PropertyMetaCollectionReplacingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);
        }
    }
}
