/*
 * Exposes a list of IImage objects whose storage lives in a native library, so every read, edit
 * and query becomes a P/Invoke call declared in the nested InteropSupport class. Each call passes
 * the pointer produced by Conversion.ToHandle(this), gets back an InstanceData status that
 * ThrowIfError checks, and only then converts an out value into a managed object, number or
 * string. The eleven collection events go through EventManager to per-event handler classes that
 * keep a callback delegate, register it with the native side and build event-args objects from the
 * native arguments. Every member that calls a native function directly first checks _interopHandle
 * and throws ObjectDisposedException when it is null.
 */
using MivaNix;
using MivaNix.Meta;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
namespace MivaNix
{
    /// <summary>
    /// The debugger shows the DebugView nested below in place of this object's raw fields, so
    /// watching a collection lists its images instead of an opaque handle.
    /// </summary>
    [DebuggerTypeProxy(typeof(DebugView))]
    public sealed class IImageCollection : Implementation.CollectionOfIImagePtr, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// The only state this wrapper holds. It is set once by a constructor, and a null value is
        /// what every guard below treats as a disposed object.
        /// </summary>
        Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        /// <summary>
        /// Exposes the stored handle through the interface type the base class and EventManager
        /// expect; it returns the field as is, so it can be null.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle 
        {
            get
            {
                return _interopHandle;
            }
        }
        
        /// <summary>
        /// Creates a new, empty native collection.
        /// </summary>
        public IImageCollection()
        {
            Cognex.Rbbt.Interop.InstanceData __Return;
            Cognex.Rbbt.Interop.InstanceData __Thrown;
            // The native constructor reports its status as the return value and delivers the new
            // instance through the out argument, which is named __Thrown here.
            __Return = InteropSupport.MivaNix_IImageCollection_Construct_(out __Thrown);
            // The status is checked before the out value is wrapped, so when ThrowIfError throws,
            // no handle is ever stored and the object stays unusable.
            __Return.ThrowIfError();
            // Wrapping the returned instance data in an InteropHandle ties the native object to
            // this wrapper; all later calls reach it through this handle.
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(__Thrown);
        }
        
        /// <summary>
        /// Same as the parameterless constructor, except that minimumCapacity is forwarded as a
        /// 64-bit value to a separate native entry point that receives it at creation.
        /// </summary>
        public IImageCollection(long minimumCapacity)
        {
            Cognex.Rbbt.Interop.InstanceData __Return;
            Cognex.Rbbt.Interop.InstanceData __Thrown;
            // The long is passed straight through with no range check here; a negative or
            // oversized value is left to the native side to accept or reject via the returned
            // status.
            __Return = InteropSupport.MivaNix_IImageCollection_Construct_0_int64_t(minimumCapacity, out __Thrown);
            __Return.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(__Thrown);
        }
        
        /// <summary>
        /// Wraps a handle that already exists, with no native call. Passing null gives an object on
        /// which every guarded member throws ObjectDisposedException.
        /// </summary>
        internal IImageCollection(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }
        
        /// <summary>
        /// Like every event below, add and remove only forward to EventManager; the number passed
        /// (0 for Changed) identifies the event slot, and the add and remove of one event must use
        /// the same number or a handler could not be found again for removal.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed 
        {
            add 
            {
                // Checked before Handle is read, so subscribing to a disposed wrapper fails at
                // once instead of passing a null handle to EventManager.
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The second type argument names the InteropSupport handler class that
                // EventManager uses for this slot; that class holds the native callback and turns
                // its arguments into ChangedEventArgs.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Unsubscribe needs only the args type, the slot number and the delegate, because
                // the handler class was already chosen when the delegate was added.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }
        
        /// <summary>
        /// Slot 1; the handler class raises the event with EventArgs.Empty, since the native
        /// callback carries only the sender.
        /// </summary>
        public override event EventHandler<System.EventArgs> Clearing 
        {
            add 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Pairs slot 1 with ClearingEvent; changing the number here without changing it in
                // remove would break removal of Clearing handlers.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(Handle, 1, value);
            }
            remove 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
            }
        }
        
        /// <summary>
        /// Slot 2, built like Clearing, with no data beyond the sender.
        /// </summary>
        public override event EventHandler<System.EventArgs> Cleared 
        {
            add 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(Handle, 2, value);
            }
            remove 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
            }
        }
        
        /// <summary>
        /// Slot 3; handlers receive a CollectionInsertEventArgs built from an int index and the
        /// IImage passed by the native callback.
        /// </summary>
        public override event EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<IImage>> InsertingItem 
        {
            add 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<IImage>, InteropSupport.InsertingItemEvent>(Handle, 3, value);
            }
            remove 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<IImage>>(Handle, 3, value);
            }
        }
        
        /// <summary>
        /// Slot 4, the same argument shape as InsertingItem but wired to its own native subscribe
        /// function through InsertedItemEvent.
        /// </summary>
        public override event EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<IImage>> InsertedItem 
        {
            add 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<IImage>, InteropSupport.InsertedItemEvent>(Handle, 4, value);
            }
            remove 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<IImage>>(Handle, 4, value);
            }
        }
        
        /// <summary>
        /// Slot 5; the native callback supplies two ints, which MovingItemEvent passes in order to
        /// CollectionMoveEventArgs.
        /// </summary>
        public override event EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem 
        {
            add 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5, value);
            }
            remove 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(Handle, 5, value);
            }
        }
        
        /// <summary>
        /// Slot 6, the same two-int shape as MovingItem, handled by MovedItemEvent.
        /// </summary>
        public override event EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem 
        {
            add 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6, value);
            }
            remove 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(Handle, 6, value);
            }
        }
        
        /// <summary>
        /// Slot 7; args carry an int index and the IImage from the native callback.
        /// </summary>
        public override event EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<IImage>> RemovingItem 
        {
            add 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<IImage>, InteropSupport.RemovingItemEvent>(Handle, 7, value);
            }
            remove 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<IImage>>(Handle, 7, value);
            }
        }
        
        /// <summary>
        /// Slot 8, the same shape as RemovingItem, handled by RemovedItemEvent.
        /// </summary>
        public override event EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<IImage>> RemovedItem 
        {
            add 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<IImage>, InteropSupport.RemovedItemEvent>(Handle, 8, value);
            }
            remove 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<IImage>>(Handle, 8, value);
            }
        }
        
        /// <summary>
        /// Slot 9; args carry an index and two IImage objects, passed to CollectionReplaceEventArgs
        /// in the order the native callback gives them.
        /// </summary>
        public override event EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<IImage>> ReplacingItem 
        {
            add 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<IImage>, InteropSupport.ReplacingItemEvent>(Handle, 9, value);
            }
            remove 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<IImage>>(Handle, 9, value);
            }
        }
        
        /// <summary>
        /// Slot 10, the last event slot, with the same three-argument shape as ReplacingItem.
        /// </summary>
        public override event EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<IImage>> ReplacedItem 
        {
            add 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<IImage>, InteropSupport.ReplacedItemEvent>(Handle, 10, value);
            }
            remove 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<IImage>>(Handle, 10, value);
            }
        }
        
        /// <summary>
        /// Reads the count from the native side on every access, so it reflects changes made
        /// through any wrapper or native code; nothing is cached.
        /// </summary>
        public override int Count
        {
            get 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData __Return;
                int __OutResult_;
                // The pattern shared by the getters: pass this wrapper's native pointer, receive
                // the value through an out argument, and check the status before returning it.
                __Return = InteropSupport.MivaNix_IImageCollection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __OutResult_);
                __Return.ThrowIfError();
                return __OutResult_;
            }
        }
        
        /// <summary>
        /// Read from the native object each time; the wrapper itself never blocks edits, so any
        /// read-only rule comes from the native side.
        /// </summary>
        public override bool IsReadOnly
        {
            get 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData __Return;
                bool __OutResult_;
                __Return = InteropSupport.MivaNix_IImageCollection_Get_IsReadOnly(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __OutResult_);
                __Return.ThrowIfError();
                return __OutResult_;
            }
        }
        
        /// <summary>
        /// Returned as a 64-bit value, matching the long taken by Reserve and the capacity
        /// constructor, even though Count is a 32-bit int.
        /// </summary>
        public override long Capacity
        {
            get 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData __Return;
                long __OutResult_;
                __Return = InteropSupport.MivaNix_IImageCollection_Get_Capacity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __OutResult_);
                __Return.ThrowIfError();
                return __OutResult_;
            }
        }
        
        /// <summary>
        /// Read from the native side as an int rather than a bool; it is the state changed by
        /// SuspendChangedEvent and ResumeAndRaiseChangedEvent.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get 
            {
                if ((_interopHandle == null))
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData __Return;
                int __OutResult_;
                __Return = InteropSupport.MivaNix_IImageCollection_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __OutResult_);
                __Return.ThrowIfError();
                return __OutResult_;
            }
        }
        
        /// <summary>
        /// Fetches one element by index through a native call; the index is passed unchecked, so an
        /// out-of-range value is reported only through the native status.
        /// </summary>
        public override IImage GetItem(int index)
        {
            if ((_interopHandle == null))
            {
                throw new ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData __Return;
            Cognex.Rbbt.Interop.InstanceData __Thrown;
            __Return = InteropSupport.MivaNix_IImageCollection_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out __Thrown);
            __Return.ThrowIfError();
            // The element comes back as instance data and is converted to a managed IImage by
            // Conversion.GetObject, so callers get a managed object for the native item.
            return Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(__Thrown);
        }
        
        /// <summary>
        /// Appends through a single native call; the status is checked inline with ThrowIfError
        /// because there is no out value to read.
        /// </summary>
        public override void Add(IImage value)
        {
            if ((_interopHandle == null))
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_IImageCollection_Add_0_const_std_shared_ptr_MivaNix_IImage__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
        }
        
        /// <summary>
        /// Clears the native list; Clearing and Cleared, slots 1 and 2, are the events tied to this
        /// operation.
        /// </summary>
        public override void Clear()
        {
            if ((_interopHandle == null))
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_IImageCollection_Clear_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        
        /// <summary>
        /// Membership is decided by the native side from the item's handle, not by managed Equals
        /// on IImage.
        /// </summary>
        public override bool Contains(IImage item)
        {
            if ((_interopHandle == null))
            {
                throw new ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData __Return;
            bool __OutResult_;
            __Return = InteropSupport.MivaNix_IImageCollection_Contains_0_const_std_shared_ptr_MivaNix_IImage__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out __OutResult_);
            __Return.ThrowIfError();
            return __OutResult_;
        }
        
        /// <summary>
        /// Copies by calling GetItem once per element, so an array of n items costs n native calls
        /// plus the Count reads.
        /// </summary>
        public override void CopyTo(IImage[] array, int arrayIndex)
        {
            if ((array == null))
            {
                throw new System.ArgumentNullException("array");
            }
            // arrayIndex equal to array.Length passes this check, which is valid only when the
            // collection is empty; for example a length-4 array with arrayIndex 4 and Count 0
            // copies nothing.
            if (((arrayIndex < 0) 
                        || (arrayIndex > array.Length)))
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            // Rejects a destination without room for all items: with array.Length 5, arrayIndex 3
            // and Count 3, the space is 5 - 3 = 2, which is less than 3, so it throws before
            // anything is written.
            if (((array.Length - arrayIndex) 
                        < Count))
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            // Count is read again here and used as the loop bound; each element i lands at
            // array[arrayIndex + i].
            int size = Count;
            for (int index = default(int); (index < size); index = (index + 1))
            {
                array[(arrayIndex + index)] = GetItem(index);
            }
        }
        
        /// <summary>
        /// An iterator, so nothing runs until the first MoveNext; then Count is read once and each
        /// step fetches one item by index through GetItem.
        /// </summary>
        public override IEnumerator<IImage> GetEnumerator()
        {
            // The bound is taken once at the start, so items appended during enumeration are not
            // yielded; a disposed wrapper throws here through the Count guard on the first
            // MoveNext.
            int size = Count;
            for (int index = default(int); (index < size); index = (index + 1))
            {
                yield return GetItem(index);
            }
        }
        
        /// <summary>
        /// The position is computed by the native side from the item's handle; the int it returns
        /// is passed through unchanged, including any not-found value it uses.
        /// </summary>
        public override int IndexOf(IImage item)
        {
            if ((_interopHandle == null))
            {
                throw new ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData __Return;
            int __OutResult_;
            __Return = InteropSupport.MivaNix_IImageCollection_IndexOf_0_const_std_shared_ptr_MivaNix_IImage__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out __OutResult_);
            __Return.ThrowIfError();
            return __OutResult_;
        }
        
        /// <summary>
        /// Inserts at index through one native call; index and value are forwarded unchecked, and
        /// InsertingItem and InsertedItem are the events with matching argument shapes.
        /// </summary>
        public override void Insert(int index, IImage value)
        {
            if ((_interopHandle == null))
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_IImageCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_IImage__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
        }
        
        /// <summary>
        /// The indexer's setter ends here; the native side replaces the element at index, and the
        /// replace events carry the index and two images.
        /// </summary>
        public override void setItem(int index, IImage value)
        {
            if ((_interopHandle == null))
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_IImageCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_IImage__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
        }
        
        /// <summary>
        /// Moves an element between two positions in one native call; the two indexes are the same
        /// two ints that reach the move events.
        /// </summary>
        public override void Move(int fromIndex, int toIndex)
        {
            if ((_interopHandle == null))
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_IImageCollection_Move_0_int32_t_1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), fromIndex, toIndex).ThrowIfError();
        }
        
        /// <summary>
        /// Returns the bool reported by the native side, which the marshalling reads as one byte.
        /// </summary>
        public override bool Remove(IImage value)
        {
            if ((_interopHandle == null))
            {
                throw new ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData __Return;
            bool __OutResult_;
            __Return = InteropSupport.MivaNix_IImageCollection_Remove_0_const_std_shared_ptr_MivaNix_IImage__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value), out __OutResult_);
            __Return.ThrowIfError();
            return __OutResult_;
        }
        
        /// <summary>
        /// Removes by position in one native call and returns nothing, unlike Remove, which reports
        /// a result.
        /// </summary>
        public override void RemoveAt(int index)
        {
            if ((_interopHandle == null))
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_IImageCollection_RemoveAt_0_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index).ThrowIfError();
        }
        
        /// <summary>
        /// Forwards the 64-bit value to the native reserve function; the parameter is named index
        /// but is passed as the amount, in the same units as Capacity.
        /// </summary>
        public override void Reserve(long index)
        {
            if ((_interopHandle == null))
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_IImageCollection_Reserve_0_int64_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index).ThrowIfError();
        }
        
        /// <summary>
        /// One native call that changes the suspended state reported by ChangedEventSuspended and,
        /// going by its entry point, raises Changed; nothing is tracked on the managed side.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if ((_interopHandle == null))
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_IImageCollection_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        
        /// <summary>
        /// Changes the native suspended state; the wrapper keeps no count of calls, so matching
        /// each call with ResumeAndRaiseChangedEvent is up to the caller.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if ((_interopHandle == null))
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_IImageCollection_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        
        /// <summary>
        /// Type metadata comes from the native object and is converted to a managed TypeMeta
        /// through Conversion.GetObject.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if ((_interopHandle == null))
            {
                throw new ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData __Return;
            Cognex.Rbbt.Interop.InstanceData __Thrown;
            __Return = InteropSupport.MivaNix_IImageCollection_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __Thrown);
            __Return.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<TypeMeta>(__Thrown);
        }
        
        /// <summary>
        /// The text is produced natively and comes back as a raw pointer that Conversion.GetString
        /// turns into a managed string.
        /// </summary>
        public override string ToString()
        {
            if ((_interopHandle == null))
            {
                throw new ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData __Return;
            System.IntPtr __OutResult_;
            __Return = InteropSupport.MivaNix_IImageCollection_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __OutResult_);
            __Return.ThrowIfError();
            {
                // The extra braces only scope the return; the string conversion happens after the
                // status check, so a failed call never reads the pointer.
                return Cognex.Rbbt.Interop.Conversion.GetString(__OutResult_);
            }
        }
        
        /// <summary>
        /// Based only on the native address, so two wrappers around the same native object hash
        /// alike; it checks Handle rather than the field, which is the same value.
        /// </summary>
        public override int GetHashCode()
        {
            if ((Handle == null))
            {
                throw new ObjectDisposedException("Handle");
            }
            // Hashing the address keeps hash codes stable for the life of the native object, since
            // no managed state takes part.
            return Handle.Address.GetHashCode();
        }
        
        /// <summary>
        /// Equality is decided by comparing native addresses. Only an IImageCollection at this
        /// collection's native address compares equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The type pattern also rejects null, so x.Equals(null) is false without touching the
            // other object's handle.
            if (!(obj is IImageCollection other))
            {
                return false;
            }
            // Comparing hash codes first is a quick reject; the address comparison after it
            // settles the cases where two different addresses share a hash.
            return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
        }
        
        /// <summary>
        /// Handles null on the left by hand, because calling Equals on a null reference would
        /// throw: two nulls are equal and null against a non-null wrapper is not.
        /// </summary>
        public static bool operator ==(IImageCollection left, IImageCollection right)
        {
            // The cast to object makes this a reference test against null instead of a call back
            // into this operator, which would recurse without end.
            if (((object)left == null))
            {
                return ((object)right == null);
            }
            // A null right side reaches Equals, where the type pattern fails and the result is
            // false.
            return left.Equals(right);
        }
        
        /// <summary>
        /// Defined as the negation of == so both operators follow the same null and address rules.
        /// </summary>
        public static bool operator !=(IImageCollection left, IImageCollection right)
        {
            return !(left == right);
        }
        
        /// <summary>
        /// Index access just forwards to GetItem and setItem, so the indexer follows their checks
        /// and native behaviour.
        /// </summary>
        public override IImage this[int index]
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
        /// Adds items one at a time through Add, so each item is a separate native call and raises
        /// its own events.
        /// </summary>
        public void AddRange(IEnumerable<IImage> items)
        {
            // A null sequence is rejected before any item is added, so that failure leaves the
            // collection unchanged.
            if ((items == null))
            {
                throw new System.ArgumentNullException("items");
            }
            // If Add throws partway through, items added before the failure stay in the
            // collection; the sequence is enumerated lazily, only once, as the loop goes.
            foreach (IImage item in items)
            {
                Add(item);
            }
        }
        
        /// <summary>
        /// The view the debugger shows for this collection, built from the collection itself
        /// through its IEnumerable&lt;IImage&gt; interface.
        /// </summary>
        internal class DebugView
        {
            private IEnumerable<IImage> _target;
            public DebugView(IEnumerable<IImage> target)
            {
                _target = target;
            }
            
            /// <summary>
            /// RootHidden makes the debugger show the array's elements directly under the
            /// collection instead of under an Items node.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public IImage[] Items
            {
                get
                {
                    // ToArray enumerates through GetEnumerator, so opening the view in a debugger
                    // makes one native call per element; a null target shows as an empty array.
                    if ((_target != null))
                    {
                        return _target.ToArray();
                    }
                    return new IImage[0];
                }
            }
        }
        
        /// <summary>
        /// Holds every native entry point of the collection, the callback delegate types and the
        /// event handler classes; as a nested class with no access modifier it is private to
        /// IImageCollection.
        /// </summary>
        class InteropSupport
        {
            /// <summary>
            /// Each import returns an InstanceData status; results that are not statuses come back
            /// through out arguments so the return value stays free for error reporting.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_Construct_0_int64_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_Construct_0_int64_t(long minimumCapacity, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            /// <summary>
            /// Instance functions take the native object pointer first; this is the value the
            /// wrapper produces with Conversion.ToHandle(this).
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_Get_Count")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_Get_Count(System.IntPtr instance, out int _OutResult_);
            
            /// <summary>
            /// MarshalAs I1 reads the bool as a single byte; without it the default marshalling
            /// treats a bool as four bytes, which would read the wrong width.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_Get_IsReadOnly")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_Get_IsReadOnly(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_Get_Capacity")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_Get_Capacity(System.IntPtr instance, out long _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_Get_ChangedEventSuspended")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_Item_0_int32_tconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_Item_0_int32_tconst_(System.IntPtr instance, int index, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_Add_0_const_std_shared_ptr_MivaNix_IImage__ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_Add_0_const_std_shared_ptr_MivaNix_IImage__ref_(System.IntPtr instance, System.IntPtr value);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_Clear_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_Clear_(System.IntPtr instance);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_Contains_0_const_std_shared_ptr_MivaNix_IImage__ref_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_Contains_0_const_std_shared_ptr_MivaNix_IImage__ref_const_(System.IntPtr instance, System.IntPtr item, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_IndexOf_0_const_std_shared_ptr_MivaNix_IImage__ref_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_IndexOf_0_const_std_shared_ptr_MivaNix_IImage__ref_const_(System.IntPtr instance, System.IntPtr item, out int _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_IImage__ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_IImage__ref_(System.IntPtr instance, int index, System.IntPtr value);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_IImage__ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_IImage__ref_(System.IntPtr instance, int index, System.IntPtr value);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_Move_0_int32_t_1_int32_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_Move_0_int32_t_1_int32_t(System.IntPtr instance, int fromIndex, int toIndex);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_Remove_0_const_std_shared_ptr_MivaNix_IImage__ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_Remove_0_const_std_shared_ptr_MivaNix_IImage__ref_(System.IntPtr instance, System.IntPtr value, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_RemoveAt_0_int32_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_RemoveAt_0_int32_t(System.IntPtr instance, int index);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_Reserve_0_int64_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_Reserve_0_int64_t(System.IntPtr instance, long index);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_ResumeAndRaiseChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_SuspendChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_SuspendChangedEvent_(System.IntPtr instance);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_Member_Get_SfItem")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_Member_Get_SfItem(out long _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_Member_Get_SfCount")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_Member_Get_SfCount(out long _OutResult_);
            
            /// <summary>
            /// Registers a native subscriber: the subscriber id, the managed callback and a release
            /// function pointer are all passed in, and the matching Unsubscribe import identifies
            /// the subscriber by id alone.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_ChangedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, IImageCollectionChangedEventCallback callback, System.IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_ChangedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_ClearingEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_ClearingEvent_Subscribe(System.IntPtr instance, long subscriberId, IImageCollectionClearingEventCallback callback, System.IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_ClearingEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_ClearingEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_ClearedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_ClearedEvent_Subscribe(System.IntPtr instance, long subscriberId, IImageCollectionClearedEventCallback callback, System.IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_ClearedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_ClearedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_InsertingItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_InsertingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, IImageCollectionInsertingItemEventCallback callback, System.IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_InsertingItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_InsertingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_InsertedItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_InsertedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, IImageCollectionInsertedItemEventCallback callback, System.IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_InsertedItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_InsertedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_MovingItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_MovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, IImageCollectionMovingItemEventCallback callback, System.IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_MovingItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_MovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_MovedItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_MovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, IImageCollectionMovedItemEventCallback callback, System.IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_MovedItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_MovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_RemovingItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_RemovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, IImageCollectionRemovingItemEventCallback callback, System.IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_RemovingItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_RemovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_RemovedItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_RemovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, IImageCollectionRemovedItemEventCallback callback, System.IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_RemovedItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_RemovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_ReplacingItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_ReplacingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, IImageCollectionReplacingItemEventCallback callback, System.IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_ReplacingItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_ReplacingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_ReplacedItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_ReplacedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, IImageCollectionReplacedItemEventCallback callback, System.IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_IImageCollection_ReplacedItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_IImageCollection_ReplacedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            
            /// <summary>
            /// The handler classes and imports are used without any instance of this class, so this
            /// empty constructor does no setup.
            /// </summary>
            public InteropSupport()
            {
            }
            
            /// <summary>
            /// The callback shapes below are what the native side calls when an event fires; each
            /// begins with the sender as instance data, and the parameter types must match the
            /// native ones exactly for the call to marshal correctly.
            /// </summary>
            public delegate void IImageCollectionChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out()] Cognex.Rbbt.Interop.InstanceData arg0);
            
            public delegate void IImageCollectionClearingEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
            
            public delegate void IImageCollectionClearedEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
            
            /// <summary>
            /// Insert and remove callbacks carry an int index followed by the affected item as
            /// instance data.
            /// </summary>
            public delegate void IImageCollectionInsertingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out()] int arg0, [System.Runtime.InteropServices.Out()] Cognex.Rbbt.Interop.InstanceData arg1);
            
            public delegate void IImageCollectionInsertedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out()] int arg0, [System.Runtime.InteropServices.Out()] Cognex.Rbbt.Interop.InstanceData arg1);
            
            /// <summary>
            /// Move callbacks carry only two ints, which the handlers pass on in the same order.
            /// </summary>
            public delegate void IImageCollectionMovingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out()] int arg0, [System.Runtime.InteropServices.Out()] int arg1);
            
            public delegate void IImageCollectionMovedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out()] int arg0, [System.Runtime.InteropServices.Out()] int arg1);
            
            public delegate void IImageCollectionRemovingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out()] int arg0, [System.Runtime.InteropServices.Out()] Cognex.Rbbt.Interop.InstanceData arg1);
            
            public delegate void IImageCollectionRemovedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out()] int arg0, [System.Runtime.InteropServices.Out()] Cognex.Rbbt.Interop.InstanceData arg1);
            
            /// <summary>
            /// Replace callbacks carry an index and two items, and the handlers keep that order
            /// when building the event args.
            /// </summary>
            public delegate void IImageCollectionReplacingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out()] int arg0, [System.Runtime.InteropServices.Out()] Cognex.Rbbt.Interop.InstanceData arg1, [System.Runtime.InteropServices.Out()] Cognex.Rbbt.Interop.InstanceData arg2);
            
            public delegate void IImageCollectionReplacedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out()] int arg0, [System.Runtime.InteropServices.Out()] Cognex.Rbbt.Interop.InstanceData arg1, [System.Runtime.InteropServices.Out()] Cognex.Rbbt.Interop.InstanceData arg2);
            
            /// <summary>
            /// Each handler class joins one native event to the managed event system: the base
            /// class calls Subscribe and Unsubscribe, and the stored callback converts native
            /// arguments and calls Raise.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Kept in a field so the delegate stays reachable as long as this handler exists;
                /// a delegate passed to native code that the garbage collector has reclaimed could
                /// not be called back.
                /// </summary>
                private InteropSupport.IImageCollectionChangedEventCallback callback;
                public ChangedEvent()
                {
                    // Built once per handler in the constructor, so every Subscribe passes the
                    // same delegate instance to the native side.
                    callback = ((Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) => 
                    {
                        // The sender is converted to a managed object and the native args to a
                        // ChangedEventArgs before Raise passes them to the subscribed handlers.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                    });
                }

                /// <summary>
                /// Forwards the subscriber id and release function pointer from the base class
                /// unchanged, adding only this handler's callback.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    __Return.ThrowIfError();
                }
                
                /// <summary>
                /// The native side is given only the subscriber id, so removal depends on that id
                /// matching the one passed to Subscribe.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                    __Return.ThrowIfError();
                }
            }
            
            /// <summary>
            /// Same structure as ChangedEvent, except that the callback receives only the sender.
            /// </summary>
            public class ClearingEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                private InteropSupport.IImageCollectionClearingEventCallback callback;
                public ClearingEvent()
                {
                    callback = ((Cognex.Rbbt.Interop.InstanceData sender) => 
                    {
                        // The native callback has no payload here, so the shared EventArgs.Empty
                        // is raised instead of a new object per call.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    });
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_ClearingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    __Return.ThrowIfError();
                }
                
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId);
                    __Return.ThrowIfError();
                }
            }
            
            public class ClearedEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                private InteropSupport.IImageCollectionClearedEventCallback callback;
                public ClearedEvent()
                {
                    callback = ((Cognex.Rbbt.Interop.InstanceData sender) => 
                    {
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    });
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_ClearedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    __Return.ThrowIfError();
                }
                
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId);
                    __Return.ThrowIfError();
                }
            }
            
            /// <summary>
            /// Same structure as ChangedEvent, with a callback that receives an index and an item.
            /// </summary>
            public class InsertingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<IImage>>
            {
                private InteropSupport.IImageCollectionInsertingItemEventCallback callback;
                public InsertingItemEvent()
                {
                    callback = ((Cognex.Rbbt.Interop.InstanceData sender, int arg0, Cognex.Rbbt.Interop.InstanceData arg1) => 
                    {
                        // The item is converted to a managed IImage before the args are built, so
                        // handlers see managed objects rather than native instance data.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<IImage>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(arg1)));
                    });
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    __Return.ThrowIfError();
                }
                
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    __Return.ThrowIfError();
                }
            }
            
            public class InsertedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<IImage>>
            {
                private InteropSupport.IImageCollectionInsertedItemEventCallback callback;
                public InsertedItemEvent()
                {
                    callback = ((Cognex.Rbbt.Interop.InstanceData sender, int arg0, Cognex.Rbbt.Interop.InstanceData arg1) => 
                    {
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<IImage>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(arg1)));
                    });
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    __Return.ThrowIfError();
                }
                
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    __Return.ThrowIfError();
                }
            }
            
            /// <summary>
            /// Same structure, for a callback whose payload is two ints.
            /// </summary>
            public class MovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
            {
                private InteropSupport.IImageCollectionMovingItemEventCallback callback;
                public MovingItemEvent()
                {
                    callback = ((Cognex.Rbbt.Interop.InstanceData sender, int arg0, int arg1) => 
                    {
                        // No conversion is needed for the two ints; only the sender goes through
                        // Conversion.GetObject.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
                    });
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    __Return.ThrowIfError();
                }
                
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    __Return.ThrowIfError();
                }
            }
            
            public class MovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
            {
                private InteropSupport.IImageCollectionMovedItemEventCallback callback;
                public MovedItemEvent()
                {
                    callback = ((Cognex.Rbbt.Interop.InstanceData sender, int arg0, int arg1) => 
                    {
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
                    });
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    __Return.ThrowIfError();
                }
                
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    __Return.ThrowIfError();
                }
            }
            
            public class RemovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<IImage>>
            {
                private InteropSupport.IImageCollectionRemovingItemEventCallback callback;
                public RemovingItemEvent()
                {
                    callback = ((Cognex.Rbbt.Interop.InstanceData sender, int arg0, Cognex.Rbbt.Interop.InstanceData arg1) => 
                    {
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<IImage>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(arg1)));
                    });
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    __Return.ThrowIfError();
                }
                
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    __Return.ThrowIfError();
                }
            }
            
            public class RemovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<IImage>>
            {
                private InteropSupport.IImageCollectionRemovedItemEventCallback callback;
                public RemovedItemEvent()
                {
                    callback = ((Cognex.Rbbt.Interop.InstanceData sender, int arg0, Cognex.Rbbt.Interop.InstanceData arg1) => 
                    {
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<IImage>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(arg1)));
                    });
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    __Return.ThrowIfError();
                }
                
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    __Return.ThrowIfError();
                }
            }
            
            /// <summary>
            /// Same structure, for a callback that passes an index and two items.
            /// </summary>
            public class ReplacingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<IImage>>
            {
                private InteropSupport.IImageCollectionReplacingItemEventCallback callback;
                public ReplacingItemEvent()
                {
                    callback = ((Cognex.Rbbt.Interop.InstanceData sender, int arg0, Cognex.Rbbt.Interop.InstanceData arg1, Cognex.Rbbt.Interop.InstanceData arg2) => 
                    {
                        // Both items are converted separately, and the args constructor receives
                        // them in the native order, index first.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<IImage>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(arg1), Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(arg2)));
                    });
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    __Return.ThrowIfError();
                }
                
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    __Return.ThrowIfError();
                }
            }
            
            /// <summary>
            /// The last handler, built like ReplacingItemEvent but registered through the
            /// ReplacedItem native subscribe and unsubscribe functions.
            /// </summary>
            public class ReplacedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<IImage>>
            {
                private InteropSupport.IImageCollectionReplacedItemEventCallback callback;
                public ReplacedItemEvent()
                {
                    callback = ((Cognex.Rbbt.Interop.InstanceData sender, int arg0, Cognex.Rbbt.Interop.InstanceData arg1, Cognex.Rbbt.Interop.InstanceData arg2) => 
                    {
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<IImage>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(arg1), Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(arg2)));
                    });
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    __Return.ThrowIfError();
                }
                
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    Cognex.Rbbt.Interop.InstanceData __Return;
                    __Return = InteropSupport.MivaNix_IImageCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    __Return.ThrowIfError();
                }
            }
        }
    }
}
