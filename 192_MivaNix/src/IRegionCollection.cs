/*
 * Exposes a collection of IRegion items whose storage lives in native code reached through
 * MivaNix.Core.ffi.dll; the managed object holds only an InteropHandle. Each member first checks
 * that handle for null, then calls one P/Invoke entry point, checks the returned status with
 * ThrowIfError, and only then converts any out value into a managed result. Events are wired
 * through EventManager, which is given a per-event numeric key and a nested handler class that
 * registers a native callback and turns its raw arguments into managed EventArgs. Enumeration,
 * CopyTo, AddRange and the indexer are built from the single-item calls, so each element read or
 * write is a separate native call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using MivaNix.Meta;

namespace MivaNix
{
using Cognex.Rbbt;
using MivaNix.Implementation;

/// <summary>
/// Sealed wrapper whose only state is the native handle; every override below forwards to the
/// native collection instead of storing items in managed memory, so two wrappers over one native
/// address see the same contents.
/// </summary>
public sealed class IRegionCollection
    : MivaNix.Implementation.CollectionOfIRegionPtr,
      IObject
{
    /// <summary>Returns the unmanaged memory handle for this object.</summary>
    override public IInteropHandle Handle { get { return _interopHandle; } }

    public IRegionCollection()
    {
        InstanceData _InstanceDataHandle;
        InstanceData _status;
        _status = InteropSupport.MivaNix_IRegionCollection_Construct_(out _InstanceDataHandle);
        // The native status is checked before the handle is wrapped, so a failed native
        // construction ends the constructor with an exception and the handle field is never
        // assigned from an unchecked out value.
        _status.ThrowIfError();
        _interopHandle = new InteropHandle(_InstanceDataHandle);
    }

    /// <summary>
    /// Follows the same construct, check, wrap sequence as the parameterless constructor, but also
    /// passes minimumCapacity to the native constructor as a 64-bit value; the Capacity property
    /// later reads back whatever capacity the native side holds.
    /// </summary>
    public IRegionCollection(long minimumCapacity)
    {
        InstanceData _InstanceDataHandle;
        InstanceData _status = InteropSupport.MivaNix_IRegionCollection_Construct_0_int64_t(minimumCapacity, out _InstanceDataHandle);
        _status.ThrowIfError();
        _interopHandle = new InteropHandle(_InstanceDataHandle);
    }

    /// <summary>
    /// Adopts an existing handle without any native call and without a null check, so a null handle
    /// gives an object whose members all throw ObjectDisposedException on first use.
    /// </summary>
    internal IRegionCollection(InteropHandle handle)
    {
        _interopHandle = handle;
    }

    #region Event Definitions

    /// <summary>
    /// Every event below follows this pattern: add and remove both check the handle, then call
    /// EventManager with the same numeric key, and the second type argument of Subscribe names the
    /// nested InteropSupport class that bridges the native callback. Keys run 0 to 10 with no two
    /// events sharing one, so a new event must take an unused key and use it in both accessors.
    /// </summary>
    override public event System.EventHandler<MivaNix.ChangedEventArgs> Changed
    {
        add
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            // Key 0 identifies Changed for this handle; the ChangedEvent bridge converts the
            // native argument into ChangedEventArgs before handlers run.
            EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
        }
        remove
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            // Unsubscribe needs only the EventArgs type and the key, so the key here must match
            // the one used in add or the handler would not be found under it.
            EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
        }
    }

    /// <summary>
    /// Clearing uses key 1; its native callback carries only the sender, so handlers always receive
    /// EventArgs.Empty.
    /// </summary>
    override public event System.EventHandler<System.EventArgs> Clearing
    {
        add
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(Handle, 1L, value);
        }
        remove
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Unsubscribe<System.EventArgs>(Handle, 1L, value);
        }
    }

    /// <summary>
    /// Cleared uses key 2 and, like Clearing, raises EventArgs.Empty because its native callback
    /// supplies no argument beyond the sender.
    /// </summary>
    override public event System.EventHandler<System.EventArgs> Cleared
    {
        add
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(Handle, 2L, value);
        }
        remove
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Unsubscribe<System.EventArgs>(Handle, 2L, value);
        }
    }

    /// <summary>
    /// InsertingItem uses key 3; the bridge builds CollectionInsertEventArgs from an int index and
    /// an IRegion converted from a native instance.
    /// </summary>
    override public event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.IRegion>> InsertingItem
    {
        add
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Subscribe<CollectionInsertEventArgs<IRegion>, InteropSupport.InsertingItemEvent>(Handle, 3L, value);
        }
        remove
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Unsubscribe<CollectionInsertEventArgs<IRegion>>(Handle, 3L, value);
        }
    }

    /// <summary>
    /// InsertedItem uses key 4 and builds its arguments the same way as InsertingItem, from an
    /// index and one converted IRegion.
    /// </summary>
    override public event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.IRegion>> InsertedItem
    {
        add
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Subscribe<CollectionInsertEventArgs<IRegion>, InteropSupport.InsertedItemEvent>(Handle, 4L, value);
        }
        remove
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Unsubscribe<CollectionInsertEventArgs<IRegion>>(Handle, 4L, value);
        }
    }

    /// <summary>
    /// MovingItem uses key 5; its arguments are two plain ints passed straight into
    /// CollectionMoveEventArgs with no object conversion.
    /// </summary>
    override public event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem
    {
        add
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5L, value);
        }
        remove
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 5L, value);
        }
    }

    /// <summary>
    /// MovedItem uses key 6 and carries the same pair of int indexes as MovingItem.
    /// </summary>
    override public event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem
    {
        add
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6L, value);
        }
        remove
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 6L, value);
        }
    }

    /// <summary>
    /// RemovingItem uses key 7; the bridge pairs an int index with one IRegion converted from the
    /// native instance.
    /// </summary>
    override public event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.IRegion>> RemovingItem
    {
        add
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Subscribe<CollectionRemoveEventArgs<IRegion>, InteropSupport.RemovingItemEvent>(Handle, 7L, value);
        }
        remove
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Unsubscribe<CollectionRemoveEventArgs<IRegion>>(Handle, 7L, value);
        }
    }

    /// <summary>
    /// RemovedItem uses key 8 with the same index-and-item arguments as RemovingItem.
    /// </summary>
    override public event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.IRegion>> RemovedItem
    {
        add
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Subscribe<CollectionRemoveEventArgs<IRegion>, InteropSupport.RemovedItemEvent>(Handle, 8L, value);
        }
        remove
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Unsubscribe<CollectionRemoveEventArgs<IRegion>>(Handle, 8L, value);
        }
    }

    /// <summary>
    /// ReplacingItem uses key 9; its arguments hold an index and two IRegion values, converted and
    /// passed to CollectionReplaceEventArgs in the order the native callback supplies them.
    /// </summary>
    override public event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.IRegion>> ReplacingItem
    {
        add
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Subscribe<CollectionReplaceEventArgs<IRegion>, InteropSupport.ReplacingItemEvent>(Handle, 9L, value);
        }
        remove
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Unsubscribe<CollectionReplaceEventArgs<IRegion>>(Handle, 9L, value);
        }
    }

    /// <summary>
    /// ReplacedItem uses key 10, the highest key in use, with the same index and two-item arguments
    /// as ReplacingItem.
    /// </summary>
    override public event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.IRegion>> ReplacedItem
    {
        add
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Subscribe<CollectionReplaceEventArgs<IRegion>, InteropSupport.ReplacedItemEvent>(Handle, 10L, value);
        }
        remove
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            EventManager.Unsubscribe<CollectionReplaceEventArgs<IRegion>>(Handle, 10L, value);
        }
    }

    #endregion

    /// <summary>Gets the number of items in the collection.</summary>
    override public Int32 Count 
    {
        get
        {
            // Count is not cached: each read is a fresh native call, so loops that test Count on
            // every pass make one native call per pass.
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            Int32 _OutResult_;
            InstanceData _InstanceDataHandle = InteropSupport.MivaNix_IRegionCollection_Get_Count(Conversion.ToHandle(this),out _OutResult_);
            _InstanceDataHandle.ThrowIfError();
            return _OutResult_;
        }
    }

    /// <summary>Gets a value indicating whether the collection is read-only.</summary>
    override public System.Boolean IsReadOnly 
    {
        get
        {
            // The out Boolean is marshaled as a single byte, matching the I1 attribute on the
            // entry point; a different marshaling width would read the wrong bytes.
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            System.Boolean _OutResult_;
            InstanceData _InstanceDataHandle = InteropSupport.MivaNix_IRegionCollection_Get_IsReadOnly(Conversion.ToHandle(this),out _OutResult_);
            _InstanceDataHandle.ThrowIfError();
            return _OutResult_;
        }
    }

    /// <summary>Gets the capacity of the collection.</summary>
    override public Int64 Capacity 
    {
        get
        {
            // Capacity is read as a 64-bit value even though Count is 32-bit, so the two cannot be
            // compared without widening Count.
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            Int64 _OutResult_;
            InstanceData _InstanceDataHandle = InteropSupport.MivaNix_IRegionCollection_Get_Capacity(Conversion.ToHandle(this),out _OutResult_);
            _InstanceDataHandle.ThrowIfError();
            return _OutResult_;
        }
    }

    override public Int32 ChangedEventSuspended 
    {
        get
        {
            // Reports a native Int32; SuspendChangedEvent and ResumeAndRaiseChangedEvent keep no
            // managed state, so whatever this value tracks is held on the native side.
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            Int32 _OutChangedEventSuspended;
            InstanceData _InstanceDataHandle = InteropSupport.MivaNix_IRegionCollection_Get_ChangedEventSuspended(Conversion.ToHandle(this),out _OutChangedEventSuspended);
            _InstanceDataHandle.ThrowIfError();
            return _OutChangedEventSuspended;
        }
    }

    /// <summary>Returns an element by index.</summary>
    override public MivaNix.IRegion GetItem(Int32 index)
    { 
        // The index is passed through without a managed bounds check; any rejection of it comes
        // back only as the native status handled by ThrowIfError.
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        InstanceData _result;
        InstanceData _InstanceDataHandle = InteropSupport.MivaNix_IRegionCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out _result);
        _InstanceDataHandle.ThrowIfError();
        // The native out instance is turned into a managed IRegion by Conversion.GetObject only
        // after the status has been checked.
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IRegion>(_result);
    }

    /// <summary>Appends an item to the collection.</summary>
    override public void Add(MivaNix.IRegion value)
    {
        // Add returns no value, so the status is checked by chaining ThrowIfError directly onto
        // the call; the item crosses as the handle from Conversion.ToHandle.
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        InteropSupport.MivaNix_IRegionCollection_Add_0_const_std_shared_ptr_MivaNix_IRegion__ref_(Conversion.ToHandle(this),Conversion.ToHandle(value))
            .ThrowIfError();
    }

    /// <summary>Clears the collection of all elements.</summary>
    override public void Clear()
    {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        // Clear is a single native call; no managed loop removes items one at a time.
        InteropSupport.MivaNix_IRegionCollection_Clear_(Conversion.ToHandle(this))
            .ThrowIfError();
    }

    /// <summary>Determines whether a value is in the collection.</summary>
    override public System.Boolean Contains(MivaNix.IRegion item)
    {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Boolean _OutResult_;
        // Membership is decided natively from the item's handle, not by managed Equals; the
        // one-byte out Boolean is read only after the status passes.
        InstanceData _InstanceDataHandle = InteropSupport.MivaNix_IRegionCollection_Contains_0_const_std_shared_ptr_MivaNix_IRegion__ref_const_(Conversion.ToHandle(this),Conversion.ToHandle(item),out _OutResult_);
        _InstanceDataHandle.ThrowIfError();
        return _OutResult_;
    }

    /// <summary>Returns the index value of the first collection element that matches the argument.</summary>
    override public System.Int32 IndexOf(MivaNix.IRegion item)
    {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Int32 _OutResult_;
        // The position comes straight from native code; the managed side adds no translation for
        // an item that is not present.
        InstanceData _InstanceDataHandle = InteropSupport.MivaNix_IRegionCollection_IndexOf_0_const_std_shared_ptr_MivaNix_IRegion__ref_const_(Conversion.ToHandle(this),Conversion.ToHandle(item),out _OutResult_);
        _InstanceDataHandle.ThrowIfError();
        return _OutResult_;
    }

    /// <summary>Inserts an element into the collection at the specified position.</summary>
    override public void Insert(int index, MivaNix.IRegion value)
    { 
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        // Insert passes index and item handle unchanged; both the position rules and the
        // InsertingItem and InsertedItem raising belong to the native call.
        InteropSupport.MivaNix_IRegionCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_IRegion__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value))
            .ThrowIfError();    
    }

    /// <summary>Sets an element at a specified index</summary>
    override public void setItem(int index, MivaNix.IRegion value)
    { 
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        // Also reached through the indexer setter, so assignments like collection[i] = region take
        // this path.
        InteropSupport.MivaNix_IRegionCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_IRegion__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value))
            .ThrowIfError();    
    }

    /// <summary>Moves an element from one index to another index.</summary>
    override public void Move(int fromIndex, int toIndex)
    { 
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        // Both indexes are forwarded as 32-bit values; moving an item is one native operation
        // rather than a remove followed by an insert on this side.
        InteropSupport.MivaNix_IRegionCollection_Move_0_int32_t_1_int32_t(Conversion.ToHandle(this), fromIndex, toIndex)
            .ThrowIfError();    
    }

    /// <summary>Removes an element from the collection by value.</summary>
    override public System.Boolean Remove(MivaNix.IRegion value)
    {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Boolean _OutResult_;
        // Removes by the item's handle and returns the native Boolean, unlike RemoveAt, which
        // removes by position and returns nothing.
        InstanceData _InstanceDataHandle = InteropSupport.MivaNix_IRegionCollection_Remove_0_const_std_shared_ptr_MivaNix_IRegion__ref_(Conversion.ToHandle(this),Conversion.ToHandle(value),out _OutResult_);
        _InstanceDataHandle.ThrowIfError();
        return _OutResult_;
    }

    /// <summary>Removes an element from the collection by index.</summary>
    override public void RemoveAt(int index)
    { 
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        // RemoveAt passes only the position; the removed item is not returned, though RemovingItem
        // and RemovedItem carry it as an IRegion.
        InteropSupport.MivaNix_IRegionCollection_RemoveAt_0_int32_t(Conversion.ToHandle(this), index)
            .ThrowIfError();    
    }

    /// <summary>
    /// The 64-bit argument, named index, is forwarded as is to the native Reserve entry point, the
    /// same width used by Capacity and the capacity constructor.
    /// </summary>
    override public void Reserve(Int64 index) 
    {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        InteropSupport.MivaNix_IRegionCollection_Reserve_0_int64_t(Conversion.ToHandle(this), index)
			.ThrowIfError();
    }

    /// <summary>
    /// Forwarded with no managed bookkeeping; pairing it with SuspendChangedEvent is left to
    /// callers and the native side.
    /// </summary>
    override public void ResumeAndRaiseChangedEvent() 
    {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        InteropSupport.MivaNix_IRegionCollection_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this))
			.ThrowIfError();
    }

    /// <summary>
    /// Like ResumeAndRaiseChangedEvent, this keeps no counter in managed code;
    /// ChangedEventSuspended is the only way to read the resulting state.
    /// </summary>
    override public void SuspendChangedEvent() 
    {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        InteropSupport.MivaNix_IRegionCollection_SuspendChangedEvent_(Conversion.ToHandle(this))
			.ThrowIfError();
    }

    /// <summary>Serializes this object to a TypeMeta object.</summary>
    override public global::MivaNix.Meta.TypeMeta GetTypeMeta() 
    {
        // The native call fills an out instance that becomes a managed TypeMeta through
        // Conversion.GetObject after the status passes.
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        InstanceData _result;
        InstanceData _InstanceDataHandle = InteropSupport.MivaNix_IRegionCollection_GetTypeMeta_const_(Conversion.ToHandle(this), out _result);
        _InstanceDataHandle.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_result);
    }

    /// <summary>Serializes this object to a string.</summary>
    override public System.String ToString() 
    {
        // Native code returns a pointer rather than a marshaled string; Conversion.GetString turns
        // it into a managed String after the status check.
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        IntPtr _result;
        InstanceData _InstanceDataHandle = InteropSupport.MivaNix_IRegionCollection_ToString_(Conversion.ToHandle(this), out _result);
        _InstanceDataHandle.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetString(_result);
    }

    #region Equality members

    /// <summary>Gets the hash code of this instance.</summary>
    override public int GetHashCode()
    {
        // The hash comes from the native address, so two wrappers over the same native collection
        // hash alike; reading it on a disposed object throws instead of returning a value.
        if (Handle == null) { throw new ObjectDisposedException("Handle"); }
        return Handle.Address.GetHashCode();
    }

    /// <summary>Determines whether this instance and the specified object are equal.</summary>
    override public bool Equals(object obj)
    {
        // Equality is decided by comparing native addresses, and obj must be an
        // IRegionCollection.
        if (!(obj is IRegionCollection other)) { return false; }
        // The hash test runs first and the address test confirms it. Two wrappers built separately
        // around the same native address compare equal even though they are different managed
        // objects.
        return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
    }

    /// <summary>Tests if two objects are not equal.</summary>
    public static bool operator !=(IRegionCollection a, IRegionCollection b) { return !(a == b); }

    /// <summary>Tests if two objects are equal.</summary>
    public static bool operator ==(IRegionCollection a, IRegionCollection b)
    {
        // Casting to object keeps this null test from calling the operator itself again. With a
        // and b both null the result is true; with only a null it is false; otherwise Equals
        // decides.
        if ((object)a == null) { return (object)b == null; }
        return a.Equals(b);
    }

    #endregion //Equality members

    /// <summary>
    /// Fills the array from index arrayIndex onward. For an array of length 5 and arrayIndex 2, the
    /// free space is 5 - 2 = 3: a Count of 3 passes and writes slots 2, 3 and 4, while a Count of 4
    /// throws ArgumentOutOfRangeException before anything is written.
    /// </summary>
    override public void CopyTo(MivaNix.IRegion[] array, int arrayIndex)
    {
        if (array == null) { throw new System.ArgumentNullException("array"); }
        // arrayIndex equal to array.Length is allowed here, so copying an empty collection into
        // the end of an array succeeds.
        if (arrayIndex < 0 || arrayIndex > array.Length) { throw new System.ArgumentOutOfRangeException("arrayIndex"); }
        if (array.Length - arrayIndex < Count) { throw new System.ArgumentOutOfRangeException("arrayIndex"); }

        // Count is read again, so the copy loop uses its own native read of the size and fetches
        // each item with a separate GetItem call.
        int count = Count;
        for (int i = 0; i < count; i++)
        {
            array[arrayIndex + i] = GetItem(i);
        }
    }

    /// <summary>
    /// This is an iterator, so no code runs until the first MoveNext: the null-handle check inside
    /// Count fires then, not when GetEnumerator is called.
    /// </summary>
    override public IEnumerator<MivaNix.IRegion> GetEnumerator()
    {
        // The size is captured once, so the loop bound stays fixed while enumeration runs even if
        // the native collection changes.
        int count = Count;
        for (int i = 0; i < count; i++)
        {
            yield return GetItem(i);
        }
    }

    /// <summary>
    /// Both accessors delegate to the named methods, so index handling and native status checks are
    /// the same as for GetItem and setItem.
    /// </summary>
    override public MivaNix.IRegion this[int index]
    {
        get { return GetItem(index); }
        set { setItem(index, value); }
    }

    /// <summary>
    /// Because AddRange is not an iterator, the null check runs at once. Each item costs one native
    /// Add; if one Add throws, the items already added stay in the collection.
    /// </summary>
    public void AddRange(IEnumerable<MivaNix.IRegion> items)
    {
        if (items == null) { throw new System.ArgumentNullException("items"); }
        foreach (var item in items)
        {
            Add(item);
        }
    }

    /// <summary>
    /// Debugger helper that shows the contents as a flat array; it holds any IEnumerable of
    /// IRegion, not only this collection.
    /// </summary>
    internal class DebugView
    {
        private IEnumerable<MivaNix.IRegion> _target;

        public DebugView(IEnumerable<MivaNix.IRegion> t)
        {
            _target = t;
        }

        /// <summary>
        /// RootHidden makes the debugger list the array elements directly instead of showing an
        /// Items node first.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public MivaNix.IRegion[] Items
        {
            get
            {
                // A null target shows an empty array; otherwise ToArray enumerates the target,
                // which for this collection means one Count call plus one native GetItem per
                // element.
                return _target != null ? _target.ToArray() : new MivaNix.IRegion[0];
            }
        }
    }

    /// <summary>
    /// Declared new so this nested class hides a member of the same name inherited from the base
    /// collection type; every entry point below targets MivaNix.Core.ffi.dll.
    /// </summary>
    new private class InteropSupport
    {
        #region PInvoke entry points

        #region constructors and destructor

        /// <summary>
        /// Each entry point returns an InstanceData status and delivers results through out
        /// parameters, which is why callers check the return before reading the out value.
        /// </summary>
        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_Construct_(out InstanceData _OutResult_);

        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_Construct_0_int64_t(Int64 minimumCapacity, out InstanceData _OutResult_);

        #endregion // constructors and destructor

        #region public fields and properties

        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_Get_Count(IntPtr instance, out Int32 _OutResult_);

        /// <summary>
        /// The I1 attribute marshals the Boolean as one byte instead of the four-byte default used
        /// for Boolean out parameters.
        /// </summary>
        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_Get_IsReadOnly(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);

        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_Get_Capacity(IntPtr instance, out Int64 _OutResult_);

        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_Get_ChangedEventSuspended(IntPtr instance, out Int32 _OutResult_);

        #endregion // public fields and properties

        #region methods

        /// <summary>
        /// The element comes back as an InstanceData out value, not as an IntPtr, so callers
        /// convert it with Conversion.GetObject.
        /// </summary>
        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_Item_0_int32_tconst_(IntPtr instance, Int32 index, out InstanceData _OutResult_);

        /// <summary>
        /// Items cross the boundary as IntPtr handles produced by Conversion.ToHandle on the
        /// managed side.
        /// </summary>
        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_Add_0_const_std_shared_ptr_MivaNix_IRegion__ref_(IntPtr instance, IntPtr value);

        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_Clear_(IntPtr instance);

        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_Contains_0_const_std_shared_ptr_MivaNix_IRegion__ref_const_(IntPtr instance, IntPtr item, [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);

        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_IndexOf_0_const_std_shared_ptr_MivaNix_IRegion__ref_const_(IntPtr instance, IntPtr item, out Int32 _OutResult_);

        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_IRegion__ref_(IntPtr instance, Int32 index, IntPtr value);

        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_IRegion__ref_(IntPtr instance, Int32 index, IntPtr value);

        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_Move_0_int32_t_1_int32_t(IntPtr instance, Int32 fromIndex, Int32 toIndex);

        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_Remove_0_const_std_shared_ptr_MivaNix_IRegion__ref_(IntPtr instance, IntPtr value, [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);

        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_RemoveAt_0_int32_t(IntPtr instance, Int32 index);

        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_Reserve_0_int64_t(IntPtr instance, Int64 index);

        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_ResumeAndRaiseChangedEvent_(IntPtr instance);
        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_SuspendChangedEvent_(IntPtr instance);

        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

        /// <summary>
        /// The string result comes back as a raw pointer, which the wrapper converts with
        /// Conversion.GetString.
        /// </summary>
        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_ToString_(IntPtr instance, out IntPtr _OutResult_);

        #endregion // methods

        #region static fields

        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_Member_Get_SfItem(out Int64 _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")] public extern static InstanceData MivaNix_IRegionCollection_Member_Get_SfCount(out Int64 _OutResult_);
        #endregion // static fields

        #region events

        // Changed
        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, IRegionCollectionChangedEventCallback callback, IntPtr releaseGCHandle);

        /// <summary>
        /// Native code calls back with the sender and the argument as InstanceData values; the
        /// bridge class converts both before raising.
        /// </summary>
        public delegate void IRegionCollectionChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

        /// <summary>
        /// Every nested event class follows this shape: build a callback that converts native
        /// arguments and calls Raise, then register or remove it natively when the base
        /// InteropEventHandler calls Subscribe or Unsubscribe.
        /// </summary>
        public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs>
        {
            /// <summary>
            /// Keeping the delegate in a field keeps it reachable while this handler object lives;
            /// native code holds only a function pointer, and a collected delegate would leave that
            /// pointer invalid.
            /// </summary>
            private IRegionCollectionChangedEventCallback callback;

            public ChangedEvent()
                : base()
            {
                // The sender is converted as a plain object and the argument as ChangedEventArgs
                // before Raise forwards them to managed handlers.
                callback = (sender, arg0) =>
                {
                    Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                };
            }

            /// <summary>
            /// The subscriber id and releaseGCHandleFP are passed through unchanged along with the
            /// stored callback; the native status is checked so a failed registration throws.
            /// </summary>
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_IRegionCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            /// <summary>
            /// Removal needs only the owner and subscriber id; the stored callback is not passed
            /// back.
            /// </summary>
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_IRegionCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);


        // Clearing
        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_ClearingEvent_Subscribe(IntPtr instance, long subscriberId, IRegionCollectionClearingEventCallback callback, IntPtr releaseGCHandle);

        /// <summary>
        /// Clearing's callback carries only the sender, which is why its bridge raises
        /// EventArgs.Empty.
        /// </summary>
        public delegate void IRegionCollectionClearingEventCallback(InstanceData sender);

        public class ClearingEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
        {
            private IRegionCollectionClearingEventCallback callback;

            public ClearingEvent()
                : base()
            {
                callback = (sender) =>
                {
                    Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_IRegionCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_IRegionCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_ClearingEvent_Unsubscribe(IntPtr instance, long subscriberId);


        // Cleared
        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_ClearedEvent_Subscribe(IntPtr instance, long subscriberId, IRegionCollectionClearedEventCallback callback, IntPtr releaseGCHandle);

        public delegate void IRegionCollectionClearedEventCallback(InstanceData sender);

        public class ClearedEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
        {
            private IRegionCollectionClearedEventCallback callback;

            public ClearedEvent()
                : base()
            {
                callback = (sender) =>
                {
                    Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_IRegionCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_IRegionCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_ClearedEvent_Unsubscribe(IntPtr instance, long subscriberId);


        // InsertingItem
        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_InsertingItemEvent_Subscribe(IntPtr instance, long subscriberId, IRegionCollectionInsertingItemEventCallback callback, IntPtr releaseGCHandle);

        /// <summary>
        /// The int argument is the index and the InstanceData is the item; the bridge converts the
        /// item to IRegion before building the insert arguments.
        /// </summary>
        public delegate void IRegionCollectionInsertingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

        public class InsertingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.IRegion>>
        {
            private IRegionCollectionInsertingItemEventCallback callback;

            public InsertingItemEvent()
                : base()
            {
                callback = (sender, arg0, arg1) =>
                {
                    Raise(Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.IRegion>(arg0, Conversion.GetObject<MivaNix.IRegion>(arg1)));
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_IRegionCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_IRegionCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_InsertingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);


        // InsertedItem
        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_InsertedItemEvent_Subscribe(IntPtr instance, long subscriberId, IRegionCollectionInsertedItemEventCallback callback, IntPtr releaseGCHandle);

        public delegate void IRegionCollectionInsertedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

        public class InsertedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.IRegion>>
        {
            private IRegionCollectionInsertedItemEventCallback callback;

            public InsertedItemEvent()
                : base()
            {
                callback = (sender, arg0, arg1) =>
                {
                    Raise(Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.IRegion>(arg0, Conversion.GetObject<MivaNix.IRegion>(arg1)));
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_IRegionCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_IRegionCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_InsertedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);


        // MovingItem
        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_MovingItemEvent_Subscribe(IntPtr instance, long subscriberId, IRegionCollectionMovingItemEventCallback callback, IntPtr releaseGCHandle);

        /// <summary>
        /// Both arguments are ints, so the move bridges need no object conversion.
        /// </summary>
        public delegate void IRegionCollectionMovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);

        public class MovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
        {
            private IRegionCollectionMovingItemEventCallback callback;

            public MovingItemEvent()
                : base()
            {
                callback = (sender, arg0, arg1) =>
                {
                    Raise(Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_IRegionCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_IRegionCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_MovingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);


        // MovedItem
        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_MovedItemEvent_Subscribe(IntPtr instance, long subscriberId, IRegionCollectionMovedItemEventCallback callback, IntPtr releaseGCHandle);

        public delegate void IRegionCollectionMovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);

        public class MovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
        {
            private IRegionCollectionMovedItemEventCallback callback;

            public MovedItemEvent()
                : base()
            {
                callback = (sender, arg0, arg1) =>
                {
                    Raise(Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_IRegionCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_IRegionCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_MovedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);


        // RemovingItem
        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_RemovingItemEvent_Subscribe(IntPtr instance, long subscriberId, IRegionCollectionRemovingItemEventCallback callback, IntPtr releaseGCHandle);

        public delegate void IRegionCollectionRemovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

        public class RemovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.IRegion>>
        {
            private IRegionCollectionRemovingItemEventCallback callback;

            public RemovingItemEvent()
                : base()
            {
                callback = (sender, arg0, arg1) =>
                {
                    Raise(Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.IRegion>(arg0, Conversion.GetObject<MivaNix.IRegion>(arg1)));
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_IRegionCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_IRegionCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_RemovingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);


        // RemovedItem
        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_RemovedItemEvent_Subscribe(IntPtr instance, long subscriberId, IRegionCollectionRemovedItemEventCallback callback, IntPtr releaseGCHandle);

        public delegate void IRegionCollectionRemovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

        public class RemovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.IRegion>>
        {
            private IRegionCollectionRemovedItemEventCallback callback;

            public RemovedItemEvent()
                : base()
            {
                callback = (sender, arg0, arg1) =>
                {
                    Raise(Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.IRegion>(arg0, Conversion.GetObject<MivaNix.IRegion>(arg1)));
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_IRegionCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_IRegionCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_RemovedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);


        // ReplacingItem
        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_ReplacingItemEvent_Subscribe(IntPtr instance, long subscriberId, IRegionCollectionReplacingItemEventCallback callback, IntPtr releaseGCHandle);

        /// <summary>
        /// Carries an index and two native instances; both are converted to IRegion and passed to
        /// CollectionReplaceEventArgs in this order.
        /// </summary>
        public delegate void IRegionCollectionReplacingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);

        public class ReplacingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.IRegion>>
        {
            private IRegionCollectionReplacingItemEventCallback callback;

            public ReplacingItemEvent()
                : base()
            {
                callback = (sender, arg0, arg1, arg2) =>
                {
                    Raise(Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.IRegion>(arg0, Conversion.GetObject<MivaNix.IRegion>(arg1), Conversion.GetObject<MivaNix.IRegion>(arg2)));
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_IRegionCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_IRegionCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_ReplacingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);


        // ReplacedItem
        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_ReplacedItemEvent_Subscribe(IntPtr instance, long subscriberId, IRegionCollectionReplacedItemEventCallback callback, IntPtr releaseGCHandle);

        public delegate void IRegionCollectionReplacedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);

        public class ReplacedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.IRegion>>
        {
            private IRegionCollectionReplacedItemEventCallback callback;

            public ReplacedItemEvent()
                : base()
            {
                callback = (sender, arg0, arg1, arg2) =>
                {
                    Raise(Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.IRegion>(arg0, Conversion.GetObject<MivaNix.IRegion>(arg1), Conversion.GetObject<MivaNix.IRegion>(arg2)));
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_IRegionCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_IRegionCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

        [DllImport("MivaNix.Core.ffi.dll")]
        public extern static InstanceData MivaNix_IRegionCollection_ReplacedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);


        #endregion // events
        #endregion // PInvoke entry points
    }

    /// <summary>
    /// The only instance state; Handle returns it and every member tests it for null before
    /// touching native code.
    /// </summary>
    private InteropHandle _interopHandle;
}
}
