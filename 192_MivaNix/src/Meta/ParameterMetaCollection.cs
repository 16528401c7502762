/*
 * Wraps a native collection of ParameterMeta objects, reached through an InteropHandle, behind the
 * managed collection base class, so every read, edit and query is passed on to a native library
 * call. Each public member first checks that the handle field is set. It then calls the matching
 * extern in the private InteropSupport class with the native instance pointer, and calls
 * ThrowIfError on the returned InstanceData before it reads any out value. Eleven events are
 * routed through EventManager by slot number, and nested handler classes turn native callbacks
 * into managed event arguments. Enumeration, CopyTo and AddRange are built in managed code from
 * Count, GetItem and Add.
 */
namespace MivaNix.Meta
{
    using System;
    using System.Linq;
    using System.Diagnostics;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;

    /// <summary>
    /// Equality and hashing use the native address behind the handle. Two wrapper objects over the
    /// same native collection therefore compare equal and hash alike, even though they are distinct
    /// managed objects.
    /// </summary>
    public sealed class ParameterMetaCollection
:
    MivaNix.Meta.Implementation.CollectionOfParameterMetaPtr
,   Cognex.Rbbt.IObject
{
    /// <summary>
    /// Holds the native instance for the whole life of the object and is assigned only in the
    /// constructors of this class. Every member compares it with null and throws
    /// ObjectDisposedException before it touches native code.
    /// </summary>
    private InteropHandle _interopHandle;
    /// <summary>
    /// Exposes the field through the interface type the base class requires. The event accessors
    /// pass this value to EventManager, and Equals and GetHashCode read its Address.
    /// </summary>
    public override IInteropHandle Handle
    {
        get
        {
            return _interopHandle;
        }
    }
    /// <summary>
    /// Asks the native library to create an empty collection. The error status is checked before
    /// the out value is wrapped, so a failed construction throws and never stores a handle.
    /// </summary>
    public ParameterMetaCollection()
    {
        InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_Construct_(out var _OutResult_);
        // Must come before the next line, because the out value is only meaningful when the status
        // reports no error.
        _Result_.ThrowIfError();
        _interopHandle = new InteropHandle(_OutResult_);
    }
    /// <summary>
    /// Same as the default constructor, but minimumCapacity is passed through as a 64-bit value,
    /// the same width as Capacity and the argument of Reserve.
    /// </summary>
    public ParameterMetaCollection(long minimumCapacity)
    {
        InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_Construct_0_int64_t(minimumCapacity, out var _OutResult_);
        _Result_.ThrowIfError();
        _interopHandle = new InteropHandle(_OutResult_);
    }
    /// <summary>
    /// Adopts an InteropHandle that already exists, with no native call and no null check. If the
    /// handle passed in is null, every later member throws ObjectDisposedException.
    /// </summary>
    internal ParameterMetaCollection(InteropHandle handle)
    {
        _interopHandle = handle;
    }

    /// <summary>
    /// All event accessors follow one pattern. After the disposed check, add registers the handler
    /// with EventManager under this collection's handle and a fixed slot number, naming the
    /// InteropSupport handler type that bridges the native callback. Remove unregisters by the same
    /// handle and slot. The slots run from 0 to 10, one per event. Changing a number in add without
    /// changing it in remove, or giving two events the same slot, would make remove miss the
    /// handler or mix up events. Changed delivers a ChangedEventArgs converted from the native
    /// argument.
    /// </summary>
    public override event System.EventHandler<ChangedEventArgs> Changed
    {
        add
        {
            // Checked before EventManager is called, so no handler is registered or removed
            // against a null handle.
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Subscribe< ChangedEventArgs, InteropSupport.ChangedEvent >(Handle, 0, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Unsubscribe<ChangedEventArgs >(Handle, 0, value);
        }
    }

    /// <summary>
    /// Slot 1. The native callback carries only the sender, so handlers receive EventArgs.Empty.
    /// </summary>
    public override event System.EventHandler< System.EventArgs > Clearing
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Subscribe< System.EventArgs, InteropSupport.ClearingEvent >(Handle, 1, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Unsubscribe<System.EventArgs >(Handle, 1, value);
        }
    }

    /// <summary>
    /// Slot 2. Like Clearing, handlers receive EventArgs.Empty because the native callback sends
    /// nothing beyond the sender.
    /// </summary>
    public override event System.EventHandler< System.EventArgs > Cleared
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Subscribe< System.EventArgs, InteropSupport.ClearedEvent >(Handle, 2, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Unsubscribe<System.EventArgs >(Handle, 2, value);
        }
    }

    /// <summary>
    /// Slot 3. The arguments carry the Int32 index and the ParameterMeta item sent by the native
    /// callback, with the item converted through Conversion.GetObject.
    /// </summary>
    public override event System.EventHandler< CollectionInsertEventArgs<ParameterMeta> > InsertingItem
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Subscribe< CollectionInsertEventArgs<ParameterMeta>, InteropSupport.InsertingItemEvent >(Handle, 3, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Unsubscribe<CollectionInsertEventArgs<ParameterMeta> >(Handle, 3, value);
        }
    }

    /// <summary>
    /// Slot 4. The arguments are built the same way as for InsertingItem, from an index and one
    /// item.
    /// </summary>
    public override event System.EventHandler< CollectionInsertEventArgs<ParameterMeta> > InsertedItem
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Subscribe< CollectionInsertEventArgs<ParameterMeta>, InteropSupport.InsertedItemEvent >(Handle, 4, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Unsubscribe<CollectionInsertEventArgs<ParameterMeta> >(Handle, 4, value);
        }
    }

    /// <summary>
    /// Slot 5. The arguments carry two Int32 values taken straight from the native callback, with
    /// no object conversion.
    /// </summary>
    public override event System.EventHandler< CollectionMoveEventArgs > MovingItem
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Subscribe< CollectionMoveEventArgs, InteropSupport.MovingItemEvent >(Handle, 5, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Unsubscribe<CollectionMoveEventArgs >(Handle, 5, value);
        }
    }

    /// <summary>
    /// Slot 6. The arguments have the same two-integer shape as MovingItem.
    /// </summary>
    public override event System.EventHandler< CollectionMoveEventArgs > MovedItem
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Subscribe< CollectionMoveEventArgs, InteropSupport.MovedItemEvent >(Handle, 6, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Unsubscribe<CollectionMoveEventArgs >(Handle, 6, value);
        }
    }

    /// <summary>
    /// Slot 7. The arguments carry an index and a ParameterMeta item converted from the native
    /// callback.
    /// </summary>
    public override event System.EventHandler< CollectionRemoveEventArgs<ParameterMeta> > RemovingItem
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Subscribe< CollectionRemoveEventArgs<ParameterMeta>, InteropSupport.RemovingItemEvent >(Handle, 7, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Unsubscribe<CollectionRemoveEventArgs<ParameterMeta> >(Handle, 7, value);
        }
    }

    /// <summary>
    /// Slot 8. The arguments have the same index-and-item shape as RemovingItem.
    /// </summary>
    public override event System.EventHandler< CollectionRemoveEventArgs<ParameterMeta> > RemovedItem
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Subscribe< CollectionRemoveEventArgs<ParameterMeta>, InteropSupport.RemovedItemEvent >(Handle, 8, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Unsubscribe<CollectionRemoveEventArgs<ParameterMeta> >(Handle, 8, value);
        }
    }

    /// <summary>
    /// Slot 9. The arguments carry an index and two ParameterMeta items, passed to
    /// CollectionReplaceEventArgs in the order the native callback supplies them.
    /// </summary>
    public override event System.EventHandler< CollectionReplaceEventArgs<ParameterMeta> > ReplacingItem
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Subscribe< CollectionReplaceEventArgs<ParameterMeta>, InteropSupport.ReplacingItemEvent >(Handle, 9, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Unsubscribe<CollectionReplaceEventArgs<ParameterMeta> >(Handle, 9, value);
        }
    }

    /// <summary>
    /// Slot 10, the last slot. The arguments have the same index-and-two-items shape as
    /// ReplacingItem.
    /// </summary>
    public override event System.EventHandler< CollectionReplaceEventArgs<ParameterMeta> > ReplacedItem
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Subscribe< CollectionReplaceEventArgs<ParameterMeta>, InteropSupport.ReplacedItemEvent >(Handle, 10, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Unsubscribe<CollectionReplaceEventArgs<ParameterMeta> >(Handle, 10, value);
        }
    }


    /// <summary>
    /// Each read is a native call, so the value reflects the native collection at that moment.
    /// GetEnumerator reads it once into a local to get a stable loop bound.
    /// </summary>
    public override System.Int32 Count
    {
        get
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            // ToHandle() supplies the native instance pointer that every instance extern takes as
            // its first argument.
            InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_Get_Count(this.ToHandle(), out var _OutResult_);

            _Result_.ThrowIfError();
            return _OutResult_;
        }
    }

    /// <summary>
    /// The native flag comes back as a one-byte boolean, as set by MarshalAs(UnmanagedType.I1) on
    /// the extern. This wrapper makes no read-only check of its own before edits.
    /// </summary>
    public override System.Boolean IsReadOnly
    {
        get
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_Get_IsReadOnly(this.ToHandle(), out var _OutResult_);

            _Result_.ThrowIfError();
            return _OutResult_;
        }
    }

    /// <summary>
    /// Capacity is 64-bit while Count is 32-bit, so its range is not tied to the Int32 indexes used
    /// by the other members.
    /// </summary>
    public override System.Int64 Capacity
    {
        get
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_Get_Capacity(this.ToHandle(), out var _OutResult_);

            _Result_.ThrowIfError();
            return _OutResult_;
        }
    }

    /// <summary>
    /// Reported as an Int32 straight from native code. SuspendChangedEvent and
    /// ResumeAndRaiseChangedEvent change native state that this property reads, and no managed
    /// bookkeeping sits in between.
    /// </summary>
    public override System.Int32 ChangedEventSuspended
    {
        get
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_Get_ChangedEventSuspended(this.ToHandle(), out var _OutResult_);

            _Result_.ThrowIfError();
            return _OutResult_;
        }
    }

    /// <summary>
    /// No managed range check is made. The index goes straight to the native call, and any error it
    /// reports is raised by ThrowIfError.
    /// </summary>
    public override ParameterMeta GetItem(System.Int32 index)
    {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_Item_0_int32_tconst_(this.ToHandle() ,index, out var _OutResult_);

        _Result_.ThrowIfError();
        // The native result is turned into a ParameterMeta through GetObject, so callers always
        // get a managed object rather than raw InstanceData.
        return _OutResult_.GetObject<ParameterMeta>();
    }

    /// <summary>
    /// Appends the item by passing its native pointer from value.ToHandle(). AddRange calls this
    /// once per element.
    /// </summary>
    public override void Add(ParameterMeta value)
    {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_Add_0_const_std_shared_ptr_MivaNix_Meta_ParameterMeta__ref_(this.ToHandle() ,value.ToHandle() );
        _Result_.ThrowIfError();
    }

    /// <summary>
    /// Empties the native collection in a single call. The wrapper keeps no item cache, so there is
    /// no managed state to reset.
    /// </summary>
    public override void Clear()
    {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_Clear_(this.ToHandle() );
        _Result_.ThrowIfError();
    }

    /// <summary>
    /// Membership is decided in native code from the item's native pointer. The managed Equals of
    /// ParameterMeta is not called here.
    /// </summary>
    public override System.Boolean Contains(ParameterMeta item)
    {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_Contains_0_const_std_shared_ptr_MivaNix_Meta_ParameterMeta__ref_const_(this.ToHandle() ,item.ToHandle(),out var _OutResult_);

        _Result_.ThrowIfError();
        return _OutResult_;
    }

    /// <summary>
    /// Like Contains, the search runs in native code on the item's pointer, and the Int32 position
    /// is whatever that call reports.
    /// </summary>
    public override System.Int32 IndexOf(ParameterMeta item)
    {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Meta_ParameterMeta__ref_const_(this.ToHandle() ,item.ToHandle() ,out var _OutResult_);

        _Result_.ThrowIfError();
        return _OutResult_;
    }

    /// <summary>
    /// The index and the item's native pointer go to the native insert as given. Like the other
    /// index-taking members, no managed bounds check is made.
    /// </summary>
    public override void Insert(System.Int32 index, ParameterMeta value)
    {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_ParameterMeta__ref_(this.ToHandle() ,index ,value.ToHandle() );
        _Result_.ThrowIfError();
    }

    /// <summary>
    /// Backs the setter of the indexer. It replaces the item at index through the native call,
    /// passing the index first and then the item's native pointer.
    /// </summary>
    public override void setItem(System.Int32 index, ParameterMeta value)
    {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_ParameterMeta__ref_(this.ToHandle() ,index ,value.ToHandle() );
        _Result_.ThrowIfError();
    }

    /// <summary>
    /// Both indexes go to native code in from-then-to order, with no managed check.
    /// </summary>
    public override void Move(System.Int32 fromIndex, System.Int32 toIndex)
    {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_Move_0_int32_t_1_int32_t(this.ToHandle() ,fromIndex ,toIndex);
        _Result_.ThrowIfError();
    }

    /// <summary>
    /// Removes by the item's native pointer and returns the native one-byte boolean. A false result
    /// therefore comes from the native side rather than from a managed lookup.
    /// </summary>
    public override System.Boolean Remove(ParameterMeta value)
    {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_Remove_0_const_std_shared_ptr_MivaNix_Meta_ParameterMeta__ref_(this.ToHandle() ,value.ToHandle() ,out var _OutResult_);

        _Result_.ThrowIfError();
        return _OutResult_;
    }

    /// <summary>
    /// Removes by position in a single native call, with the index unchecked here.
    /// </summary>
    public override void RemoveAt(System.Int32 index)
    {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_RemoveAt_0_int32_t(this.ToHandle() ,index);
        _Result_.ThrowIfError();
    }

    /// <summary>
    /// Passes its 64-bit argument, named index, to the native reserve call, matching the Int64
    /// width used by Capacity and the capacity constructor.
    /// </summary>
    public override void Reserve(System.Int64 index)
    {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_Reserve_0_int64_t(this.ToHandle() ,index);
        _Result_.ThrowIfError();
    }

    /// <summary>
    /// The text comes from native code as a pointer and is turned into a managed string with
    /// GetString. Unlike most ToString overrides, this one throws ObjectDisposedException when the
    /// handle field is null.
    /// </summary>
    public override System.String ToString()
    {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_ToString_(this.ToHandle(), out var _OutResult_);
        _Result_.ThrowIfError();
        return _OutResult_.GetString();
    }

    /// <summary>
    /// Pairs with SuspendChangedEvent. Both are single native calls, and the wrapper keeps no count
    /// of its own, so ChangedEventSuspended is the only way to read the resulting state.
    /// </summary>
    public override void ResumeAndRaiseChangedEvent()
    {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_ResumeAndRaiseChangedEvent_(this.ToHandle() );
        _Result_.ThrowIfError();
    }

    /// <summary>
    /// A single native call whose effect can be read back through ChangedEventSuspended.
    /// </summary>
    public override void SuspendChangedEvent()
    {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_SuspendChangedEvent_(this.ToHandle() );
        _Result_.ThrowIfError();
    }

    /// <summary>
    /// Returns type information as a managed TypeMeta converted from the native result with
    /// GetObject.
    /// </summary>
    public override TypeMeta GetTypeMeta()
    {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData _Result_ = InteropSupport.MivaNix_Meta_ParameterMetaCollection_GetTypeMeta_const_(this.ToHandle(), out var _OutResult_);
        _Result_.ThrowIfError();
        return _OutResult_.GetObject<TypeMeta>();
    }

    /// <summary>
    /// Hashes the native address so that the hash agrees with Equals: two wrappers over one native
    /// collection give the same value. When Handle is null it throws ObjectDisposedException rather
    /// than returning a value.
    /// </summary>
    public override int GetHashCode()
    {
        if (Handle == null) throw new System.ObjectDisposedException("Handle");
        return Handle.Address.GetHashCode();
    }

    /// <summary>
    /// Compares by native address, not by managed reference or contents. Two wrappers whose handles
    /// have the same Address are equal, while two collections holding equal items in distinct
    /// native instances are not. A null argument, or an argument of any other type, returns false
    /// before the handles are checked. When either handle is null, it throws.
    /// </summary>
    public override bool Equals(object obj)
    {
        // The as operator yields null for any other type, and the next line turns that into false.
        var other = obj as ParameterMetaCollection;
        // The cast to object makes this a plain reference null test that does not go through the
        // overloaded == operator below.
        if ((object)other == null) return false;
        if (Handle == null || other.Handle == null) throw new System.ObjectDisposedException("Handle");
        return Handle.Address.Equals(other.Handle.Address);
    }

    /// <summary>
    /// Two nulls count as equal, and a null left side with a non-null right side is unequal.
    /// Otherwise Equals decides, so a non-null a with a null b gives false, and a live a compared
    /// with a b whose handle is null throws.
    /// </summary>
    public static bool operator == (ParameterMetaCollection a, ParameterMetaCollection b)
    {
        // A reference test on a is needed, because calling a.Equals on null would throw
        // NullReferenceException.
        if ((object)a == null) return (object)b == null;
        return a.Equals(b);
    }

    /// <summary>
    /// Defined through == so that the two operators always agree.
    /// </summary>
    public static bool operator != (ParameterMetaCollection a, ParameterMetaCollection b)
    {
        return !(a == b);
    }


        /// <summary>
        /// Fills the array from arrayIndex onward by calling GetItem for each index, one native
        /// call per element. arrayIndex may equal array.Length only when there is nothing to copy.
        /// Example: with array.Length 5, arrayIndex 3 and Count 2, 5 - 3 = 2 is not less than 2, so
        /// items 0 and 1 land in slots 3 and 4. With Count 3 the same call throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override void CopyTo(ParameterMeta[] array, System.Int32 arrayIndex)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }
            if (arrayIndex < 0 || arrayIndex > array.Length)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            if (array.Length - arrayIndex < Count)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            var count = Count;
            for (int i = 0; i < count; ++i)
            {
                array[arrayIndex + i] = this.GetItem(i);
            }
        }

        /// <summary>
        /// This is an iterator method, so nothing runs until the first MoveNext. Count is then read
        /// once, and the loop visits indices 0 to count - 1 as they stood at that point, with one
        /// native GetItem call per element. There is no version check, so edits made during the
        /// loop do not raise InvalidOperationException.
        /// </summary>
        public override IEnumerator<ParameterMeta> GetEnumerator()
        {
            var count = Count;
            for (int i = 0; i < count; ++i)
            {
                yield return this.GetItem(i);
            }
        }

        /// <summary>
        /// The getter reads through GetItem and the setter writes through setItem. Indexer access
        /// therefore costs one native call each way and has the same error behavior as those
        /// methods.
        /// </summary>
        public override ParameterMeta this[int index] { get { return GetItem(index); } set { setItem(index, value); } }



        /// <summary>
        /// Adds the items one at a time through Add, so each element is a separate native call,
        /// made in enumeration order. If an Add throws partway, the loop stops and the items
        /// already added stay in the collection; there is no batching or rollback. A null sequence
        /// is rejected before anything is added.
        /// </summary>
        public void AddRange(IEnumerable<ParameterMeta> items)
        {
            if (items == null)
            {
                throw new System.ArgumentNullException("items");
            }
            foreach (var item in items)
            {
                Add(item);
            }
        }

	/// <summary>
	/// A debugger display helper. It takes any sequence of ParameterMeta and exposes it as an
	/// array, so the debugger shows the individual items.
	/// </summary>
	internal class DebugView
	{
  	  /// <summary>
  	  /// The sequence to display. It may be null, and Items handles that case.
  	  /// </summary>
  	  private IEnumerable<ParameterMeta> _target;

  	  public DebugView(IEnumerable<ParameterMeta> t)
    {
	      _target = t;
	    }

	    /// <summary>
	    /// RootHidden makes the debugger show the array's elements directly instead of a single
	    /// Items node. ToArray enumerates the target on each evaluation, which for this collection
	    /// means one Count call and one GetItem call per element.
	    /// </summary>
	    [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
	    public ParameterMeta[] Items
	    {
	    get
	    {
	        if (_target != null)
	        return _target.ToArray();
	        // A null target shows as an empty list rather than failing.
	        return new ParameterMeta[0];
	        }
	    }
	}
	
        /// <summary>
        /// Holds the P/Invoke declarations for the native entry points used above, plus the classes
        /// that bridge events. Each extern returns an InstanceData status that the callers check
        /// with ThrowIfError. Results come back through out parameters, which leaves the return
        /// value free for that status.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// The two constructor entry points differ only in the capacity argument. The new
            /// instance comes back through the out parameter.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_Construct_")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_Construct_( [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_Construct_0_int64_t")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_Construct_0_int64_t(System.Int64 minimumCapacity, [Out] out InstanceData _OutResult_);

            /// <summary>
            /// The property getters take the native instance pointer and return the value through
            /// an out parameter of the matching width.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_Get_Count")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_Get_Count(System.IntPtr instance, [Out] out System.Int32 _OutResult_);
            /// <summary>
            /// Booleans are marshalled as a single byte (UnmanagedType.I1). Without this, the
            /// marshaller would use the 4-byte Win32 BOOL default and read the wrong size.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_Get_IsReadOnly")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_Get_IsReadOnly(System.IntPtr instance, [Out] [MarshalAs(UnmanagedType.I1)] out System.Boolean _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_Get_Capacity")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_Get_Capacity(System.IntPtr instance, [Out] out System.Int64 _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_Get_ChangedEventSuspended(System.IntPtr instance, [Out] out System.Int32 _OutResult_);

            /// <summary>
            /// Items come back as InstanceData, which the callers turn into ParameterMeta with
            /// GetObject. Items going in travel as IntPtr values from ToHandle().
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_Item_0_int32_tconst_")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_Item_0_int32_tconst_(System.IntPtr instance ,System.Int32 index, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_Add_0_const_std_shared_ptr_MivaNix_Meta_ParameterMeta__ref_")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_Add_0_const_std_shared_ptr_MivaNix_Meta_ParameterMeta__ref_(System.IntPtr instance ,System.IntPtr value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_Clear_")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_Clear_(System.IntPtr instance);
            /// <summary>
            /// Uses the same one-byte boolean marshalling as IsReadOnly.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_Contains_0_const_std_shared_ptr_MivaNix_Meta_ParameterMeta__ref_const_")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_Contains_0_const_std_shared_ptr_MivaNix_Meta_ParameterMeta__ref_const_(System.IntPtr instance ,System.IntPtr item, [Out] [MarshalAs(UnmanagedType.I1)] out System.Boolean _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Meta_ParameterMeta__ref_const_")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Meta_ParameterMeta__ref_const_(System.IntPtr instance ,System.IntPtr item, [Out] out System.Int32 _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_ParameterMeta__ref_")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_ParameterMeta__ref_(System.IntPtr instance ,System.Int32 index ,System.IntPtr value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_ParameterMeta__ref_")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_ParameterMeta__ref_(System.IntPtr instance ,System.Int32 index ,System.IntPtr value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_Move_0_int32_t_1_int32_t")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_Move_0_int32_t_1_int32_t(System.IntPtr instance ,System.Int32 fromIndex ,System.Int32 toIndex);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_Remove_0_const_std_shared_ptr_MivaNix_Meta_ParameterMeta__ref_")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_Remove_0_const_std_shared_ptr_MivaNix_Meta_ParameterMeta__ref_(System.IntPtr instance ,System.IntPtr value, [Out] [MarshalAs(UnmanagedType.I1)] out System.Boolean _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_RemoveAt_0_int32_t")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_RemoveAt_0_int32_t(System.IntPtr instance ,System.Int32 index);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_Reserve_0_int64_t")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_Reserve_0_int64_t(System.IntPtr instance ,System.Int64 index);

            /// <summary>
            /// The string result is an IntPtr, which ToString converts with GetString.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_ToString_")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_ToString_(System.IntPtr instance, [Out] out System.IntPtr  _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_SuspendChangedEvent_(System.IntPtr instance);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_GetTypeMeta_const_(System.IntPtr instance, [Out] out InstanceData _OutResult_);


            /// <summary>
            /// These two entry points take no instance pointer, and each yields one Int64 through
            /// its out parameter.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_Member_Get_SfItem")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_Member_Get_SfItem([Out] out System.Int64 _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_Member_Get_SfCount")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_Member_Get_SfCount([Out] out System.Int64 _OutResult_);

            /// <summary>
            /// Each event has a Subscribe and Unsubscribe pair. Subscribe hands over the instance,
            /// a subscriber id, the managed callback delegate and a releaseGCHandle pointer, while
            /// Unsubscribe needs only the instance and the same id. The InteropEventHandler
            /// subclasses below supply these arguments.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_ChangedEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ParameterMetaCollectionChangedEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_ChangedEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_ClearingEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_ClearingEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ParameterMetaCollectionClearingEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_ClearingEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_ClearingEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_ClearedEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_ClearedEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ParameterMetaCollectionClearedEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_ClearedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_ClearedEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_InsertingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_InsertingItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ParameterMetaCollectionInsertingItemEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_InsertingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_InsertingItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_InsertedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_InsertedItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ParameterMetaCollectionInsertedItemEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_InsertedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_InsertedItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_MovingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_MovingItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ParameterMetaCollectionMovingItemEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_MovingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_MovingItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_MovedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_MovedItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ParameterMetaCollectionMovedItemEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_MovedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_MovedItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_RemovingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_RemovingItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ParameterMetaCollectionRemovingItemEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_RemovingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_RemovingItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_RemovedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_RemovedItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ParameterMetaCollectionRemovedItemEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_RemovedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_RemovedItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_ReplacingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_ReplacingItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ParameterMetaCollectionReplacingItemEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_ReplacingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_ReplacingItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_ReplacedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_ReplacedItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ParameterMetaCollectionReplacedItemEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_ParameterMetaCollection_ReplacedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaCollection_ReplacedItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

            /// <summary>
            /// The native callback shape for Changed: a sender and one argument object, both as
            /// InstanceData.
            /// </summary>
            public delegate void ParameterMetaCollectionChangedEventCallback(InstanceData sender, [Out]InstanceData arg0);
            /// <summary>
            /// Bridges Changed. The constructor builds the callback once, and Subscribe and
            /// Unsubscribe forward to the externs above, with errors raised by ThrowIfError.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Kept in a field so the delegate stays reachable for as long as this handler
                /// object lives. The marshaller makes a function pointer from it for native code.
                /// If the delegate were garbage-collected while native code still held that
                /// pointer, the next callback would crash.
                /// </summary>
                private ParameterMetaCollectionChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Converts the native sender and argument into managed objects with
                    // Conversion.GetObject and hands both to Raise from the base class.
                    callback =
                        (sender, arg0) =>
                            Raise(Conversion.GetObject<System.Object> (sender), Conversion.GetObject<ChangedEventArgs> (arg0))
                    ;
                }

                /// <summary>
                /// eventSource is the native instance, and releaseGCHandleFP is passed through
                /// unchanged to the native side.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_ParameterMetaCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP)
                        .ThrowIfError();
                }

                /// <summary>
                /// Unsubscribes using the same subscriber id that Subscribe received.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    MivaNix_Meta_ParameterMetaCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId)
                        .ThrowIfError();
                }
            }
            /// <summary>
            /// The native callback for Clearing sends only the sender.
            /// </summary>
            public delegate void ParameterMetaCollectionClearingEventCallback(InstanceData sender);
            /// <summary>
            /// Works the same way as ChangedEvent, except that Raise always gets EventArgs.Empty.
            /// </summary>
            public class ClearingEvent : InteropEventHandler<System.EventArgs>
            {
                private ParameterMetaCollectionClearingEventCallback callback;

                public ClearingEvent()
                {
                    callback =
                        (sender) =>
                            Raise(Conversion.GetObject<System.Object> (sender), System.EventArgs.Empty)
                    ;
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_ParameterMetaCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP)
                        .ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    MivaNix_Meta_ParameterMetaCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId)
                        .ThrowIfError();
                }
            }
            /// <summary>
            /// Has the same callback shape as Clearing.
            /// </summary>
            public delegate void ParameterMetaCollectionClearedEventCallback(InstanceData sender);
            /// <summary>
            /// Identical to ClearingEvent apart from the externs it calls.
            /// </summary>
            public class ClearedEvent : InteropEventHandler<System.EventArgs>
            {
                private ParameterMetaCollectionClearedEventCallback callback;

                public ClearedEvent()
                {
                    callback =
                        (sender) =>
                            Raise(Conversion.GetObject<System.Object> (sender), System.EventArgs.Empty)
                    ;
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_ParameterMetaCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP)
                        .ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    MivaNix_Meta_ParameterMetaCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId)
                        .ThrowIfError();
                }
            }
            /// <summary>
            /// The callback sends the sender, an Int32 index and an item as InstanceData.
            /// </summary>
            public delegate void ParameterMetaCollectionInsertingItemEventCallback(InstanceData sender, [Out]System.Int32 arg0, [Out]InstanceData arg1);
            public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<ParameterMeta>>
            {
                private ParameterMetaCollectionInsertingItemEventCallback callback;

                public InsertingItemEvent()
                {
                    // Wraps the index and the converted item in CollectionInsertEventArgs. The
                    // index passes through unconverted.
                    callback =
                        (sender, arg0, arg1) =>
                            Raise(Conversion.GetObject<System.Object> (sender), new CollectionInsertEventArgs<ParameterMeta>(arg0, Conversion.GetObject<ParameterMeta> (arg1)))
                    ;
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_ParameterMetaCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP)
                        .ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    MivaNix_Meta_ParameterMetaCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId)
                        .ThrowIfError();
                }
            }
            /// <summary>
            /// Has the same callback shape as InsertingItem.
            /// </summary>
            public delegate void ParameterMetaCollectionInsertedItemEventCallback(InstanceData sender, [Out]System.Int32 arg0, [Out]InstanceData arg1);
            public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<ParameterMeta>>
            {
                private ParameterMetaCollectionInsertedItemEventCallback callback;

                public InsertedItemEvent()
                {
                    callback =
                        (sender, arg0, arg1) =>
                            Raise(Conversion.GetObject<System.Object> (sender), new CollectionInsertEventArgs<ParameterMeta>(arg0, Conversion.GetObject<ParameterMeta> (arg1)))
                    ;
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_ParameterMetaCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP)
                        .ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    MivaNix_Meta_ParameterMetaCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId)
                        .ThrowIfError();
                }
            }
            /// <summary>
            /// The callback sends the sender and two Int32 values, with no object arguments.
            /// </summary>
            public delegate void ParameterMetaCollectionMovingItemEventCallback(InstanceData sender, [Out]System.Int32 arg0, [Out]System.Int32 arg1);
            public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                private ParameterMetaCollectionMovingItemEventCallback callback;

                public MovingItemEvent()
                {
                    // Builds CollectionMoveEventArgs from the two integers in the order they are
                    // received.
                    callback =
                        (sender, arg0, arg1) =>
                            Raise(Conversion.GetObject<System.Object> (sender), new CollectionMoveEventArgs(arg0, arg1))
                    ;
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_ParameterMetaCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP)
                        .ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    MivaNix_Meta_ParameterMetaCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId)
                        .ThrowIfError();
                }
            }
            /// <summary>
            /// Has the same callback shape as MovingItem.
            /// </summary>
            public delegate void ParameterMetaCollectionMovedItemEventCallback(InstanceData sender, [Out]System.Int32 arg0, [Out]System.Int32 arg1);
            public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                private ParameterMetaCollectionMovedItemEventCallback callback;

                public MovedItemEvent()
                {
                    callback =
                        (sender, arg0, arg1) =>
                            Raise(Conversion.GetObject<System.Object> (sender), new CollectionMoveEventArgs(arg0, arg1))
                    ;
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_ParameterMetaCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP)
                        .ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    MivaNix_Meta_ParameterMetaCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId)
                        .ThrowIfError();
                }
            }
            /// <summary>
            /// The callback sends the sender, an Int32 index and an item as InstanceData.
            /// </summary>
            public delegate void ParameterMetaCollectionRemovingItemEventCallback(InstanceData sender, [Out]System.Int32 arg0, [Out]InstanceData arg1);
            public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<ParameterMeta>>
            {
                private ParameterMetaCollectionRemovingItemEventCallback callback;

                public RemovingItemEvent()
                {
                    // Wraps the index and the converted item in CollectionRemoveEventArgs.
                    callback =
                        (sender, arg0, arg1) =>
                            Raise(Conversion.GetObject<System.Object> (sender), new CollectionRemoveEventArgs<ParameterMeta>(arg0, Conversion.GetObject<ParameterMeta> (arg1)))
                    ;
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_ParameterMetaCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP)
                        .ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    MivaNix_Meta_ParameterMetaCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId)
                        .ThrowIfError();
                }
            }
            /// <summary>
            /// Has the same callback shape as RemovingItem.
            /// </summary>
            public delegate void ParameterMetaCollectionRemovedItemEventCallback(InstanceData sender, [Out]System.Int32 arg0, [Out]InstanceData arg1);
            public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<ParameterMeta>>
            {
                private ParameterMetaCollectionRemovedItemEventCallback callback;

                public RemovedItemEvent()
                {
                    callback =
                        (sender, arg0, arg1) =>
                            Raise(Conversion.GetObject<System.Object> (sender), new CollectionRemoveEventArgs<ParameterMeta>(arg0, Conversion.GetObject<ParameterMeta> (arg1)))
                    ;
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_ParameterMetaCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP)
                        .ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    MivaNix_Meta_ParameterMetaCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId)
                        .ThrowIfError();
                }
            }
            /// <summary>
            /// The callback sends the sender, an Int32 index and two items as InstanceData.
            /// </summary>
            public delegate void ParameterMetaCollectionReplacingItemEventCallback(InstanceData sender, [Out]System.Int32 arg0, [Out]InstanceData arg1, [Out]InstanceData arg2);
            public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<ParameterMeta>>
            {
                private ParameterMetaCollectionReplacingItemEventCallback callback;

                public ReplacingItemEvent()
                {
                    // Converts each item separately with GetObject and passes both, after the
                    // index, in the order they are received.
                    callback =
                        (sender, arg0, arg1, arg2) =>
                            Raise(Conversion.GetObject<System.Object> (sender), new CollectionReplaceEventArgs<ParameterMeta>(arg0, Conversion.GetObject<ParameterMeta> (arg1), Conversion.GetObject<ParameterMeta> (arg2)))
                    ;
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_ParameterMetaCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP)
                        .ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    MivaNix_Meta_ParameterMetaCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId)
                        .ThrowIfError();
                }
            }
            /// <summary>
            /// Has the same callback shape as ReplacingItem.
            /// </summary>
            public delegate void ParameterMetaCollectionReplacedItemEventCallback(InstanceData sender, [Out]System.Int32 arg0, [Out]InstanceData arg1, [Out]InstanceData arg2);
            public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<ParameterMeta>>
            {
                private ParameterMetaCollectionReplacedItemEventCallback callback;

                public ReplacedItemEvent()
                {
                    // Builds its arguments exactly as ReplacingItemEvent does, differing only in
                    // the externs it subscribes through.
                    callback =
                        (sender, arg0, arg1, arg2) =>
                            Raise(Conversion.GetObject<System.Object> (sender), new CollectionReplaceEventArgs<ParameterMeta>(arg0, Conversion.GetObject<ParameterMeta> (arg1), Conversion.GetObject<ParameterMeta> (arg2)))
                    ;
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_Meta_ParameterMetaCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP)
                        .ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    MivaNix_Meta_ParameterMetaCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId)
                        .ThrowIfError();
                }
            }
        }
    }
}
