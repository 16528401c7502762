/*
 * Wraps a collection of Rectangle objects that lives in native code and is reached through
 * P/Invoke. Each constructor asks the native side for an instance and stores the returned handle.
 * Every later member checks that handle, passes the native pointer from Conversion.ToHandle(this)
 * to one exported function, turns a returned error status into an exception through ThrowIfError,
 * and converts any output back into managed values. Events go through EventManager using a fixed
 * slot number and a nested handler type, whose callback the native side invokes to raise the
 * managed event. Enumeration, CopyTo and AddRange are built from the per-item calls Count, GetItem
 * and Add.
 */
namespace MivaNix
{
    using System;
    using System.Linq.Expressions;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt.Interop;

    /// <summary>
    /// Holds no managed copy of the items: every read and write goes to native code, so any two
    /// reads can see different contents if the native collection changes in between.
    /// </summary>
    public sealed class RectangleCollection : Implementation.CollectionOfRectanglePtr, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// The interop handle for this instance
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// The interop handle for this instance.
        /// </summary>
        public override IInteropHandle Handle { get { return _interopHandle; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="RectangleCollection" /> class.
        /// </summary>
        public RectangleCollection()
        {
            // Both locals use InstanceData: one receives the error status returned by the export,
            // the other the new native instance written through the out parameter.
            InstanceData resultError, resultValue;
    
            // The return value is the error status, not the instance. The instance arrives only
            // through resultValue.
            resultError = InteropSupport.MivaNix_RectangleCollection_Construct_(out resultValue);
            // If ThrowIfError throws, the constructor exits before _interopHandle is assigned, so
            // no wrapper around an unusable instance escapes.
            resultError.ThrowIfError();

            // This wrapped handle is what Handle returns and what every member tests for null
            // before touching native code.
            _interopHandle = new InteropHandle(resultValue);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RectangleCollection" /> class.
        /// </summary>
        /// <param name="minimumCapacity">The minimumCapacity value.</param>
        public RectangleCollection(long minimumCapacity)
        {
            InstanceData resultError, resultValue;
    
            // minimumCapacity crosses as a 64-bit value to match the int64 export, the same width
            // that Capacity and Reserve use. Any rejection of the value by the native side
            // surfaces as an exception from the next line.
            resultError = InteropSupport.MivaNix_RectangleCollection_Construct_0_int64_t(minimumCapacity, out resultValue);
            resultError.ThrowIfError();

            _interopHandle = new InteropHandle(resultValue);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RectangleCollection" /> class.
        /// </summary>
        /// <param name="handle">The interop handle.</param>
        internal RectangleCollection(InteropHandle handle)
        {
            // Adopts an existing handle without calling native code and without a null check. If
            // null is passed, every member that tests Handle throws ObjectDisposedException.
            _interopHandle = handle;
        }

        /// <summary>
        /// Each event's accessors differ only in the event-args type, the slot number and the
        /// nested handler type. The slots run from 0 for Changed to 10 for ReplacedItem, and no two
        /// events share one.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // A null handle is reported as ObjectDisposedException with "Handle" as the object
                // name, the same convention every member in this class uses.
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                // The second type argument names the nested handler whose Subscribe override calls
                // the native ChangedEvent export. Slot 0 has to match the slot used by the remove
                // accessor below.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                // Removal passes only the args type and slot, not the handler type, so the slot
                // number alone ties it back to what the add accessor registered.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }
        /// <summary>
        /// Clearing and Cleared carry plain EventArgs, because their native callbacks deliver only
        /// a sender and no payload.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Clearing
        {
            add
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                // Slot 1 with ClearingEvent, whose callback raises the event with EventArgs.Empty.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(Handle, 1, value);
            }
            remove
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                // Uses the same slot 1 as the add accessor. Changing one without the other would
                // unsubscribe from a different event.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
            }
        }
        public override event System.EventHandler<System.EventArgs> Cleared
        {
            add
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                // Slot 2 with ClearedEvent, built the same way as Clearing but bound to the native
                // Cleared exports.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(Handle, 2, value);
            }
            remove
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
            }
        }
        /// <summary>
        /// Insert events carry an index and a Rectangle, built by the handler from the two callback
        /// values.
        /// </summary>
        public override event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<Rectangle>> InsertingItem
        {
            add
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                // Slot 3 with InsertingItemEvent.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<Rectangle>, InteropSupport.InsertingItemEvent>(Handle, 3, value);
            }
            remove
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<Rectangle>>(Handle, 3, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<Rectangle>> InsertedItem
        {
            add
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                // Slot 4 with InsertedItemEvent, which shares the args type with slot 3 but calls
                // different native exports.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<Rectangle>, InteropSupport.InsertedItemEvent>(Handle, 4, value);
            }
            remove
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<Rectangle>>(Handle, 4, value);
            }
        }
        /// <summary>
        /// Move events carry two integers straight from the native callback, with no object
        /// conversion.
        /// </summary>
        public override event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem
        {
            add
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                // Slot 5 with MovingItemEvent.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5, value);
            }
            remove
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(Handle, 5, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem
        {
            add
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                // Slot 6 with MovedItemEvent.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6, value);
            }
            remove
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(Handle, 6, value);
            }
        }
        /// <summary>
        /// Remove events carry an index and the Rectangle converted from the native callback.
        /// </summary>
        public override event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<Rectangle>> RemovingItem
        {
            add
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                // Slot 7 with RemovingItemEvent.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<Rectangle>, InteropSupport.RemovingItemEvent>(Handle, 7, value);
            }
            remove
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<Rectangle>>(Handle, 7, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<Rectangle>> RemovedItem
        {
            add
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                // Slot 8 with RemovedItemEvent.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<Rectangle>, InteropSupport.RemovedItemEvent>(Handle, 8, value);
            }
            remove
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<Rectangle>>(Handle, 8, value);
            }
        }
        /// <summary>
        /// Replace events carry an index and two Rectangles, passed into the args in the order the
        /// callback delivers them.
        /// </summary>
        public override event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<Rectangle>> ReplacingItem
        {
            add
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                // Slot 9 with ReplacingItemEvent.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<Rectangle>, InteropSupport.ReplacingItemEvent>(Handle, 9, value);
            }
            remove
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<Rectangle>>(Handle, 9, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<Rectangle>> ReplacedItem
        {
            add
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                // Slot 10 with ReplacedItemEvent, the highest slot in this class.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<Rectangle>, InteropSupport.ReplacedItemEvent>(Handle, 10, value);
            }
            remove
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<Rectangle>>(Handle, 10, value);
            }
        }
        /// <summary>
        /// Nothing is cached: each read is a native call. CopyTo reads Count twice, and
        /// GetEnumerator reads it once when enumeration starts.
        /// </summary>
        public override int Count
        {
            get 
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
        
                InstanceData resultError;
                int resultValue;
    
                // Conversion.ToHandle(this) supplies the native instance pointer. Every instance
                // export in InteropSupport takes it as its first argument.
                resultError = InteropSupport.MivaNix_RectangleCollection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out resultValue);
                resultError.ThrowIfError();

                return resultValue;
            }
        }
        /// <summary>
        /// The import marshals this bool as a single byte (UnmanagedType.I1) to match the native
        /// value's size.
        /// </summary>
        public override bool IsReadOnly
        {
            get 
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
        
                InstanceData resultError;
                bool resultValue;
    
                resultError = InteropSupport.MivaNix_RectangleCollection_Get_IsReadOnly(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out resultValue);
                resultError.ThrowIfError();

                return resultValue;
            }
        }
        /// <summary>
        /// Capacity is a 64-bit long while Count is a 32-bit int, so the two cannot be compared
        /// without a widening conversion.
        /// </summary>
        public override long Capacity
        {
            get 
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
        
                InstanceData resultError;
                long resultValue;
    
                resultError = InteropSupport.MivaNix_RectangleCollection_Get_Capacity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out resultValue);
                resultError.ThrowIfError();

                return resultValue;
            }
        }
        /// <summary>
        /// Reported as an int read fresh from native code. SuspendChangedEvent and
        /// ResumeAndRaiseChangedEvent below change the native state it reflects.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get 
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
        
                InstanceData resultError;
                int resultValue;
    
                resultError = InteropSupport.MivaNix_RectangleCollection_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out resultValue);
                resultError.ThrowIfError();

                return resultValue;
            }
        }
        /// <param name="index">The index value.</param>
        public override Rectangle GetItem(int index)
        {
            // GetItem is the single read path: the indexer getter, CopyTo, GetEnumerator and
            // DebugView all reach native code through it.
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
    
            InstanceData resultError, resultValue;
    
            // The index is passed without a managed range check. An out-of-range index is
            // reported, if at all, by the native status that ThrowIfError inspects.
            resultError = InteropSupport.MivaNix_RectangleCollection_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out resultValue);
            resultError.ThrowIfError();

            // GetObject<Rectangle> turns the returned InstanceData into the managed Rectangle the
            // caller receives.
            return Cognex.Rbbt.Interop.Conversion.GetObject<Rectangle>(resultValue);
        }
        /// <param name="value">The value value.</param>
        public override void Add(Rectangle value)
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
    
            InstanceData resultError;
    
            // The Rectangle is passed as its native handle, so the native collection stores a
            // reference to that native object rather than a managed copy.
            resultError = InteropSupport.MivaNix_RectangleCollection_Add_0_const_std_shared_ptr_MivaNix_Rectangle__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
            resultError.ThrowIfError();
        }
        public override void Clear()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
    
            InstanceData resultError;
    
            // Removes all items natively. The Clearing and Cleared callbacks, when subscribed,
            // come from the native side during this call.
            resultError = InteropSupport.MivaNix_RectangleCollection_Clear_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            resultError.ThrowIfError();
        }
        /// <param name="item">The item value.</param>
        public override bool Contains(Rectangle item)
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
    
            InstanceData resultError;
            bool resultValue;
    
            // Matching is decided natively by comparing against the item's native handle, not by
            // any managed Equals.
            resultError = InteropSupport.MivaNix_RectangleCollection_Contains_0_const_std_shared_ptr_MivaNix_Rectangle__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out resultValue);
            resultError.ThrowIfError();

            return resultValue;
        }
        /// <param name="item">The item value.</param>
        public override int IndexOf(Rectangle item)
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
    
            InstanceData resultError;
            int resultValue;
    
            // Returns the native result unchanged; the value reported for a missing item comes
            // from the native side.
            resultError = InteropSupport.MivaNix_RectangleCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Rectangle__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out resultValue);
            resultError.ThrowIfError();

            return resultValue;
        }
        /// <param name="index">The index value.</param>
        /// <param name="value">The value value.</param>
        public override void Insert(int index, Rectangle value)
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
    
            InstanceData resultError;
    
            // Index and item go to native code unchecked. Errors such as an invalid position come
            // back only through ThrowIfError.
            resultError = InteropSupport.MivaNix_RectangleCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Rectangle__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value));
            resultError.ThrowIfError();
        }
        /// <param name="index">The index value.</param>
        /// <param name="value">The value value.</param>
        public override void setItem(int index, Rectangle value)
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
    
            InstanceData resultError;
    
            // Backs the indexer setter. The name is lowercase, unlike the other members, and
            // callers must use it exactly as written.
            resultError = InteropSupport.MivaNix_RectangleCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Rectangle__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value));
            resultError.ThrowIfError();
        }
        /// <param name="fromIndex">The fromIndex value.</param>
        /// <param name="toIndex">The toIndex value.</param>
        public override void Move(int fromIndex, int toIndex)
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
    
            InstanceData resultError;
    
            // Both indices go to native code as given; the managed side does no validation or
            // reordering.
            resultError = InteropSupport.MivaNix_RectangleCollection_Move_0_int32_t_1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), fromIndex, toIndex);
            resultError.ThrowIfError();
        }
        /// <param name="value">The value value.</param>
        public override bool Remove(Rectangle value)
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
    
            InstanceData resultError;
            bool resultValue;
    
            // Returns the native bool from the out parameter, marshalled as one byte like
            // IsReadOnly.
            resultError = InteropSupport.MivaNix_RectangleCollection_Remove_0_const_std_shared_ptr_MivaNix_Rectangle__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value), out resultValue);
            resultError.ThrowIfError();

            return resultValue;
        }
        /// <param name="index">The index value.</param>
        public override void RemoveAt(int index)
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
    
            InstanceData resultError;
    
            // Removes by position natively. Unlike Remove, it returns nothing.
            resultError = InteropSupport.MivaNix_RectangleCollection_RemoveAt_0_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index);
            resultError.ThrowIfError();
        }
        /// <param name="index">The index value.</param>
        public override void Reserve(long index)
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
    
            InstanceData resultError;
    
            // The parameter named index is forwarded as a 64-bit value to the native Reserve
            // export, the same width as Capacity and the constructor's minimumCapacity.
            resultError = InteropSupport.MivaNix_RectangleCollection_Reserve_0_int64_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index);
            resultError.ThrowIfError();
        }
        public override void ResumeAndRaiseChangedEvent()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
    
            InstanceData resultError;
    
            // Only forwards the call. Any bookkeeping behind suspend and resume is kept natively
            // and can be observed through ChangedEventSuspended.
            resultError = InteropSupport.MivaNix_RectangleCollection_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            resultError.ThrowIfError();
        }
        public override void SuspendChangedEvent()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
    
            InstanceData resultError;
    
            // Forwards to native code. Between this call and ResumeAndRaiseChangedEvent, the
            // native side controls how Changed is raised.
            resultError = InteropSupport.MivaNix_RectangleCollection_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            resultError.ThrowIfError();
        }
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
    
            InstanceData resultError, resultValue;
    
            // The metadata object is created from the returned InstanceData, the same pattern
            // GetItem uses for Rectangles.
            resultError = InteropSupport.MivaNix_RectangleCollection_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out resultValue);
            resultError.ThrowIfError();

            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(resultValue);
        }
        public override string ToString()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
    
            InstanceData resultError;
            System.IntPtr resultValue;
    
            // Native code returns a raw string pointer, and Conversion.GetString builds the
            // managed string from it.
            resultError = InteropSupport.MivaNix_RectangleCollection_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out resultValue);
            resultError.ThrowIfError();

            return Cognex.Rbbt.Interop.Conversion.GetString(resultValue);
        }
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
    
            // The hash comes from the native address, so two wrappers around the same native
            // instance hash alike. On a null handle this throws instead of returning a value,
            // which matters if a wrapper is used as a dictionary key.
            return Handle.Address.GetHashCode();
        }
        /// <param name="obj">The obj value.</param>
        public override bool Equals(object obj)
        {
            // A null argument is unequal without touching the handle, so x.Equals(null) returns
            // false before any disposal check.
            if (null == obj)
            {
                return false;
            }
    
            // Any object that is not a RectangleCollection, including a different collection type,
            // compares unequal.
            var other = obj as RectangleCollection;
            if (ReferenceEquals(other, null))
            {
                return false;
            }
    
            // Equality is native identity, not content. The hash codes are compared first, then
            // the addresses. Two wrappers around one native address are equal, while two
            // collections with identical rectangles at different addresses are not. GetHashCode
            // throws ObjectDisposedException if either handle is null.
            return other.GetHashCode() == GetHashCode() && Handle.Address.Equals(other.Handle.Address);
        }
        /// <param name="a">The a value.</param>
        /// <param name="b">The b value.</param>
        public static bool operator ==(RectangleCollection a, RectangleCollection b)
        {
            // Two nulls are equal, and a null left side with a non-null right side is unequal.
            // Otherwise Equals decides, and it handles a null right side itself.
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }
        /// <param name="a">The a value.</param>
        /// <param name="b">The b value.</param>
        public static bool operator !=(RectangleCollection a, RectangleCollection b)
        {
            // Defined as the negation of == so the two operators cannot disagree.
            return !(a == b);
        }
        /// <param name="array">The array value.</param>
        /// <param name="arrayIndex">The arrayIndex value.</param>
        public override void CopyTo(Rectangle[] array, int arrayIndex)
        {
            // Validates everything before writing, so no partial copy is left behind. For example,
            // with a 5-slot array, arrayIndex 2 and Count 4, 5 - 2 = 3 is less than 4, so the
            // method throws and the array is untouched.
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }

            // arrayIndex equal to array.Length is accepted, which succeeds only when Count is 0
            // because the capacity check below then passes.
            if ((arrayIndex < 0) || (arrayIndex > array.Length))
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }

            // Sanity-check arrayIndex and array.Length ahead of time to ensure that this method doesn't fill
            // only part of the destination array and then throw an exception.
            if ((array.Length - arrayIndex) < Count)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
    
            // Direct indexing is much faster than constructing enumerator
            var count = Count;
            // Loops to the count captured above instead of rereading Count on each pass, so each
            // iteration costs one native GetItem call.
            for (int i = 0; i < count; i++)
            {
                // Writes from arrayIndex onward. Slots before arrayIndex and after arrayIndex +
                // count are left unchanged.
                array[arrayIndex + i] = GetItem(i);
            }
        }
        /// <summary>
        /// An iterator, so nothing runs until the first MoveNext. That is where Count is read, and
        /// its Handle check can throw.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Rectangle> GetEnumerator()
        {
            // The count is captured once. Items added later are not visited, and an index that no
            // longer exists after removals is handed to native GetItem as is. Nothing detects
            // modification during enumeration.
            var count = Count;
            for (int i = 0; i < count; i++)
            {
                // Each yielded item comes from a separate native GetItem call made at that step,
                // not from a snapshot.
                yield return GetItem(i);
            }
        }
        public override Rectangle this[int index]
        {
            // The getter and setter map to GetItem and setItem, so they inherit those methods'
            // null-handle check and native error handling.
            get { return GetItem(index); }
            set { setItem(index, value); }
        }



        /// <param name="items">The items value.</param>
        public void AddRange(System.Collections.Generic.IEnumerable<Rectangle> items)
        {
            // A null sequence throws before anything is added. Other failures can still happen
            // partway through the loop.
            if (items == null)
            {
                throw new System.ArgumentNullException("items");
            }

            foreach (var item in items)
            {
                // Adds one item at a time through the native Add call. If an Add throws partway,
                // the items already added stay in the collection.
                Add(item);
            }
        }

        /// <summary>
        /// A debugger display helper over any sequence of Rectangles. It keeps only a reference and
        /// enumerates the sequence when Items is read.
        /// </summary>
        internal class DebugView
        {
            private System.Collections.Generic.IEnumerable<Rectangle> _target;

            public DebugView(System.Collections.Generic.IEnumerable<Rectangle> t)
            {
                _target = t;
            }

            /// <summary>
            /// RootHidden makes the debugger show the array elements directly instead of nesting
            /// them under an Items node.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public Rectangle[] Items
            {
                get
                {
                    // A null target shows as an empty array. Otherwise ToArray enumerates the
                    // target, which for this collection makes native calls at that moment.
                    return (_target != null) ? System.Linq.Enumerable.ToArray(_target) : new Rectangle[]{};
                }
            }
        }

        /// <summary>
        /// Holds the P/Invoke declarations, callback delegate types and per-event handler classes.
        /// Every export returns an InstanceData error status, and any result comes back through an
        /// out parameter.
        /// </summary>
        private class InteropSupport
        {
        /// <summary>
        /// The constructor exports take no instance pointer. The new native instance comes back
        /// through the out InstanceData.
        /// </summary>
        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_Construct_")]
        public static extern InstanceData MivaNix_RectangleCollection_Construct_([Out] out InstanceData _OutResult_);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_Construct_0_int64_t")]
        public static extern InstanceData MivaNix_RectangleCollection_Construct_0_int64_t(long minimumCapacity, [Out] out InstanceData _OutResult_);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_Get_Count")]
        public static extern InstanceData MivaNix_RectangleCollection_Get_Count(System.IntPtr instance, out int _OutResult_);

        /// <summary>
        /// UnmanagedType.I1 marshals the bool as one byte. The same attribute appears on the
        /// Contains and Remove outputs.
        /// </summary>
        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_Get_IsReadOnly")]
        public static extern InstanceData MivaNix_RectangleCollection_Get_IsReadOnly(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_Get_Capacity")]
        public static extern InstanceData MivaNix_RectangleCollection_Get_Capacity(System.IntPtr instance, out long _OutResult_);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_Get_ChangedEventSuspended")]
        public static extern InstanceData MivaNix_RectangleCollection_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);

        /// <summary>
        /// The item comes back as InstanceData rather than a raw pointer, and Conversion.GetObject
        /// turns it into a managed object.
        /// </summary>
        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_Item_0_int32_tconst_")]
        public static extern InstanceData MivaNix_RectangleCollection_Item_0_int32_tconst_(System.IntPtr instance, int index, out InstanceData _OutResult_);

        /// <summary>
        /// The Rectangle argument is a raw pointer from Conversion.ToHandle, as are the item
        /// arguments of Contains, IndexOf, Insert, setItem and Remove.
        /// </summary>
        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_Add_0_const_std_shared_ptr_MivaNix_Rectangle__ref_")]
        public static extern InstanceData MivaNix_RectangleCollection_Add_0_const_std_shared_ptr_MivaNix_Rectangle__ref_(System.IntPtr instance, System.IntPtr value);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_Clear_")]
        public static extern InstanceData MivaNix_RectangleCollection_Clear_(System.IntPtr instance);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_Contains_0_const_std_shared_ptr_MivaNix_Rectangle__ref_const_")]
        public static extern InstanceData MivaNix_RectangleCollection_Contains_0_const_std_shared_ptr_MivaNix_Rectangle__ref_const_(System.IntPtr instance, System.IntPtr item, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Rectangle__ref_const_")]
        public static extern InstanceData MivaNix_RectangleCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Rectangle__ref_const_(System.IntPtr instance, System.IntPtr item, out int _OutResult_);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Rectangle__ref_")]
        public static extern InstanceData MivaNix_RectangleCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Rectangle__ref_(System.IntPtr instance, int index, System.IntPtr value);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Rectangle__ref_")]
        public static extern InstanceData MivaNix_RectangleCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Rectangle__ref_(System.IntPtr instance, int index, System.IntPtr value);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_Move_0_int32_t_1_int32_t")]
        public static extern InstanceData MivaNix_RectangleCollection_Move_0_int32_t_1_int32_t(System.IntPtr instance, int fromIndex, int toIndex);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_Remove_0_const_std_shared_ptr_MivaNix_Rectangle__ref_")]
        public static extern InstanceData MivaNix_RectangleCollection_Remove_0_const_std_shared_ptr_MivaNix_Rectangle__ref_(System.IntPtr instance, System.IntPtr value, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_RemoveAt_0_int32_t")]
        public static extern InstanceData MivaNix_RectangleCollection_RemoveAt_0_int32_t(System.IntPtr instance, int index);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_Reserve_0_int64_t")]
        public static extern InstanceData MivaNix_RectangleCollection_Reserve_0_int64_t(System.IntPtr instance, long index);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_ResumeAndRaiseChangedEvent_")]
        public static extern InstanceData MivaNix_RectangleCollection_ResumeAndRaiseChangedEvent_(System.IntPtr instance);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_SuspendChangedEvent_")]
        public static extern InstanceData MivaNix_RectangleCollection_SuspendChangedEvent_(System.IntPtr instance);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_GetTypeMeta_const_")]
        public static extern InstanceData MivaNix_RectangleCollection_GetTypeMeta_const_(System.IntPtr instance, out InstanceData _OutResult_);

        /// <summary>
        /// Returns the string as a pointer, which the ToString wrapper turns into a managed string
        /// with Conversion.GetString.
        /// </summary>
        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_ToString_")]
        public static extern InstanceData MivaNix_RectangleCollection_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_Member_Get_SfItem")]
        public static extern InstanceData MivaNix_RectangleCollection_Member_Get_SfItem(out long _OutResult_);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_Member_Get_SfCount")]
        public static extern InstanceData MivaNix_RectangleCollection_Member_Get_SfCount(out long _OutResult_);

        /// <summary>
        /// Each subscribe export takes the instance, a subscriber id, the managed callback delegate
        /// and a releaseGCHandle function pointer. The matching unsubscribe export takes only the
        /// instance and the id.
        /// </summary>
        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_ChangedEvent_Subscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, RectangleCollectionChangedEventCallback callback, System.IntPtr releaseGCHandle);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_ChangedEvent_Unsubscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_ClearingEvent_Subscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_ClearingEvent_Subscribe(System.IntPtr instance, long subscriberId, RectangleCollectionClearingEventCallback callback, System.IntPtr releaseGCHandle);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_ClearingEvent_Unsubscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_ClearingEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_ClearedEvent_Subscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_ClearedEvent_Subscribe(System.IntPtr instance, long subscriberId, RectangleCollectionClearedEventCallback callback, System.IntPtr releaseGCHandle);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_ClearedEvent_Unsubscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_ClearedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_InsertingItemEvent_Subscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_InsertingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, RectangleCollectionInsertingItemEventCallback callback, System.IntPtr releaseGCHandle);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_InsertingItemEvent_Unsubscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_InsertingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_InsertedItemEvent_Subscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_InsertedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, RectangleCollectionInsertedItemEventCallback callback, System.IntPtr releaseGCHandle);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_InsertedItemEvent_Unsubscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_InsertedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_MovingItemEvent_Subscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_MovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, RectangleCollectionMovingItemEventCallback callback, System.IntPtr releaseGCHandle);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_MovingItemEvent_Unsubscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_MovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_MovedItemEvent_Subscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_MovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, RectangleCollectionMovedItemEventCallback callback, System.IntPtr releaseGCHandle);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_MovedItemEvent_Unsubscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_MovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_RemovingItemEvent_Subscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_RemovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, RectangleCollectionRemovingItemEventCallback callback, System.IntPtr releaseGCHandle);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_RemovingItemEvent_Unsubscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_RemovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_RemovedItemEvent_Subscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_RemovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, RectangleCollectionRemovedItemEventCallback callback, System.IntPtr releaseGCHandle);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_RemovedItemEvent_Unsubscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_RemovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_ReplacingItemEvent_Subscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_ReplacingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, RectangleCollectionReplacingItemEventCallback callback, System.IntPtr releaseGCHandle);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_ReplacingItemEvent_Unsubscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_ReplacingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_ReplacedItemEvent_Subscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_ReplacedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, RectangleCollectionReplacedItemEventCallback callback, System.IntPtr releaseGCHandle);

        [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_RectangleCollection_ReplacedItemEvent_Unsubscribe")]
        public static extern InstanceData MivaNix_RectangleCollection_ReplacedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        /// <summary>
        /// The delegate shapes fix how native code calls back: sender first, then the event values.
        /// InstanceData values are converted to objects, and ints become indices.
        /// </summary>
        public delegate void RectangleCollectionChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

        public delegate void RectangleCollectionClearingEventCallback(InstanceData sender);

        public delegate void RectangleCollectionClearedEventCallback(InstanceData sender);

        public delegate void RectangleCollectionInsertingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

        public delegate void RectangleCollectionInsertedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

        public delegate void RectangleCollectionMovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);

        public delegate void RectangleCollectionMovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);

        public delegate void RectangleCollectionRemovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

        public delegate void RectangleCollectionRemovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);

        public delegate void RectangleCollectionReplacingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);

        public delegate void RectangleCollectionReplacedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);

        /// <summary>
        /// Each handler class follows the same pattern: the constructor builds a callback lambda,
        /// Subscribe passes it to the native subscribe export, and Unsubscribe calls the matching
        /// unsubscribe export.
        /// </summary>
        public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
        {
            /// <summary>
            /// Keeping the delegate in a field stops it from being garbage collected while this
            /// handler object lives. This matters because native code holds only the function
            /// pointer marshalled from it.
            /// </summary>
            private RectangleCollectionChangedEventCallback callback;
    
            public ChangedEvent()
            {
                callback = (sender, arg0) =>
                {
                    // Raise receives the sender converted to a plain object and arg0 converted to
                    // ChangedEventArgs.
                    Raise(
                        Conversion.GetObject<object>(sender),
                        Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                // The stored callback is passed on every subscription, so the native side always
                // calls this handler's single delegate.
                InteropSupport.MivaNix_RectangleCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                // The unsubscribe export is identified by the owner pointer and subscriber id
                // alone; no callback is passed.
                InteropSupport.MivaNix_RectangleCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        
        public class ClearingEvent : InteropEventHandler<System.EventArgs>
        {
            private RectangleCollectionClearingEventCallback callback;
    
            public ClearingEvent()
            {
                // The Clearing callback carries only a sender, so the event is raised with
                // EventArgs.Empty.
                callback = (sender) =>
                {
                    Raise(
                        Conversion.GetObject<object>(sender),
                        System.EventArgs.Empty);
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_RectangleCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_RectangleCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        
        public class ClearedEvent : InteropEventHandler<System.EventArgs>
        {
            private RectangleCollectionClearedEventCallback callback;
    
            public ClearedEvent()
            {
                // Same shape as ClearingEvent; only the native exports differ.
                callback = (sender) =>
                {
                    Raise(
                        Conversion.GetObject<object>(sender),
                        System.EventArgs.Empty);
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_RectangleCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_RectangleCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        
        public class InsertingItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<Rectangle>>
        {
            private RectangleCollectionInsertingItemEventCallback callback;
    
            public InsertingItemEvent()
            {
                // arg0 becomes the index and arg1 is converted to a Rectangle, in that order, for
                // CollectionInsertEventArgs.
                callback = (sender, arg0, arg1) =>
                {
                    Raise(
                        Conversion.GetObject<object>(sender),
                        new Cognex.Rbbt.CollectionInsertEventArgs<Rectangle>(arg0, Conversion.GetObject<MivaNix.Rectangle>(arg1)));
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_RectangleCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_RectangleCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        
        public class InsertedItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<Rectangle>>
        {
            private RectangleCollectionInsertedItemEventCallback callback;
    
            public InsertedItemEvent()
            {
                // Builds the same args type as InsertingItemEvent, bound to the Inserted exports.
                callback = (sender, arg0, arg1) =>
                {
                    Raise(
                        Conversion.GetObject<object>(sender),
                        new Cognex.Rbbt.CollectionInsertEventArgs<Rectangle>(arg0, Conversion.GetObject<MivaNix.Rectangle>(arg1)));
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_RectangleCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_RectangleCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        
        public class MovingItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
        {
            private RectangleCollectionMovingItemEventCallback callback;
    
            public MovingItemEvent()
            {
                // Both ints go straight into CollectionMoveEventArgs in the order received, with
                // no object conversion.
                callback = (sender, arg0, arg1) =>
                {
                    Raise(
                        Conversion.GetObject<object>(sender),
                        new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_RectangleCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_RectangleCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        
        public class MovedItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
        {
            private RectangleCollectionMovedItemEventCallback callback;
    
            public MovedItemEvent()
            {
                // Same construction as MovingItemEvent, bound to the Moved exports.
                callback = (sender, arg0, arg1) =>
                {
                    Raise(
                        Conversion.GetObject<object>(sender),
                        new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_RectangleCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_RectangleCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        
        public class RemovingItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<Rectangle>>
        {
            private RectangleCollectionRemovingItemEventCallback callback;
    
            public RemovingItemEvent()
            {
                // arg0 is the index and arg1 is converted to the Rectangle, for
                // CollectionRemoveEventArgs.
                callback = (sender, arg0, arg1) =>
                {
                    Raise(
                        Conversion.GetObject<object>(sender),
                        new Cognex.Rbbt.CollectionRemoveEventArgs<Rectangle>(arg0, Conversion.GetObject<MivaNix.Rectangle>(arg1)));
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_RectangleCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_RectangleCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        
        public class RemovedItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<Rectangle>>
        {
            private RectangleCollectionRemovedItemEventCallback callback;
    
            public RemovedItemEvent()
            {
                // Same construction as RemovingItemEvent, bound to the Removed exports.
                callback = (sender, arg0, arg1) =>
                {
                    Raise(
                        Conversion.GetObject<object>(sender),
                        new Cognex.Rbbt.CollectionRemoveEventArgs<Rectangle>(arg0, Conversion.GetObject<MivaNix.Rectangle>(arg1)));
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_RectangleCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_RectangleCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        
        public class ReplacingItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<Rectangle>>
        {
            private RectangleCollectionReplacingItemEventCallback callback;
    
            public ReplacingItemEvent()
            {
                // arg0 is the index, and arg1 and arg2 are each converted to a Rectangle and
                // passed in the order received.
                callback = (sender, arg0, arg1, arg2) =>
                {
                    Raise(
                        Conversion.GetObject<object>(sender),
                        new Cognex.Rbbt.CollectionReplaceEventArgs<Rectangle>(arg0, Conversion.GetObject<MivaNix.Rectangle>(arg1), Conversion.GetObject<MivaNix.Rectangle>(arg2)));
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_RectangleCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_RectangleCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        
        public class ReplacedItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<Rectangle>>
        {
            private RectangleCollectionReplacedItemEventCallback callback;
    
            public ReplacedItemEvent()
            {
                // Same construction as ReplacingItemEvent, bound to the Replaced exports.
                callback = (sender, arg0, arg1, arg2) =>
                {
                    Raise(
                        Conversion.GetObject<object>(sender),
                        new Cognex.Rbbt.CollectionReplaceEventArgs<Rectangle>(arg0, Conversion.GetObject<MivaNix.Rectangle>(arg1), Conversion.GetObject<MivaNix.Rectangle>(arg2)));
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                // Like every handler here, Subscribe throws through ThrowIfError if the native
                // subscribe export reports an error.
                InteropSupport.MivaNix_RectangleCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                InteropSupport.MivaNix_RectangleCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        }
    }
}
