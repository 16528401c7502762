/*
 * Exposes a native collection of SimpleColor objects, held in MivaNix.Color.ffi.dll, through the
 * managed CollectionOfSimpleColorPtr base type. SimpleColorCollection keeps one interop handle and
 * forwards its members to entry points in the nested InteropSupport class. A typical member
 * rejects a null handle, passes Conversion.ToHandle(this) plus any item handles, hands the
 * returned InstanceData status to ThrowIfError, and only then converts the out value through
 * Conversion. The eleven events register with EventManager under fixed numeric keys, and the
 * nested event classes hold the native callbacks that rebuild managed event args. Enumeration,
 * CopyTo and AddRange loop over single-item native calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using MivaNix;
using MivaNix.Color;
using MivaNix.Meta;
using MivaNix.Color.Implementation;

namespace MivaNix.Color
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// Represents a collection of <see cref="T:MivaNix.SimpleColor" /> values.
    /// </summary>
    public sealed class SimpleColorCollection : CollectionOfSimpleColorPtr, IObject
    {
        /// <summary>
        /// The wrapper's only field. Members test it for null before any native call and throw
        /// ObjectDisposedException when it is null, so no native call is made without a handle.
        /// </summary>
        private InteropHandle _interopHandle;
        /// <summary>
        /// Exposes the handle to the base class and to EventManager. GetHashCode and Equals read
        /// its Address.
        /// </summary>
        public override IInteropHandle Handle => _interopHandle;

        /// <summary>
        /// Creates a new native collection and wraps the returned InstanceData in an InteropHandle.
        /// </summary>
        public SimpleColorCollection()
        {
            // ThrowIfError runs before the handle is wrapped, so the wrapper stores result only
            // after its status has been checked.
            InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_Construct_(out var result);
            __error.ThrowIfError();
            _interopHandle = new InteropHandle(result);
        }

        /// <summary>
        /// Works like the parameterless constructor but passes minimumCapacity to the native side
        /// as a 64-bit value. The value is not range-checked here, so native code decides whether a
        /// negative or very large value is accepted.
        /// </summary>
        public SimpleColorCollection(long minimumCapacity)
        {
            InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_Construct_0_int64_t(minimumCapacity, out var result);
            __error.ThrowIfError();
            _interopHandle = new InteropHandle(result);
        }

        /// <summary>
        /// Adopts an existing native handle without making any native call. Passing null produces a
        /// wrapper whose event accessors and native-backed members throw ObjectDisposedException.
        /// </summary>
        internal SimpleColorCollection(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Each event accessor pairs a subscribe call and an unsubscribe call under the same
        /// numeric key, here 0, and passes the nested handler type, ChangedEvent, as a type
        /// argument. Keys 0 to 10 are distinct across the eleven events. A new event needs its own
        /// unused key, written the same way in add and remove.
        /// </summary>
        public override event EventHandler<ChangedEventArgs>? Changed
        {
            add
            {
                // A null handle is rejected before EventManager sees it, so subscribing on a
                // wrapper without a handle fails at once instead of reaching native code.
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The handle, key 0 and the delegate describe the subscription. The remove
                // accessor passes the same three values, so the two calls line up.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }

        /// <summary>
        /// Key 1. Uses plain EventArgs because the native clearing callback supplies only the
        /// sender, and ClearingEvent raises EventArgs.Empty.
        /// </summary>
        public override event EventHandler<EventArgs>? Clearing
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<EventArgs, InteropSupport.ClearingEvent>(Handle, 1L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<EventArgs>(Handle, 1L, value);
            }
        }

        /// <summary>
        /// Key 2, bridged by ClearedEvent. As with Clearing, the native callback carries only the
        /// sender, and subscribers receive EventArgs.Empty.
        /// </summary>
        public override event EventHandler<EventArgs>? Cleared
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<EventArgs, InteropSupport.ClearedEvent>(Handle, 2L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<EventArgs>(Handle, 2L, value);
            }
        }

        /// <summary>
        /// Key 3. Subscribers receive CollectionInsertEventArgs, which InsertingItemEvent builds
        /// from the native int argument and the converted SimpleColor handle.
        /// </summary>
        public override event EventHandler<CollectionInsertEventArgs<SimpleColor>>? InsertingItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CollectionInsertEventArgs<SimpleColor>, InteropSupport.InsertingItemEvent>(Handle, 3L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionInsertEventArgs<SimpleColor>>(Handle, 3L, value);
            }
        }

        /// <summary>
        /// Key 4, bridged by InsertedItemEvent with the same int-and-item argument shape as
        /// InsertingItem. Only the key and the handler type differ, so keep them paired when
        /// editing.
        /// </summary>
        public override event EventHandler<CollectionInsertEventArgs<SimpleColor>>? InsertedItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CollectionInsertEventArgs<SimpleColor>, InteropSupport.InsertedItemEvent>(Handle, 4L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionInsertEventArgs<SimpleColor>>(Handle, 4L, value);
            }
        }

        /// <summary>
        /// Key 5. Move events carry two ints and no item. MovingItemEvent copies them into
        /// CollectionMoveEventArgs in the order native code supplies them.
        /// </summary>
        public override event EventHandler<CollectionMoveEventArgs>? MovingItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 5L, value);
            }
        }

        /// <summary>
        /// Key 6, bridged by MovedItemEvent with the same two-int shape as MovingItem.
        /// </summary>
        public override event EventHandler<CollectionMoveEventArgs>? MovedItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 6L, value);
            }
        }

        /// <summary>
        /// Key 7. RemovingItemEvent builds CollectionRemoveEventArgs from an int and one converted
        /// SimpleColor, the same way the insert events do.
        /// </summary>
        public override event EventHandler<CollectionRemoveEventArgs<SimpleColor>>? RemovingItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CollectionRemoveEventArgs<SimpleColor>, InteropSupport.RemovingItemEvent>(Handle, 7L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionRemoveEventArgs<SimpleColor>>(Handle, 7L, value);
            }
        }

        /// <summary>
        /// Key 8, bridged by RemovedItemEvent with the same int-and-item shape as RemovingItem.
        /// </summary>
        public override event EventHandler<CollectionRemoveEventArgs<SimpleColor>>? RemovedItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CollectionRemoveEventArgs<SimpleColor>, InteropSupport.RemovedItemEvent>(Handle, 8L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionRemoveEventArgs<SimpleColor>>(Handle, 8L, value);
            }
        }

        /// <summary>
        /// Key 9. Replace events carry an int and two SimpleColor handles. ReplacingItemEvent
        /// converts each handle separately and keeps their native order in
        /// CollectionReplaceEventArgs.
        /// </summary>
        public override event EventHandler<CollectionReplaceEventArgs<SimpleColor>>? ReplacingItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CollectionReplaceEventArgs<SimpleColor>, InteropSupport.ReplacingItemEvent>(Handle, 9L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionReplaceEventArgs<SimpleColor>>(Handle, 9L, value);
            }
        }

        /// <summary>
        /// Key 10, the highest key in use. ReplacedItemEvent builds the same three-part args as
        /// ReplacingItem.
        /// </summary>
        public override event EventHandler<CollectionReplaceEventArgs<SimpleColor>>? ReplacedItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CollectionReplaceEventArgs<SimpleColor>, InteropSupport.ReplacedItemEvent>(Handle, 10L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionReplaceEventArgs<SimpleColor>>(Handle, 10L, value);
            }
        }

        /// <summary>
        /// Read from native code on every access and never cached, so the value matches the native
        /// collection at the moment of the call. CopyTo and GetEnumerator read it and then loop
        /// over the result.
        /// </summary>
        public override int Count
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_Get_Count(Conversion.ToHandle(this), out var result);
                __error.ThrowIfError();
                return result;
            }
        }

        /// <summary>
        /// Comes straight from native code. This wrapper does not consult it before Add, Insert,
        /// setItem or Remove, so native code decides what happens to changes on a read-only
        /// collection.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_Get_IsReadOnly(Conversion.ToHandle(this), out var result);
                __error.ThrowIfError();
                return result;
            }
        }

        /// <summary>
        /// Capacity is a 64-bit value, matching minimumCapacity and Reserve, while Count and all
        /// indexes are 32-bit ints.
        /// </summary>
        public override long Capacity
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_Get_Capacity(Conversion.ToHandle(this), out var result);
                __error.ThrowIfError();
                return result;
            }
        }

        /// <summary>
        /// Returned as an int, not a bool, straight from native code. Read it together with
        /// SuspendChangedEvent and ResumeAndRaiseChangedEvent, which make the matching native
        /// calls.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var result);
                __error.ThrowIfError();
                return result;
            }
        }

        /// <summary>
        /// Fetches one item by index through native code and maps the returned InstanceData back to
        /// a SimpleColor with Conversion.GetObject. The index is not checked here, so native code
        /// and its status handle an out-of-range value. The indexer getter, CopyTo and
        /// GetEnumerator all end up here.
        /// </summary>
        public override SimpleColor GetItem(int index)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out var result);
            __error.ThrowIfError();
            // GetObject runs only after ThrowIfError has returned, so the conversion only sees a
            // result whose status was checked.
            return Conversion.GetObject<SimpleColor>(result);
        }

        /// <summary>
        /// Passes the item as a native handle from Conversion.ToHandle(value). Null is not checked
        /// here, so how a null item is treated depends on ToHandle and native code.
        /// </summary>
        public override void Add(SimpleColor value)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_Add_0_const_std_shared_ptr_MivaNix_SimpleColor__ref_(Conversion.ToHandle(this), Conversion.ToHandle(value));
            __error.ThrowIfError();
        }

        /// <summary>
        /// Clears the collection in a single native call. Any Clearing or Cleared notification
        /// comes from native code through the callbacks, not from this method.
        /// </summary>
        public override void Clear()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_Clear_(Conversion.ToHandle(this));
            __error.ThrowIfError();
        }

        /// <summary>
        /// Contains, IndexOf and Remove hand only the item's handle to native code, so matching is
        /// decided natively and not by managed SimpleColor equality.
        /// </summary>
        public override bool Contains(SimpleColor item)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_Contains_0_const_std_shared_ptr_MivaNix_SimpleColor__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(item), out var result);
            __error.ThrowIfError();
            return result;
        }

        /// <summary>
        /// Returns whatever int native code writes. No sentinel value for a missing item is defined
        /// or checked on this side.
        /// </summary>
        public override int IndexOf(SimpleColor item)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_IndexOf_0_const_std_shared_ptr_MivaNix_SimpleColor__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(item), out var result);
            __error.ThrowIfError();
            return result;
        }

        /// <summary>
        /// The index and the item go to native code unchecked. Any insert events are raised from
        /// the native side through the InsertingItem and InsertedItem bridges.
        /// </summary>
        public override void Insert(int index, SimpleColor value)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_SimpleColor__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value));
            __error.ThrowIfError();
        }

        /// <summary>
        /// Replaces the item at index in one native call. The indexer setter forwards here, so both
        /// paths reach the same native entry point.
        /// </summary>
        public override void setItem(int index, SimpleColor value)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_SimpleColor__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value));
            __error.ThrowIfError();
        }

        /// <summary>
        /// Both indexes are passed as given. Native code defines what they mean at the boundaries,
        /// such as a move to the last slot.
        /// </summary>
        public override void Move(int fromIndex, int toIndex)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_Move_0_int32_t_1_int32_t(Conversion.ToHandle(this), fromIndex, toIndex);
            __error.ThrowIfError();
        }

        /// <summary>
        /// The outcome comes back as a one-byte bool through the out parameter, while a failure is
        /// reported separately through the status. A false result therefore means no item was
        /// removed, not that the call failed.
        /// </summary>
        public override bool Remove(SimpleColor value)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_Remove_0_const_std_shared_ptr_MivaNix_SimpleColor__ref_(Conversion.ToHandle(this), Conversion.ToHandle(value), out var result);
            __error.ThrowIfError();
            return result;
        }

        /// <summary>
        /// Removes by position with no managed range check. Unlike Remove, it returns nothing.
        /// </summary>
        public override void RemoveAt(int index)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_RemoveAt_0_int32_t(Conversion.ToHandle(this), index);
            __error.ThrowIfError();
        }

        /// <summary>
        /// The parameter named index is forwarded as a 64-bit value to the native Reserve entry
        /// point, the same width as Capacity and minimumCapacity.
        /// </summary>
        public override void Reserve(long index)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_Reserve_0_int64_t(Conversion.ToHandle(this), index);
            __error.ThrowIfError();
        }

        /// <summary>
        /// Not an override. The count comes from a native const query that this class offers beyond
        /// the base collection members.
        /// </summary>
        public int GetSelectedCount()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_GetSelectedCount_const_(Conversion.ToHandle(this), out var result);
            __error.ThrowIfError();
            return result;
        }

        /// <summary>
        /// Pairs with SuspendChangedEvent, and each is a single native call. Any Changed
        /// notification is raised on the native side and reaches subscribers through ChangedEvent's
        /// callback.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            __error.ThrowIfError();
        }

        /// <summary>
        /// The suspension state lives natively, since the wrapper keeps no field for it.
        /// ChangedEventSuspended reads that state back.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_SuspendChangedEvent_(Conversion.ToHandle(this));
            __error.ThrowIfError();
        }

        /// <summary>
        /// The returned InstanceData becomes a TypeMeta through Conversion.GetObject, the same path
        /// GetItem uses for items.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_GetTypeMeta_const_(Conversion.ToHandle(this), out var result);
            __error.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(result);
        }

        /// <summary>
        /// Native code writes a string pointer into result, and Conversion.GetString turns it into
        /// a managed string. A null handle throws instead of returning placeholder text.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData __error = InteropSupport.MivaNix_Color_SimpleColorCollection_ToString_(Conversion.ToHandle(this), out var result);
            __error.ThrowIfError();
            return Conversion.GetString(result);
        }

        /// <summary>
        /// Hashes the native address, so separate wrapper objects over the same address produce the
        /// same hash. It checks Handle rather than _interopHandle, and Handle returns that field.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// A null obj returns false before any handle is read. For a non-null
        /// SimpleColorCollection, the hash step calls GetHashCode on both wrappers, so either one
        /// holding a null handle throws ObjectDisposedException.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Equality here holds only for another SimpleColorCollection wrapping the same native
            // address.
            return obj is SimpleColorCollection other && other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Casting to object forces a reference test against null, which stops the null check from
        /// calling this operator again. Two nulls are equal and a null never equals a non-null;
        /// otherwise Equals compares native addresses.
        /// </summary>
        public static bool operator ==(SimpleColorCollection? a, SimpleColorCollection? b)
        {
            if ((object?)a == null)
            {
                return (object?)b == null;
            }
            return a.Equals((object?)b);
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators cannot disagree.
        /// </summary>
        public static bool operator !=(SimpleColorCollection? a, SimpleColorCollection? b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Copies by calling GetItem once per index, so each element is a separate native call.
        /// Example: with array length 5, arrayIndex 3 and Count 2, 5 - 3 = 2 is not below 2, and
        /// the items land in array[3] and array[4]. With Count 3, it throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override void CopyTo(SimpleColor[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }
            // An arrayIndex equal to array.Length is allowed here. It passes the next check only
            // when Count is 0, and then nothing is copied.
            if (arrayIndex < 0 || arrayIndex > array.Length)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            // Count makes a native call here and again on the next line. The loop bound comes from
            // the second read.
            if (array.Length - arrayIndex < Count)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            int count = Count;
            for (int i = 0; i < count; i++)
            {
                array[arrayIndex + i] = GetItem(i);
            }
        }

        /// <summary>
        /// An iterator, so nothing runs until the first MoveNext, not even the handle check inside
        /// Count. Count is read once at that point. The loop then visits indexes 0 to count - 1
        /// through GetItem, and items added later are not visited.
        /// </summary>
        public override IEnumerator<SimpleColor> GetEnumerator()
        {
            int count = Count;
            for (int index = 0; index < count; index++)
            {
                yield return GetItem(index);
            }
        }

        /// <summary>
        /// Both accessors forward directly, so the indexer behaves exactly like GetItem and
        /// setItem, including their handle checks and native status handling.
        /// </summary>
        public override SimpleColor this[int index]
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
        /// Adds items one at a time through Add, one native call each, in enumeration order. A null
        /// sequence throws before anything is added. If Add throws part-way, the items already
        /// added stay in the collection.
        /// </summary>
        public void AddRange(IEnumerable<SimpleColor> items)
        {
            if (items == null)
            {
                throw new System.ArgumentNullException("items");
            }
            foreach (SimpleColor item in items)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Turns any IEnumerable&lt;SimpleColor&gt; into a flat array for debugger display.
        /// </summary>
        internal class DebugView
        {
            private readonly IEnumerable<SimpleColor> _target;
            /// <summary>
            /// RootHidden makes the debugger show the array's elements directly instead of under an
            /// Items node.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public SimpleColor[] Items
            {
                get
                {
                    if (_target != null)
                    {
                        // ToArray enumerates the target each time Items is read. For a
                        // SimpleColorCollection, that means one native GetItem call per element.
                        return _target.ToArray();
                    }
                    return new SimpleColor[0];
                }
            }

            /// <summary>
            /// Stores the sequence without enumerating it, so no native call happens until Items is
            /// read.
            /// </summary>
            public DebugView(IEnumerable<SimpleColor> t)
            {
                _target = t;
            }
        }

        /// <summary>
        /// Holds every P/Invoke entry point and callback bridge for this class. Each entry point
        /// returns an InstanceData status and writes any result through an out parameter. The
        /// instance argument is the IntPtr produced by Conversion.ToHandle.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// DllImport resolves each method by its exact export name when the method is first
            /// called. Renaming one here breaks that binding at run time, not at build time.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_Construct_(out InstanceData _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_Construct_0_int64_t(long minimumCapacity, out InstanceData _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_Get_Count(IntPtr instance, out int _OutResult_);

            /// <summary>
            /// MarshalAs I1 marshals the bool as a single byte. The default bool marshaling uses
            /// four bytes, which would not match a one-byte native result.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_Get_IsReadOnly(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_Get_Capacity(IntPtr instance, out long _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

            /// <summary>
            /// The item comes back as InstanceData rather than a raw pointer, and GetItem converts
            /// it with Conversion.GetObject.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_Item_0_int32_tconst_(IntPtr instance, int index, out InstanceData _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_Add_0_const_std_shared_ptr_MivaNix_SimpleColor__ref_(IntPtr instance, IntPtr value);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_Clear_(IntPtr instance);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_Contains_0_const_std_shared_ptr_MivaNix_SimpleColor__ref_const_(IntPtr instance, IntPtr item, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_IndexOf_0_const_std_shared_ptr_MivaNix_SimpleColor__ref_const_(IntPtr instance, IntPtr item, out int _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_SimpleColor__ref_(IntPtr instance, int index, IntPtr value);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_SimpleColor__ref_(IntPtr instance, int index, IntPtr value);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_Move_0_int32_t_1_int32_t(IntPtr instance, int fromIndex, int toIndex);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_Remove_0_const_std_shared_ptr_MivaNix_SimpleColor__ref_(IntPtr instance, IntPtr value, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_RemoveAt_0_int32_t(IntPtr instance, int index);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_Reserve_0_int64_t(IntPtr instance, long index);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_GetSelectedCount_const_(IntPtr instance, out int _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_SuspendChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// Unlike the object results, the string arrives as a raw IntPtr that
            /// Conversion.GetString converts.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_ToString_(IntPtr instance, out IntPtr _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_Member_Get_SfItem(out long _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_Member_Get_SfCount(out long _OutResult_);

            /// <summary>
            /// Receives the managed callback delegate and the release function pointer from the
            /// handler class, passed through unchanged. The subscriberId given here is the one the
            /// matching Unsubscribe export receives.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, SimpleColorCollectionChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_ClearingEvent_Subscribe(IntPtr instance, long subscriberId, SimpleColorCollectionClearingEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_ClearingEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_ClearedEvent_Subscribe(IntPtr instance, long subscriberId, SimpleColorCollectionClearedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_ClearedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_InsertingItemEvent_Subscribe(IntPtr instance, long subscriberId, SimpleColorCollectionInsertingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_InsertingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_InsertedItemEvent_Subscribe(IntPtr instance, long subscriberId, SimpleColorCollectionInsertedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_InsertedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_MovingItemEvent_Subscribe(IntPtr instance, long subscriberId, SimpleColorCollectionMovingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_MovingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_MovedItemEvent_Subscribe(IntPtr instance, long subscriberId, SimpleColorCollectionMovedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_MovedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_RemovingItemEvent_Subscribe(IntPtr instance, long subscriberId, SimpleColorCollectionRemovingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_RemovingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_RemovedItemEvent_Subscribe(IntPtr instance, long subscriberId, SimpleColorCollectionRemovedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_RemovedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_ReplacingItemEvent_Subscribe(IntPtr instance, long subscriberId, SimpleColorCollectionReplacingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_ReplacingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_ReplacedItemEvent_Subscribe(IntPtr instance, long subscriberId, SimpleColorCollectionReplacedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_SimpleColorCollection_ReplacedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

            /// <summary>
            /// These are the callback signatures the native side invokes. The sender and any object
            /// arguments arrive as InstanceData, and the event classes below convert them.
            /// </summary>
            public delegate void SimpleColorCollectionChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

            public delegate void SimpleColorCollectionClearingEventCallback(InstanceData sender);

            public delegate void SimpleColorCollectionClearedEventCallback(InstanceData sender);

            /// <summary>
            /// Insert and remove callbacks carry an int followed by one item. Move callbacks carry
            /// two ints, and replace callbacks carry an int and two items.
            /// </summary>
            public delegate void SimpleColorCollectionInsertingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

            public delegate void SimpleColorCollectionInsertedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

            public delegate void SimpleColorCollectionMovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);

            public delegate void SimpleColorCollectionMovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);

            public delegate void SimpleColorCollectionRemovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

            public delegate void SimpleColorCollectionRemovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

            public delegate void SimpleColorCollectionReplacingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);

            public delegate void SimpleColorCollectionReplacedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);

            /// <summary>
            /// Each nested event class follows one shape. The constructor builds a callback that
            /// converts native arguments and calls Raise. Subscribe hands that callback to the
            /// native subscribe export, and Unsubscribe calls the matching unsubscribe export with
            /// the same subscriberId.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Kept in a field so the delegate stays referenced for as long as this handler
                /// object lives. A delegate passed to native code must stay reachable while native
                /// code may still call it.
                /// </summary>
                private SimpleColorCollectionChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Created once per handler instance, so every Subscribe call made by this
                    // instance passes the same delegate.
                    callback = delegate (InstanceData sender, InstanceData arg0)
                    {
                        // Both conversions use the null-forgiving operator, asserting that the
                        // sender and the ChangedEventArgs resolve to objects before Raise runs.
                        Raise(Conversion.GetObject<object>(sender)!, Conversion.GetObject<ChangedEventArgs>(arg0)!);
                    };
                }

                /// <summary>
                /// The native subscribe status is checked with ThrowIfError at subscription time,
                /// not when the event fires.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_SimpleColorCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Passes only the owner and the subscriberId. The callback is not sent again.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Color_SimpleColorCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Same shape as ChangedEvent, but the callback takes only the sender, so Raise
            /// receives EventArgs.Empty.
            /// </summary>
            public class ClearingEvent : InteropEventHandler<EventArgs>
            {
                private SimpleColorCollectionClearingEventCallback callback;

                public ClearingEvent()
                {
                    callback = delegate (InstanceData sender)
                    {
                        Raise(Conversion.GetObject<object>(sender)!, EventArgs.Empty);
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_SimpleColorCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Color_SimpleColorCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Identical to ClearingEvent apart from the native exports it binds.
            /// </summary>
            public class ClearedEvent : InteropEventHandler<EventArgs>
            {
                private SimpleColorCollectionClearedEventCallback callback;

                public ClearedEvent()
                {
                    callback = delegate (InstanceData sender)
                    {
                        Raise(Conversion.GetObject<object>(sender)!, EventArgs.Empty);
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_SimpleColorCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Color_SimpleColorCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Builds CollectionInsertEventArgs from the int argument and the converted item
            /// handle.
            /// </summary>
            public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<SimpleColor>>
            {
                private SimpleColorCollectionInsertingItemEventCallback callback;

                public InsertingItemEvent()
                {
                    callback = delegate (InstanceData sender, int arg0, InstanceData arg1)
                    {
                        // Unlike the sender, the item conversion has no null-forgiving operator,
                        // so the args receive whatever GetObject returns for arg1.
                        Raise(Conversion.GetObject<object>(sender)!, new CollectionInsertEventArgs<SimpleColor>(arg0, Conversion.GetObject<SimpleColor>(arg1)));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_SimpleColorCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Color_SimpleColorCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Same conversion as InsertingItemEvent, bound to the inserted-item exports.
            /// </summary>
            public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<SimpleColor>>
            {
                private SimpleColorCollectionInsertedItemEventCallback callback;

                public InsertedItemEvent()
                {
                    callback = delegate (InstanceData sender, int arg0, InstanceData arg1)
                    {
                        Raise(Conversion.GetObject<object>(sender)!, new CollectionInsertEventArgs<SimpleColor>(arg0, Conversion.GetObject<SimpleColor>(arg1)));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_SimpleColorCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Color_SimpleColorCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Move callbacks carry no objects besides the sender, so only the sender goes through
            /// Conversion.
            /// </summary>
            public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                private SimpleColorCollectionMovingItemEventCallback callback;

                public MovingItemEvent()
                {
                    callback = delegate (InstanceData sender, int arg0, int arg1)
                    {
                        // arg0 and arg1 go into CollectionMoveEventArgs in native order. Swapping
                        // them here would swap the two values subscribers receive.
                        Raise(Conversion.GetObject<object>(sender)!, new CollectionMoveEventArgs(arg0, arg1));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_SimpleColorCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Color_SimpleColorCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Same as MovingItemEvent, bound to the moved-item exports.
            /// </summary>
            public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                private SimpleColorCollectionMovedItemEventCallback callback;

                public MovedItemEvent()
                {
                    callback = delegate (InstanceData sender, int arg0, int arg1)
                    {
                        Raise(Conversion.GetObject<object>(sender)!, new CollectionMoveEventArgs(arg0, arg1));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_SimpleColorCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Color_SimpleColorCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Mirrors InsertingItemEvent, building CollectionRemoveEventArgs from the int and the
            /// converted item.
            /// </summary>
            public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<SimpleColor>>
            {
                private SimpleColorCollectionRemovingItemEventCallback callback;

                public RemovingItemEvent()
                {
                    callback = delegate (InstanceData sender, int arg0, InstanceData arg1)
                    {
                        Raise(Conversion.GetObject<object>(sender)!, new CollectionRemoveEventArgs<SimpleColor>(arg0, Conversion.GetObject<SimpleColor>(arg1)));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_SimpleColorCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Color_SimpleColorCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Same conversion as RemovingItemEvent, bound to the removed-item exports.
            /// </summary>
            public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<SimpleColor>>
            {
                private SimpleColorCollectionRemovedItemEventCallback callback;

                public RemovedItemEvent()
                {
                    callback = delegate (InstanceData sender, int arg0, InstanceData arg1)
                    {
                        Raise(Conversion.GetObject<object>(sender)!, new CollectionRemoveEventArgs<SimpleColor>(arg0, Conversion.GetObject<SimpleColor>(arg1)));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_SimpleColorCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Color_SimpleColorCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Converts two item handles per callback, arg1 and then arg2, each with its own
            /// GetObject call.
            /// </summary>
            public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<SimpleColor>>
            {
                private SimpleColorCollectionReplacingItemEventCallback callback;

                public ReplacingItemEvent()
                {
                    callback = delegate (InstanceData sender, int arg0, InstanceData arg1, InstanceData arg2)
                    {
                        // arg1 and arg2 keep their native order as the second and third
                        // constructor arguments. Both are passed as GetObject returns them,
                        // without a null assertion.
                        Raise(Conversion.GetObject<object>(sender)!, new CollectionReplaceEventArgs<SimpleColor>(arg0, Conversion.GetObject<SimpleColor>(arg1), Conversion.GetObject<SimpleColor>(arg2)));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_SimpleColorCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Color_SimpleColorCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Same three-part conversion as ReplacingItemEvent, bound to the replaced-item
            /// exports.
            /// </summary>
            public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<SimpleColor>>
            {
                private SimpleColorCollectionReplacedItemEventCallback callback;

                public ReplacedItemEvent()
                {
                    callback = delegate (InstanceData sender, int arg0, InstanceData arg1, InstanceData arg2)
                    {
                        Raise(Conversion.GetObject<object>(sender)!, new CollectionReplaceEventArgs<SimpleColor>(arg0, Conversion.GetObject<SimpleColor>(arg1), Conversion.GetObject<SimpleColor>(arg2)));
                    };
                }

                /// <summary>
                /// Adding an event means adding a subscribe export and an unsubscribe export, a
                /// callback delegate, a handler class of this shape, and an event accessor with a
                /// new key used in both add and remove.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_SimpleColorCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Color_SimpleColorCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
    }
}
