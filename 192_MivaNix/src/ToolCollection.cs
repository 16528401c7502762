/*
 * Wraps a collection of ITool objects that lives in native code and exposes it through the managed
 * CollectionOfIToolPtr contract. The native-backed members share one pattern. Each checks that the
 * interop handle is present, converts this wrapper to a native pointer with Conversion.ToHandle,
 * and calls one exported function declared in the nested InteropSupport class. It then turns a
 * failing status into an exception with ThrowIfError before reading any out value. Eleven change
 * events are wired through EventManager, and each is paired with a nested handler class whose
 * delegate rebuilds managed event arguments from the native callback data. Enumeration, copying,
 * indexing and AddRange are built in managed code on top of Count, GetItem, setItem and Add, so
 * every item they touch costs a separate native call.
 */
namespace MivaNix
{
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
    using MivaNix.Implementation;
    using MivaNix.Meta;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Linq;
    
    /// <summary>
    /// <para>A strongly typed, index-based collection of tools.</para>
    /// </summary>
    public sealed class ToolCollection : CollectionOfIToolPtr, IObject
    {
        /// <summary>
        /// Holds the native object this wrapper stands for. The members below test it for null
        /// before any native call and throw ObjectDisposedException when it is missing, so a null
        /// value marks the wrapper as unusable.
        /// </summary>
        private InteropHandle _interopHandle;
        /// <summary>
        /// Exposes the same field through the IInteropHandle interface. GetHashCode and Equals read
        /// it through this property rather than the field, and the event accessors pass it to
        /// EventManager as the event source.
        /// </summary>
        public override IInteropHandle Handle
        {
            get { return _interopHandle; }
        }
        /// <summary>
        /// Asks the native library to construct a new collection and keeps the returned instance
        /// data wrapped in an InteropHandle.
        /// </summary>
        public ToolCollection()
        {
            InstanceData r0;
            InstanceData _outResult;
            // The return value is only a status record; the new object arrives through the out
            // parameter. The status is checked first, so a failed construction throws from the
            // constructor before any handle is stored.
            r0 = InteropSupport.MivaNix_ToolCollection_Construct_(out _outResult);
            r0.ThrowIfError();
            _interopHandle = new InteropHandle(_outResult);
            return;

        }
        /// <summary>
        /// Works like the parameterless constructor but passes minimumCapacity across as a 64-bit
        /// value. How zero or negative values are treated is decided natively, and any error
        /// reported there surfaces as an exception from ThrowIfError.
        /// </summary>
        public ToolCollection(long minimumCapacity)
        {
            InstanceData r0;
            InstanceData _outResult;
            r0 = InteropSupport.MivaNix_ToolCollection_Construct_0_int64_t(minimumCapacity, out _outResult);
            r0.ThrowIfError();
            _interopHandle = new InteropHandle(_outResult);
            return;

        }
        /// <summary>
        /// Adopts an existing handle without any native call. No null check is made, so a null
        /// handle yields a wrapper on which every guarded member throws ObjectDisposedException.
        /// </summary>
        internal ToolCollection(InteropHandle handle)
        {
            _interopHandle = handle;
        }
                /// <summary>
                /// Handlers are registered with EventManager under this collection's handle and
                /// slot number 0. The second type argument names the nested ChangedEvent class,
                /// which turns the native callback into a ChangedEventArgs. On a wrapper without a
                /// handle, the accessor throws before EventManager is reached.
                /// </summary>
                public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);    
            } 
            // Removal passes the same handle and the same slot number as the add accessor above.
            // The two numbers have to stay paired whenever an event's slot is changed.
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            } 
        }
        
        /// <summary>
        /// Slot 1. The paired ClearingEvent class receives only a sender from native code, so
        /// subscribers always get EventArgs.Empty rather than any payload.
        /// </summary>
        public override event EventHandler<System.EventArgs> Clearing
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(Handle, 1, value);    
            } 
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
            } 
        }
        
        /// <summary>
        /// Slot 2, handled by ClearedEvent. Like Clearing, it carries no data beyond the sender,
        /// which is converted with Conversion.GetObject.
        /// </summary>
        public override event EventHandler<System.EventArgs> Cleared
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(Handle, 2, value);    
            } 
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
            } 
        }
        
        /// <summary>
        /// Slot 3. InsertingItemEvent builds each CollectionInsertEventArgs from the native index
        /// and the converted ITool instance data.
        /// </summary>
        public override event EventHandler<CollectionInsertEventArgs<ITool>> InsertingItem
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionInsertEventArgs<ITool>, InteropSupport.InsertingItemEvent>(Handle, 3, value);    
            } 
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionInsertEventArgs<ITool>>(Handle, 3, value);
            } 
        }
        
        /// <summary>
        /// Slot 4. It uses the same argument shape as InsertingItem: an int index followed by the
        /// tool's instance data.
        /// </summary>
        public override event EventHandler<CollectionInsertEventArgs<ITool>> InsertedItem
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionInsertEventArgs<ITool>, InteropSupport.InsertedItemEvent>(Handle, 4, value);    
            } 
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionInsertEventArgs<ITool>>(Handle, 4, value);
            } 
        }
        
        /// <summary>
        /// Slot 5. MovingItemEvent passes the two native ints straight into CollectionMoveEventArgs
        /// in the order received, with no conversion of objects.
        /// </summary>
        public override event EventHandler<CollectionMoveEventArgs> MovingItem
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5, value);    
            } 
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 5, value);
            } 
        }
        
        /// <summary>
        /// Slot 6. It has the same two-int shape as MovingItem, handled by MovedItemEvent.
        /// </summary>
        public override event EventHandler<CollectionMoveEventArgs> MovedItem
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6, value);    
            } 
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 6, value);
            } 
        }
        
        /// <summary>
        /// Slot 7. RemovingItemEvent builds CollectionRemoveEventArgs from the native index and the
        /// converted tool.
        /// </summary>
        public override event EventHandler<CollectionRemoveEventArgs<ITool>> RemovingItem
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionRemoveEventArgs<ITool>, InteropSupport.RemovingItemEvent>(Handle, 7, value);    
            } 
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionRemoveEventArgs<ITool>>(Handle, 7, value);
            } 
        }
        
        /// <summary>
        /// Slot 8. It mirrors RemovingItem, handled by RemovedItemEvent.
        /// </summary>
        public override event EventHandler<CollectionRemoveEventArgs<ITool>> RemovedItem
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionRemoveEventArgs<ITool>, InteropSupport.RemovedItemEvent>(Handle, 8, value);    
            } 
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionRemoveEventArgs<ITool>>(Handle, 8, value);
            } 
        }
        
        /// <summary>
        /// Slot 9. ReplacingItemEvent receives an index and two tool instances and forwards them to
        /// CollectionReplaceEventArgs in that order.
        /// </summary>
        public override event EventHandler<CollectionReplaceEventArgs<ITool>> ReplacingItem
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionReplaceEventArgs<ITool>, InteropSupport.ReplacingItemEvent>(Handle, 9, value);    
            } 
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionReplaceEventArgs<ITool>>(Handle, 9, value);
            } 
        }
        
        /// <summary>
        /// Slot 10, the last slot number used. It mirrors ReplacingItem, handled by
        /// ReplacedItemEvent.
        /// </summary>
        public override event EventHandler<CollectionReplaceEventArgs<ITool>> ReplacedItem
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionReplaceEventArgs<ITool>, InteropSupport.ReplacedItemEvent>(Handle, 10, value);    
            } 
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionReplaceEventArgs<ITool>>(Handle, 10, value);
            } 
        }
        /// <summary>
        /// Queried from the native collection on every access, with nothing cached here. CopyTo and
        /// GetEnumerator read it and then iterate against that snapshot.
        /// </summary>
        public override int Count
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData r0;
                int _outResult;
                // Conversion.ToHandle(this) turns the wrapper into the instance pointer the
                // exported getter expects. The count comes back through the out parameter and is
                // only returned after the status check passes.
                r0 = InteropSupport.MivaNix_ToolCollection_Get_Count(Conversion.ToHandle(this), out _outResult);
                r0.ThrowIfError();
                return _outResult;
            }
        }
        
        /// <summary>
        /// Reported by the native side as a one-byte bool. No member in this wrapper consults it
        /// before writing, so whether Add, Insert, setItem or the removal calls are refused is left
        /// to those native calls.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData r0;
                bool _outResult;
                r0 = InteropSupport.MivaNix_ToolCollection_Get_IsReadOnly(Conversion.ToHandle(this), out _outResult);
                r0.ThrowIfError();
                return _outResult;
            }
        }
        
        /// <summary>
        /// A 64-bit value, matching the type accepted by the capacity constructor and Reserve,
        /// while Count and the indices are 32-bit ints.
        /// </summary>
        public override long Capacity
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData r0;
                long _outResult;
                r0 = InteropSupport.MivaNix_ToolCollection_Get_Capacity(Conversion.ToHandle(this), out _outResult);
                r0.ThrowIfError();
                return _outResult;
            }
        }
        
        /// <summary>
        /// Comes back as an int rather than a bool, straight from native state. The wrapper does
        /// not interpret the value.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData r0;
                int _outResult;
                r0 = InteropSupport.MivaNix_ToolCollection_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _outResult);
                r0.ThrowIfError();
                return _outResult;
            }
        }
        /// <summary>
        /// Fetches one item by position. The native call fills instance data that
        /// Conversion.GetObject turns into a managed ITool. No index range check is made here, so
        /// an out-of-range index is reported by the native call and raised by ThrowIfError.
        /// </summary>
        public  override ITool GetItem(int index)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData r0;
            InstanceData _outResult;
            // The index is passed through unchanged as a 32-bit int. Negative values are not
            // filtered on the managed side.
            r0 = InteropSupport.MivaNix_ToolCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out _outResult);
            r0.ThrowIfError();
            return Conversion.GetObject<ITool>(_outResult);
        }
        /// <summary>
        /// Sends the tool's native handle, obtained with Conversion.ToHandle, rather than the
        /// managed object. The item must therefore be something that conversion can map to a native
        /// pointer.
        /// </summary>
        public  override void Add(ITool value)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData r0;
            r0 = InteropSupport.MivaNix_ToolCollection_Add_0_const_std_shared_ptr_MivaNix_ITool__ref_(Conversion.ToHandle(this), Conversion.ToHandle(value));
            r0.ThrowIfError();
            return;
        }
        /// <summary>
        /// A single native call. Any Clearing and Cleared notifications reach managed subscribers
        /// through the native callbacks wired up in InteropSupport, not through code in this
        /// method.
        /// </summary>
        public  override void Clear()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData r0;
            r0 = InteropSupport.MivaNix_ToolCollection_Clear_(Conversion.ToHandle(this));
            r0.ThrowIfError();
            return;
        }
        /// <summary>
        /// Membership is decided natively from the item's handle. No managed Equals or comparer
        /// takes part in the result.
        /// </summary>
        public  override bool Contains(ITool item)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData r0;
            bool _outResult;
            r0 = InteropSupport.MivaNix_ToolCollection_Contains_0_const_std_shared_ptr_MivaNix_ITool__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(item), out _outResult);
            r0.ThrowIfError();
            return _outResult;
        }
        /// <summary>
        /// Returns whatever index the native search reports. The value used for a missing item is
        /// defined there, not here.
        /// </summary>
        public  override int IndexOf(ITool item)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData r0;
            int _outResult;
            r0 = InteropSupport.MivaNix_ToolCollection_IndexOf_0_const_std_shared_ptr_MivaNix_ITool__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(item), out _outResult);
            r0.ThrowIfError();
            return _outResult;
        }
        /// <summary>
        /// The index and the tool's handle are forwarded as they are. Whether index equal to Count
        /// appends is decided by the native Insert.
        /// </summary>
        public  override void Insert(int index, ITool value)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData r0;
            r0 = InteropSupport.MivaNix_ToolCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ITool__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value));
            r0.ThrowIfError();
            return;
        }
        /// <summary>
        /// Backs the indexer setter, replacing the item at index through a native call. The
        /// lowercase name is the one overridden from the base class, so it stays as it is.
        /// </summary>
        public  override void setItem(int index, ITool value)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData r0;
            r0 = InteropSupport.MivaNix_ToolCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ITool__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value));
            r0.ThrowIfError();
            return;
        }
        /// <summary>
        /// Both positions are passed straight to the native Move. Their meaning after the removal
        /// of the source item is defined natively.
        /// </summary>
        public  override void Move(int fromIndex, int toIndex)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData r0;
            r0 = InteropSupport.MivaNix_ToolCollection_Move_0_int32_t_1_int32_t(Conversion.ToHandle(this), fromIndex, toIndex);
            r0.ThrowIfError();
            return;
        }
        /// <summary>
        /// Removes by identity of the native handle and reports through the out bool whether
        /// anything was removed. A false result is not an error and does not throw.
        /// </summary>
        public  override bool Remove(ITool value)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData r0;
            bool _outResult;
            r0 = InteropSupport.MivaNix_ToolCollection_Remove_0_const_std_shared_ptr_MivaNix_ITool__ref_(Conversion.ToHandle(this), Conversion.ToHandle(value), out _outResult);
            r0.ThrowIfError();
            return _outResult;
        }
        /// <summary>
        /// Removes by position. An invalid index surfaces only as a native error raised by
        /// ThrowIfError.
        /// </summary>
        public  override void RemoveAt(int index)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData r0;
            r0 = InteropSupport.MivaNix_ToolCollection_RemoveAt_0_int32_t(Conversion.ToHandle(this), index);
            r0.ThrowIfError();
            return;
        }
        /// <summary>
        /// Forwards its 64-bit argument unchanged to the native reserve function. Capacity can be
        /// read afterwards to see the resulting size.
        /// </summary>
        public  override void Reserve(long index)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData r0;
            r0 = InteropSupport.MivaNix_ToolCollection_Reserve_0_int64_t(Conversion.ToHandle(this), index);
            r0.ThrowIfError();
            return;
        }
        /// <summary>
        /// Pairs with SuspendChangedEvent below. This wrapper keeps no managed count or state for
        /// the pair, so matching the calls is up to the caller.
        /// </summary>
        public  override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData r0;
            r0 = InteropSupport.MivaNix_ToolCollection_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            r0.ThrowIfError();
            return;
        }
        /// <summary>
        /// A single native call with no managed bookkeeping. ChangedEventSuspended reads back
        /// whatever state the native side keeps.
        /// </summary>
        public  override void SuspendChangedEvent()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData r0;
            r0 = InteropSupport.MivaNix_ToolCollection_SuspendChangedEvent_(Conversion.ToHandle(this));
            r0.ThrowIfError();
            return;
        }
        
        /// <summary>
        /// Retrieves type metadata as native instance data and converts it to a managed TypeMeta
        /// through Conversion.GetObject.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData r0;
            InstanceData _outResult;
            r0 = InteropSupport.MivaNix_ToolCollection_GetTypeMeta_const_(Conversion.ToHandle(this), out _outResult);
            r0.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(_outResult);
        }
        /// <summary>
        /// The native call returns a pointer to the text, which Conversion.GetString turns into a
        /// managed string. Unlike the default object.ToString, this override throws when the handle
        /// is missing.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData r0;
            IntPtr outPtr_0;
            r0 = InteropSupport.MivaNix_ToolCollection_ToString_(Conversion.ToHandle(this), out outPtr_0);
            r0.ThrowIfError();
            return Conversion.GetString(outPtr_0);
        }
        /// <summary>
        /// Hashes the native address, so two wrappers around the same native object produce the
        /// same hash. This keeps it consistent with Equals below.
        /// </summary>
        public override int GetHashCode()
        {
            // Uses the Handle property, not the field. It still throws ObjectDisposedException
            // when no handle is present, so a wrapper without a handle cannot be placed in a
            // hash-based collection.
            if (Handle == null) throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Equality is decided by comparing native addresses. Another ToolCollection whose native
        /// address matches that of this collection counts as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // An argument that is null or not a ToolCollection is simply unequal. The handle check
            // is reached only when both sides are ToolCollections.
            var other = obj as ToolCollection;
            if ((object)other == null) return false;
            // Once both sides are wrappers, a missing handle on either one throws instead of
            // returning false.
            if (Handle == null || other.Handle == null) throw new ObjectDisposedException("Handle");
            // Equality is decided by address alone. For example, two distinct managed wrappers
            // built from handles with the same address compare equal.
            return Handle.Address.Equals(other.Handle.Address);
        }
        
        
        /// <summary>
        /// <para>Indicates whether the content of two <see cref="ToolCollection"/> objects is the same. If these objects are of reference types, <c>true</c>
        /// will be returned if they refer to the same underlying object. If these objects are of
        /// a structure type such as arrays, <c>true</c> will be returned if the objects have the same
        /// content and share the same length.
        /// </para>
        /// </summary>
        public static bool operator ==(ToolCollection a, ToolCollection b)
        {
            // The casts to object stop this operator from calling itself. Two nulls are equal,
            // null against a wrapper is unequal, and otherwise the result comes from Equals, which
            // compares native addresses rather than contents.
            if((object)a == null) return (object)b == null;
            return a.Equals(b);
        }
        /// <summary>
        /// <para>Indicates whether the content of two <see cref="ToolCollection"/> objects is different. If these objects are of reference types, <c>true</c>
        /// will be returned if it is not referring to the same underlying object. If these objects are
        /// of a structure type such as arrays, <c>true</c> will be returned if the objects DO NOT
        /// have the same content or DO NOT share the same length.
        /// </para>
        /// </summary>
        public static bool operator !=(ToolCollection a, ToolCollection b)
        {
            // Defined as the negation of the == operator above, so it inherits the same null
            // handling and the same address-based comparison.
            return !(a == b);
        }



        /// <summary>
        /// <para>Copies the contents of this collection to the specified array, starting at
        /// the specified index position.</para>
        /// </summary>
        public override void CopyTo(ITool[] array, int arrayIndex)
        {
            // The checks follow the usual ICollection.CopyTo rules and throw before any element is
            // written.
            if (array == null) throw new System.ArgumentNullException("array");
            // arrayIndex may equal array.Length, which is valid only when the collection is empty.
            // In that case the next check passes and the loop writes nothing.
            if (arrayIndex < 0 || arrayIndex > array.Length) throw new System.ArgumentOutOfRangeException("arrayIndex");
            // This ensures the remaining room covers every item. For an array of length 5 holding
            // 3 items, arrayIndex 2 passes because 5 - 2 = 3, while arrayIndex 3 throws because 5
            // - 3 = 2.
            if (array.Length - arrayIndex < Count) throw new System.ArgumentOutOfRangeException("arrayIndex");
            // The count is read again here and fixes the number of iterations. Each native read of
            // Count is a separate call.
            var count = Count;
            for (int i = 0; i < count; i++)
            {
                // Every element is a separate native fetch through GetItem and is written in
                // collection order after arrayIndex.
                array[arrayIndex + i] = GetItem(i);
            }
        }

        /// <summary>
        /// <para> Provides an enumerator for this collection.</para>
        /// </summary>
        public override IEnumerator<ITool> GetEnumerator()
        {
            // Because this is an iterator method, Count is first read on the first MoveNext, not
            // when GetEnumerator is called. A wrapper without a handle therefore throws only once
            // enumeration starts.
            var count = Count;
            // The loop is bounded by the count captured at the start. Items added during
            // enumeration are not visited, and after removals the later indices go to the native
            // side, which decides what happens with them.
            for (int i = 0; i < count; i++)
            {
                // Each yielded item comes from its own native GetItem call, made only when the
                // consumer asks for the next element.
                yield return GetItem(i);
            }
        }
        
        #region Indexers
        /// <summary>
        /// <para>Gets or sets the element at the specified index.</para>
        /// </summary>
        public override ITool this[int index]
        {
            // Delegates to GetItem, so reading through the indexer has the same handle check and
            // native range handling.
            get
            {
                return GetItem(index);
            }
            set
            {
                // Delegates to setItem, so writing through the indexer is a native replace at that
                // position.
                setItem(index, value);
            }
        }
        #endregion

        #region Extensions

        /// <summary>
        /// <para>Adds a list of items to the end of the <see cref="ToolCollection"/>.</para>
        /// <param name="items">The items to add.</param>
        /// </summary>
        public void AddRange(IEnumerable<ITool> items)
        {   
            // Null is rejected before anything is added. An empty sequence adds nothing and is not
            // an error.
            if(items==null)
            {
                throw new System.ArgumentNullException(nameof(items));
            }
            // Items are added one at a time in enumeration order with no rollback. If the native
            // Add fails partway, the items added before it remain in the collection.
            foreach(var item in items)
            {
                // Each item costs one native Add call. Passing this collection itself terminates,
                // because its enumerator stops at the count captured before the first add.
                Add(item);
            }
        }

        #endregion Extensions

        /// <summary>
        /// Presents a flat array of items for a debugger view. It holds only the enumerable it was
        /// given and reads it whenever Items is evaluated.
        /// </summary>
        internal class DebugView
        {
            private IEnumerable<ITool> _target;

            /// <summary>
            /// Stores the target as given, including null, which Items handles by returning an
            /// empty array.
            /// </summary>
            public DebugView(IEnumerable<ITool> t)
            {
                _target = t;
            }

            /// <summary>
            /// RootHidden makes a debugger show the array's elements directly instead of nesting
            /// them under an Items node.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public ITool[] Items
            {
                get
                {
                    // When the target is a ToolCollection, ToArray enumerates it through
                    // GetEnumerator. Evaluating this property therefore costs one native Count
                    // read plus one native call per item.
                    return _target == null ? new ITool[0] : _target.ToArray();
                }
            }
        }

        /// <summary>
        /// Holds the P/Invoke declarations for the exported native functions, the callback delegate
        /// shapes used by native code, and one handler class per event. Every function returns an
        /// InstanceData status that has to be passed to ThrowIfError, while actual results come
        /// back through out parameters.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// The two construct functions take no instance pointer because they create one. Every
            /// later instance function takes the native pointer produced by Conversion.ToHandle as
            /// its first argument.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_Construct_")]
            public static extern InstanceData MivaNix_ToolCollection_Construct_([Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_Construct_0_int64_t")]
            public static extern InstanceData MivaNix_ToolCollection_Construct_0_int64_t(long minimumCapacity, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_Get_Count")]
            public static extern InstanceData MivaNix_ToolCollection_Get_Count(IntPtr instance,[Out] out int _OutResult_);
            /// <summary>
            /// MarshalAs I1 marshals the bool as a single byte. Without it, P/Invoke would use its
            /// default four-byte BOOL layout for the out value. The same attribute appears on the
            /// Contains and Remove results.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_Get_IsReadOnly")]
            public static extern InstanceData MivaNix_ToolCollection_Get_IsReadOnly(IntPtr instance,[Out] [MarshalAs(UnmanagedType.I1)]  out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_Get_Capacity")]
            public static extern InstanceData MivaNix_ToolCollection_Get_Capacity(IntPtr instance,[Out] out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_ToolCollection_Get_ChangedEventSuspended(IntPtr instance,[Out] out int _OutResult_);
            /// <summary>
            /// The item comes back as InstanceData rather than a raw pointer, so GetItem can hand
            /// it to Conversion.GetObject.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_Item_0_int32_tconst_")]
            public static extern InstanceData MivaNix_ToolCollection_Item_0_int32_tconst_(IntPtr instance, int index,[Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_Add_0_const_std_shared_ptr_MivaNix_ITool__ref_")]
            public static extern InstanceData MivaNix_ToolCollection_Add_0_const_std_shared_ptr_MivaNix_ITool__ref_(IntPtr instance, IntPtr value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_Clear_")]
            public static extern InstanceData MivaNix_ToolCollection_Clear_(IntPtr instance);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_Contains_0_const_std_shared_ptr_MivaNix_ITool__ref_const_")]
            public static extern InstanceData MivaNix_ToolCollection_Contains_0_const_std_shared_ptr_MivaNix_ITool__ref_const_(IntPtr instance, IntPtr item,[Out] [MarshalAs(UnmanagedType.I1)]  out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_IndexOf_0_const_std_shared_ptr_MivaNix_ITool__ref_const_")]
            public static extern InstanceData MivaNix_ToolCollection_IndexOf_0_const_std_shared_ptr_MivaNix_ITool__ref_const_(IntPtr instance, IntPtr item,[Out] out int _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ITool__ref_")]
            public static extern InstanceData MivaNix_ToolCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ITool__ref_(IntPtr instance, int index, IntPtr value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ITool__ref_")]
            public static extern InstanceData MivaNix_ToolCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ITool__ref_(IntPtr instance, int index, IntPtr value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_Move_0_int32_t_1_int32_t")]
            public static extern InstanceData MivaNix_ToolCollection_Move_0_int32_t_1_int32_t(IntPtr instance, int fromIndex, int toIndex);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_Remove_0_const_std_shared_ptr_MivaNix_ITool__ref_")]
            public static extern InstanceData MivaNix_ToolCollection_Remove_0_const_std_shared_ptr_MivaNix_ITool__ref_(IntPtr instance, IntPtr value,[Out] [MarshalAs(UnmanagedType.I1)]  out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_RemoveAt_0_int32_t")]
            public static extern InstanceData MivaNix_ToolCollection_RemoveAt_0_int32_t(IntPtr instance, int index);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_Reserve_0_int64_t")]
            public static extern InstanceData MivaNix_ToolCollection_Reserve_0_int64_t(IntPtr instance, long index);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_ToolCollection_ResumeAndRaiseChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_ToolCollection_SuspendChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_ToolCollection_GetTypeMeta_const_(IntPtr instance,[Out] out InstanceData _OutResult_);
            /// <summary>
            /// The text comes back as a raw pointer, and ToString converts it with
            /// Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_ToString_")]
            public static extern InstanceData MivaNix_ToolCollection_ToString_(IntPtr instance,[Out] out IntPtr _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_Member_Get_SfItem")]
            public static extern InstanceData MivaNix_ToolCollection_Member_Get_SfItem([Out] out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_Member_Get_SfCount")]
            public static extern InstanceData MivaNix_ToolCollection_Member_Get_SfCount([Out] out long _OutResult_);
            /// <summary>
            /// Each subscribe function receives the subscriber id, the callback delegate, and a
            /// function pointer named releaseGCHandle. The handler classes below forward that
            /// pointer untouched from their Subscribe override.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_ToolCollection_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, ToolCollectionChangedEventCallback callback, IntPtr releaseGCHandle);

            /// <summary>
            /// Unsubscribe needs only the instance and the subscriber id, so the id given at
            /// subscribe time is the key for removal.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ToolCollection_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_ClearingEvent_Subscribe")]
            public static extern InstanceData MivaNix_ToolCollection_ClearingEvent_Subscribe(IntPtr instance, long subscriberId, ToolCollectionClearingEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_ClearingEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ToolCollection_ClearingEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_ClearedEvent_Subscribe")]
            public static extern InstanceData MivaNix_ToolCollection_ClearedEvent_Subscribe(IntPtr instance, long subscriberId, ToolCollectionClearedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_ClearedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ToolCollection_ClearedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_InsertingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_ToolCollection_InsertingItemEvent_Subscribe(IntPtr instance, long subscriberId, ToolCollectionInsertingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_InsertingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ToolCollection_InsertingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_InsertedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_ToolCollection_InsertedItemEvent_Subscribe(IntPtr instance, long subscriberId, ToolCollectionInsertedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_InsertedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ToolCollection_InsertedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_MovingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_ToolCollection_MovingItemEvent_Subscribe(IntPtr instance, long subscriberId, ToolCollectionMovingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_MovingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ToolCollection_MovingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_MovedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_ToolCollection_MovedItemEvent_Subscribe(IntPtr instance, long subscriberId, ToolCollectionMovedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_MovedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ToolCollection_MovedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_RemovingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_ToolCollection_RemovingItemEvent_Subscribe(IntPtr instance, long subscriberId, ToolCollectionRemovingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_RemovingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ToolCollection_RemovingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_RemovedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_ToolCollection_RemovedItemEvent_Subscribe(IntPtr instance, long subscriberId, ToolCollectionRemovedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_RemovedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ToolCollection_RemovedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_ReplacingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_ToolCollection_ReplacingItemEvent_Subscribe(IntPtr instance, long subscriberId, ToolCollectionReplacingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_ReplacingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ToolCollection_ReplacingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_ReplacedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_ToolCollection_ReplacedItemEvent_Subscribe(IntPtr instance, long subscriberId, ToolCollectionReplacedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_ToolCollection_ReplacedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ToolCollection_ReplacedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);

            /// <summary>
            /// The parameter order is what the handler below reads: arg0 is the index given to
            /// CollectionInsertEventArgs, and arg1 is the tool's instance data.
            /// </summary>
            public delegate void ToolCollectionInsertingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

            public delegate void ToolCollectionInsertedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

            /// <summary>
            /// Both arguments are ints that are passed into CollectionMoveEventArgs in the same
            /// order.
            /// </summary>
            public delegate void ToolCollectionMovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);

            public delegate void ToolCollectionMovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);

            /// <summary>
            /// It has the same shape as the insert callbacks: an index followed by the tool's
            /// instance data, read by RemovingItemEvent.
            /// </summary>
            public delegate void ToolCollectionRemovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

            public delegate void ToolCollectionRemovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

            /// <summary>
            /// arg0 is the index, and arg1 and arg2 are two tool instances, passed to
            /// CollectionReplaceEventArgs in that order.
            /// </summary>
            public delegate void ToolCollectionReplacingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);

            public delegate void ToolCollectionReplacedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);

            /// <summary>
            /// arg0 is instance data that ChangedEvent converts into a ChangedEventArgs object.
            /// </summary>
            public delegate void ToolCollectionChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

            /// <summary>
            /// Carries only the sender. The handler supplies EventArgs.Empty itself.
            /// </summary>
            public delegate void ToolCollectionClearingEventCallback(InstanceData sender);

            public delegate void ToolCollectionClearedEventCallback(InstanceData sender);

            /// <summary>
            /// Each handler class keeps its callback delegate in a field for as long as the handler
            /// object lives. Native code keeps only a function pointer made from that delegate, and
            /// if the delegate were collected that pointer would no longer be valid.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                private ToolCollectionChangedEventCallback callback;

                public ChangedEvent()
                    : base()
                {
                    // The lambda captures this handler instance, so raising always goes through
                    // the subscriptions held by its InteropEventHandler base.
                    callback = new ToolCollectionChangedEventCallback((sender, arg0) =>
                    {
                        // Both the sender and the argument object are native instance data, mapped
                        // back to managed objects with Conversion.GetObject before the event is
                        // raised.
                        base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    });
                }
                
                /// <summary>
                /// Passes the stored delegate, never a fresh one, so the pointer handed to native
                /// code belongs to a delegate this object keeps alive.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ToolCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                
                /// <summary>
                /// Failure to unsubscribe natively throws through ThrowIfError rather than being
                /// ignored.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_ToolCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// The native callback carries no payload, so the lambda always raises with
            /// EventArgs.Empty.
            /// </summary>
            public class ClearingEvent : InteropEventHandler<System.EventArgs>
            {
                private ToolCollectionClearingEventCallback callback;

                public ClearingEvent()
                    : base()
                {
                    // As in ChangedEvent, the delegate is created once in the constructor and kept
                    // in the field that Subscribe passes on.
                    callback = new ToolCollectionClearingEventCallback((sender) =>
                    {
                        base.Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                    });
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ToolCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_ToolCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// It has the same structure as ClearingEvent and differs only in the native subscribe
            /// and unsubscribe functions it calls.
            /// </summary>
            public class ClearedEvent : InteropEventHandler<System.EventArgs>
            {
                private ToolCollectionClearedEventCallback callback;

                public ClearedEvent()
                    : base()
                {
                    callback = new ToolCollectionClearedEventCallback((sender) =>
                    {
                        base.Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                    });
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ToolCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_ToolCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// The native index and tool data become one CollectionInsertEventArgs. For example, a
            /// callback with index 2 and a tool's instance data raises args carrying 2 and that
            /// tool as an ITool.
            /// </summary>
            public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<ITool>>
            {
                private ToolCollectionInsertingItemEventCallback callback;

                public InsertingItemEvent()
                    : base()
                {
                    callback = new ToolCollectionInsertingItemEventCallback((sender, arg0, arg1) =>
                    {
                        // Conversion.GetObject<ITool> maps the native tool back to a managed
                        // object before the event args are built.
                        base.Raise(Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<ITool>(arg0, Conversion.GetObject<ITool>(arg1)));
                    });
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ToolCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_ToolCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// It has the same argument handling as InsertingItemEvent and is wired to the
            /// inserted-item native functions instead.
            /// </summary>
            public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<ITool>>
            {
                private ToolCollectionInsertedItemEventCallback callback;

                public InsertedItemEvent()
                    : base()
                {
                    callback = new ToolCollectionInsertedItemEventCallback((sender, arg0, arg1) =>
                    {
                        base.Raise(Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<ITool>(arg0, Conversion.GetObject<ITool>(arg1)));
                    });
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ToolCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_ToolCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// Both positions are plain ints and need no conversion. Only the sender goes through
            /// Conversion.GetObject.
            /// </summary>
            public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                private ToolCollectionMovingItemEventCallback callback;

                public MovingItemEvent()
                    : base()
                {
                    callback = new ToolCollectionMovingItemEventCallback((sender, arg0, arg1) =>
                    {
                        // The two ints go into CollectionMoveEventArgs in the order native code
                        // supplied them.
                        base.Raise(Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1));
                    });
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ToolCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_ToolCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// It mirrors MovingItemEvent, using the moved-item native subscribe and unsubscribe
            /// functions.
            /// </summary>
            public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                private ToolCollectionMovedItemEventCallback callback;

                public MovedItemEvent()
                    : base()
                {
                    callback = new ToolCollectionMovedItemEventCallback((sender, arg0, arg1) =>
                    {
                        base.Raise(Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1));
                    });
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ToolCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_ToolCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// The index and the converted tool become one CollectionRemoveEventArgs.
            /// </summary>
            public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<ITool>>
            {
                private ToolCollectionRemovingItemEventCallback callback;

                public RemovingItemEvent()
                    : base()
                {
                    callback = new ToolCollectionRemovingItemEventCallback((sender, arg0, arg1) =>
                    {
                        // The tool is converted from native instance data on each raise, as in the
                        // insert handlers.
                        base.Raise(Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<ITool>(arg0, Conversion.GetObject<ITool>(arg1)));
                    });
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ToolCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_ToolCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// It mirrors RemovingItemEvent, wired to the removed-item native functions.
            /// </summary>
            public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<ITool>>
            {
                private ToolCollectionRemovedItemEventCallback callback;

                public RemovedItemEvent()
                    : base()
                {
                    callback = new ToolCollectionRemovedItemEventCallback((sender, arg0, arg1) =>
                    {
                        base.Raise(Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<ITool>(arg0, Conversion.GetObject<ITool>(arg1)));
                    });
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ToolCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_ToolCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// It carries three values: the position and two tools, both converted from native
            /// instance data.
            /// </summary>
            public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<ITool>>
            {
                private ToolCollectionReplacingItemEventCallback callback;

                public ReplacingItemEvent()
                    : base()
                {
                    callback = new ToolCollectionReplacingItemEventCallback((sender, arg0, arg1, arg2) =>
                    {
                        // arg1 and arg2 are converted separately and passed to
                        // CollectionReplaceEventArgs in the order native code sent them.
                        base.Raise(Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<ITool>(arg0, Conversion.GetObject<ITool>(arg1), Conversion.GetObject<ITool>(arg2)));
                    });
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ToolCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_ToolCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// It mirrors ReplacingItemEvent and is the last of the eleven handler classes, using
            /// the replaced-item native functions.
            /// </summary>
            public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<ITool>>
            {
                private ToolCollectionReplacedItemEventCallback callback;

                public ReplacedItemEvent()
                    : base()
                {
                    callback = new ToolCollectionReplacedItemEventCallback((sender, arg0, arg1, arg2) =>
                    {
                        base.Raise(Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<ITool>(arg0, Conversion.GetObject<ITool>(arg1), Conversion.GetObject<ITool>(arg2)));
                    });
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // Like every Subscribe override, it forwards the shared release function
                    // pointer untouched and throws if native registration fails.
                    InteropSupport.MivaNix_ToolCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    // The subscriber id must be the one used at subscription for native code to
                    // drop this callback.
                    InteropSupport.MivaNix_ToolCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
    }
}
