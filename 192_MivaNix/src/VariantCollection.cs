/*
 * Wraps a native variant collection, reached through P/Invoke into MivaNix.Core.ffi.dll, as a
 * managed CollectionOfvariant. Each native-backed member follows one pattern: check the wrapper
 * still holds a handle, convert arguments to interop form, call the matching entry point, turn the
 * returned InstanceData status into an exception with ThrowIfError, then convert any out-value
 * back to a managed object. Events go through EventManager under fixed slot numbers 0 to 10, and
 * each slot names a nested handler class in InteropSupport that owns a native callback and
 * forwards it to Raise. Enumeration, CopyTo, AddRange and the indexer are built on Count, GetItem,
 * setItem and Add, so each element costs its own native call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using MivaNix.Meta;

namespace MivaNix
{
    /// <summary>
    /// The native object holds all collection state. This wrapper keeps only the handle, and
    /// equality and hashing come from the handle's native address.
    /// </summary>
    public sealed class VariantCollection : global::MivaNix.Implementation.CollectionOfvariant, IObject
    {

        /// <summary>
        /// Every member that touches the native side first throws ObjectDisposedException when this
        /// is null. The Handle property below exposes the same value.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <inheritdoc/>
        public override IInteropHandle Handle => _interopHandle;

        /// <summary>
        /// The native constructor writes the new instance into its out parameter and returns a
        /// status. ThrowIfError runs before the handle is wrapped, so a failed construction throws
        /// out of the constructor and no wrapper is returned.
        /// </summary>
        public VariantCollection()
        {
            InstanceData _Result = InteropSupport.MivaNix_VariantCollection_Construct_(out InstanceData instance);
            _Result.ThrowIfError();
            _interopHandle = new InteropHandle(instance);
        }

        /// <summary>
        /// minimumCapacity is passed as a 64-bit value with no managed range check. A negative or
        /// oversized value is judged only by the status the native constructor returns.
        /// </summary>
        public VariantCollection(long minimumCapacity)
        {
            InstanceData _Result = InteropSupport.MivaNix_VariantCollection_Construct_0_int64_t(minimumCapacity, out InstanceData instance);
            _Result.ThrowIfError();
            _interopHandle = new InteropHandle(instance);
        }

        // wrap existing handle, should only be called from generated code
        internal VariantCollection(InteropHandle handle)
        {
            // No native call is made here and no null check is done. If a null handle is passed
            // in, every later member throws ObjectDisposedException.
            _interopHandle = handle;
        }

        
        /// <summary>
        /// Slot 0 belongs to Changed. The same slot number must be used in add and remove so the
        /// unsubscribe finds the bridge that subscribe created. The second type argument tells
        /// EventManager which InteropSupport handler class builds the native callback for this
        /// event.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // Subscribing on a wrapper without a handle throws here, before EventManager is
                // reached.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Unsubscribe takes only the argument type and the slot. The handler class is
                // named only when subscribing.
                EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0, value);
            }
        }

        /// <summary>
        /// Slot 1, bridged by ClearingEvent. Its native callback carries only the sender, so
        /// subscribers receive EventArgs.Empty.
        /// </summary>
        public override event EventHandler<System.EventArgs> Clearing
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(this.Handle, 1, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<System.EventArgs>(this.Handle, 1, value);
            }
        }

        /// <summary>
        /// Slot 2, bridged by ClearedEvent. Like Clearing, it carries no data beyond the sender.
        /// </summary>
        public override event EventHandler<System.EventArgs> Cleared
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(this.Handle, 2, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<System.EventArgs>(this.Handle, 2, value);
            }
        }

        /// <summary>
        /// Slot 3. The event args hold the index and value that the native callback reports, with
        /// the value converted from an interop variant to a managed object.
        /// </summary>
        public override event EventHandler<CollectionInsertEventArgs<object>> InsertingItem
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionInsertEventArgs<object>, InteropSupport.InsertingItemEvent>(this.Handle, 3, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionInsertEventArgs<object>>(this.Handle, 3, value);
            }
        }

        /// <summary>
        /// Slot 4. It is built the same way as InsertingItem and uses the same event argument type.
        /// </summary>
        public override event EventHandler<CollectionInsertEventArgs<object>> InsertedItem
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionInsertEventArgs<object>, InteropSupport.InsertedItemEvent>(this.Handle, 4, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionInsertEventArgs<object>>(this.Handle, 4, value);
            }
        }

        /// <summary>
        /// Slot 5. The native callback supplies two plain integers, which are passed on as from and
        /// to indexes without conversion.
        /// </summary>
        public override event EventHandler<CollectionMoveEventArgs> MovingItem
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(this.Handle, 5, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionMoveEventArgs>(this.Handle, 5, value);
            }
        }

        /// <summary>
        /// Slot 6. Its arguments mirror those of MovingItem.
        /// </summary>
        public override event EventHandler<CollectionMoveEventArgs> MovedItem
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(this.Handle, 6, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionMoveEventArgs>(this.Handle, 6, value);
            }
        }

        /// <summary>
        /// Slot 7. The native callback gives an index and a variant value, which become
        /// CollectionRemoveEventArgs.
        /// </summary>
        public override event EventHandler<CollectionRemoveEventArgs<object>> RemovingItem
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionRemoveEventArgs<object>, InteropSupport.RemovingItemEvent>(this.Handle, 7, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionRemoveEventArgs<object>>(this.Handle, 7, value);
            }
        }

        /// <summary>
        /// Slot 8. Its arguments mirror those of RemovingItem.
        /// </summary>
        public override event EventHandler<CollectionRemoveEventArgs<object>> RemovedItem
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionRemoveEventArgs<object>, InteropSupport.RemovedItemEvent>(this.Handle, 8, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionRemoveEventArgs<object>>(this.Handle, 8, value);
            }
        }

        /// <summary>
        /// Slot 9. The native callback gives an index and two variants, which are handed to
        /// CollectionReplaceEventArgs in the order the native side supplies them.
        /// </summary>
        public override event EventHandler<CollectionReplaceEventArgs<object>> ReplacingItem
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionReplaceEventArgs<object>, InteropSupport.ReplacingItemEvent>(this.Handle, 9, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionReplaceEventArgs<object>>(this.Handle, 9, value);
            }
        }

        /// <summary>
        /// Slot 10, the last slot. Adding another event would need a new, distinct number so no two
        /// events share a bridge.
        /// </summary>
        public override event EventHandler<CollectionReplaceEventArgs<object>> ReplacedItem
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionReplaceEventArgs<object>, InteropSupport.ReplacedItemEvent>(this.Handle, 10, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionReplaceEventArgs<object>>(this.Handle, 10, value);
            }
        }

        /// <summary>
        /// Count is not cached. Every read is a native round trip, so code that reads Count on each
        /// loop pass pays a call per pass.
        /// </summary>
        public override int Count
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The native call returns its status separately from the value. The out value is
                // only returned after ThrowIfError has passed.
                InstanceData _Result = InteropSupport.MivaNix_VariantCollection_Get_Count(Conversion.ToHandle(this), out int _OutResult_);
                _Result.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// The native import marshals this bool as a single byte (UnmanagedType.I1). Without that,
        /// the default four-byte marshalling would not match a one-byte native bool.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result = InteropSupport.MivaNix_VariantCollection_Get_IsReadOnly(Conversion.ToHandle(this), out bool _OutResult_);
                _Result.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Capacity is a 64-bit value, while Count and the indexes are 32-bit ints.
        /// </summary>
        public override long Capacity
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result = InteropSupport.MivaNix_VariantCollection_Get_Capacity(Conversion.ToHandle(this), out long _OutResult_);
                _Result.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// This comes back from the native side as an int rather than a bool. The value is returned
        /// exactly as the native call writes it.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result = InteropSupport.MivaNix_VariantCollection_Get_ChangedEventSuspended(Conversion.ToHandle(this), out int _OutResult_);
                _Result.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// The native side writes the element into an InteropVariant, and Conversion.GetObject
        /// turns it into a managed object. An out-of-range index is rejected only through the
        /// native status.
        /// </summary>
        public override object GetItem(int index)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData _Result = InteropSupport.MivaNix_VariantCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out InteropVariant _OutResult_);
            _Result.ThrowIfError();
            return Conversion.GetObject(_OutResult_);
        }

        /// <summary>
        /// The value is converted before the try, so a failed conversion leaves nothing to free.
        /// Once it is converted, the finally releases it whether the disposed check throws, the
        /// native call reports an error, or the call succeeds.
        /// </summary>
        public override void Add(object value)
        {
            var p0_ = Conversion.ToInteropVariant(value);
            try
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // ThrowIfError is called directly on the returned status because Add has no out
                // value to read.
                InteropSupport.MivaNix_VariantCollection_Add_0_const_rttr_variant_ref_(Conversion.ToHandle(this), p0_).ThrowIfError();
            }
            finally
            {
                Conversion.FreeInteropVariant(p0_);
            }
        }

        /// <summary>
        /// Clear takes no managed arguments, so no conversion or cleanup step is needed.
        /// </summary>
        public override void Clear()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_VariantCollection_Clear_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Matching is done by the native side against the converted variant, so equality follows
        /// native variant comparison, not the managed Equals of the item.
        /// </summary>
        public override bool Contains(object item)
        {
            var p0_ = Conversion.ToInteropVariant(item);
            try
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The result bool is read only after the status check. The converted item is still
                // freed in the finally when this throws.
                InstanceData _Result = InteropSupport.MivaNix_VariantCollection_Contains_0_const_rttr_variant_ref_const_(Conversion.ToHandle(this), p0_, out bool _OutResult_);
                _Result.ThrowIfError();
                return _OutResult_;
            }
            finally
            {
                Conversion.FreeInteropVariant(p0_);
            }
        }

        /// <summary>
        /// The native result is returned as it stands. The value for an item that is not present is
        /// whatever the native side writes.
        /// </summary>
        public override int IndexOf(object item)
        {
            var p0_ = Conversion.ToInteropVariant(item);
            try
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result = InteropSupport.MivaNix_VariantCollection_IndexOf_0_const_rttr_variant_ref_const_(Conversion.ToHandle(this), p0_, out int _OutResult_);
                _Result.ThrowIfError();
                return _OutResult_;
            }
            finally
            {
                Conversion.FreeInteropVariant(p0_);
            }
        }

        /// <summary>
        /// Only the value needs conversion, so only p1_ is freed. The index goes through unchecked,
        /// and range errors surface as native error statuses.
        /// </summary>
        public override void Insert(int index, object value)
        {
            var p1_ = Conversion.ToInteropVariant(value);
            try
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_VariantCollection_Insert_0_int32_t_1_const_rttr_variant_ref_(Conversion.ToHandle(this), index, p1_).ThrowIfError();
            }
            finally
            {
                Conversion.FreeInteropVariant(p1_);
            }
        }

        /// <summary>
        /// The indexer's setter forwards here. The element at index is replaced through the native
        /// call, and the converted variant is freed afterwards.
        /// </summary>
        public override void setItem(int index, object value)
        {
            var p1_ = Conversion.ToInteropVariant(value);
            try
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_VariantCollection_setItem_0_int32_t_1_const_rttr_variant_ref_(Conversion.ToHandle(this), index, p1_).ThrowIfError();
            }
            finally
            {
                Conversion.FreeInteropVariant(p1_);
            }
        }

        /// <summary>
        /// Both indexes go to the native side with no managed validation. Neither needs freeing, so
        /// no try/finally is used.
        /// </summary>
        public override void Move(int fromIndex, int toIndex)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_VariantCollection_Move_0_int32_t_1_int32_t(Conversion.ToHandle(this), fromIndex, toIndex).ThrowIfError();
        }

        /// <summary>
        /// The bool from the native side is returned as is. The converted value is freed whether or
        /// not the call succeeded.
        /// </summary>
        public override bool Remove(object value)
        {
            var p0_ = Conversion.ToInteropVariant(value);
            try
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result = InteropSupport.MivaNix_VariantCollection_Remove_0_const_rttr_variant_ref_(Conversion.ToHandle(this), p0_, out bool _OutResult_);
                _Result.ThrowIfError();
                return _OutResult_;
            }
            finally
            {
                Conversion.FreeInteropVariant(p0_);
            }
        }

        /// <summary>
        /// Unlike Remove, this takes a position, so no variant conversion or free is involved.
        /// </summary>
        public override void RemoveAt(int index)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_VariantCollection_RemoveAt_0_int32_t(Conversion.ToHandle(this), index).ThrowIfError();
        }

        /// <summary>
        /// The long argument is passed unchanged to the native reserve entry point, which is the
        /// same kind of 64-bit value the Capacity getter reads.
        /// </summary>
        public override void Reserve(long index)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_VariantCollection_Reserve_0_int64_t(Conversion.ToHandle(this), index).ThrowIfError();
        }

        /// <summary>
        /// Forwards to the native side only. No managed state changes here, so any record of
        /// suspension is kept by the native object.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_VariantCollection_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Like ResumeAndRaiseChangedEvent, this changes nothing on the managed side and depends
        /// only on the native call's status.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_VariantCollection_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// The native side returns an instance handle, which Conversion.GetObject wraps as a
        /// managed TypeMeta.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData _Result = InteropSupport.MivaNix_VariantCollection_GetTypeMeta_const_(Conversion.ToHandle(this), out InstanceData _OutResult_);
            _Result.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(_OutResult_);
        }


        /// <summary>
        /// The native text comes back as a pointer, and Conversion.GetString builds the managed
        /// string from it. Unlike object.ToString, this throws ObjectDisposedException on a wrapper
        /// without a handle, which can also show up in debugger displays.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData _Result = InteropSupport.MivaNix_VariantCollection_ToString_(Conversion.ToHandle(this), out IntPtr _OutResult_);
            _Result.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }

        // Must use Handle address rather than value so aggregates & unions gets a different hash for each member
        public override int GetHashCode()
        {
            // This reads the Handle property rather than the field. Both point to the same object,
            // so a wrapper without a handle throws here too.
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // Two wrappers over the same native address get the same hash, which keeps GetHashCode
            // consistent with Equals.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Two objects count as equal when both are VariantCollection wrappers at the same native
        /// address, and null never does.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Any non-VariantCollection, including null, returns false before a handle is read.
            if (!(obj is VariantCollection other))
                return false;
            // The hash comparison is a quick first filter, and the address comparison decides the
            // result. Both sides call GetHashCode, so comparing with a wrapper that has no handle
            // throws ObjectDisposedException instead of returning false. For example, two wrappers
            // made from the same handle share one address and compare equal.
            if ((other.GetHashCode()) == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address))
                return true;
            return false;
        }

        public static bool operator ==(VariantCollection a, VariantCollection b)
        {
            // Casting to object makes this a reference null test and avoids calling the operator
            // recursively. If both sides are null the result is true, and if only a is null it is
            // false.
            if (((object)a) == null)
                return (((object)b) == null);

            // When a is not null, Equals decides the result, and it returns false when b is null.
            return a.Equals(b);
        }

        public static bool operator !=(VariantCollection a, VariantCollection b)
        {
            // Defined as the negation of ==, so the two operators cannot disagree.
            return (!(a == b));
        }

        #region CollectionOfvariantBase members

        /// <summary>
        /// The guards follow the ICollection.CopyTo contract and throw before any element is
        /// written. For example, with a length-5 array and arrayIndex 3, two items fit in slots 3
        /// and 4, while three items throw. arrayIndex equal to array.Length passes the first guard
        /// but succeeds only when Count is 0.
        /// </summary>
        public override void CopyTo(object[] array, int arrayIndex)
        {
            if (array == null)
                throw new System.ArgumentNullException("array");
            if (arrayIndex < 0 || arrayIndex > array.Length)
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            // Count is read here in a native call, and read again for the loop below.
            if (array.Length - arrayIndex < (this.Count))
                throw new System.ArgumentOutOfRangeException("arrayIndex");

            // Each element is fetched with its own GetItem call, so copying n items makes n native
            // round trips plus the Count reads.
            int n = this.Count;
            for (int i = 0; i < n; i++)
                array[arrayIndex + i] = this.GetItem(i);
        }

        /// <summary>
        /// Nothing runs until the first MoveNext, because this is an iterator. Count is captured
        /// once when enumeration starts, so later size changes are not noticed. An index past a new
        /// end is passed to GetItem and judged by the native side.
        /// </summary>
        public override IEnumerator<object> GetEnumerator()
        {
            int count = this.Count; 
            for (int i = 0; i < count; i++)
            {
                // Items are fetched one at a time as the caller advances, not taken as a snapshot
                // up front.
                yield return this.GetItem(i);
            }
        }

        #endregion

        /// <summary>
        /// Both accessors forward, so the indexer has the same range and disposal behaviour as
        /// GetItem and setItem.
        /// </summary>
        public override object this[int index]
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
        /// Items are added one by one. If an Add throws partway, the items already added stay in
        /// the collection.
        /// </summary>
        public void AddRange(IEnumerable<object> items)
        {
            // A null sequence is rejected before anything is added, so that case leaves the
            // collection unchanged.
            if (items == null)
                throw new System.ArgumentNullException("items");

            foreach (object x in items)
            {
                this.Add(x);
            }
        }

        /// <summary>
        /// Takes any sequence and shows it as a flat array for the debugger. Building the array
        /// enumerates the target, and for this collection that means native calls.
        /// </summary>
        internal class DebugView
        {
            /// <summary>
            /// The sequence passed to the constructor is kept as is and enumerated fresh each time
            /// Items is read.
            /// </summary>
            private IEnumerable<object> _target;

            public DebugView(IEnumerable<object> t)
            {
                _target = t;
            }

            /// <summary>
            /// RootHidden makes the debugger show the array's elements directly, not under an Items
            /// node.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public object[] Items
            {
                get
                {
                    // A null target gives an empty array instead of throwing, so the view still
                    // displays.
                    if (_target != null)
                    {
                        return _target.ToArray();
                    }
                    return new object[0];

                }
            }
        }

        /// <summary>
        /// Holds the raw native entry points and the event bridge classes. Each import returns an
        /// InstanceData status, takes the native instance as an IntPtr, and writes any result into
        /// a trailing out parameter.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// The constructors take no instance pointer. They produce one through the out
            /// parameter.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_Construct_")]
            public static extern InstanceData MivaNix_VariantCollection_Construct_(out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_Construct_0_int64_t")]
            public static extern InstanceData MivaNix_VariantCollection_Construct_0_int64_t(long minimumCapacity, out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_Get_Count")]
            public static extern InstanceData MivaNix_VariantCollection_Get_Count(IntPtr instance, out int _OutResult_);

            /// <summary>
            /// The I1 attribute keeps the bool out value one byte wide to match the native side.
            /// Contains and Remove use the same setting.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_Get_IsReadOnly")]
            public static extern InstanceData MivaNix_VariantCollection_Get_IsReadOnly(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_Get_Capacity")]
            public static extern InstanceData MivaNix_VariantCollection_Get_Capacity(IntPtr instance, out long _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_VariantCollection_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

            /// <summary>
            /// The element comes back as an InteropVariant, which the caller converts with
            /// Conversion.GetObject.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_Item_0_int32_tconst_")]
            public static extern InstanceData MivaNix_VariantCollection_Item_0_int32_tconst_(IntPtr instance, int index, out InteropVariant _OutResult_);

            /// <summary>
            /// Variant arguments are passed by value as InteropVariant. The caller creates them
            /// with ToInteropVariant and frees them after the call.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_Add_0_const_rttr_variant_ref_")]
            public static extern InstanceData MivaNix_VariantCollection_Add_0_const_rttr_variant_ref_(IntPtr instance, InteropVariant value);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_Clear_")]
            public static extern InstanceData MivaNix_VariantCollection_Clear_(IntPtr instance);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_Contains_0_const_rttr_variant_ref_const_")]
            public static extern InstanceData MivaNix_VariantCollection_Contains_0_const_rttr_variant_ref_const_(IntPtr instance, InteropVariant item, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_IndexOf_0_const_rttr_variant_ref_const_")]
            public static extern InstanceData MivaNix_VariantCollection_IndexOf_0_const_rttr_variant_ref_const_(IntPtr instance, InteropVariant item, out int _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_Insert_0_int32_t_1_const_rttr_variant_ref_")]
            public static extern InstanceData MivaNix_VariantCollection_Insert_0_int32_t_1_const_rttr_variant_ref_(IntPtr instance, int index, InteropVariant value);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_setItem_0_int32_t_1_const_rttr_variant_ref_")]
            public static extern InstanceData MivaNix_VariantCollection_setItem_0_int32_t_1_const_rttr_variant_ref_(IntPtr instance, int index, InteropVariant value);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_Move_0_int32_t_1_int32_t")]
            public static extern InstanceData MivaNix_VariantCollection_Move_0_int32_t_1_int32_t(IntPtr instance, int fromIndex, int toIndex);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_Remove_0_const_rttr_variant_ref_")]
            public static extern InstanceData MivaNix_VariantCollection_Remove_0_const_rttr_variant_ref_(IntPtr instance, InteropVariant value, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_RemoveAt_0_int32_t")]
            public static extern InstanceData MivaNix_VariantCollection_RemoveAt_0_int32_t(IntPtr instance, int index);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_Reserve_0_int64_t")]
            public static extern InstanceData MivaNix_VariantCollection_Reserve_0_int64_t(IntPtr instance, long index);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_VariantCollection_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_VariantCollection_SuspendChangedEvent_(IntPtr instance);

            /// <summary>
            /// The type metadata comes back as an InstanceData, which the caller wraps as TypeMeta.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_VariantCollection_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
            /// <summary>
            /// The text comes back as a raw pointer, which the caller turns into a managed string
            /// with Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_ToString_")]
            public static extern InstanceData MivaNix_VariantCollection_ToString_(IntPtr instance, out System.IntPtr _OutResult_);

            /// <summary>
            /// Unlike the instance members, these take no instance pointer and write only a 64-bit
            /// out value.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_Member_Get_SfItem")]
            public static extern InstanceData MivaNix_VariantCollection_Member_Get_SfItem(out long _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_Member_Get_SfCount")]
            public static extern InstanceData MivaNix_VariantCollection_Member_Get_SfCount(out long _OutResult_);

        // Event InteropSupport

            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// The delegate is kept in a field so it stays reachable as long as this handler
                /// object. A delegate handed to native code must not be collected while the native
                /// side may still call it.
                /// </summary>
                VariantCollectionChangedEventCallback callback;

                public ChangedEvent()
                {
                    // The native callback delivers the sender and the event data as instance
                    // handles. Both are converted to managed objects before Raise notifies
                    // subscribers.
                    callback = (InstanceData sender, InstanceData arg0) =>
                    {
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }
                /// <summary>
                /// The stored callback is passed to native code along with the subscriber id.
                /// releaseGCHandleFP is passed on unchanged.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_VariantCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Only the owner and subscriber id are needed to remove the native subscription,
                /// not the callback.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_VariantCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class ClearingEvent : InteropEventHandler<System.EventArgs>
            {
                /// <summary>
                /// A single-argument callback, because the Clearing notification carries no data
                /// from the native side.
                /// </summary>
                VariantCollectionClearingEventCallback callback;

                public ClearingEvent()
                {
                    callback = (InstanceData sender) =>
                    {
                        // EventArgs.Empty is used, so subscribers get no data other than the
                        // converted sender.
                        Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_VariantCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_VariantCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class ClearedEvent : InteropEventHandler<System.EventArgs>
            {
                VariantCollectionClearedEventCallback callback;

                public ClearedEvent()
                {
                    callback = (InstanceData sender) =>
                    {
                        // This has the same shape as ClearingEvent. Only the native entry points
                        // differ.
                        Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_VariantCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_VariantCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<object>>
            {
                VariantCollectionInsertingItemEventCallback callback;

                public InsertingItemEvent()
                {
                    // arg0 is the index and arg1 the inserted value as a variant. The value is
                    // converted with Conversion.GetObject before the event args are built.
                    callback = (InstanceData sender, int arg0, InteropVariant arg1) =>
                    {
                        Raise(Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<object>(arg0, (object)Conversion.GetObject(arg1)));
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_VariantCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_VariantCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<object>>
            {
                VariantCollectionInsertedItemEventCallback callback;

                public InsertedItemEvent()
                {
                    callback = (InstanceData sender, int arg0, InteropVariant arg1) =>
                    {
                        // This builds the same argument type as InsertingItemEvent, from the same
                        // callback layout.
                        Raise(Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<object>(arg0, (object)Conversion.GetObject(arg1)));
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_VariantCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_VariantCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                VariantCollectionMovingItemEventCallback callback;

                public MovingItemEvent()
                {
                    // Both integers go straight into CollectionMoveEventArgs with no conversion,
                    // in the native order.
                    callback = (InstanceData sender, int arg0, int arg1) =>
                    {
                        Raise(Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1));
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_VariantCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_VariantCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                VariantCollectionMovedItemEventCallback callback;

                public MovedItemEvent()
                {
                    callback = (InstanceData sender, int arg0, int arg1) =>
                    {
                        // This matches MovingItemEvent. Only the subscribe and unsubscribe entry
                        // points differ.
                        Raise(Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1));
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_VariantCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_VariantCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<object>>
            {
                VariantCollectionRemovingItemEventCallback callback;

                public RemovingItemEvent()
                {
                    callback = (InstanceData sender, int arg0, InteropVariant arg1) =>
                    {
                        // The removed value arrives as a variant together with its index, and is
                        // converted before Raise.
                        Raise(Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<object>(arg0, (object)Conversion.GetObject(arg1)));
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_VariantCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_VariantCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<object>>
            {
                VariantCollectionRemovedItemEventCallback callback;

                public RemovedItemEvent()
                {
                    callback = (InstanceData sender, int arg0, InteropVariant arg1) =>
                    {
                        // This has the same layout and conversion as RemovingItemEvent.
                        Raise(Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<object>(arg0, (object)Conversion.GetObject(arg1)));
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_VariantCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_VariantCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<object>>
            {
                VariantCollectionReplacingItemEventCallback callback;

                public ReplacingItemEvent()
                {
                    // Three pieces of data arrive: an index and two variants. Each variant is
                    // converted separately and passed to CollectionReplaceEventArgs in the native
                    // order.
                    callback = (InstanceData sender, int arg0, InteropVariant arg1, InteropVariant arg2) =>
                    {
                        Raise(Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<object>(arg0, (object)Conversion.GetObject(arg1), (object)Conversion.GetObject(arg2)));
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_VariantCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_VariantCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<object>>
            {
                VariantCollectionReplacedItemEventCallback callback;

                public ReplacedItemEvent()
                {
                    callback = (InstanceData sender, int arg0, InteropVariant arg1, InteropVariant arg2) =>
                    {
                        // This has the same conversion and order as ReplacingItemEvent.
                        Raise(Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<object>(arg0, (object)Conversion.GetObject(arg1), (object)Conversion.GetObject(arg2)));
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_VariantCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_VariantCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        // Event Signatures

            public delegate void VariantCollectionChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
            /// <summary>
            /// Each subscribe import takes the instance, the subscriber id, the typed callback and
            /// the release pointer. The matching unsubscribe import takes only the instance and the
            /// id.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_VariantCollection_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, VariantCollectionChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_VariantCollection_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
            /// <summary>
            /// Only the sender is passed, which matches the Clearing handler that uses
            /// EventArgs.Empty.
            /// </summary>
            public delegate void VariantCollectionClearingEventCallback(InstanceData sender);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_ClearingEvent_Subscribe")]
            public static extern InstanceData MivaNix_VariantCollection_ClearingEvent_Subscribe(IntPtr instance, long subscriberId, VariantCollectionClearingEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_ClearingEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_VariantCollection_ClearingEvent_Unsubscribe(IntPtr instance, long subscriberId);
            public delegate void VariantCollectionClearedEventCallback(InstanceData sender);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_ClearedEvent_Subscribe")]
            public static extern InstanceData MivaNix_VariantCollection_ClearedEvent_Subscribe(IntPtr instance, long subscriberId, VariantCollectionClearedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_ClearedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_VariantCollection_ClearedEvent_Unsubscribe(IntPtr instance, long subscriberId);
            /// <summary>
            /// The index and value parameters are marked [Out] but received as plain values, and
            /// the handler reads them as arguments.
            /// </summary>
            public delegate void VariantCollectionInsertingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InteropVariant arg1);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_InsertingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_VariantCollection_InsertingItemEvent_Subscribe(IntPtr instance, long subscriberId, VariantCollectionInsertingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_InsertingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_VariantCollection_InsertingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
            public delegate void VariantCollectionInsertedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InteropVariant arg1);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_InsertedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_VariantCollection_InsertedItemEvent_Subscribe(IntPtr instance, long subscriberId, VariantCollectionInsertedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_InsertedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_VariantCollection_InsertedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
            /// <summary>
            /// Both parameters are plain ints, so the move bridges need no variant conversion.
            /// </summary>
            public delegate void VariantCollectionMovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_MovingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_VariantCollection_MovingItemEvent_Subscribe(IntPtr instance, long subscriberId, VariantCollectionMovingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_MovingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_VariantCollection_MovingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
            public delegate void VariantCollectionMovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_MovedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_VariantCollection_MovedItemEvent_Subscribe(IntPtr instance, long subscriberId, VariantCollectionMovedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_MovedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_VariantCollection_MovedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
            public delegate void VariantCollectionRemovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InteropVariant arg1);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_RemovingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_VariantCollection_RemovingItemEvent_Subscribe(IntPtr instance, long subscriberId, VariantCollectionRemovingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_RemovingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_VariantCollection_RemovingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
            public delegate void VariantCollectionRemovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InteropVariant arg1);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_RemovedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_VariantCollection_RemovedItemEvent_Subscribe(IntPtr instance, long subscriberId, VariantCollectionRemovedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_RemovedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_VariantCollection_RemovedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
            /// <summary>
            /// This is the widest callback here, with an index and two variants for replacement
            /// events.
            /// </summary>
            public delegate void VariantCollectionReplacingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InteropVariant arg1, [Out] InteropVariant arg2);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_ReplacingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_VariantCollection_ReplacingItemEvent_Subscribe(IntPtr instance, long subscriberId, VariantCollectionReplacingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_ReplacingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_VariantCollection_ReplacingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
            public delegate void VariantCollectionReplacedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InteropVariant arg1, [Out] InteropVariant arg2);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_ReplacedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_VariantCollection_ReplacedItemEvent_Subscribe(IntPtr instance, long subscriberId, VariantCollectionReplacedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_VariantCollection_ReplacedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_VariantCollection_ReplacedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
        }
    }
}
