/*
 * Wraps a native collection of 16-bit unsigned integers behind the CollectionOfuint16_t base,
 * holding only an InteropHandle and forwarding its operations to InteropSupport. Each forwarding
 * member first rejects a null handle with ObjectDisposedException, then calls the native function
 * with the pointer from IObject.ToHandle, checks the returned status with ThrowIfError and only
 * then uses the out value. Events are registered through EventManager under a fixed number per
 * event, with the matching InteropSupport adapter as the handler type. CopyTo, enumeration,
 * AddRange and the debugger view are built on Count, GetItem and Add, so they cost one native call
 * per element.
 */
namespace MivaNix
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using InstanceData = Cognex.Rbbt.Interop.InstanceData;
    using System.Linq;
    using System.Runtime.ExceptionServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Implementation;
    using MivaNix.Meta;

    [DebuggerTypeProxy(typeof(UInt16Collection.DebugView))]
    public sealed partial class UInt16Collection : CollectionOfuint16_t, IObject
    {
        /// <summary>
        /// Assigned only in the constructors; every forwarding member checks it for null before any
        /// native call.
        /// </summary>
        private InteropHandle _interopHandle;
        /// <summary>
        /// Exposes the same object as _interopHandle through the IInteropHandle interface;
        /// EventManager and GetHashCode read it here.
        /// </summary>
        public override IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }
        /// <summary>
        /// If the status check throws, the constructor does not complete, so no wrapper with an
        /// unassigned handle reaches the caller.
        /// </summary>
        public UInt16Collection()
        {
            var result = InteropSupport.MivaNix_UInt16Collection_Construct_(out InstanceData _OutResult_);
            result.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }
        /// <summary>
        /// minimumCapacity is forwarded unchanged, so any rejection of the value comes only from
        /// the native status.
        /// </summary>
        public UInt16Collection(long minimumCapacity)
        {
            var result = InteropSupport.MivaNix_UInt16Collection_Construct_0_int64_t(minimumCapacity, out InstanceData _OutResult_);
            result.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }
        /// <summary>
        /// Wraps an existing handle with no native call and no null check; a null handle here makes
        /// the forwarding members throw ObjectDisposedException.
        /// </summary>
        internal UInt16Collection(InteropHandle handle)
        {
            _interopHandle = handle;
        }
        /// <summary>
        /// Event numbers 0 to 10 identify the eleven events on this handle, one number each, and
        /// every add and remove pair uses the same number. The second type argument to Subscribe
        /// names the InteropSupport adapter that performs the native subscription.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // A null handle is reported as ObjectDisposedException before EventManager is
                // touched, in add and remove alike.
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Unsubscribe(Handle, 0, value);
            }
        }
        /// <summary>
        /// Number 1, handled by the ClearingEvent adapter.
        /// </summary>
        public override event EventHandler<System.EventArgs> Clearing
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(Handle, 1, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Unsubscribe(Handle, 1, value);
            }
        }
        /// <summary>
        /// Number 2; it shares the EventArgs type with Clearing, but its distinct number and
        /// adapter keep the two subscriptions apart.
        /// </summary>
        public override event EventHandler<System.EventArgs> Cleared
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(Handle, 2, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Unsubscribe(Handle, 2, value);
            }
        }
        /// <summary>
        /// Inserting and inserted (3 and 4) share CollectionInsertEventArgs&lt;ushort&gt; but use
        /// different adapters.
        /// </summary>
        public override event EventHandler<CollectionInsertEventArgs<ushort>> InsertingItem
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Subscribe<CollectionInsertEventArgs<ushort>, InteropSupport.InsertingItemEvent>(Handle, 3, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Unsubscribe(Handle, 3, value);
            }
        }
        public override event EventHandler<CollectionInsertEventArgs<ushort>> InsertedItem
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Subscribe<CollectionInsertEventArgs<ushort>, InteropSupport.InsertedItemEvent>(Handle, 4, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Unsubscribe(Handle, 4, value);
            }
        }
        /// <summary>
        /// Moving and moved take numbers 5 and 6.
        /// </summary>
        public override event EventHandler<CollectionMoveEventArgs> MovingItem
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Unsubscribe(Handle, 5, value);
            }
        }
        public override event EventHandler<CollectionMoveEventArgs> MovedItem
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Unsubscribe(Handle, 6, value);
            }
        }
        /// <summary>
        /// Removing and removed take numbers 7 and 8.
        /// </summary>
        public override event EventHandler<CollectionRemoveEventArgs<ushort>> RemovingItem
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Subscribe<CollectionRemoveEventArgs<ushort>, InteropSupport.RemovingItemEvent>(Handle, 7, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Unsubscribe(Handle, 7, value);
            }
        }
        public override event EventHandler<CollectionRemoveEventArgs<ushort>> RemovedItem
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Subscribe<CollectionRemoveEventArgs<ushort>, InteropSupport.RemovedItemEvent>(Handle, 8, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Unsubscribe(Handle, 8, value);
            }
        }
        /// <summary>
        /// Replacing and replaced take numbers 9 and 10, the last two.
        /// </summary>
        public override event EventHandler<CollectionReplaceEventArgs<ushort>> ReplacingItem
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Subscribe<CollectionReplaceEventArgs<ushort>, InteropSupport.ReplacingItemEvent>(Handle, 9, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Unsubscribe(Handle, 9, value);
            }
        }
        public override event EventHandler<CollectionReplaceEventArgs<ushort>> ReplacedItem
        {
            add
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Subscribe<CollectionReplaceEventArgs<ushort>, InteropSupport.ReplacedItemEvent>(Handle, 10, value);
            }
            remove
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                EventManager.Unsubscribe(Handle, 10, value);
            }
        }
        /// <summary>
        /// Read from native code on every access and never cached, so a loop sees a new length only
        /// when it reads Count again.
        /// </summary>
        public override int Count
        {
            get
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                var result = InteropSupport.MivaNix_UInt16Collection_Get_Count(((IObject)this).ToHandle(), out int _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Taken from native code; Add, Insert and the other mutators here do not consult it, so
        /// any refusal to modify would surface only through a native status.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                var result = InteropSupport.MivaNix_UInt16Collection_Get_IsReadOnly(((IObject)this).ToHandle(), out bool _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Returned as a 64-bit long, unlike Count, which is a 32-bit int.
        /// </summary>
        public override long Capacity
        {
            get
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                var result = InteropSupport.MivaNix_UInt16Collection_Get_Capacity(((IObject)this).ToHandle(), out long _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// An int, passed through exactly as native code reports it.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
                var result = InteropSupport.MivaNix_UInt16Collection_Get_ChangedEventSuspended(((IObject)this).ToHandle(), out int _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// No bounds check on the managed side; an out-of-range index is reported only if the
        /// native status signals it.
        /// </summary>
        public override ushort GetItem(int index)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
            var result = InteropSupport.MivaNix_UInt16Collection_Item_0_int32_tconst_(((IObject)this).ToHandle(), index, out ushort _OutResult_);
            result.ThrowIfError();
            return _OutResult_;
        }
        /// <summary>
        /// One native call per value; AddRange repeats this for each item.
        /// </summary>
        public override void Add(ushort value)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
            var result = InteropSupport.MivaNix_UInt16Collection_Add_0_const_uint16_t_ref_(((IObject)this).ToHandle(), value);
            result.ThrowIfError();
        }
        public override void Clear()
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
            var result = InteropSupport.MivaNix_UInt16Collection_Clear_(((IObject)this).ToHandle());
            result.ThrowIfError();
        }
        /// <summary>
        /// The flag comes from native code and is returned only after the status check.
        /// </summary>
        public override bool Contains(ushort item)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
            var result = InteropSupport.MivaNix_UInt16Collection_Contains_0_const_uint16_t_ref_const_(((IObject)this).ToHandle(), item, out bool _OutResult_);
            result.ThrowIfError();
            return _OutResult_;
        }
        /// <summary>
        /// Whatever native code returns for an absent item is passed through unchanged.
        /// </summary>
        public override int IndexOf(ushort item)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
            var result = InteropSupport.MivaNix_UInt16Collection_IndexOf_0_const_uint16_t_ref_const_(((IObject)this).ToHandle(), item, out int _OutResult_);
            result.ThrowIfError();
            return _OutResult_;
        }
        /// <summary>
        /// Index and value are passed in that order.
        /// </summary>
        public override void Insert(int index, ushort value)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
            var result = InteropSupport.MivaNix_UInt16Collection_Insert_0_int32_t_1_const_uint16_t_ref_(((IObject)this).ToHandle(), index, value);
            result.ThrowIfError();
        }
        /// <summary>
        /// Backs the indexer setter as well as direct calls.
        /// </summary>
        public override void setItem(int index, ushort value)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
            var result = InteropSupport.MivaNix_UInt16Collection_setItem_0_int32_t_1_const_uint16_t_ref_(((IObject)this).ToHandle(), index, value);
            result.ThrowIfError();
        }
        /// <summary>
        /// Both indexes go to native code unchecked.
        /// </summary>
        public override void Move(int fromIndex, int toIndex)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
            var result = InteropSupport.MivaNix_UInt16Collection_Move_0_int32_t_1_int32_t(((IObject)this).ToHandle(), fromIndex, toIndex);
            result.ThrowIfError();
        }
        /// <summary>
        /// Returns the native removal flag after the status check.
        /// </summary>
        public override bool Remove(ushort value)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
            var result = InteropSupport.MivaNix_UInt16Collection_Remove_0_const_uint16_t_ref_(((IObject)this).ToHandle(), value, out bool _OutResult_);
            result.ThrowIfError();
            return _OutResult_;
        }
        public override void RemoveAt(int index)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
            var result = InteropSupport.MivaNix_UInt16Collection_RemoveAt_0_int32_t(((IObject)this).ToHandle(), index);
            result.ThrowIfError();
        }
        /// <summary>
        /// The long argument is forwarded as is.
        /// </summary>
        public override void Reserve(long index)
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
            var result = InteropSupport.MivaNix_UInt16Collection_Reserve_0_int64_t(((IObject)this).ToHandle(), index);
            result.ThrowIfError();
        }
        /// <summary>
        /// This and SuspendChangedEvent do nothing on the managed side beyond the null and status
        /// checks.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
            var result = InteropSupport.MivaNix_UInt16Collection_ResumeAndRaiseChangedEvent_(((IObject)this).ToHandle());
            result.ThrowIfError();
        }
        public override void SuspendChangedEvent()
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
            var result = InteropSupport.MivaNix_UInt16Collection_SuspendChangedEvent_(((IObject)this).ToHandle());
            result.ThrowIfError();
        }
        /// <summary>
        /// The native result is an InstanceData that Conversion.GetObject turns into a TypeMeta.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
            var result = InteropSupport.MivaNix_UInt16Collection_GetTypeMeta_const_(((IObject)this).ToHandle(), out InstanceData _OutResult_);
            result.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(_OutResult_);
        }
        /// <summary>
        /// Replaces object.ToString with a native call, so unlike the default it can throw
        /// ObjectDisposedException or a status error.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle is null) throw new ObjectDisposedException(nameof(Handle));
            var result = InteropSupport.MivaNix_UInt16Collection_ToString_(((IObject)this).ToHandle(), out IntPtr _OutResult_);
            result.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }
        /// <summary>
        /// Hashes the native address, so two wrappers around one native object hash alike; it reads
        /// Handle, which returns the same field, and throws on a null handle instead of returning a
        /// value.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle is null) throw new ObjectDisposedException(nameof(Handle));
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality compares native addresses. Only a wrapper of this type at this native
        /// address counts as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is UInt16Collection other)) return false;
            // The hash comparison is a quick early reject and the address comparison decides.
            // GetHashCode runs on both wrappers first, so a null handle on either side throws
            // instead of yielding false.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }
        /// <summary>
        /// Cases: both null gives true; a null with b set gives false; a set with b null goes to
        /// Equals, whose type test fails on null and gives false.
        /// </summary>
        public static bool operator ==(UInt16Collection a, UInt16Collection b)
        {
            if (a is null) return b is null;
            return a.Equals(b);
        }

        public static bool operator !=(UInt16Collection a, UInt16Collection b)
        {
            return !(a == b);
        }
        /// <summary>
        /// Validates before writing anything, so a rejected call leaves the array unchanged.
        /// arrayIndex may equal array.Length, which passes only when Count is 0.
        /// </summary>
        public override void CopyTo(ushort[]? array, int arrayIndex)
        {
            if (array is null)
            {
                throw new System.ArgumentNullException(nameof(array));
            }

            if (arrayIndex < 0 || arrayIndex > array.Length)
            {
                throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
            }

            // Room check: with an array of length 5, arrayIndex 3 and Count 3, 5 - 3 = 2 is less
            // than 3, so it throws.
            if (array.Length - arrayIndex < Count)
            {
                throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
            }

            // Count is read again for the loop bound, and each element is fetched by its own
            // native GetItem call.
            int lastIndex = Count;
            for (int index = 0; index < lastIndex; ++index)
            {
                array[arrayIndex + index] = GetItem(index);
            }
        }
        /// <summary>
        /// Runs lazily, so the null-handle check and the Count read happen on the first MoveNext,
        /// not when GetEnumerator is called; the bound is then fixed and each element takes one
        /// GetItem call.
        /// </summary>
        public override IEnumerator<ushort> GetEnumerator()
        {
            int lastIndex = Count;
            for (int index = 0; index < lastIndex; ++index)
            {
                yield return this.GetItem(index);
            }
        }
        /// <summary>
        /// The getter and setter delegate to GetItem and setItem, so they share those methods'
        /// checks.
        /// </summary>
        public override ushort this[int index]
        {
            get
            {
                return this.GetItem(index);
            }
            set
            {
                this.setItem(index, value);
            }
        }
        /// <summary>
        /// Items are added one Add call at a time, so if one call throws, the items already added
        /// stay. Passing the collection itself works: with Count 3 the enumerator fixes its bound
        /// at 3 on the first MoveNext, so exactly three items are appended and Count becomes 6.
        /// </summary>
        public void AddRange(IEnumerable<ushort>? items)
        {
            if (items is null)
            {
                throw new System.ArgumentNullException(nameof(items));
            }
            foreach (var d in items)
            {
                this.Add(d);
            }
        }
        /// <summary>
        /// Debugger proxy named by the DebuggerTypeProxy attribute on the class; the debugger
        /// builds it with the collection as the argument.
        /// </summary>
        internal class DebugView
        {
            /// <summary>
            /// Null is tolerated here, and Items then shows an empty array.
            /// </summary>
            private IEnumerable<ushort>? _target;
            public DebugView(IEnumerable<ushort>? t)
            {
                _target = t;
            }

            /// <summary>
            /// RootHidden makes the debugger show the array's elements directly in place of an
            /// Items node.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public ushort[] Items
            {
                get
                {
                    // ToArray enumerates the collection, costing one native call per element each
                    // time the debugger evaluates this property.
                    return _target is null ? new ushort[0] : _target.ToArray();
                }
            }
        }
    }
}
