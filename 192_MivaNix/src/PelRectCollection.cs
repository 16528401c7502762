/*
 * Wraps a native collection of PelRect references behind the .NET collection base class, with each
 * member calling a matching function exported by the native library. Every instance member follows
 * the same path. It checks that the handle field is set and throws ObjectDisposedException if not.
 * It then passes the handle, converted to a pointer, into the matching InteropSupport entry point
 * and turns the returned status into an exception through ThrowIfError. Only after that does it
 * read the out value. Events are routed through EventManager with a fixed slot number and a nested
 * handler class, which registers a native callback and converts native arguments back into managed
 * objects before raising. Equality and hashing follow the native address, while enumeration,
 * copying and AddRange are built on Count and GetItem, one native call per element.
 */
using Rbbt = Cognex.Rbbt;
using System;
using System.Collections.Generic;

// Ignore Spelling: fromIndex toIndex

namespace MivaNix
{
    /// <summary>
    /// A collection of references to <see cref="PelRect"/> objects.
    /// </summary>
    public sealed class PelRectCollection : Implementation.CollectionOfPelRectPtr, Rbbt.IObject
    {
        /// <summary>
        /// The native handle that every call is forwarded through. A null value is treated as
        /// disposed: each member checks it and throws ObjectDisposedException rather than passing a
        /// null handle to native code. It is set only in a constructor and is not reassigned
        /// anywhere in this class.
        /// </summary>
        private Rbbt.Interop.InteropHandle? _interopHandle;

        /// <inheritdoc/>
        public override Rbbt.Interop.IInteropHandle Handle => _interopHandle!;

        /// <summary>
        /// Initialize a new instance of the <see cref="PelRectCollection"/> class.
        /// </summary>
        public PelRectCollection() : base()
        {
            // The native constructor reports its status through the return value and the new
            // object through the out parameter.
            var result = InteropSupport.MivaNix_PelRectCollection_Construct_(out var _OutResult_);
            // The out value is read only after this check, so a failed construction throws before
            // anything is wrapped and the handle field stays null.
            result.ThrowIfError();
            // Wrapping the raw instance data in an InteropHandle gives every later member its
            // target, and the Handle property returns this same object.
            _interopHandle = new Rbbt.Interop.InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Create a new <see cref="PelRectCollection"/>.
        /// </summary>
        /// <param name="minimumCapacity">The minimum capacity of the collection.</param>
        public PelRectCollection(long minimumCapacity)
            : base()
        {
            // Same sequence as the parameterless constructor, but the native side is also given
            // minimumCapacity as a 64-bit value. There is no range check here, so any rule on its
            // value belongs to the native function.
            var result = InteropSupport.MivaNix_PelRectCollection_Construct_0_int64_t(minimumCapacity, out var _OutResult_);
            result.ThrowIfError();
            _interopHandle = new Rbbt.Interop.InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PelRectCollection"/> class.
        /// </summary>
        /// <param name="handle">Handle that refers to the native collection.</param>
        internal PelRectCollection(Rbbt.Interop.InteropHandle handle)
            : base()
        {
            // Adopts an existing native collection without any native call, for wrappers built
            // around handles that native code returned. No status is checked, and the caller is
            // responsible for the handle being valid.
            _interopHandle = handle;
        }

        /// <inheritdoc/>
        public override event EventHandler<ChangedEventArgs>? Changed
        {
            // Each event accessor pair uses one fixed slot number, here 0, for both subscribe and
            // unsubscribe. Unsubscribe receives only the handle, the slot and the delegate, so the
            // two numbers must stay equal or removal would target a different event.
            add
            {
                // The check comes before this.Handle because Handle uses the null-forgiving
                // operator and would pass null onward instead of throwing.
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                // The second type argument selects the nested handler class that owns the native
                // callback for this event. EventManager receives that type together with the
                // handle, the slot and the delegate.
                Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                // Removal goes through the same slot. The handle check also guards this accessor,
                // so removing a handler from a wrapper without a handle throws instead of doing
                // nothing.
                Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 0, value);
            }
        }

        /// <inheritdoc/>
        public override event EventHandler<System.EventArgs>? Clearing
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                // Slot 1 pairs Clearing with ClearingEvent. Its native callback carries only the
                // sender, so subscribers receive EventArgs.Empty.
                Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(this.Handle, 1, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 1, value);
            }
        }

        /// <inheritdoc/>
        public override event EventHandler<System.EventArgs>? Cleared
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                // Slot 2 wires Cleared the same way as Clearing, but through its own native entry
                // points in ClearedEvent.
                Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(this.Handle, 2, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 2, value);
            }
        }

        /// <inheritdoc/>
        public override event EventHandler<Rbbt.CollectionInsertEventArgs<PelRect>>? InsertingItem
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                // Slots 3 and 4 both deliver CollectionInsertEventArgs built from an index and an
                // item. They go to separate native events through InsertingItemEvent and
                // InsertedItemEvent, so each needs its own slot.
                Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionInsertEventArgs<PelRect>, InteropSupport.InsertingItemEvent>(this.Handle, 3, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 3, value);
            }
        }

        /// <inheritdoc/>
        public override event EventHandler<Rbbt.CollectionInsertEventArgs<PelRect>>? InsertedItem
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                // Slot 4 pairs InsertedItem with InsertedItemEvent.
                Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionInsertEventArgs<PelRect>, InteropSupport.InsertedItemEvent>(this.Handle, 4, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 4, value);
            }
        }

        /// <inheritdoc/>
        public override event EventHandler<Rbbt.CollectionMoveEventArgs>? MovingItem
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                // Slot 5 is for MovingItem. Move events carry only the two indices and no item.
                Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(this.Handle, 5, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 5, value);
            }
        }

        /// <inheritdoc/>
        public override event EventHandler<Rbbt.CollectionMoveEventArgs>? MovedItem
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                // Slot 6 is for MovedItem. Slot numbers run from 0 in declaration order.
                Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(this.Handle, 6, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 6, value);
            }
        }

        /// <inheritdoc/>
        public override event EventHandler<Rbbt.CollectionRemoveEventArgs<PelRect>>? RemovingItem
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                // Slot 7 is for RemovingItem. The remove arguments combine the index with the item
                // converted back to a PelRect.
                Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionRemoveEventArgs<PelRect>, InteropSupport.RemovingItemEvent>(this.Handle, 7, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 7, value);
            }
        }

        /// <inheritdoc/>
        public override event EventHandler<Rbbt.CollectionRemoveEventArgs<PelRect>>? RemovedItem
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                // Slot 8 pairs RemovedItem with RemovedItemEvent.
                Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionRemoveEventArgs<PelRect>, InteropSupport.RemovedItemEvent>(this.Handle, 8, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 8, value);
            }
        }

        /// <inheritdoc/>
        public override event EventHandler<Rbbt.CollectionReplaceEventArgs<PelRect>>? ReplacingItem
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                // Slot 9 is for ReplacingItem. The replace arguments hold the index and two
                // PelRect values, each converted from a separate native argument.
                Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionReplaceEventArgs<PelRect>, InteropSupport.ReplacingItemEvent>(this.Handle, 9, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 9, value);
            }
        }

        /// <inheritdoc/>
        public override event EventHandler<Rbbt.CollectionReplaceEventArgs<PelRect>>? ReplacedItem
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                // Slot 10 is the highest slot used here. A new event would need a number not
                // already taken by slots 0 to 10.
                Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionReplaceEventArgs<PelRect>, InteropSupport.ReplacedItemEvent>(this.Handle, 10, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 10, value);
            }
        }

        /// <inheritdoc/>
        public override int Count
        {
            get
            {
                // As in every instance member below, the disposal check runs first so a null
                // handle never reaches the native call.
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));

                // ToHandle converts this wrapper to the raw pointer the native entry expects. The
                // count arrives through the out parameter, while the return value carries only the
                // status.
                var result = InteropSupport.MivaNix_PelRectCollection_Get_Count(Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_);
                result.ThrowIfError();
                // The count is read fresh from the native side on every access, so a loop that
                // tests Count makes one native call per test.
                return _OutResult_;
            }
        }

        /// <inheritdoc/>
        public override bool IsReadOnly
        {
            get
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));

                // The native bool is marshaled as a single byte, not the four-byte Win32 BOOL
                // default, because the declaration uses UnmanagedType.I1.
                var result = InteropSupport.MivaNix_PelRectCollection_Get_IsReadOnly(Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <inheritdoc/>
        public override long Capacity
        {
            get
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));

                // Capacity is a 64-bit value on both sides, unlike Count and the index arguments,
                // which are 32-bit.
                var result = InteropSupport.MivaNix_PelRectCollection_Get_Capacity(Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <inheritdoc/>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));

                // The int is read directly from the native side. It is the only view this wrapper
                // gives of what SuspendChangedEvent and ResumeAndRaiseChangedEvent have done.
                var result = InteropSupport.MivaNix_PelRectCollection_Get_ChangedEventSuspended(Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <inheritdoc/>
        public override PelRect GetItem(int index)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));

            // The index is passed without any check, so bounds are enforced by the native side, if
            // at all, and reported here through ThrowIfError.
            var result = InteropSupport.MivaNix_PelRectCollection_Item_0_int32_tconst_(Rbbt.Interop.Conversion.ToHandle(this), index, out var _OutResult_);
            result.ThrowIfError();
            // The native result is instance data rather than a bare pointer. GetObject turns it
            // into the managed PelRect wrapper.
            return Rbbt.Interop.Conversion.GetObject<PelRect>(_OutResult_);
        }

        /// <inheritdoc/>
        public override void Add(PelRect value)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));

            // Both the collection and the item are passed as raw handles from ToHandle. Nothing
            // here checks value for null, so that case is left to ToHandle and the native
            // function.
            var result = InteropSupport.MivaNix_PelRectCollection_Add_0_const_std_shared_ptr_MivaNix_PelRect__ref_(Rbbt.Interop.Conversion.ToHandle(this), Rbbt.Interop.Conversion.ToHandle(value));
            result.ThrowIfError();
        }

        /// <inheritdoc/>
        public override void Clear()
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));

            // No event is raised from managed code here. Subscribers of Clearing and Cleared hear
            // only what the native side reports through the callbacks the handler classes
            // registered.
            var result = InteropSupport.MivaNix_PelRectCollection_Clear_(Rbbt.Interop.Conversion.ToHandle(this));
            result.ThrowIfError();
        }

        /// <inheritdoc/>
        public override bool Contains(PelRect item)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));

            // Membership is decided on the native side from the item's handle, and the bool comes
            // back as a single byte, as in IsReadOnly.
            var result = InteropSupport.MivaNix_PelRectCollection_Contains_0_const_std_shared_ptr_MivaNix_PelRect__ref_const_(Rbbt.Interop.Conversion.ToHandle(this), Rbbt.Interop.Conversion.ToHandle(item), out var _OutResult_);
            result.ThrowIfError();
            return _OutResult_;
        }

        /// <inheritdoc/>
        public override int IndexOf(PelRect item)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));

            // The index returned is whatever the native side writes to the out parameter. This
            // wrapper does not translate a missing item into any value of its own.
            var result = InteropSupport.MivaNix_PelRectCollection_IndexOf_0_const_std_shared_ptr_MivaNix_PelRect__ref_const_(Rbbt.Interop.Conversion.ToHandle(this), Rbbt.Interop.Conversion.ToHandle(item), out var _OutResult_);
            result.ThrowIfError();
            return _OutResult_;
        }

        /// <inheritdoc/>
        public override void Insert(int index, PelRect value)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));

            // The 32-bit index and the item handle go straight through, with no managed comparison
            // against Count.
            var result = InteropSupport.MivaNix_PelRectCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_PelRect__ref_(Rbbt.Interop.Conversion.ToHandle(this), index, Rbbt.Interop.Conversion.ToHandle(value));
            result.ThrowIfError();
        }

        /// <inheritdoc/>
        public override void setItem(int index, PelRect value)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));

            // The indexer setter routes here, so this[i] = x and setItem(i, x) reach the same
            // native call.
            var result = InteropSupport.MivaNix_PelRectCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_PelRect__ref_(Rbbt.Interop.Conversion.ToHandle(this), index, Rbbt.Interop.Conversion.ToHandle(value));
            result.ThrowIfError();
        }

        /// <inheritdoc/>
        public override void Move(int fromIndex, int toIndex)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));

            // Both indices are passed unchanged to the native move. No managed check compares them
            // with each other or with Count.
            var result = InteropSupport.MivaNix_PelRectCollection_Move_0_int32_t_1_int32_t(Rbbt.Interop.Conversion.ToHandle(this), fromIndex, toIndex);
            result.ThrowIfError();
        }

        /// <inheritdoc/>
        public override bool Remove(PelRect value)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));

            // Returns the native out flag, marshaled as one byte. The call throws only when the
            // status itself reports an error.
            var result = InteropSupport.MivaNix_PelRectCollection_Remove_0_const_std_shared_ptr_MivaNix_PelRect__ref_(Rbbt.Interop.Conversion.ToHandle(this), Rbbt.Interop.Conversion.ToHandle(value), out var _OutResult_);
            result.ThrowIfError();
            return _OutResult_;
        }

        /// <inheritdoc/>
        public override void RemoveAt(int index)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));

            // Removal by position uses a separate native entry from Remove by value and returns no
            // flag.
            var result = InteropSupport.MivaNix_PelRectCollection_RemoveAt_0_int32_t(Rbbt.Interop.Conversion.ToHandle(this), index);
            result.ThrowIfError();
        }

        /// <inheritdoc/>
        public override void Reserve(long index)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));

            // The parameter named index is passed as the 64-bit value the native Reserve entry
            // takes, the same width as Capacity and the constructor's minimumCapacity.
            var result = InteropSupport.MivaNix_PelRectCollection_Reserve_0_int64_t(Rbbt.Interop.Conversion.ToHandle(this), index);
            result.ThrowIfError();
        }

        /// <inheritdoc/>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));

            // Counterpart of SuspendChangedEvent. This wrapper keeps no suspension state of its
            // own, so the native side alone tracks it and ChangedEventSuspended reads it back.
            var result = InteropSupport.MivaNix_PelRectCollection_ResumeAndRaiseChangedEvent_(Rbbt.Interop.Conversion.ToHandle(this));
            result.ThrowIfError();
        }

        /// <inheritdoc/>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));

            // No managed state changes here. The effect of this call is visible from managed code
            // only through ChangedEventSuspended and the Changed event.
            var result = InteropSupport.MivaNix_PelRectCollection_SuspendChangedEvent_(Rbbt.Interop.Conversion.ToHandle(this));
            result.ThrowIfError();
        }

        /// <inheritdoc/>
        public override Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));

            // The returned metadata handle is wrapped as a Meta.TypeMeta through the shared
            // conversion helper.
            var result = InteropSupport.MivaNix_PelRectCollection_GetTypeMeta_const_(Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return Rbbt.Interop.Conversion.GetObject<Meta.TypeMeta>(_OutResult_);
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));

            // Here the native side returns a pointer to its text through the out parameter,
            // instead of instance data.
            var result = InteropSupport.MivaNix_PelRectCollection_ToString_(Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            // GetString converts that pointer into a managed string. Whatever happens to the
            // native buffer afterwards is up to that helper.
            return Rbbt.Interop.Conversion.GetString(_OutResult_);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Unlike the other members, this tests Handle, which at run time returns the same
            // field. A null handle throws here, and because Equals calls GetHashCode, comparing
            // with a wrapper that has no handle throws too.
            if (this.Handle is null) throw new ObjectDisposedException(nameof(Handle));
            // Hashing the native address gives every wrapper around the same native object the
            // same hash code, which matches Equals below.
            return this.Handle.Address.GetHashCode();
        }

        /// <inheritdoc/>
        public override bool Equals(object? obj)
        {
            // The pattern match rejects null and every other type, so x.Equals(null) returns false
            // instead of throwing.
            if (!(obj is PelRectCollection other))
                return false;
            // Both hash codes come from the addresses, so the first test is a quick filter and the
            // address comparison decides. As a result, wrappers created separately around one
            // native collection are equal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <summary>
        /// Determines whether two instances of <see cref="PelRectCollection"/> are considered equal.
        /// </summary>
        public static bool operator ==(PelRectCollection? a, PelRectCollection? b)
        {
            // Two nulls are equal and a single null is unequal. Otherwise the left operand's
            // Equals decides, so == compares native addresses, not references.
            if (a is null)
                return b is null;
            return a.Equals(b);
        }

        /// <summary>
        /// Determines whether two instances of <see cref="PelRectCollection"/> are not considered equal.
        /// </summary>
        public static bool operator !=(PelRectCollection? a, PelRectCollection? b) =>
            !(a == b);

        /// <inheritdoc/>
        public override void CopyTo(PelRect[] array, int arrayIndex)
        {
            // These checks follow the ICollection<T>.CopyTo contract: a null array, a negative
            // start or a start past the end is rejected before any element is fetched.
            if (array == null) throw new System.ArgumentNullException(nameof(array));
            if (arrayIndex < 0 || arrayIndex > array.Length) throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
            // This checks that there is room. With an array of length 5 and arrayIndex 2, the room
            // is 3: a Count of 3 passes and fills slots 2 to 4, while a Count of 4 throws.
            if (array.Length - arrayIndex < Count) throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));

            // Count is read again here and the loop uses this value. Each element then costs one
            // GetItem native call.
            var n = this.Count;
            for (int i = 0; i < n; ++i)
                array[arrayIndex + i] = this.GetItem(i);
        }

        /// <inheritdoc/>
        public override IEnumerator<PelRect> GetEnumerator()
        {
            // The iterator body runs lazily, so Count is read at the first MoveNext, not when
            // GetEnumerator is called, and only once. Items added later are not visited, so
            // passing this collection to AddRange appends each original item once instead of
            // looping forever.
            int count = this.Count;
            // Each step fetches the item at i from the native side at that moment. The values seen
            // reflect the collection as it is at each step, not a copy taken at the start.
            for (int i = 0; i < count; ++i)
                yield return this.GetItem(i);
        }

        /// <inheritdoc/>
        public override PelRect this[int index]
        {
            // Both accessors delegate, so the indexer has no logic of its own. It shares the
            // disposal checks and native bounds handling of GetItem and setItem.
            get => GetItem(index);
            set => this.setItem(index, value);
        }

        /// <summary>
        /// Appends the given collection to the end of <see cref="PelRectCollection"/>.
        /// </summary>
        /// <param name="items">The items to add to <see cref="PelRectCollection"/>.</param>
        public void AddRange(IEnumerable<PelRect> items)
        {
            // Null is rejected before anything is added.
            if (items == null) throw new System.ArgumentNullException(nameof(items));

            // Items are added one native call at a time with no rollback. If an Add throws
            // partway, the items already added stay in the collection.
            foreach (var elem in items)
                Add(elem);
        }

        /// <summary>
        /// Shows detail for the <see cref="PelRectCollection"/> class.
        /// </summary>
        internal class DebugView
        {
            /// <summary>
            /// Holds the sequence to display; the view only reads it.
            /// </summary>
            private readonly IEnumerable<PelRect>? _target;

            /// <summary>
            /// Initializes a new instance of the <see cref="DebugView"/> class.
            /// </summary>
            public DebugView(IEnumerable<PelRect> t)
            {
                // No copy is taken here. Items enumerates the target again each time it is read.
                _target = t;
            }

            /// <summary>
            /// Gets an array of items from the collection for display in the debug view.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public PelRect[] Items { get => _target != null ? System.Linq.Enumerable.ToArray(_target) : Array.Empty<PelRect>(); }
        }

        /// <summary>
        /// Groups the native entry points with the delegate types and handler classes the events
        /// need. Every entry returns InstanceData, which callers treat as a status and check with
        /// ThrowIfError; actual results travel through out parameters.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// The constructor entries return the new native object through an out InstanceData,
            /// which the constructors wrap in an InteropHandle.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_Construct_")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_Construct_(out Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// This overload also takes minimumCapacity as a long, matching the 64-bit native
            /// parameter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_Construct_0_int64_t")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_Construct_0_int64_t(long minimumCapacity, out Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Scalar getters take the instance pointer from ToHandle and write to an out
            /// parameter. Its C# type must match the native width: int for Count and indices, long
            /// for Capacity.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_Get_Count")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_Get_Count(System.IntPtr instance, out int _OutResult_);

            /// <summary>
            /// UnmanagedType.I1 marshals the bool as one byte. The same attribute is used on every
            /// bool out parameter in this class.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_Get_IsReadOnly")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_Get_IsReadOnly(System.IntPtr instance, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_Get_Capacity")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_Get_Capacity(System.IntPtr instance, out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_Get_ChangedEventSuspended")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);

            /// <summary>
            /// Returns the item as InstanceData, which GetItem converts with GetObject.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_Item_0_int32_tconst_")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_Item_0_int32_tconst_(System.IntPtr instance, int index, out Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Item arguments are passed as the IntPtr produced by ToHandle, the same form as the
            /// instance pointer.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_Add_0_const_std_shared_ptr_MivaNix_PelRect__ref_")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_Add_0_const_std_shared_ptr_MivaNix_PelRect__ref_(System.IntPtr instance, System.IntPtr value);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_Clear_")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_Clear_(System.IntPtr instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_Contains_0_const_std_shared_ptr_MivaNix_PelRect__ref_const_")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_Contains_0_const_std_shared_ptr_MivaNix_PelRect__ref_const_(System.IntPtr instance, System.IntPtr item, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            /// <summary>
            /// IndexOf reports its result through a 32-bit out value, the same width as the index
            /// arguments.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_IndexOf_0_const_std_shared_ptr_MivaNix_PelRect__ref_const_")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_IndexOf_0_const_std_shared_ptr_MivaNix_PelRect__ref_const_(System.IntPtr instance, System.IntPtr item, out int _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_PelRect__ref_")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_PelRect__ref_(System.IntPtr instance, int index, System.IntPtr value);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_PelRect__ref_")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_PelRect__ref_(System.IntPtr instance, int index, System.IntPtr value);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_Move_0_int32_t_1_int32_t")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_Move_0_int32_t_1_int32_t(System.IntPtr instance, int fromIndex, int toIndex);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_Remove_0_const_std_shared_ptr_MivaNix_PelRect__ref_")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_Remove_0_const_std_shared_ptr_MivaNix_PelRect__ref_(System.IntPtr instance, System.IntPtr value, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_RemoveAt_0_int32_t")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_RemoveAt_0_int32_t(System.IntPtr instance, int index);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_Reserve_0_int64_t")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_Reserve_0_int64_t(System.IntPtr instance, long index);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_ResumeAndRaiseChangedEvent_")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_ResumeAndRaiseChangedEvent_(System.IntPtr instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_SuspendChangedEvent_")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_SuspendChangedEvent_(System.IntPtr instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_GetTypeMeta_const_")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_GetTypeMeta_const_(System.IntPtr instance, out Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// This is the only entry whose out parameter is a bare IntPtr to text, which ToString
            /// converts with GetString.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_ToString_")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);

            /// <summary>
            /// Static member getters like this one take no instance pointer and write a 64-bit
            /// value.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_Member_Get_SfItem")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_Member_Get_SfItem(out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_Member_Get_SfCount")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_Member_Get_SfCount(out long _OutResult_);

            /// <summary>
            /// Each Subscribe entry takes the instance pointer, the subscriber id, the callback
            /// delegate and a pointer forwarded unchanged from the base handler class. The
            /// marshaler turns the delegate into a native function pointer.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_ChangedEvent_Subscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, PelRectCollectionChangedEventCallback callback, System.IntPtr releaseGCHandle);

            /// <summary>
            /// Unsubscribe entries take only the instance and the subscriber id, so the id given at
            /// subscription is the sole key for removal.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_ChangedEvent_Unsubscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_ClearingEvent_Subscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_ClearingEvent_Subscribe(System.IntPtr instance, long subscriberId, PelRectCollectionClearingEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_ClearingEvent_Unsubscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_ClearingEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_ClearedEvent_Subscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_ClearedEvent_Subscribe(System.IntPtr instance, long subscriberId, PelRectCollectionClearedEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_ClearedEvent_Unsubscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_ClearedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_InsertingItemEvent_Subscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_InsertingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, PelRectCollectionInsertingItemEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_InsertingItemEvent_Unsubscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_InsertingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_InsertedItemEvent_Subscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_InsertedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, PelRectCollectionInsertedItemEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_InsertedItemEvent_Unsubscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_InsertedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_MovingItemEvent_Subscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_MovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, PelRectCollectionMovingItemEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_MovingItemEvent_Unsubscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_MovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_MovedItemEvent_Subscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_MovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, PelRectCollectionMovedItemEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_MovedItemEvent_Unsubscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_MovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_RemovingItemEvent_Subscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_RemovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, PelRectCollectionRemovingItemEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_RemovingItemEvent_Unsubscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_RemovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_RemovedItemEvent_Subscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_RemovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, PelRectCollectionRemovedItemEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_RemovedItemEvent_Unsubscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_RemovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_ReplacingItemEvent_Subscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_ReplacingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, PelRectCollectionReplacingItemEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_ReplacingItemEvent_Unsubscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_ReplacingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_ReplacedItemEvent_Subscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_ReplacedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, PelRectCollectionReplacedItemEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PelRectCollection_ReplacedItemEvent_Unsubscribe")]
            public static extern Rbbt.Interop.InstanceData MivaNix_PelRectCollection_ReplacedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            /// <summary>
            /// These are the callback signatures the native side invokes. The first parameter is
            /// the sender as instance data; any further ones are event arguments, ints for indices
            /// and instance data for items.
            /// </summary>
            public delegate void PelRectCollectionChangedEventCallback(Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Rbbt.Interop.InstanceData arg0);
            public delegate void PelRectCollectionClearingEventCallback(Rbbt.Interop.InstanceData sender);
            public delegate void PelRectCollectionClearedEventCallback(Rbbt.Interop.InstanceData sender);
            /// <summary>
            /// Insert and remove callbacks share one shape: an index followed by an item.
            /// </summary>
            public delegate void PelRectCollectionInsertingItemEventCallback(Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Rbbt.Interop.InstanceData arg1);
            public delegate void PelRectCollectionInsertedItemEventCallback(Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Rbbt.Interop.InstanceData arg1);
            /// <summary>
            /// Move callbacks carry two ints, the source index and the target index.
            /// </summary>
            public delegate void PelRectCollectionMovingItemEventCallback(Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] int arg1);
            public delegate void PelRectCollectionMovedItemEventCallback(Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] int arg1);
            public delegate void PelRectCollectionRemovingItemEventCallback(Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Rbbt.Interop.InstanceData arg1);
            public delegate void PelRectCollectionRemovedItemEventCallback(Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Rbbt.Interop.InstanceData arg1);
            /// <summary>
            /// Replace callbacks carry the index and two items, which become, in order, the second
            /// and third arguments of CollectionReplaceEventArgs.
            /// </summary>
            public delegate void PelRectCollectionReplacingItemEventCallback(Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Rbbt.Interop.InstanceData arg1, [System.Runtime.InteropServices.Out] Rbbt.Interop.InstanceData arg2);
            public delegate void PelRectCollectionReplacedItemEventCallback(Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] Rbbt.Interop.InstanceData arg1, [System.Runtime.InteropServices.Out] Rbbt.Interop.InstanceData arg2);

            /// <summary>
            /// Each handler class ties one event to its native Subscribe and Unsubscribe entries.
            /// It overrides the base class's Subscribe and Unsubscribe and raises the event through
            /// the inherited Raise.
            /// </summary>
            public class ChangedEvent : Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Holding the delegate in a field keeps it reachable for as long as this handler
                /// object is. The native function pointer made from it depends on that, because a
                /// collected delegate would leave native code calling into freed memory.
                /// </summary>
                private PelRectCollectionChangedEventCallback callback;
                public ChangedEvent()
                {
                    // Converts the native sender and argument into managed objects with GetObject
                    // before raising, so subscribers receive wrapper objects rather than raw
                    // instance data.
                    callback = (Rbbt.Interop.InstanceData sender, Rbbt.Interop.InstanceData arg0) => Raise(Rbbt.Interop.Conversion.GetObject<object>(sender), Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
                }
                /// <summary>
                /// Passes the stored callback rather than a new lambda, so every subscription
                /// through this handler uses the same delegate instance. A native failure surfaces
                /// as an exception from ThrowIfError.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_PelRectCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Only the subscriber id identifies what to remove.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_PelRectCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Clearing and Cleared share one shape: the callback has only a sender, so
            /// EventArgs.Empty is passed on.
            /// </summary>
            public class ClearingEvent : Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                private PelRectCollectionClearingEventCallback callback;
                public ClearingEvent()
                {
                    callback = (Rbbt.Interop.InstanceData sender) => Raise(Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_PelRectCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_PelRectCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            public class ClearedEvent : Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                private PelRectCollectionClearedEventCallback callback;
                public ClearedEvent()
                {
                    // As in ClearingEvent, only the sender is converted, and the event data is
                    // always EventArgs.Empty.
                    callback = (Rbbt.Interop.InstanceData sender) => Raise(Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_PelRectCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_PelRectCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Inserting and Inserted differ only in their native entry points. Both build
            /// CollectionInsertEventArgs from the index and the converted item.
            /// </summary>
            public class InsertingItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionInsertEventArgs<PelRect>>
            {
                private PelRectCollectionInsertingItemEventCallback callback;
                public InsertingItemEvent()
                {
                    // A new event-args object is built on each callback, with GetObject turning
                    // the item's instance data into a PelRect.
                    callback = (Rbbt.Interop.InstanceData sender, int arg0, Rbbt.Interop.InstanceData arg1) => Raise(Rbbt.Interop.Conversion.GetObject<object>(sender), new Rbbt.CollectionInsertEventArgs<PelRect>(arg0, Rbbt.Interop.Conversion.GetObject<PelRect>(arg1)));
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_PelRectCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_PelRectCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            public class InsertedItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionInsertEventArgs<PelRect>>
            {
                private PelRectCollectionInsertedItemEventCallback callback;
                public InsertedItemEvent()
                {
                    // The conversion is identical to InsertingItemEvent; only the native entries
                    // differ.
                    callback = (Rbbt.Interop.InstanceData sender, int arg0, Rbbt.Interop.InstanceData arg1) => Raise(Rbbt.Interop.Conversion.GetObject<object>(sender), new Rbbt.CollectionInsertEventArgs<PelRect>(arg0, Rbbt.Interop.Conversion.GetObject<PelRect>(arg1)));
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_PelRectCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_PelRectCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// The Moving and Moved handlers pass the two indices straight into
            /// CollectionMoveEventArgs without conversion.
            /// </summary>
            public class MovingItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionMoveEventArgs>
            {
                private PelRectCollectionMovingItemEventCallback callback;
                public MovingItemEvent()
                {
                    // Here the sender parameter is named arg0 and the indices fromIndex and
                    // toIndex. Parameters bind to the delegate by position, not by name, so arg0
                    // is the sender.
                    callback = (Rbbt.Interop.InstanceData arg0, int fromIndex, int toIndex) => Raise(Rbbt.Interop.Conversion.GetObject<object>(arg0), new Rbbt.CollectionMoveEventArgs(fromIndex, toIndex));
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_PelRectCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_PelRectCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            public class MovedItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionMoveEventArgs>
            {
                private PelRectCollectionMovedItemEventCallback callback;
                public MovedItemEvent()
                {
                    // Same binding as the moving handler: the first parameter is the sender,
                    // whatever its name.
                    callback = (Rbbt.Interop.InstanceData arg0, int fromIndex, int toIndex) => Raise(Rbbt.Interop.Conversion.GetObject<object>(arg0), new Rbbt.CollectionMoveEventArgs(fromIndex, toIndex));
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_PelRectCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_PelRectCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Removing and Removed mirror the insert handlers but build CollectionRemoveEventArgs
            /// instead.
            /// </summary>
            public class RemovingItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionRemoveEventArgs<PelRect>>
            {
                private PelRectCollectionRemovingItemEventCallback callback;
                public RemovingItemEvent()
                {
                    callback = (Rbbt.Interop.InstanceData sender, int arg0, Rbbt.Interop.InstanceData arg1) => Raise(Rbbt.Interop.Conversion.GetObject<object>(sender), new Rbbt.CollectionRemoveEventArgs<PelRect>(arg0, Rbbt.Interop.Conversion.GetObject<PelRect>(arg1)));
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_PelRectCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_PelRectCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            public class RemovedItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionRemoveEventArgs<PelRect>>
            {
                private PelRectCollectionRemovedItemEventCallback callback;
                public RemovedItemEvent()
                {
                    // Same conversion as the removing handler; the index passes through unchanged.
                    callback = (Rbbt.Interop.InstanceData sender, int arg0, Rbbt.Interop.InstanceData arg1) => Raise(Rbbt.Interop.Conversion.GetObject<object>(sender), new Rbbt.CollectionRemoveEventArgs<PelRect>(arg0, Rbbt.Interop.Conversion.GetObject<PelRect>(arg1)));
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_PelRectCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_PelRectCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Replacing and Replaced take two item arguments and convert each one separately.
            /// </summary>
            public class ReplacingItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionReplaceEventArgs<PelRect>>
            {
                private PelRectCollectionReplacingItemEventCallback callback;
                public ReplacingItemEvent()
                {
                    // arg1 and arg2 become the second and third constructor arguments of
                    // CollectionReplaceEventArgs, in that order. Swapping them would swap the two
                    // items subscribers see.
                    callback = (Rbbt.Interop.InstanceData sender, int arg0, Rbbt.Interop.InstanceData arg1, Rbbt.Interop.InstanceData arg2) => Raise(Rbbt.Interop.Conversion.GetObject<object>(sender), new Rbbt.CollectionReplaceEventArgs<PelRect>(arg0, Rbbt.Interop.Conversion.GetObject<PelRect>(arg1), Rbbt.Interop.Conversion.GetObject<PelRect>(arg2)));
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_PelRectCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_PelRectCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            public class ReplacedItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionReplaceEventArgs<PelRect>>
            {
                private PelRectCollectionReplacedItemEventCallback callback;
                public ReplacedItemEvent()
                {
                    // Same ordering rule as the replacing handler: arg1 first, then arg2.
                    callback = (Rbbt.Interop.InstanceData sender, int arg0, Rbbt.Interop.InstanceData arg1, Rbbt.Interop.InstanceData arg2) => Raise(Rbbt.Interop.Conversion.GetObject<object>(sender), new Rbbt.CollectionReplaceEventArgs<PelRect>(arg0, Rbbt.Interop.Conversion.GetObject<PelRect>(arg1), Rbbt.Interop.Conversion.GetObject<PelRect>(arg2)));
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_PelRectCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    // As in every Unsubscribe override here, a native failure throws from
                    // ThrowIfError instead of being ignored.
                    MivaNix_PelRectCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
    }
}
