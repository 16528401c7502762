/*
 * Presents a list of ClassItem objects that lives in native code as a managed collection, and
 * forwards every operation through P/Invoke to the native library. A constructor either creates a
 * native instance or adopts an existing InteropHandle, and that handle is the shared state every
 * other member reads. Most members check that the handle is set, pass the native pointer from
 * ToHandle() and run the returned status through ThrowIfError before using any out value.
 * Enumeration, CopyTo and the indexer are built in managed code on top of Count, GetItem and
 * setItem. Events go through EventManager and the nested handler classes, which register native
 * callbacks and raise the managed events.
 */
namespace MivaNix.ELCore
{
    using EventArgs = System.EventArgs;
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
    using MivaNix.Implementation;
    using MivaNix.ELCore.Implementation;
    using MivaNix.Meta;
    
    /// <summary>
    /// Sealed wrapper whose identity is the native object behind its handle: equality and hashing
    /// compare native addresses, not managed references, so two wrapper instances around one native
    /// collection compare equal.
    /// </summary>
    public sealed class ClassItemCollection : Implementation.CollectionOfClassItemPtr, IObject
    {
        /// <summary>
        /// Set only by a constructor and never reassigned here; a null value makes most members
        /// throw ObjectDisposedException instead of making a native call with no instance.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle; 
        /// <summary>
        /// Exposes the stored handle to the base class and to EventManager, which receives it in
        /// every event add and remove accessor.
        /// </summary>
        public override IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }   
        }

        
        /// <summary>
        /// Creates a new, empty native collection; the native call returns a status and writes the
        /// new instance into the out value, and the wrapper keeps only the instance.
        /// </summary>
        public ClassItemCollection()  
        {
            {
                InstanceData __result;
                InstanceData baseC1o1__result;
                // Two InstanceData values are involved: the return value is the call's status and
                // the out parameter is the created instance, so ThrowIfError must run before the
                // out value is wrapped in a handle.
                __result = InteropSupport.MivaNix_ELCore_ClassItemCollection_Construct_(out baseC1o1__result);
                __result.ThrowIfError();
                _interopHandle = new InteropHandle(baseC1o1__result);
            }
            
        }

        
        /// <summary>
        /// Same as the default constructor but passes minimumCapacity to the native side as a
        /// 64-bit value, matching the long type that Capacity and Reserve also use.
        /// </summary>
        public ClassItemCollection( long minimumCapacity)   
        {
            {
                InstanceData __result;
                InstanceData baseC1o1__result;
                // The capacity is forwarded unchanged; what the native side does with zero or a
                // negative value is decided there, and any failure it reports surfaces through
                // ThrowIfError.
                __result = InteropSupport.MivaNix_ELCore_ClassItemCollection_Construct_0_int64_t(minimumCapacity, out baseC1o1__result);
                __result.ThrowIfError();
                _interopHandle = new InteropHandle(baseC1o1__result);
            }
        }


        /// <summary>
        /// Internal constructor to wrap interop object
        /// </summary>
        internal ClassItemCollection(InteropHandle handle)
        {
            // Adopts a handle that already refers to a native collection instead of creating one;
            // no native call is made, and a null handle leaves the object in the state where most
            // members throw ObjectDisposedException.
            _interopHandle = handle;
        }
        
        
        /// <summary>
        /// Raised after the collection is modified.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            // Each event accessor follows one pattern: check the handle, then hand this.Handle, a
            // fixed event number and the delegate to EventManager, naming the nested handler class
            // that knows the native subscribe and unsubscribe entry points.
            add
            {
                // Subscribing before a handle exists would give EventManager nothing to attach to,
                // so the accessor fails early with ObjectDisposedException.
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Event number 0 is passed here and in the matching remove accessor; add and
                // remove use the same handle and number, which is what pairs a subscription with
                // its later removal.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0/*Changed*/, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Unsubscribe needs no handler type argument, only the event argument type, the
                // handle, the same number 0 and the delegate given to add.
                EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0/*Changed*/, value);
            }
        }  
        
        /// <summary>
        /// Raised before the collection is cleared.
        /// </summary>
        public override event EventHandler<EventArgs> Clearing
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Clearing carries plain EventArgs because its native callback supplies only the
                // sender; ClearingEvent raises it with EventArgs.Empty.
                EventManager.Subscribe<EventArgs, InteropSupport.ClearingEvent>(this.Handle, 1/*Clearing*/, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<EventArgs>(this.Handle, 1/*Clearing*/, value);
            }
        }  
        
        /// <summary>
        /// Raised once the collection has been cleared.
        /// </summary>
        public override event EventHandler<EventArgs> Cleared
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Cleared uses number 2 and, like Clearing, receives no data beyond the sender
                // from native code.
                EventManager.Subscribe<EventArgs, InteropSupport.ClearedEvent>(this.Handle, 2/*Cleared*/, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<EventArgs>(this.Handle, 2/*Cleared*/, value);
            }
        }  
        
        /// <summary>
        /// Raised before an item is inserted into the collection.
        /// </summary>
        public override event EventHandler<CollectionInsertEventArgs<ClassItem>> InsertingItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The handler class InsertingItemEvent turns the native index and item into a
                // CollectionInsertEventArgs<ClassItem> before raising the managed event.
                EventManager.Subscribe<CollectionInsertEventArgs<ClassItem>, InteropSupport.InsertingItemEvent>(this.Handle, 3/*InsertingItem*/, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionInsertEventArgs<ClassItem>>(this.Handle, 3/*InsertingItem*/, value);
            }
        }  
        
        /// <summary>
        /// Raised after an item has been inserted into the collection.
        /// </summary>
        public override event EventHandler<CollectionInsertEventArgs<ClassItem>> InsertedItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // InsertedItem shares the argument type of InsertingItem but uses its own number 4
                // and its own handler class, so the two are subscribed separately on the native
                // side.
                EventManager.Subscribe<CollectionInsertEventArgs<ClassItem>, InteropSupport.InsertedItemEvent>(this.Handle, 4/*InsertedItem*/, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionInsertEventArgs<ClassItem>>(this.Handle, 4/*InsertedItem*/, value);
            }
        }  
        
        /// <summary>
        /// Raised before an item is moved in the collection.
        /// </summary>
        public override event EventHandler<CollectionMoveEventArgs> MovingItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Move events carry two Int32 values and no item, so CollectionMoveEventArgs is
                // built from plain integers with no object conversion.
                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(this.Handle, 5/*MovingItem*/, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionMoveEventArgs>(this.Handle, 5/*MovingItem*/, value);
            }
        }  
        
        /// <summary>
        /// Raised after an item has been moved in the collection.
        /// </summary>
        public override event EventHandler<CollectionMoveEventArgs> MovedItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Number 6 is distinct from MovingItem's 5; each of the eleven events in this
                // class has its own number from 0 to 10.
                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(this.Handle, 6/*MovedItem*/, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionMoveEventArgs>(this.Handle, 6/*MovedItem*/, value);
            }
        }  
        
        /// <summary>
        /// Raised before an item is removed from the collection.
        /// </summary>
        public override event EventHandler<CollectionRemoveEventArgs<ClassItem>> RemovingItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Remove events receive the index and the native item, which RemovingItemEvent
                // converts with GetObject<ClassItem>().
                EventManager.Subscribe<CollectionRemoveEventArgs<ClassItem>, InteropSupport.RemovingItemEvent>(this.Handle, 7/*RemovingItem*/, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionRemoveEventArgs<ClassItem>>(this.Handle, 7/*RemovingItem*/, value);
            }
        }  
        
        /// <summary>
        /// Raised after an item has been removed from the collection.
        /// </summary>
        public override event EventHandler<CollectionRemoveEventArgs<ClassItem>> RemovedItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // RemovedItem pairs with RemovingItem using number 8 and its own handler class.
                EventManager.Subscribe<CollectionRemoveEventArgs<ClassItem>, InteropSupport.RemovedItemEvent>(this.Handle, 8/*RemovedItem*/, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionRemoveEventArgs<ClassItem>>(this.Handle, 8/*RemovedItem*/, value);
            }
        }  
        
        /// <summary>
        /// Raised before an item is replaced in the collection.
        /// </summary>
        public override event EventHandler<CollectionReplaceEventArgs<ClassItem>> ReplacingItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Replace events carry an Int32 and two items, and their handler converts both
                // items before building CollectionReplaceEventArgs<ClassItem>.
                EventManager.Subscribe<CollectionReplaceEventArgs<ClassItem>, InteropSupport.ReplacingItemEvent>(this.Handle, 9/*ReplacingItem*/, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionReplaceEventArgs<ClassItem>>(this.Handle, 9/*ReplacingItem*/, value);
            }
        }  
        
        /// <summary>
        /// Raised after an item has been replaced in the collection.
        /// </summary>
        public override event EventHandler<CollectionReplaceEventArgs<ClassItem>> ReplacedItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Number 10 is the last event number used in this class; add and remove both pass
                // it for ReplacedItem.
                EventManager.Subscribe<CollectionReplaceEventArgs<ClassItem>, InteropSupport.ReplacedItemEvent>(this.Handle, 10/*ReplacedItem*/, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionReplaceEventArgs<ClassItem>>(this.Handle, 10/*ReplacedItem*/, value);
            }
        }
        
        /// <summary>
        /// Asked from native code on every read rather than cached, so a value read earlier can
        /// differ from the current one if the collection changed since.
        /// </summary>
        public override int Count
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                {
                    InstanceData __result;
                    Int32 baseC1o1__result;
                    // The property getters share this shape: the pointer from ToHandle() goes in,
                    // the value comes back through the out parameter, and the returned status goes
                    // through ThrowIfError before the value is returned.
                    __result = InteropSupport.MivaNix_ELCore_ClassItemCollection_Get_Count(this.ToHandle(), out baseC1o1__result);
                    __result.ThrowIfError();
                    return baseC1o1__result;
                    
                }
            }
        }

        /// <summary>
        /// The native boolean is marshalled as one byte, as set on the matching declaration in
        /// InteropSupport.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                {
                    InstanceData __result;
                    Boolean baseC1o1__result;
                    __result = InteropSupport.MivaNix_ELCore_ClassItemCollection_Get_IsReadOnly(this.ToHandle(), out baseC1o1__result);
                    __result.ThrowIfError();
                    return baseC1o1__result;
                    
                }
            }
        }

        /// <summary>
        /// Returned as a 64-bit value, while Count and indexes are 32-bit, so capacity and element
        /// positions use different integer widths.
        /// </summary>
        public override long Capacity
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                {
                    InstanceData __result;
                    Int64 baseC1o1__result;
                    __result = InteropSupport.MivaNix_ELCore_ClassItemCollection_Get_Capacity(this.ToHandle(), out baseC1o1__result);
                    __result.ThrowIfError();
                    return baseC1o1__result;
                    
                }
            }
        }

        /// <summary>
        /// Exposed as an int, not a bool, so callers receive the native integer as it is rather
        /// than a true or false flag.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                {
                    InstanceData __result;
                    Int32 baseC1o1__result;
                    __result = InteropSupport.MivaNix_ELCore_ClassItemCollection_Get_ChangedEventSuspended(this.ToHandle(), out baseC1o1__result);
                    __result.ThrowIfError();
                    return baseC1o1__result;
                    
                }
            }
        }




        /// <summary>
        /// Fetches one element by index from native code and turns the returned instance data into
        /// a managed ClassItem with GetObject; index checks are left to the native side and any
        /// failure surfaces through ThrowIfError.
        /// </summary>
        public override ClassItem GetItem( int index)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            {
                InstanceData __result;
                InstanceData baseC1o1__result;
                __result = InteropSupport.MivaNix_ELCore_ClassItemCollection_Item_0_int32_tconst_(this.ToHandle(), index, out baseC1o1__result);
                __result.ThrowIfError();
                // GetObject produces the managed ClassItem from the native instance data; the
                // indexer, CopyTo and the enumerator all get their items through this path.
                return baseC1o1__result.GetObject<ClassItem >();
                
            }
        }

        /// <summary>
        /// Passes the item's native pointer from value.ToHandle(), so the native collection stores
        /// a reference to the item's native object rather than a managed copy.
        /// </summary>
        public override void Add( ClassItem value)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ELCore_ClassItemCollection_Add_0_const_std_shared_ptr_MivaNix_ELCore_ClassItem__ref_(this.ToHandle(), value.ToHandle()).ThrowIfError();
        }

        /// <summary>
        /// A single native call; the Clearing and Cleared events, when subscribed, reach managed
        /// code through their native callbacks.
        /// </summary>
        public override void Clear()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ELCore_ClassItemCollection_Clear_(this.ToHandle()).ThrowIfError();
        }

        /// <summary>
        /// Membership is decided natively from the item's native pointer, so a match depends on the
        /// native object the ClassItem wraps, not on managed equality.
        /// </summary>
        public override bool Contains( ClassItem item)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            {
                InstanceData __result;
                Boolean baseC1o1__result;
                __result = InteropSupport.MivaNix_ELCore_ClassItemCollection_Contains_0_const_std_shared_ptr_MivaNix_ELCore_ClassItem__ref_const_(this.ToHandle(), item.ToHandle(), out baseC1o1__result);
                __result.ThrowIfError();
                return baseC1o1__result;
                
            }
        }

        /// <summary>
        /// The index is computed natively from the item's native pointer and returned unchanged as
        /// a 32-bit value.
        /// </summary>
        public override int IndexOf( ClassItem item)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            {
                InstanceData __result;
                Int32 baseC1o1__result;
                __result = InteropSupport.MivaNix_ELCore_ClassItemCollection_IndexOf_0_const_std_shared_ptr_MivaNix_ELCore_ClassItem__ref_const_(this.ToHandle(), item.ToHandle(), out baseC1o1__result);
                __result.ThrowIfError();
                return baseC1o1__result;
                
            }
        }

        /// <summary>
        /// Index and item pointer are forwarded as they are; whether an index equal to Count is
        /// accepted, as with managed lists, is decided natively.
        /// </summary>
        public override void Insert( int index,  ClassItem value)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ELCore_ClassItemCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ELCore_ClassItem__ref_(this.ToHandle(), index, value.ToHandle()).ThrowIfError();
        }

        /// <summary>
        /// Replaces the element at index by passing the new item's native pointer; the indexer's
        /// setter calls this method.
        /// </summary>
        public override void setItem( int index,  ClassItem value)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ELCore_ClassItemCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ELCore_ClassItem__ref_(this.ToHandle(), index, value.ToHandle()).ThrowIfError();
        }

        /// <summary>
        /// Both indexes go to native code in one call, so the move is a single native operation
        /// rather than a managed remove followed by an insert.
        /// </summary>
        public override void Move( int fromIndex,  int toIndex)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ELCore_ClassItemCollection_Move_0_int32_t_1_int32_t(this.ToHandle(), fromIndex, toIndex).ThrowIfError();
        }

        /// <summary>
        /// Returns the native result as a one-byte boolean, so callers can tell whether the item
        /// was found and removed.
        /// </summary>
        public override bool Remove( ClassItem value)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            {
                InstanceData __result;
                Boolean baseC1o1__result;
                __result = InteropSupport.MivaNix_ELCore_ClassItemCollection_Remove_0_const_std_shared_ptr_MivaNix_ELCore_ClassItem__ref_(this.ToHandle(), value.ToHandle(), out baseC1o1__result);
                __result.ThrowIfError();
                return baseC1o1__result;
                
            }
        }

        /// <summary>
        /// Removes by position in one native call; the index is not checked here.
        /// </summary>
        public override void RemoveAt( int index)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ELCore_ClassItemCollection_RemoveAt_0_int32_t(this.ToHandle(), index).ThrowIfError();
        }

        /// <summary>
        /// Forwards the 64-bit argument named index to the native reserve entry point, the same
        /// width used by the capacity constructor and the Capacity property.
        /// </summary>
        public override void Reserve( long index)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ELCore_ClassItemCollection_Reserve_0_int64_t(this.ToHandle(), index).ThrowIfError();
        }

        /// <summary>
        /// Looks an element up natively by a string identifier instead of by position; the string
        /// is marshalled as UTF-8 and the result is converted with GetObject like GetItem.
        /// </summary>
        public ClassItem GetClassItem( string identifier)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            {
                InstanceData __result;
                InstanceData baseC1o1__result;
                __result = InteropSupport.MivaNix_ELCore_ClassItemCollection_GetClassItem_0_const_std_string_ref_const_(this.ToHandle(), identifier, out baseC1o1__result);
                __result.ThrowIfError();
                return baseC1o1__result.GetObject<ClassItem >();
                
            }
        }

        /// <summary>
        /// A native call whose name pairs it with SuspendChangedEvent; the current state is
        /// readable through ChangedEventSuspended.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ELCore_ClassItemCollection_ResumeAndRaiseChangedEvent_(this.ToHandle()).ThrowIfError();
        }

        /// <summary>
        /// Forwarded to native code with no managed bookkeeping, so any suspension state is held on
        /// the native side and visible through ChangedEventSuspended.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ELCore_ClassItemCollection_SuspendChangedEvent_(this.ToHandle()).ThrowIfError();
        }

        /// <summary>
        /// Returns a TypeMeta object obtained natively from this instance and converted with
        /// GetObject&lt;TypeMeta&gt;().
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            {
                InstanceData __result;
                InstanceData baseC1o1__result;
                __result = InteropSupport.MivaNix_ELCore_ClassItemCollection_GetTypeMeta_const_(this.ToHandle(), out baseC1o1__result);
                __result.ThrowIfError();
                return baseC1o1__result.GetObject<TypeMeta >();
                
            }
        }




        /// <summary>
        /// Overrides object.ToString with a native call, so unlike the default ToString it throws
        /// ObjectDisposedException when the handle is not set.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            {
                InstanceData __result;
                IntPtr baseC1o1__result;
                __result = InteropSupport.MivaNix_ELCore_ClassItemCollection_ToString_(this.ToHandle(), out baseC1o1__result);
                __result.ThrowIfError();
                // The native call gives back a pointer to string data, and Conversion.GetString
                // turns it into the managed string returned here.
                return Conversion.GetString(baseC1o1__result);
            }
        }
        
        
        /// <summary>
        /// Returns hashcode of the collection based on pointer address
        /// </summary>
        public override int GetHashCode()
        {
            // Checks through the Handle property rather than the field; it returns the same field,
            // so the result is the same.
            if (this.Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Hashing the native address gives equal hash codes to any two wrappers around the
            // same native collection, matching what Equals compares.
            return this.Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Returns true if the passed object wraps the same underlying collection immplementation as this object.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The type pattern rejects null and any other type at once, so Equals(null) returns
            // false without touching either handle.
            if (!(obj is ClassItemCollection other))
            {
                return false;
            }
            // Compares native addresses, so only a ClassItemCollection at this collection's
            // native address counts as equal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Returns true if the a and b reference the same collection.
        /// </summary>
        public static bool operator ==(ClassItemCollection a, ClassItemCollection b)
        {
            // The casts to object make these null tests plain reference comparisons instead of
            // calls back into this operator. Both null gives true; exactly one null gives false;
            // otherwise Equals compares native addresses.
            if (((object)a == null) ||  ((object)b == null))
            {
                return Object.ReferenceEquals(a, b);
            }
            return a.Equals(b);
        }

        /// <summary>
        /// Returns true if the a and b are not the same collection.
        /// </summary>
        public static bool operator !=(ClassItemCollection a, ClassItemCollection b)
        {
            // Defined as the negation of ==, so the null cases and the address comparison stay
            // consistent between the two operators.
            return !(a == b);
        }



        /// <summary>
        /// Copies all items in the collection to the array specified, starting at the specified index in the array.
        /// </summary>
        public override void CopyTo(ClassItem[] array, int arrayIndex)
        {
            // Follows the usual ICollection<T>.CopyTo checks: null array, start index outside 0 to
            // array.Length, then too little room left.
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }
            // arrayIndex equal to array.Length is allowed, which passes only when the collection
            // is empty; for example, a length 3 array with arrayIndex 3 and Count 0 copies nothing
            // and does not throw.
            if (arrayIndex < 0 || arrayIndex > array.Length)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            // The room check: with array.Length 5 and arrayIndex 2, three slots remain, so Count 3
            // fills slots 2, 3 and 4, while Count 4 throws here.
            if (array.Length - arrayIndex < this.Count)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            // Count is read again here as a separate native call; the loop then fetches each
            // element with its own GetItem call.
            var count = this.Count;
            for (var i = 0; i < count; i++)
            {
                array[arrayIndex + i] = GetItem(i);
            }
        }

        /// <summary>
        /// Returns a forward moving enumerator
        /// </summary>
        public override IEnumerator<ClassItem> GetEnumerator()
        {
            // The body runs only on the first MoveNext, so a missing handle shows up there through
            // Count, not when GetEnumerator is called. Count is read once, so the loop bound stays
            // fixed for the rest of the enumeration and each step is one native GetItem call.
            var count = this.Count;
            for (var i = 0; i < count; i++)
            {
                yield return GetItem(i);
            }
        }

        /// <summary>
        /// Gets or sets an item at the given index
        /// </summary>
        /// <value>
        /// The new object
        /// </value>
        public override ClassItem this[int index]
        {
            // Reads go through GetItem, so the indexer behaves exactly like it, including
            // ObjectDisposedException and native index checks.
            get
            {
                return GetItem(index);
            }
            // Writes go through setItem, so assigning through the indexer is a single native
            // replace call.
            set
            {
                setItem(index, value);
            }
        }

        /// <summary>
        /// Add a collection of items to this collection.
        /// </summary>
        public void AddRange(IEnumerable<ClassItem> items)
        {
            // A null sequence is rejected before anything is added; an empty sequence adds nothing
            // and makes no native call.
            if (items == null)
            {
                throw new System.ArgumentNullException("items");
            }
            // Items are added one at a time through Add, each a separate native call; if one
            // throws, the items added before it stay in the collection.
            foreach (var item in items)
            {
                Add(item);
            }
        }

        #region Debugger fake class
        /// <summary>
        /// Helper for debugger display that holds any sequence of ClassItem and exposes it as an
        /// array.
        /// </summary>
        internal class DebugView
        {
            System.Collections.Generic.IEnumerable<ClassItem> _target;

            public DebugView(System.Collections.Generic.IEnumerable<ClassItem> t)
            {
                this._target = t;
            }

            /// <summary>
            /// RootHidden tells the debugger to show the array's elements directly in place of an
            /// Items node.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public ClassItem[] Items
            {
                get 
                {
                    // Enumerating the target here runs the collection's enumerator, so viewing it
                    // in the debugger makes one native call per element; a null target shows as an
                    // empty array.
                    if (_target != null)
                    {
                        return _target.ToArray();
                    }
                    return new ClassItem[0];
                }
            }
        }
        #endregion

        /// <summary>
        /// Holds every P/Invoke declaration, the callback delegate types and the per-event handler
        /// classes; it is private, so only this wrapper calls these entry points directly.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Every DllImport below loads from this one native library, and each EntryPoint string
            /// is identical to its method name.
            /// </summary>
            private const string DllName = "MivaNix.ELCore.ffi.dll";

            #region PInvokes
            /// <summary>
            /// Each native function returns its status as InstanceData and writes any result to a
            /// trailing out parameter named _OutResult_; functions without a result return only the
            /// status.
            /// </summary>
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_Construct_")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_Construct_(out InstanceData _OutResult_);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_Construct_0_int64_t")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_Construct_0_int64_t(
                Int64 minimumCapacity, out InstanceData _OutResult_);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_Get_Count")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_Get_Count(IntPtr instance, out Int32 _OutResult_);
            /// <summary>
            /// UnmanagedType.I1 marshals the boolean as a single byte instead of the default
            /// four-byte Windows BOOL.
            /// </summary>
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_Get_IsReadOnly")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_Get_IsReadOnly(IntPtr instance, [MarshalAs(UnmanagedType.I1)]out Boolean _OutResult_);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_Get_Capacity")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_Get_Capacity(IntPtr instance, out Int64 _OutResult_);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_Get_ChangedEventSuspended(IntPtr instance, out Int32 _OutResult_);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_Item_0_int32_tconst_")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_Item_0_int32_tconst_(
                IntPtr instance, Int32 index,  out InstanceData _OutResult_);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_Add_0_const_std_shared_ptr_MivaNix_ELCore_ClassItem__ref_")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_Add_0_const_std_shared_ptr_MivaNix_ELCore_ClassItem__ref_(
                IntPtr instance, IntPtr value);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_Clear_")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_Clear_(IntPtr instance);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_Contains_0_const_std_shared_ptr_MivaNix_ELCore_ClassItem__ref_const_")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_Contains_0_const_std_shared_ptr_MivaNix_ELCore_ClassItem__ref_const_(
                IntPtr instance, IntPtr item,  [MarshalAs(UnmanagedType.I1)]out Boolean _OutResult_);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_IndexOf_0_const_std_shared_ptr_MivaNix_ELCore_ClassItem__ref_const_")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_IndexOf_0_const_std_shared_ptr_MivaNix_ELCore_ClassItem__ref_const_(
                IntPtr instance, IntPtr item,  out Int32 _OutResult_);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ELCore_ClassItem__ref_")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ELCore_ClassItem__ref_(
                IntPtr instance, Int32 index,  IntPtr value);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ELCore_ClassItem__ref_")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ELCore_ClassItem__ref_(
                IntPtr instance, Int32 index,  IntPtr value);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_Move_0_int32_t_1_int32_t")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_Move_0_int32_t_1_int32_t(
                IntPtr instance, Int32 fromIndex,  Int32 toIndex);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_Remove_0_const_std_shared_ptr_MivaNix_ELCore_ClassItem__ref_")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_Remove_0_const_std_shared_ptr_MivaNix_ELCore_ClassItem__ref_(
                IntPtr instance, IntPtr value,  [MarshalAs(UnmanagedType.I1)]out Boolean _OutResult_);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_RemoveAt_0_int32_t")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_RemoveAt_0_int32_t(
                IntPtr instance, Int32 index);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_Reserve_0_int64_t")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_Reserve_0_int64_t(
                IntPtr instance, Int64 index);
            /// <summary>
            /// LPUTF8Str sends the managed string to native code as null-terminated UTF-8 text.
            /// </summary>
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_GetClassItem_0_const_std_string_ref_const_")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_GetClassItem_0_const_std_string_ref_const_(
                IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] String identifier,  out InstanceData _OutResult_);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_ResumeAndRaiseChangedEvent_(IntPtr instance);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_SuspendChangedEvent_(IntPtr instance);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_GetTypeMeta_const_(
                IntPtr instance, out InstanceData _OutResult_);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_ToString_")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_ToString_(IntPtr instance, out IntPtr _OutResult_);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_Member_Get_SfItem")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_Member_Get_SfItem(out Int64 _OutResult_);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_Member_Get_SfCount")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_Member_Get_SfCount(out Int64 _OutResult_);
            /// <summary>
            /// Subscribe entry points receive the instance pointer, a 64-bit subscriber id, the
            /// managed callback delegate and a releaseGCHandle pointer; the matching Unsubscribe
            /// takes only the instance and the same subscriber id.
            /// </summary>
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemCollectionChangedEventCallback callback, IntPtr releaseGCHandle);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_ClearingEvent_Subscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_ClearingEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemCollectionClearingEventCallback callback, IntPtr releaseGCHandle);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_ClearingEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_ClearingEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_ClearedEvent_Subscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_ClearedEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemCollectionClearedEventCallback callback, IntPtr releaseGCHandle);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_ClearedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_ClearedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_InsertingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_InsertingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemCollectionInsertingItemEventCallback callback, IntPtr releaseGCHandle);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_InsertingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_InsertingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_InsertedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_InsertedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemCollectionInsertedItemEventCallback callback, IntPtr releaseGCHandle);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_InsertedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_InsertedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_MovingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_MovingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemCollectionMovingItemEventCallback callback, IntPtr releaseGCHandle);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_MovingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_MovingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_MovedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_MovedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemCollectionMovedItemEventCallback callback, IntPtr releaseGCHandle);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_MovedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_MovedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_RemovingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_RemovingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemCollectionRemovingItemEventCallback callback, IntPtr releaseGCHandle);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_RemovingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_RemovingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_RemovedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_RemovedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemCollectionRemovedItemEventCallback callback, IntPtr releaseGCHandle);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_RemovedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_RemovedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_ReplacingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_ReplacingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemCollectionReplacingItemEventCallback callback, IntPtr releaseGCHandle);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_ReplacingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_ReplacingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_ReplacedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_ReplacedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemCollectionReplacedItemEventCallback callback, IntPtr releaseGCHandle);
            [DllImport(DllName, EntryPoint = "MivaNix_ELCore_ClassItemCollection_ReplacedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ELCore_ClassItemCollection_ReplacedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            #endregion

            #region Callbacks
			/// <summary>
			/// These delegate types give the signatures native code calls back with: the sender's
			/// instance data first, then the event data as integers and instance data.
			/// </summary>
			public delegate void ClassItemCollectionChangedEventCallback(InstanceData sender, [Out]InstanceData arg0);
			public delegate void ClassItemCollectionClearingEventCallback(InstanceData sender);
			public delegate void ClassItemCollectionClearedEventCallback(InstanceData sender);
			/// <summary>
			/// Insert and remove callbacks supply an Int32 and the affected item's instance data,
			/// which the handler classes turn into the managed event arguments.
			/// </summary>
			public delegate void ClassItemCollectionInsertingItemEventCallback(InstanceData sender, [Out]Int32 arg0, [Out]InstanceData arg1);
			public delegate void ClassItemCollectionInsertedItemEventCallback(InstanceData sender, [Out]Int32 arg0, [Out]InstanceData arg1);
			/// <summary>
			/// Move callbacks carry only two Int32 values and no item data.
			/// </summary>
			public delegate void ClassItemCollectionMovingItemEventCallback(InstanceData sender, [Out]Int32 arg0, [Out]Int32 arg1);
			public delegate void ClassItemCollectionMovedItemEventCallback(InstanceData sender, [Out]Int32 arg0, [Out]Int32 arg1);
			public delegate void ClassItemCollectionRemovingItemEventCallback(InstanceData sender, [Out]Int32 arg0, [Out]InstanceData arg1);
			public delegate void ClassItemCollectionRemovedItemEventCallback(InstanceData sender, [Out]Int32 arg0, [Out]InstanceData arg1);
			/// <summary>
			/// Replace callbacks supply an Int32 and two items' instance data.
			/// </summary>
			public delegate void ClassItemCollectionReplacingItemEventCallback(InstanceData sender, [Out]Int32 arg0, [Out]InstanceData arg1, [Out]InstanceData arg2);
			public delegate void ClassItemCollectionReplacedItemEventCallback(InstanceData sender, [Out]Int32 arg0, [Out]InstanceData arg1, [Out]InstanceData arg2);
			#endregion

			#region Event handlers
			/// <summary>
			/// Each handler class connects one managed event to its native entry points: the
			/// constructor builds the callback, Subscribe registers it under a subscriber id, and
			/// Unsubscribe removes that id. The other ten classes repeat this shape with their own
			/// delegate type, entry points and argument conversion.
			/// </summary>
			public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Holding the delegate in a field keeps it referenced for as long as this handler
                /// object lives, so the same delegate instance is passed to the native subscribe
                /// call.
                /// </summary>
                private ClassItemCollectionChangedEventCallback callback;
                public ChangedEvent()
                {
                    // Converts the native sender with GetObject<object>() and the event data with
                    // GetObject<ChangedEventArgs>() before passing both to Raise.
                    callback = (sender, arg0) => Raise(sender.GetObject<object>(), arg0.GetObject<ChangedEventArgs>());
                }
                
                /// <summary>
                /// The releaseGCHandleFP pointer supplied by the base class is passed unchanged to
                /// native code together with the stored callback.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
						__result.ThrowIfError();
					}
					
                }
                
                /// <summary>
                /// Only the owner pointer and subscriber id are needed to remove a registration, so
                /// the id given here must match the one used in Subscribe.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
						__result.ThrowIfError();
					}
					
                }
            }
            /// <summary>
            /// Clearing and Cleared share the argument type EventArgs but remain separate classes
            /// because their native entry points differ.
            /// </summary>
            public class ClearingEvent : InteropEventHandler<EventArgs>
            {
                private ClassItemCollectionClearingEventCallback callback;
                public ClearingEvent()
                {
                    // No event data arrives from native code, so EventArgs.Empty is raised with
                    // the converted sender.
                    callback = (sender) => Raise(sender.GetObject<object>(), EventArgs.Empty);
                }
                
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
						__result.ThrowIfError();
					}
					
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId);
						__result.ThrowIfError();
					}
					
                }
            }
            public class ClearedEvent : InteropEventHandler<EventArgs>
            {
                private ClassItemCollectionClearedEventCallback callback;
                public ClearedEvent()
                {
                    callback = (sender) => Raise(sender.GetObject<object>(), EventArgs.Empty);
                }
                
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
						__result.ThrowIfError();
					}
					
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId);
						__result.ThrowIfError();
					}
					
                }
            }
            /// <summary>
            /// Raises insert notifications that come from native code before an item is inserted.
            /// </summary>
            public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<ClassItem>>
            {
                private ClassItemCollectionInsertingItemEventCallback callback;
                public InsertingItemEvent()
                {
                    // Builds CollectionInsertEventArgs<ClassItem> from the Int32 and the item
                    // converted with GetObject<ClassItem>(); InsertedItemEvent builds its
                    // arguments the same way.
                    callback = (sender, arg0, arg1) => Raise(sender.GetObject<object>(), new CollectionInsertEventArgs<ClassItem>(arg0, arg1.GetObject<ClassItem >()));
                }
                
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
						__result.ThrowIfError();
					}
					
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId);
						__result.ThrowIfError();
					}
					
                }
            }
            public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<ClassItem>>
            {
                private ClassItemCollectionInsertedItemEventCallback callback;
                public InsertedItemEvent()
                {
                    callback = (sender, arg0, arg1) => Raise(sender.GetObject<object>(), new CollectionInsertEventArgs<ClassItem>(arg0, arg1.GetObject<ClassItem >()));
                }
                
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
						__result.ThrowIfError();
					}
					
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId);
						__result.ThrowIfError();
					}
					
                }
            }
            /// <summary>
            /// The move handlers need no object conversion beyond the sender, since both event
            /// values arrive as Int32.
            /// </summary>
            public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                private ClassItemCollectionMovingItemEventCallback callback;
                public MovingItemEvent()
                {
                    // The two integers go into CollectionMoveEventArgs in the order native code
                    // supplied them.
                    callback = (sender, arg0, arg1) => Raise(sender.GetObject<object>(), new CollectionMoveEventArgs(arg0, arg1));
                }
                
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
						__result.ThrowIfError();
					}
					
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId);
						__result.ThrowIfError();
					}
					
                }
            }
            public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                private ClassItemCollectionMovedItemEventCallback callback;
                public MovedItemEvent()
                {
                    callback = (sender, arg0, arg1) => Raise(sender.GetObject<object>(), new CollectionMoveEventArgs(arg0, arg1));
                }
                
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
						__result.ThrowIfError();
					}
					
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId);
						__result.ThrowIfError();
					}
					
                }
            }
            /// <summary>
            /// The removal handlers convert the item the same way as the insert handlers but wrap
            /// it in CollectionRemoveEventArgs&lt;ClassItem&gt;.
            /// </summary>
            public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<ClassItem>>
            {
                private ClassItemCollectionRemovingItemEventCallback callback;
                public RemovingItemEvent()
                {
                    callback = (sender, arg0, arg1) => Raise(sender.GetObject<object>(), new CollectionRemoveEventArgs<ClassItem>(arg0, arg1.GetObject<ClassItem >()));
                }
                
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
						__result.ThrowIfError();
					}
					
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId);
						__result.ThrowIfError();
					}
					
                }
            }
            public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<ClassItem>>
            {
                private ClassItemCollectionRemovedItemEventCallback callback;
                public RemovedItemEvent()
                {
                    callback = (sender, arg0, arg1) => Raise(sender.GetObject<object>(), new CollectionRemoveEventArgs<ClassItem>(arg0, arg1.GetObject<ClassItem >()));
                }
                
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
						__result.ThrowIfError();
					}
					
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId);
						__result.ThrowIfError();
					}
					
                }
            }
            /// <summary>
            /// The replace handlers are the only ones that convert two items per callback.
            /// </summary>
            public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<ClassItem>>
            {
                private ClassItemCollectionReplacingItemEventCallback callback;
                public ReplacingItemEvent()
                {
                    // Both items are converted with GetObject<ClassItem>() and passed to
                    // CollectionReplaceEventArgs<ClassItem> in the order they arrived, after the
                    // Int32.
                    callback = (sender, arg0, arg1, arg2) => Raise(sender.GetObject<object>(), new CollectionReplaceEventArgs<ClassItem>(arg0, arg1.GetObject<ClassItem >(), arg2.GetObject<ClassItem >()));
                }
                
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
						__result.ThrowIfError();
					}
					
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId);
						__result.ThrowIfError();
					}
					
                }
            }
            /// <summary>
            /// Counterpart of ReplacingItemEvent, tied to the ReplacedItem subscribe and
            /// unsubscribe entry points.
            /// </summary>
            public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<ClassItem>>
            {
                private ClassItemCollectionReplacedItemEventCallback callback;
                public ReplacedItemEvent()
                {
                    callback = (sender, arg0, arg1, arg2) => Raise(sender.GetObject<object>(), new CollectionReplaceEventArgs<ClassItem>(arg0, arg1.GetObject<ClassItem >(), arg2.GetObject<ClassItem >()));
                }
                
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
						__result.ThrowIfError();
					}
					
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    {
						InstanceData __result;
						__result = MivaNix_ELCore_ClassItemCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId);
						__result.ThrowIfError();
					}
					
                }
            }
			#endregion			
        }
    }
}
