/*
 * Wraps a natively held, ordered collection of TypeMeta objects so managed code can use it as an
 * indexed list that raises change notifications. Each member that reaches native code first checks
 * that the wrapper holds a native handle, then calls a private platform-invoke entry point. It
 * turns the returned status into an exception with ThrowIfError and converts native results back
 * through Conversion. Events are bridged by nested wrapper classes that hand a managed callback to
 * the native collection and raise the managed event when that callback fires. Copying,
 * enumeration, indexing and range adds are built on Count, GetItem, setItem and Add, so every
 * element they touch costs its own native call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using MivaNix.Meta.Implementation;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;

namespace MivaNix.Meta
{
    /// <summary>
    /// A collection of type metadata objects for use in meta enabled languages.
    /// </summary>
    public sealed class TypeMetaCollection : CollectionOfTypeMetaPtr, IObject
    {
        /// <summary>
        /// Holds the native instance this object wraps. It stays null until a constructor assigns
        /// it. The native-backed members test it, or the Handle property that returns it, and throw
        /// ObjectDisposedException rather than pass an empty handle across the native boundary.
        /// </summary>
        private InteropHandle _interopHandle = null;
        /// <summary>
        /// Retrieves the interop handle for this object.
        /// </summary>
        public override IInteropHandle Handle
        {
            // Returns the field as it is, so it yields null when no native instance is held.
            // GetHashCode and Equals test this property instead of the field, which amounts to the
            // same check.
            get { return _interopHandle; }
        }
        /// <summary>
        /// Default constructor. Creates a new TypeMetaCollection object.
        /// </summary>
        public TypeMetaCollection() { { InstanceData _OP_Result_; 
            
// The native call returns two things: res is a status describing success or failure, and the new
// instance arrives through the out parameter.
InstanceData res = InteropSupport.MivaNix_Meta_TypeMetaCollection_Construct_(out _OP_Result_);
// The status is checked before the handle is wrapped. A failed native construction therefore
// throws out of the constructor, and no object without a handle reaches the caller.
res.ThrowIfError();
// From here on the null checks in each member pass, and native calls can target this instance.
_interopHandle = new InteropHandle(_OP_Result_); } }
        /// <summary>
        /// Initializes a TypeMetaCollection object with a minimum capacity.
        /// </summary>
        public TypeMetaCollection(long minimumCapacity) { { InstanceData _OP_Result_; 
            
// Follows the same steps as the default constructor, but also sends the requested minimum capacity
// as a 64-bit value. No range check is made here, so a negative or very large value is left to the
// native side to accept or reject through the returned status.
InstanceData res = InteropSupport.MivaNix_Meta_TypeMetaCollection_Construct_0_int64_t(minimumCapacity, out _OP_Result_);
res.ThrowIfError();
_interopHandle = new InteropHandle(_OP_Result_); } }
        
        /// <summary>
        /// Wraps an existing native instance without creating one, for use inside the assembly when
        /// a handle is already available. There is no null check, so passing null produces an
        /// object whose native-backed members throw ObjectDisposedException.
        /// </summary>
        internal TypeMetaCollection(InteropHandle handle)
        {
            _interopHandle = handle;
        }
        #region Events
        /// <summary>Event indicating that a TypeMetaCollection object has changed.</summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            // Each event accessor follows the same pattern. It refuses if no handle is held, then
            // registers or unregisters with EventManager under a fixed numeric slot for this
            // collection.
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Slot 0 identifies Changed, and the second type argument names the nested wrapper
                // that connects the native callback. The remove accessor passes the same slot, so
                // the two numbers must change together. Each event in this class has its own slot,
                // from 0 to 10.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Unsubscribe takes no wrapper type, only the handle, slot and delegate, so the
                // slot number alone ties this removal to the matching Subscribe call.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }
        /// <summary>Event indicating that a TypeMetaCollection object is being cleared.</summary>
        public override event EventHandler<System.EventArgs> Clearing
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Slot 1 uses the ClearingEvent wrapper. Its native callback carries nothing
                // beyond the sender, so handlers receive EventArgs.Empty.
                EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(Handle, 1L, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<System.EventArgs>(Handle, 1L, value);
            }
        }
        /// <summary>Event indicating that a TypeMetaCollection object has been cleared.</summary>
        public override event EventHandler<System.EventArgs> Cleared
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Slot 2 uses ClearedEvent. As with Clearing, the native callback has only a
                // sender, and handlers get EventArgs.Empty.
                EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(Handle, 2L, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<System.EventArgs>(Handle, 2L, value);
            }
        }
        /// <summary>Event indicating that a TypeMetaCollection object is being inserted.</summary>
        public override event EventHandler<CollectionInsertEventArgs<TypeMeta>> InsertingItem
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Slot 3 uses InsertingItemEvent, which builds CollectionInsertEventArgs from the
                // index and item the native callback reports.
                EventManager.Subscribe<CollectionInsertEventArgs<TypeMeta>, InteropSupport.InsertingItemEvent>(Handle, 3L, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionInsertEventArgs<TypeMeta>>(Handle, 3L, value);
            }
        }
        /// <summary>Event indicating that a TypeMetaCollection object has been inserted.</summary>
        public override event EventHandler<CollectionInsertEventArgs<TypeMeta>> InsertedItem
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Slot 4 uses InsertedItemEvent, which has the same argument shape as slot 3 but
                // is bound to the inserted-item imports.
                EventManager.Subscribe<CollectionInsertEventArgs<TypeMeta>, InteropSupport.InsertedItemEvent>(Handle, 4L, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionInsertEventArgs<TypeMeta>>(Handle, 4L, value);
            }
        }
        /// <summary>Event indicating that a TypeMetaCollection object is being moved.</summary>
        public override event EventHandler<CollectionMoveEventArgs> MovingItem
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Slot 5 uses MovingItemEvent. Move callbacks report two integer indices and no
                // item, which is why CollectionMoveEventArgs takes no type argument.
                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5L, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 5L, value);
            }
        }
        /// <summary>Event indicating that a TypeMetaCollection object has been moved.</summary>
        public override event EventHandler<CollectionMoveEventArgs> MovedItem
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Slot 6 uses MovedItemEvent, which has the same two-index shape as slot 5.
                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6L, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 6L, value);
            }
        }
        /// <summary>Event indicating that a TypeMetaCollection object is being removed.</summary>
        public override event EventHandler<CollectionRemoveEventArgs<TypeMeta>> RemovingItem
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Slot 7 uses RemovingItemEvent. Its arguments are an index and an item converted
                // by Conversion.GetObject.
                EventManager.Subscribe<CollectionRemoveEventArgs<TypeMeta>, InteropSupport.RemovingItemEvent>(Handle, 7L, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionRemoveEventArgs<TypeMeta>>(Handle, 7L, value);
            }
        }
        /// <summary>Event indicating that a TypeMetaCollection object has been removed.</summary>
        public override event EventHandler<CollectionRemoveEventArgs<TypeMeta>> RemovedItem
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Slot 8 uses RemovedItemEvent, which has the same index-and-item shape as slot 7.
                EventManager.Subscribe<CollectionRemoveEventArgs<TypeMeta>, InteropSupport.RemovedItemEvent>(Handle, 8L, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionRemoveEventArgs<TypeMeta>>(Handle, 8L, value);
            }
        }
        /// <summary>Event indicating that a TypeMetaCollection object is being replaced.</summary>
        public override event EventHandler<CollectionReplaceEventArgs<TypeMeta>> ReplacingItem
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Slot 9 uses ReplacingItemEvent. Its arguments are an index and two items, handed
                // to CollectionReplaceEventArgs in the order the native callback supplies them.
                EventManager.Subscribe<CollectionReplaceEventArgs<TypeMeta>, InteropSupport.ReplacingItemEvent>(Handle, 9L, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionReplaceEventArgs<TypeMeta>>(Handle, 9L, value);
            }
        }
        /// <summary>Event indicating that a TypeMetaCollection object has been replaced.</summary>
        public override event EventHandler<CollectionReplaceEventArgs<TypeMeta>> ReplacedItem
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Slot 10 uses ReplacedItemEvent and is the highest slot in this class.
                EventManager.Subscribe<CollectionReplaceEventArgs<TypeMeta>, InteropSupport.ReplacedItemEvent>(Handle, 10L, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionReplaceEventArgs<TypeMeta>>(Handle, 10L, value);
            }
        }
        #endregion
        
        /// <summary>
        /// Retrieves the count of the TypeMetaCollection object.
        /// </summary>
        public override int Count
        {
            get {
                // Count, IsReadOnly, Capacity and ChangedEventSuspended all read live from the
                // native collection on every access. Nothing is cached on the managed side, so two
                // reads can differ if the collection changes in between.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                {

// The status comes back as res and the value through the out variable. The value is returned only
// after ThrowIfError returns, so callers never see the out value of a call whose status was not
// checked.
InstanceData res = InteropSupport.MivaNix_Meta_TypeMetaCollection_Get_Count(Conversion.ToHandle(this), out var _OP_Result_);
res.ThrowIfError();
{
                return _OP_Result_; } } }
        }
        
        /// <summary>
        /// Retrieves whether the TypeMetaCollection object is read only.
        /// </summary>
        public override bool IsReadOnly
        {
            get {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                {

// The bool arrives as a single byte, per the I1 marshaling on its import. None of the writing
// members below read this property before calling into native code.
InstanceData res = InteropSupport.MivaNix_Meta_TypeMetaCollection_Get_IsReadOnly(Conversion.ToHandle(this), out var _OP_Result_);
res.ThrowIfError();
{
                return _OP_Result_; } } }
        }
        
        /// <summary>
        /// Retrieves the capacity of the TypeMetaCollection object.
        /// </summary>
        public override long Capacity
        {
            get {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                {

// Capacity is 64-bit, matching the long taken by the capacity constructor and by Reserve, while
// Count and every index in this class are 32-bit ints.
InstanceData res = InteropSupport.MivaNix_Meta_TypeMetaCollection_Get_Capacity(Conversion.ToHandle(this), out var _OP_Result_);
res.ThrowIfError();
{
                return _OP_Result_; } } }
        }
        
        /// <summary>
        /// Gets the suspend count of the TypeMetaCollection object.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                {

// The counter lives in the native collection and is fetched on every read, with the same
// status-then-value sequence as Count.
InstanceData res = InteropSupport.MivaNix_Meta_TypeMetaCollection_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var _OP_Result_);
res.ThrowIfError();
{
                return _OP_Result_; } } }
        }
        
        /// <summary>
        /// Retrieves a TypeMeta object at a specified index from a TypeMetaCollection object.
        /// </summary>
        public override TypeMeta GetItem(int index)
        {{ InstanceData _OP_Result_; 
            
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The index is passed through without a managed bounds check. Any rejection of an
            // out-of-range index has to come back through the returned status.
            InstanceData res = InteropSupport.MivaNix_Meta_TypeMetaCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out _OP_Result_);
res.ThrowIfError();
// The native result is instance data, not a managed object. Conversion.GetObject turns it into a
// TypeMeta for the caller.
return Conversion.GetObject<TypeMeta>(_OP_Result_); } }
        /// <summary>
        /// Adds a TypeMeta object to a TypeMetaCollection object.
        /// </summary>
        public override void Add(TypeMeta value)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The value is converted to its native handle, and the status is checked inline. The
            // managed side checks neither for null nor for duplicates, so whatever the native
            // collection accepts is added.
            InteropSupport.MivaNix_Meta_TypeMetaCollection_Add_0_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
        }
        /// <summary>
        /// Clears all TypeMeta objects from a TypeMetaCollection object.
        /// </summary>
        public override void Clear()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // Clears the collection in a single native call. This method raises no managed event
            // itself; Clearing and Cleared reach subscribers only if the native side invokes the
            // wrapper callbacks.
            InteropSupport.MivaNix_Meta_TypeMetaCollection_Clear_(Conversion.ToHandle(this)).ThrowIfError();
        }
        /// <summary>
        /// Returns whether or not a TypeMeta object belongs to a TypeMetaCollection object.
        /// </summary>
        public override bool Contains(TypeMeta item)
        {{ 
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // Membership is decided natively from the item's handle, and the answer comes back as
            // a one-byte bool.
            InstanceData res = InteropSupport.MivaNix_Meta_TypeMetaCollection_Contains_0_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(item), out var _OP_Result_);
res.ThrowIfError();
return _OP_Result_; } }
        /// <summary>
        /// Returns the index of a TypeMeta object in a TypeMetaCollection object.
        /// </summary>
        public override int IndexOf(TypeMeta item)
        {{ 
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // As with Contains, the lookup is done natively from the handle. The int result is
            // returned exactly as reported, with no managed translation of a not-found value.
            InstanceData res = InteropSupport.MivaNix_Meta_TypeMetaCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(item), out var _OP_Result_);
res.ThrowIfError();
return _OP_Result_; } }
        /// <summary>
        /// Inserts a TypeMeta object into a TypeMetaCollection object.
        /// </summary>
        public override void Insert(int index, TypeMeta value)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The index and value cross together. Whether an index equal to Count or one outside
            // the range is accepted is judged only natively.
            InteropSupport.MivaNix_Meta_TypeMetaCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value)).ThrowIfError();
        }
        /// <summary>
        /// Sets a TypeMeta object in a TypeMetaCollection object at a specified index.
        /// </summary>
        public override void setItem(int index, TypeMeta value)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The indexer's setter routes here, so assignments through this[int] and direct calls
            // share one native call and one set of errors.
            InteropSupport.MivaNix_Meta_TypeMetaCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value)).ThrowIfError();
        }
        /// <summary>
        /// Moves a TypeMeta object from one index to another in a
        /// TypeMetaCollection object.
        /// </summary>
        public override void Move(int fromIndex, int toIndex)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // Both indices are passed as given. Equal or out-of-range values are left to the
            // native move and its returned status.
            InteropSupport.MivaNix_Meta_TypeMetaCollection_Move_0_int32_t_1_int32_t(Conversion.ToHandle(this), fromIndex, toIndex).ThrowIfError();
        }
        /// <summary>
        /// Removes a TypeMeta object from a TypeMetaCollection object.
        /// </summary>
        public override bool Remove(TypeMeta value)
        {{ 
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // Returns the native one-byte bool result, which is read only after the status passes
            // ThrowIfError.
            InstanceData res = InteropSupport.MivaNix_Meta_TypeMetaCollection_Remove_0_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_(Conversion.ToHandle(this), Conversion.ToHandle(value), out var _OP_Result_);
res.ThrowIfError();
return _OP_Result_; } }
        /// <summary>
        /// Removes a TypeMeta object from a TypeMetaCollection object at a specific
        /// index.
        /// </summary>
        public override void RemoveAt(int index)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // Removes by position in one native call, with no managed bounds check.
            InteropSupport.MivaNix_Meta_TypeMetaCollection_RemoveAt_0_int32_t(Conversion.ToHandle(this), index).ThrowIfError();
        }
        /// <summary>
        /// Reserves a certain number of items for a TypeMetaCollection object.
        /// </summary>
        public override void Reserve(long index)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The long argument goes straight to the native reserve call with no range check.
            // Capacity can be read afterwards to see the native result.
            InteropSupport.MivaNix_Meta_TypeMetaCollection_Reserve_0_int64_t(Conversion.ToHandle(this), index).ThrowIfError();
        }
        /// <summary>
        /// Resumes a TypeMetaCollection object's changed event and raises
        /// it.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The managed side keeps no suspension state of its own. Any counting across calls is
            // held natively and can be observed through ChangedEventSuspended.
            InteropSupport.MivaNix_Meta_TypeMetaCollection_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }
        /// <summary>
        /// Suspends the TypeMetaCollection object's changed event.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // No managed state changes here. The effect is visible only through
            // ChangedEventSuspended and through when the native side raises Changed.
            InteropSupport.MivaNix_Meta_TypeMetaCollection_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }
        
        /// <summary>
        /// Retrieve the metadata for a TypeMetaCollection type.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {{ InstanceData _OP_Result_; 
            
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // Fetches metadata describing this collection's own type. The result is wrapped by
            // Conversion.GetObject in the same way as an element from GetItem.
            InstanceData res = InteropSupport.MivaNix_Meta_TypeMetaCollection_GetTypeMeta_const_(Conversion.ToHandle(this), out _OP_Result_);
res.ThrowIfError();
return Conversion.GetObject<TypeMeta>(_OP_Result_); } }
        
        /// <summary>
        /// Converts a TypeMetaCollection object to a string.
        /// </summary>
        public override string ToString()
        {{ System.IntPtr _OP_Result_; 
            
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The text is produced natively and returned as a raw pointer. Conversion.GetString
            // then turns it into a managed string.
            InstanceData res = InteropSupport.MivaNix_Meta_TypeMetaCollection_ToString_(Conversion.ToHandle(this), out _OP_Result_);
res.ThrowIfError();
return Conversion.GetString(_OP_Result_); } }
        
        /// <summary>
        /// Gets the hash code of a TypeMetaCollection object.
        /// </summary>
        public override int GetHashCode()
        {
            // Hashing the native address instead of the managed reference keeps GetHashCode
            // consistent with Equals. For example, two wrapper objects built over the same native
            // collection get the same hash and compare equal.
            if (Handle == null)
                 throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Determines whether an object is equal to this TypeMetaCollection
        /// object.
        /// </summary>
        public override bool Equals(object obj) 
        {
            // A null argument is answered before the handle check, so Equals(null) returns false
            // even when this wrapper holds no handle.
            if (obj == null) return false;
            // For any non-null argument, a wrapper without a handle throws instead of comparing.
            if (Handle == null)
                 throw new ObjectDisposedException("Handle");
            // Equality compares the native handle addresses, so only another TypeMetaCollection
            // wrapping the same native collection counts as equal.
            TypeMetaCollection other = obj as TypeMetaCollection;
            // Arguments that are not TypeMetaCollection, and other wrappers that hold no handle,
            // count as unequal instead of throwing.
            if ((object)other == null || other.Handle == null) return false;
            return object.Equals(Handle.Address, other.Handle.Address);
        }
        /// <summary>
        /// Determines whether the two given MivaNix.Meta.TypeMetaCollection objects are equal.
        /// </summary>
        /// <param name="a">The first MivaNix.Meta.TypeMetaCollection to compare.</param>
        /// <param name="b">The second MivaNix.Meta.TypeMetaCollection to compare.</param>
        /// <returns>True if <paramref name="a"/> is equal to <paramref name="b"/></returns>
        public static bool operator ==(TypeMetaCollection a, TypeMetaCollection b) { if ((object)a == null) return (object)b == null; return a.Equals((object)b); }
        /// <summary>
        /// Determines whether the two given MivaNix.Meta.TypeMetaCollection objects are not equal.
        /// </summary>
        /// <param name="a">The first MivaNix.Meta.TypeMetaCollection to compare.</param>
        /// <param name="b">The second MivaNix.Meta.TypeMetaCollection to compare.</param>
        /// <returns>False if <paramref name="a"/> is equal to <paramref name="b"/></returns>
        public static bool operator !=(TypeMetaCollection a, TypeMetaCollection b) { return !(a == b); }
        #region Convenience methods

        /// <summary>
        /// Copies the contents of the collection to a provided array.
        /// </summary>
        /// <param name="array">The array to copy to.</param>
        /// <param name="arrayIndex">The index in <paramref name="array"/> to start copying to.</param>
        public override void CopyTo(TypeMeta[] array, int arrayIndex)
        {

            // A null array and a start index outside 0 through array.Length are rejected before
            // any native call is made.
            if (null == array)
            {
                throw new System.ArgumentNullException("array");
            }
            // An arrayIndex equal to array.Length is allowed, so copying an empty collection to
            // the end of an array succeeds without writing anything.
            if (arrayIndex < 0 || arrayIndex > array.Length)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }

            // Count is read once, so the space check and the loop agree on a single size even if
            // the native collection changes meanwhile.
            int count = Count;
            // For example, an array of length 5 with arrayIndex 3 leaves room for 2 items. A
            // collection of 3 items throws here, while one of 2 items fills slots 3 and 4.
            if (array.Length - arrayIndex < count)
            {
                // There must be enough space in the array to copy the
                // entire contents to
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            for (int i = 0; i < count; ++i)
            {
                // Each element is fetched by its own GetItem call. Copying n items therefore
                // crosses into native code n times, plus once for Count.
                array[arrayIndex+i] = GetItem(i);
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>An enumerator for the collection.</returns>
        public override IEnumerator<TypeMeta> GetEnumerator()
        {

            // Because this method is an iterator, Count is read on the first MoveNext, not when
            // GetEnumerator is called. Items added after that read are not yielded.
            int count = Count;
            for (int i = 0; i < count; i++)
            {
                // Elements are fetched one at a time. If the collection shrinks during the loop,
                // later calls ask for indices past the new end, and the outcome depends on the
                // status the native side returns.
                yield return GetItem(i);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="MivaNix.Meta.TypeMeta"/> at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The element at the specified index.</returns>
        public override TypeMeta this[int index]
        {
            // Both accessors only forward, so the indexer has exactly the checks and errors of
            // GetItem and setItem.
            get { return GetItem(index); }
            set { setItem(index, value); }
        }

        /// <summary>
        /// Adds the items to the end of the current collection.
        /// </summary>
        public void AddRange(IEnumerable<TypeMeta> items)
        {
            // A null sequence is rejected up front. The items themselves are not checked here;
            // each one is checked only as far as Add does.
            if (items == null)
            {
                throw new System.ArgumentNullException("items");
            }
            // Items are added one at a time through Add. If an Add throws partway through, the
            // items already added stay in the collection.
            foreach (TypeMeta item in items)
            {
                Add(item);
            }
        }
        #endregion
        #region Debug View
        /// <summary>
        /// Presents a sequence of TypeMeta to a debugger as a flat array built with ToArray each
        /// time Items is read.
        /// </summary>
        internal class DebugView
        {
            private IEnumerable<TypeMeta> _target;
            public DebugView(System.Collections.Generic.IEnumerable<TypeMeta> t)
            {
                _target = t;
            }
            /// <summary>
            /// RootHidden makes a debugger list the array's elements directly under the inspected
            /// object instead of behind an Items node.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.RootHidden)]
            public TypeMeta[] Items
            {
                get 
                {
                    // A null target gives an empty array instead of an exception, so the view
                    // still shows something in that case.
                    if (_target != null)
                    {
                        return _target.ToArray();
                    }
                    else
                    {
                        return new TypeMeta[0];
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Groups the native entry points, the member id accessors and the event bridges. It is
        /// private, so only this class calls the native library through it.
        /// </summary>
        private class InteropSupport
        {

            /// <summary>
            /// Each import returns InstanceData as a status, and results come back through out
            /// parameters. A caller must check that status before using any out value.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_Construct_")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_Construct_(out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_Construct_0_int64_t")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_Construct_0_int64_t(long minimumCapacity, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_Get_Count")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_Get_Count(System.IntPtr instance, out int _OutResult_);
            /// <summary>
            /// UnmanagedType.I1 marshals the bool as one byte. The default bool marshaling uses
            /// four bytes and would not match a one-byte native result.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_Get_IsReadOnly")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_Get_IsReadOnly(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_Get_Capacity")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_Get_Capacity(System.IntPtr instance, out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);
            /// <summary>
            /// For instance calls the native pointer is passed first as an IntPtr, followed by the
            /// call's own arguments.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_Item_0_int32_tconst_")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_Item_0_int32_tconst_(System.IntPtr instance, int index, out InstanceData _OutResult_);
            /// <summary>
            /// The EntryPoint string must match the exported name exactly. A mismatch is reported
            /// with EntryPointNotFoundException at the first call, not when the class loads.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_Add_0_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_Add_0_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_(System.IntPtr instance, System.IntPtr value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_Clear_")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_Clear_(System.IntPtr instance);
            /// <summary>
            /// Contains, Remove and IsReadOnly are the imports that return bool, and all three use
            /// the one-byte marshaling.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_Contains_0_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_const_")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_Contains_0_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_const_(System.IntPtr instance, System.IntPtr item, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_const_")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_const_(System.IntPtr instance, System.IntPtr item, out int _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_(System.IntPtr instance, int index, System.IntPtr value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_(System.IntPtr instance, int index, System.IntPtr value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_Move_0_int32_t_1_int32_t")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_Move_0_int32_t_1_int32_t(System.IntPtr instance, int fromIndex, int toIndex);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_Remove_0_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_Remove_0_const_std_shared_ptr_MivaNix_Meta_TypeMeta__ref_(System.IntPtr instance, System.IntPtr value, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_RemoveAt_0_int32_t")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_RemoveAt_0_int32_t(System.IntPtr instance, int index);
            /// <summary>
            /// Reserve and the capacity constructor take long, keeping the 64-bit width on both
            /// sides of the call.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_Reserve_0_int64_t")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_Reserve_0_int64_t(System.IntPtr instance, long index);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_SuspendChangedEvent_(System.IntPtr instance);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_GetTypeMeta_const_(System.IntPtr instance, out InstanceData _OutResult_);
            /// <summary>
            /// The string result is a raw pointer, which ToString converts with
            /// Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_ToString_")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
            #region Member id accessors.
            /// <summary>
            /// These two imports take no instance pointer and return a single long through the out
            /// parameter.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_Member_Get_SfItem")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_Member_Get_SfItem(out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_Member_Get_SfCount")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_Member_Get_SfCount(out long _OutResult_);
            #endregion

            #region Event registrations

            /// <summary>
            /// Each subscribe import takes the instance, a subscriber id, the managed callback
            /// delegate, and the pointer passed as releaseGCHandle. The marshaler turns the
            /// delegate into a function pointer that native code can call.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, TypeMetaCollectionChangedEventCallback callback, IntPtr releaseGCHandle);

            /// <summary>
            /// Each unsubscribe import needs only the instance and the subscriber id that was given
            /// to the matching subscribe import.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_ClearingEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_ClearingEvent_Subscribe(System.IntPtr instance, long subscriberId, TypeMetaCollectionClearingEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_ClearingEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_ClearingEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_ClearedEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_ClearedEvent_Subscribe(System.IntPtr instance, long subscriberId, TypeMetaCollectionClearedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_ClearedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_ClearedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_InsertingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_InsertingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, TypeMetaCollectionInsertingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_InsertingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_InsertingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_InsertedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_InsertedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, TypeMetaCollectionInsertedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_InsertedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_InsertedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_MovingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_MovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, TypeMetaCollectionMovingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_MovingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_MovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_MovedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_MovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, TypeMetaCollectionMovedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_MovedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_MovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_RemovingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_RemovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, TypeMetaCollectionRemovingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_RemovingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_RemovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_RemovedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_RemovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, TypeMetaCollectionRemovedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_RemovedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_RemovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_ReplacingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_ReplacingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, TypeMetaCollectionReplacingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_ReplacingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_ReplacingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_ReplacedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_ReplacedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, TypeMetaCollectionReplacedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaCollection_ReplacedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_TypeMetaCollection_ReplacedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            #endregion

            #region Event wrappers

            /// <summary>
            /// Each wrapper below ties one native event to InteropEventHandler. Its callback
            /// converts native arguments into managed ones and calls Raise, and its overrides
            /// forward subscription to the matching pair of imports.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// The callback is kept in a field so the delegate stays reachable for as long as
                /// the wrapper does. A delegate handed to native code must not be collected while
                /// native code can still call it.
                /// </summary>
                TypeMetaCollectionChangedEventCallback callback;
                public ChangedEvent()
                {
                    // The delegate is created once in the constructor, so every Subscribe on this
                    // wrapper passes the same delegate instance.
                    this.callback = (sender, arg0) =>
                                        {

                // The sender becomes the managed source object and arg0 becomes the
                // ChangedEventArgs, both converted through Conversion.GetObject.
                Raise(
                    Conversion.GetObject<object>(sender),
                    Conversion.GetObject<ChangedEventArgs>(arg0)
                );

                                        };
                }
                /// <summary>
                /// The parameters are passed straight through together with the stored callback. A
                /// failed status throws out of the subscription instead of leaving it half
                /// registered on the managed side.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_TypeMetaCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Uses only the owner and subscriber id; no callback is needed to remove a
                /// subscription.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Meta_TypeMetaCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Clearing callbacks carry only a sender, so this wrapper supplies EventArgs.Empty
            /// when raising.
            /// </summary>
            public class ClearingEvent : InteropEventHandler<System.EventArgs>
            {
                TypeMetaCollectionClearingEventCallback callback;
                public ClearingEvent()
                {
                    this.callback = (sender) =>
                                        {

                Raise(
                    Conversion.GetObject<object>(sender),
                    System.EventArgs.Empty
                );

                                        };
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_TypeMetaCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Meta_TypeMetaCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Has the same shape as ClearingEvent but is bound to the Cleared imports.
            /// </summary>
            public class ClearedEvent : InteropEventHandler<System.EventArgs>
            {
                TypeMetaCollectionClearedEventCallback callback;
                public ClearedEvent()
                {
                    this.callback = (sender) =>
                                        {

                Raise(
                    Conversion.GetObject<object>(sender),
                    System.EventArgs.Empty
                );

                                        };
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_TypeMetaCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Meta_TypeMetaCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// arg0 is passed through as the index and arg1 is the item's instance data; only the
            /// item needs converting.
            /// </summary>
            public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<TypeMeta>>
            {
                TypeMetaCollectionInsertingItemEventCallback callback;
                public InsertingItemEvent()
                {
                    this.callback = (sender, arg0, arg1) =>
                                        {

                Raise(
                    Conversion.GetObject<object>(sender),
                    new CollectionInsertEventArgs<TypeMeta>(arg0, Conversion.GetObject<TypeMeta>(arg1))
                );

                                        };
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_TypeMetaCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Meta_TypeMetaCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Uses the same conversion as InsertingItemEvent, bound to the inserted-item imports.
            /// </summary>
            public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<TypeMeta>>
            {
                TypeMetaCollectionInsertedItemEventCallback callback;
                public InsertedItemEvent()
                {
                    this.callback = (sender, arg0, arg1) =>
                                        {

                Raise(
                    Conversion.GetObject<object>(sender),
                    new CollectionInsertEventArgs<TypeMeta>(arg0, Conversion.GetObject<TypeMeta>(arg1))
                );

                                        };
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_TypeMetaCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Meta_TypeMetaCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Move callbacks carry two ints, which are passed unchanged and in order to
            /// CollectionMoveEventArgs.
            /// </summary>
            public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                TypeMetaCollectionMovingItemEventCallback callback;
                public MovingItemEvent()
                {
                    this.callback = (sender, arg0, arg1) =>
                                        {

                Raise(
                    Conversion.GetObject<object>(sender),
                    new CollectionMoveEventArgs(arg0, arg1)
                );

                                        };
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_TypeMetaCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Meta_TypeMetaCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Has the same shape as MovingItemEvent, bound to the moved-item imports.
            /// </summary>
            public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                TypeMetaCollectionMovedItemEventCallback callback;
                public MovedItemEvent()
                {
                    this.callback = (sender, arg0, arg1) =>
                                        {

                Raise(
                    Conversion.GetObject<object>(sender),
                    new CollectionMoveEventArgs(arg0, arg1)
                );

                                        };
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_TypeMetaCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Meta_TypeMetaCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Removal callbacks carry an index and an item's instance data, and the item is
            /// converted with Conversion.GetObject.
            /// </summary>
            public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<TypeMeta>>
            {
                TypeMetaCollectionRemovingItemEventCallback callback;
                public RemovingItemEvent()
                {
                    this.callback = (sender, arg0, arg1) =>
                                        {

                Raise(
                    Conversion.GetObject<object>(sender),
                    new CollectionRemoveEventArgs<TypeMeta>(arg0, Conversion.GetObject<TypeMeta>(arg1))
                );

                                        };
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_TypeMetaCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Meta_TypeMetaCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Uses the same conversion as RemovingItemEvent, bound to the removed-item imports.
            /// </summary>
            public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<TypeMeta>>
            {
                TypeMetaCollectionRemovedItemEventCallback callback;
                public RemovedItemEvent()
                {
                    this.callback = (sender, arg0, arg1) =>
                                        {

                Raise(
                    Conversion.GetObject<object>(sender),
                    new CollectionRemoveEventArgs<TypeMeta>(arg0, Conversion.GetObject<TypeMeta>(arg1))
                );

                                        };
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_TypeMetaCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Meta_TypeMetaCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Replace callbacks carry an index and two items. Both items are converted and passed
            /// on in the order received.
            /// </summary>
            public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<TypeMeta>>
            {
                TypeMetaCollectionReplacingItemEventCallback callback;
                public ReplacingItemEvent()
                {
                    this.callback = (sender, arg0, arg1, arg2) =>
                                        {

                Raise(
                    Conversion.GetObject<object>(sender),
                    new CollectionReplaceEventArgs<TypeMeta>(arg0, Conversion.GetObject<TypeMeta>(arg1), Conversion.GetObject<TypeMeta>(arg2))
                );

                                        };
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_TypeMetaCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Meta_TypeMetaCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Has the same shape as ReplacingItemEvent, bound to the replaced-item imports.
            /// </summary>
            public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<TypeMeta>>
            {
                TypeMetaCollectionReplacedItemEventCallback callback;
                public ReplacedItemEvent()
                {
                    this.callback = (sender, arg0, arg1, arg2) =>
                                        {

                Raise(
                    Conversion.GetObject<object>(sender),
                    new CollectionReplaceEventArgs<TypeMeta>(arg0, Conversion.GetObject<TypeMeta>(arg1), Conversion.GetObject<TypeMeta>(arg2))
                );

                                        };
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_TypeMetaCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Meta_TypeMetaCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// These delegate types define the native callback signatures. Each must match,
            /// argument for argument, what the native side calls with, because the marshaler builds
            /// the function pointer from them.
            /// </summary>
            public delegate void TypeMetaCollectionChangedEventCallback(InstanceData sender, [Out]InstanceData arg0);

            /// <summary>
            /// Clearing and Cleared callbacks take only the sender.
            /// </summary>
            public delegate void TypeMetaCollectionClearingEventCallback(InstanceData sender);

            public delegate void TypeMetaCollectionClearedEventCallback(InstanceData sender);

            /// <summary>
            /// Insert and remove callbacks share the shape of sender, int and item.
            /// </summary>
            public delegate void TypeMetaCollectionInsertingItemEventCallback(InstanceData sender, [Out]int arg0, [Out]InstanceData arg1);

            public delegate void TypeMetaCollectionInsertedItemEventCallback(InstanceData sender, [Out]int arg0, [Out]InstanceData arg1);

            /// <summary>
            /// Move callbacks pass two ints and no item.
            /// </summary>
            public delegate void TypeMetaCollectionMovingItemEventCallback(InstanceData sender, [Out]int arg0, [Out]int arg1);

            public delegate void TypeMetaCollectionMovedItemEventCallback(InstanceData sender, [Out]int arg0, [Out]int arg1);

            public delegate void TypeMetaCollectionRemovingItemEventCallback(InstanceData sender, [Out]int arg0, [Out]InstanceData arg1);

            public delegate void TypeMetaCollectionRemovedItemEventCallback(InstanceData sender, [Out]int arg0, [Out]InstanceData arg1);

            /// <summary>
            /// Replace callbacks add a second item after the first.
            /// </summary>
            public delegate void TypeMetaCollectionReplacingItemEventCallback(InstanceData sender, [Out]int arg0, [Out]InstanceData arg1, [Out]InstanceData arg2);

            public delegate void TypeMetaCollectionReplacedItemEventCallback(InstanceData sender, [Out]int arg0, [Out]InstanceData arg1, [Out]InstanceData arg2);

            #endregion
        }
    }
}
