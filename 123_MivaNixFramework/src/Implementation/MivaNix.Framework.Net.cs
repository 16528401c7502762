/*
 * Wraps a native list of script compile message objects in a .NET collection, sending every read,
 * write and event subscription across P/Invoke to a native library. Each member checks the stored
 * interop handle, converts this wrapper to a native pointer and calls the matching exported
 * function, then calls ThrowIfError on the returned status before it uses any out value. Events go
 * through EventManager with a fixed numeric slot per event, and the nested handler classes build
 * the native callback, turn native instance data into managed objects and raise the managed event.
 * Enumeration, indexing, CopyTo and AddRange are built only on Count, GetItem, setItem and Add, so
 * each element access is its own native call. Equality and hashing rest on the native address held
 * by the handle, not on managed reference identity.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using MivaNix.Meta;

namespace MivaNix.Framework.Implementation
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// Smart pointer collection wrapper for script compile messages
    /// </summary>
    public sealed class ScriptCompileMessageCollection : CollectionOfScriptCompileMessagePtr, IObject
    {
        /// <summary>
        /// The wrapper's only state. Every member treats a null value here as meaning the object is
        /// disposed and throws ObjectDisposedException, and the handle's Address is the identity
        /// that GetHashCode and Equals compare.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        ///  The Handle Instance
        /// </summary>
        public override IInteropHandle Handle
        {
            // Exposes the same handle through the interface type. GetHashCode and Equals read the
            // address through this property rather than through the field, and the event accessors
            // pass it to EventManager.
            get { return _interopHandle; }
        }

        /// <summary>
        /// Internal, so only code in this assembly can wrap a native handle. The handle is stored
        /// as given, with no check here; a null handle makes the first member call throw
        /// ObjectDisposedException.
        /// </summary>
        internal ScriptCompileMessageCollection(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Singals when the item list change
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            // The disposed check runs before subscribing, so no registration is attempted against
            // a missing handle. Slot 0 identifies Changed, and the second type argument names the
            // nested handler class that builds the native callback and turns its data into
            // ChangedEventArgs.
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            // Unsubscribe is given only the argument type and the slot, not the handler class, so
            // the number here must match the one used in add for the removal to reach the same
            // event.
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }
        /// <summary>
        /// Singal item(s) will be removed
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override event EventHandler<EventArgs> Clearing
        {
            // Clearing uses slot 1 with the ClearingEvent handler. Its native callback carries
            // only the sender, so every subscriber receives EventArgs.Empty as its arguments.
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<EventArgs, InteropSupport.ClearingEvent>(Handle, 1, value);
            }
            // Passes slot 1 again, matching the add accessor above.
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<EventArgs>(Handle, 1, value);
            }
        }
        /// <summary>
        /// Singal item(s) are removed
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override event EventHandler<EventArgs> Cleared
        {
            // Cleared uses slot 2. Like Clearing it delivers EventArgs.Empty; the two differ only
            // in which native subscribe export their handler class calls.
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<EventArgs, InteropSupport.ClearedEvent>(Handle, 2, value);
            }
            // Slot 2 again, so removal targets the Cleared registration and not the Clearing one,
            // which shares the same argument type.
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<EventArgs>(Handle, 2, value);
            }
        }
        /// <summary>
        /// Signal new item(s) will be added
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override event EventHandler<CollectionInsertEventArgs<ScriptCompileMessage>> InsertingItem
        {
            // InsertingItem uses slot 3. InsertedItem below has the same argument type, so the
            // slot number and handler class are the only things that keep the two events apart.
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionInsertEventArgs<ScriptCompileMessage>, InteropSupport.InsertingItemEvent>(Handle, 3, value);
            }
            // Slot 3 matches the add accessor; using 4 here would try to remove the handler from
            // InsertedItem instead.
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionInsertEventArgs<ScriptCompileMessage>>(Handle, 3, value);
            }
        }
        /// <summary>
        /// Signal new item(s) are added
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override event EventHandler<CollectionInsertEventArgs<ScriptCompileMessage>> InsertedItem
        {
            // InsertedItem uses slot 4 with the InsertedItemEvent handler, whose callback passes
            // along the index and the message converted from native instance data.
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionInsertEventArgs<ScriptCompileMessage>, InteropSupport.InsertedItemEvent>(Handle, 4, value);
            }
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionInsertEventArgs<ScriptCompileMessage>>(Handle, 4, value);
            }
        }
        /// <summary>
        /// Signal item(s) will be moved
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override event EventHandler<CollectionMoveEventArgs> MovingItem
        {
            // MovingItem uses slot 5. Its arguments are two integers taken straight from the
            // native callback, with no object conversion.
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
        /// Signal item(s) are moved
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override event EventHandler<CollectionMoveEventArgs> MovedItem
        {
            // MovedItem uses slot 6 and shares CollectionMoveEventArgs with MovingItem, told apart
            // by slot and handler class.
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
        /// Signal item(s) will be removed
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override event EventHandler<CollectionRemoveEventArgs<ScriptCompileMessage>> RemovingItem
        {
            // RemovingItem uses slot 7; the handler builds CollectionRemoveEventArgs from an index
            // and a converted message.
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionRemoveEventArgs<ScriptCompileMessage>, InteropSupport.RemovingItemEvent>(Handle, 7, value);
            }
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionRemoveEventArgs<ScriptCompileMessage>>(Handle, 7, value);
            }
        }
        /// <summary>
        /// Signal item(s) are removed
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override event EventHandler<CollectionRemoveEventArgs<ScriptCompileMessage>> RemovedItem
        {
            // RemovedItem uses slot 8, paired with RemovingItem the same way the insert and move
            // events are paired.
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionRemoveEventArgs<ScriptCompileMessage>, InteropSupport.RemovedItemEvent>(Handle, 8, value);
            }
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionRemoveEventArgs<ScriptCompileMessage>>(Handle, 8, value);
            }
        }
        /// <summary>
        /// Signal replace item will be started
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override event EventHandler<CollectionReplaceEventArgs<ScriptCompileMessage>> ReplacingItem
        {
            // ReplacingItem uses slot 9; its callback supplies an index and two converted
            // messages.
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionReplaceEventArgs<ScriptCompileMessage>, InteropSupport.ReplacingItemEvent>(Handle, 9, value);
            }
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionReplaceEventArgs<ScriptCompileMessage>>(Handle, 9, value);
            }
        }
        /// <summary>
        /// Signal replace item has been finished
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override event EventHandler<CollectionReplaceEventArgs<ScriptCompileMessage>> ReplacedItem
        {
            // ReplacedItem uses slot 10. Slots run 0 through 10 in declaration order, so a new
            // event needs an unused number, the same one in both of its accessors.
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CollectionReplaceEventArgs<ScriptCompileMessage>, InteropSupport.ReplacedItemEvent>(Handle, 10, value);
            }
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CollectionReplaceEventArgs<ScriptCompileMessage>>(Handle, 10, value);
            }
        }
         
        /// <summary>
        /// The number of Items
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override int Count
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                
                // The result variable is declared before the call because each export returns its
                // status as the function result and delivers the real value through an out
                // parameter.
                InstanceData _each_exceptionData; int _OutResult_;
                // Conversion.ToHandle(this) turns the wrapper into the native pointer every export
                // expects as its first argument.
                _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Get_Count(Conversion.ToHandle(this), out  _OutResult_);
                // Status is checked before the value is returned, so a failed native call surfaces
                // as an exception rather than as an unchecked count.
                _each_exceptionData.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Determine if this is a readonly collection
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override bool IsReadOnly
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                
                InstanceData _each_exceptionData; bool _OutResult_;
                // The matching extern marshals this bool as a single byte, so the native side
                // writes one byte for it.
                _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Get_IsReadOnly(Conversion.ToHandle(this), out  _OutResult_);
                _each_exceptionData.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Smart pointer collection capacity
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override long Capacity
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                
                InstanceData _each_exceptionData; long _OutResult_;
                // Capacity comes back as a 64-bit value while Count is a 32-bit int, so comparing
                // the two widens Count.
                _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Get_Capacity(Conversion.ToHandle(this), out  _OutResult_);
                _each_exceptionData.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Determine if the changed event is suspended
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                
                InstanceData _each_exceptionData; int _OutResult_;
                // Read as an int, not a bool; the value is passed through exactly as the native
                // side reports it. It reflects the state changed by SuspendChangedEvent and
                // ResumeAndRaiseChangedEvent.
                _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Get_ChangedEventSuspended(Conversion.ToHandle(this), out  _OutResult_);
                _each_exceptionData.ThrowIfError();
                return _OutResult_;
            }
        }
         /// <summary>
         /// Getter for item
         /// </summary>
         /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
         /// <exception cref="T:MivaNix.Framework.Diagnostics.CognexArgumentOutOfRangeException">if index is not in the range of this collection</exception>
         public override ScriptCompileMessage GetItem(int index)
        {
            // The disposed check is the only managed-side validation; the index is not
            // range-checked here and goes to the native side as given.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            InstanceData _each_exceptionData; InstanceData _OutResult_;
            // The item is returned as instance data through an out parameter rather than as a raw
            // pointer, which is what Conversion.GetObject needs to build a wrapper.
            _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out  _OutResult_);
            _each_exceptionData.ThrowIfError();
            // Wraps the native item as a ScriptCompileMessage. This runs only after ThrowIfError,
            // so an index the native side rejects never reaches the conversion.
            return Conversion.GetObject<ScriptCompileMessage>(_OutResult_);
        }
        /// <summary>
        /// Getter/Setter for item 
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        /// <exception cref="T:MivaNix.Framework.Diagnostics.CognexArgumentOutOfRangeException">if index is not in the range of this collection</exception>
        public override void setItem(int index, ScriptCompileMessage value)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            // The indexer setter routes here, so assigning collection[i] makes this same native
            // call. The new value is passed as its native handle via Conversion.ToHandle together
            // with the unchanged index.
            var _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Framework_Implementation_ScriptCompileMessage__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value));
            _each_exceptionData.ThrowIfError();
        }
        /// <summary>
        /// Add an item to the end of the collection
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override void Add(ScriptCompileMessage value)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            // One native call per item; AddRange loops over this method, so a range of n items
            // makes n calls.
            var _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Add_0_const_std_shared_ptr_MivaNix_Framework_Implementation_ScriptCompileMessage__ref_(Conversion.ToHandle(this), Conversion.ToHandle(value));
            _each_exceptionData.ThrowIfError();
        }
        /// <summary>
        /// Clear the list
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override void Clear()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            // The whole list is emptied by a single native call.
            var _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Clear_(Conversion.ToHandle(this));
            _each_exceptionData.ThrowIfError();
        }
        /// <summary>
        /// Determine if item is in the list
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override bool Contains(ScriptCompileMessage item)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            InstanceData _each_exceptionData; bool _OutResult_;
            // Membership is decided on the native side from the item's handle, not by a managed
            // comparison.
            _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Contains_0_const_std_shared_ptr_MivaNix_Framework_Implementation_ScriptCompileMessage__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(item), out  _OutResult_);
            _each_exceptionData.ThrowIfError();
            return _OutResult_;
        }
        /// <summary>
        /// Get the index of the item
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override int IndexOf(ScriptCompileMessage item)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            InstanceData _each_exceptionData; int _OutResult_;
            // The index is returned exactly as the native export writes it; the method does not
            // translate a not-found result.
            _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Framework_Implementation_ScriptCompileMessage__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(item), out  _OutResult_);
            _each_exceptionData.ThrowIfError();
            return _OutResult_;
        }
        /// <summary>
        /// Insert an item at an index
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override void Insert(int index, ScriptCompileMessage value)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            // Index and item handle go to the native side unchanged; no managed bounds check is
            // made before the call.
            var _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Framework_Implementation_ScriptCompileMessage__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value));
            _each_exceptionData.ThrowIfError();
        }
        /// <summary>
        /// Move an item from one index to another
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override void Move(int fromIndex, int toIndex)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            // Both indices are passed unchanged; the MovingItem and MovedItem events report the
            // two integers their native callbacks deliver.
            var _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Move_0_int32_t_1_int32_t(Conversion.ToHandle(this), fromIndex, toIndex);
            _each_exceptionData.ThrowIfError();
        }
        /// <summary>
        /// Remove an item
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override bool Remove(ScriptCompileMessage value)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            InstanceData _each_exceptionData; bool _OutResult_;
            // Unlike RemoveAt, this returns a bool from the native side, so it is the one removal
            // call that tells the caller whether anything was removed.
            _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Remove_0_const_std_shared_ptr_MivaNix_Framework_Implementation_ScriptCompileMessage__ref_(Conversion.ToHandle(this), Conversion.ToHandle(value), out  _OutResult_);
            _each_exceptionData.ThrowIfError();
            return _OutResult_;
        }
        /// <summary>
        /// Remove an item from the list at an index
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override void RemoveAt(int index)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            // Removes by position in one native call and returns nothing.
            var _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_RemoveAt_0_int32_t(Conversion.ToHandle(this), index);
            _each_exceptionData.ThrowIfError();
        }
        /// <summary>
        /// Reserve a certain amount of room in the list
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override void Reserve(long index)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            // The parameter named index is passed as a 64-bit value, the same width as Capacity.
            var _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Reserve_0_int64_t(Conversion.ToHandle(this), index);
            _each_exceptionData.ThrowIfError();
        }
        /// <summary>
        /// Signal changed event list after it's been suspended and items have changed in the collection
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            // Pairs with SuspendChangedEvent below; a batch of edits can be bracketed by the two
            // calls.
            var _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            _each_exceptionData.ThrowIfError();
        }
        /// <summary>
        /// Signal changed event list will not be emited when the items are modified
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            // Each edit after this call, up to ResumeAndRaiseChangedEvent, is a batch member; the
            // current state can be read through ChangedEventSuspended.
            var _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_SuspendChangedEvent_(Conversion.ToHandle(this));
            _each_exceptionData.ThrowIfError();
        }
        /// <summary>
        /// The runtime type of the instance
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            InstanceData _each_exceptionData; InstanceData _OutResult_;
            // Type information is requested from the native object, so it describes the native
            // runtime type rather than this wrapper's .NET type.
            _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_GetTypeMeta_const_(Conversion.ToHandle(this), out  _OutResult_);
            _each_exceptionData.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(_OutResult_);
        }
        /// <summary>
        /// Returns the string representation of the object
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object was disposed</exception>
        public override string ToString()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            InstanceData _each_exceptionData; System.IntPtr _OutResult_;
            // The native side writes a pointer to string data rather than a managed string.
            _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ToString_(Conversion.ToHandle(this), out  _OutResult_);
            _each_exceptionData.ThrowIfError();
            // Conversion.GetString turns the native pointer into a managed string once the status
            // has passed ThrowIfError.
            return Conversion.GetString(_OutResult_);
        }
        /// <summary>
        /// Generate a hash code for this IObject
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">if this object's handle is disposed</exception>
        public override int GetHashCode()
        {
            // Reads Handle rather than the field; both hold the same value here, so a disposed
            // wrapper throws instead of hashing.
            if (this.Handle == null) throw new ObjectDisposedException("Handle");
            // Hashing the native address gives two wrappers around the same native object equal
            // hash codes, which the Equals override relies on.
            return this.Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Returns whether this object is equal to the parameter obj
        /// </summary>
        /// <param name="obj">an object to be compared with this</param>
        /// <returns>
        /// true if obj's handle is not null and the address stored in obj's handle
        /// is the same as this object's handle's address; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The pattern match rejects null and any object of another type, including wrappers of
            // other types around the same address. Both hash codes are then computed, so a
            // disposed wrapper on either side makes the comparison throw ObjectDisposedException
            // rather than return false.
            if (!(obj is ScriptCompileMessageCollection other))
                return false;

            // Equality is decided by comparing hash codes and native addresses. Only a wrapper of
            // this type at the same native address compares equal.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }
        /// <summary>
        /// Overrides the == operator so is behaves the same as the consume equals method
        /// </summary>
        public static bool operator ==(ScriptCompileMessageCollection a, ScriptCompileMessageCollection b)
        {
            // Null is handled here because calling Equals on a null left side would throw. Both
            // null gives true; a null left with a non-null right gives false.
            if (object.ReferenceEquals(a, null))
                return object.ReferenceEquals(b, null);
            // With a non-null left and a null right, the type test inside Equals fails and this
            // returns false.
            return a.Equals(b);
        }
        /// <summary>
        /// Overrides the != operator so is behaves the same as the consume equals method
        /// </summary>
        public static bool operator !=(ScriptCompileMessageCollection a, ScriptCompileMessageCollection b)
        {
            // Defined through == so the null rules and the address comparison stay the same for
            // both operators.
            return !(a == b);
        }
        /// <summary>
        /// Private nested class that holds the native entry points and event plumbing, so only this
        /// wrapper calls the exports directly.
        /// </summary>
        private class InteropSupport
        {
            #region Extern

            /// <summary>
            /// Every export returns InstanceData as its status and takes the collection pointer
            /// produced by Conversion.ToHandle as its first argument.
            /// </summary>
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Get_Count")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Get_Count(System.IntPtr instance, out int _OutResult_);
            /// <summary>
            /// UnmanagedType.I1 marshals the bool as one byte; by default a P/Invoke bool is
            /// marshalled as a four-byte value, which would not match a one-byte native bool.
            /// </summary>
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Get_IsReadOnly")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Get_IsReadOnly(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Get_Capacity")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Get_Capacity(System.IntPtr instance, out long _OutResult_);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);
            /// <summary>
            /// The item result is declared as out InstanceData, so the wrapper for the message is
            /// built on the managed side by Conversion.GetObject.
            /// </summary>
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Item_0_int32_tconst_")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Item_0_int32_tconst_(System.IntPtr instance, int index, out InstanceData _OutResult_);
            /// <summary>
            /// Items are passed as native pointers taken from their wrappers with
            /// Conversion.ToHandle.
            /// </summary>
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Add_0_const_std_shared_ptr_MivaNix_Framework_Implementation_ScriptCompileMessage__ref_")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Add_0_const_std_shared_ptr_MivaNix_Framework_Implementation_ScriptCompileMessage__ref_(System.IntPtr instance, System.IntPtr value);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Clear_")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Clear_(System.IntPtr instance);
            /// <summary>
            /// Another one-byte bool result, matching IsReadOnly and Remove.
            /// </summary>
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Contains_0_const_std_shared_ptr_MivaNix_Framework_Implementation_ScriptCompileMessage__ref_const_")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Contains_0_const_std_shared_ptr_MivaNix_Framework_Implementation_ScriptCompileMessage__ref_const_(System.IntPtr instance, System.IntPtr item, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Framework_Implementation_ScriptCompileMessage__ref_const_")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Framework_Implementation_ScriptCompileMessage__ref_const_(System.IntPtr instance, System.IntPtr item, out int _OutResult_);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Framework_Implementation_ScriptCompileMessage__ref_")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Framework_Implementation_ScriptCompileMessage__ref_(System.IntPtr instance, int index, System.IntPtr value);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Framework_Implementation_ScriptCompileMessage__ref_")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Framework_Implementation_ScriptCompileMessage__ref_(System.IntPtr instance, int index, System.IntPtr value);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Move_0_int32_t_1_int32_t")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Move_0_int32_t_1_int32_t(System.IntPtr instance, int fromIndex, int toIndex);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Remove_0_const_std_shared_ptr_MivaNix_Framework_Implementation_ScriptCompileMessage__ref_")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Remove_0_const_std_shared_ptr_MivaNix_Framework_Implementation_ScriptCompileMessage__ref_(System.IntPtr instance, System.IntPtr value, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_RemoveAt_0_int32_t")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_RemoveAt_0_int32_t(System.IntPtr instance, int index);
            /// <summary>
            /// Declared with a long parameter, matching the 64-bit value that Reserve forwards.
            /// </summary>
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Reserve_0_int64_t")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Reserve_0_int64_t(System.IntPtr instance, long index);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_SuspendChangedEvent_(System.IntPtr instance);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_GetTypeMeta_const_(System.IntPtr instance, out InstanceData _OutResult_);
            /// <summary>
            /// The string comes back as a raw pointer for Conversion.GetString to convert.
            /// </summary>
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ToString_")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
            /// <summary>
            /// These two exports take no instance pointer, so the values they report are not tied
            /// to any one collection.
            /// </summary>
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Member_Get_SfItem")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Member_Get_SfItem(out long _OutResult_);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Member_Get_SfCount")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_Member_Get_SfCount(out long _OutResult_);
            #region Events
            /// <summary>
            /// Subscribe exports take the collection pointer, a subscriber id, the managed callback
            /// marshalled as a function pointer, and a pointer handed down unchanged from the base
            /// handler. Unsubscribe takes only the pointer and the id, so the id is what links a
            /// subscription to its removal.
            /// </summary>
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, ScriptCompileMessageCollectionChangedEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ClearingEvent_Subscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ClearingEvent_Subscribe(System.IntPtr instance, long subscriberId, ScriptCompileMessageCollectionClearingEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ClearingEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ClearingEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ClearedEvent_Subscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ClearedEvent_Subscribe(System.IntPtr instance, long subscriberId, ScriptCompileMessageCollectionClearedEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ClearedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ClearedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_InsertingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_InsertingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, ScriptCompileMessageCollectionInsertingItemEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_InsertingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_InsertingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_InsertedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_InsertedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, ScriptCompileMessageCollectionInsertedItemEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_InsertedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_InsertedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_MovingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_MovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, ScriptCompileMessageCollectionMovingItemEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_MovingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_MovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_MovedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_MovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, ScriptCompileMessageCollectionMovedItemEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_MovedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_MovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_RemovingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_RemovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, ScriptCompileMessageCollectionRemovingItemEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_RemovingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_RemovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_RemovedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_RemovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, ScriptCompileMessageCollectionRemovedItemEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_RemovedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_RemovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ReplacingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ReplacingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, ScriptCompileMessageCollectionReplacingItemEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ReplacingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ReplacingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ReplacedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ReplacedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, ScriptCompileMessageCollectionReplacedItemEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ReplacedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ReplacedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            #endregion

            #endregion
            #region Events Callback
            /// <summary>
            /// Shapes of the callbacks the native side invokes. Each begins with the sender's
            /// instance data, followed by that event's payload.
            /// </summary>
            public delegate void ScriptCompileMessageCollectionChangedEventCallback(InstanceData sender, [Out]InstanceData arg0);
            /// <summary>
            /// Clearing and Cleared callbacks carry only the sender.
            /// </summary>
            public delegate void ScriptCompileMessageCollectionClearingEventCallback(InstanceData sender);
            public delegate void ScriptCompileMessageCollectionClearedEventCallback(InstanceData sender);
            /// <summary>
            /// Insert and remove callbacks share the shape of an int index followed by the item's
            /// instance data.
            /// </summary>
            public delegate void ScriptCompileMessageCollectionInsertingItemEventCallback(InstanceData sender, [Out]int arg0, [Out]InstanceData arg1);
            public delegate void ScriptCompileMessageCollectionInsertedItemEventCallback(InstanceData sender, [Out]int arg0, [Out]InstanceData arg1);
            /// <summary>
            /// Move callbacks carry two integers and no item data.
            /// </summary>
            public delegate void ScriptCompileMessageCollectionMovingItemEventCallback(InstanceData sender, [Out]int arg0, [Out]int arg1);
            public delegate void ScriptCompileMessageCollectionMovedItemEventCallback(InstanceData sender, [Out]int arg0, [Out]int arg1);
            public delegate void ScriptCompileMessageCollectionRemovingItemEventCallback(InstanceData sender, [Out]int arg0, [Out]InstanceData arg1);
            public delegate void ScriptCompileMessageCollectionRemovedItemEventCallback(InstanceData sender, [Out]int arg0, [Out]InstanceData arg1);
            /// <summary>
            /// Replace callbacks carry an int followed by two items' instance data.
            /// </summary>
            public delegate void ScriptCompileMessageCollectionReplacingItemEventCallback(InstanceData sender, [Out]int arg0, [Out]InstanceData arg1, [Out]InstanceData arg2);
            public delegate void ScriptCompileMessageCollectionReplacedItemEventCallback(InstanceData sender, [Out]int arg0, [Out]InstanceData arg1, [Out]InstanceData arg2);
            #endregion
            #region Events Class
            /// <summary>
            /// Adapts the native Changed callback to the managed InteropEventHandler base class,
            /// which decides when to call the Subscribe and Unsubscribe overrides.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {

                /// <summary>
                /// Holding the delegate in a field keeps it reachable for as long as this handler
                /// lives; native code holds only a function pointer to it, and that pointer does
                /// not keep the delegate alive.
                /// </summary>
                private ScriptCompileMessageCollectionChangedEventCallback callback;

                public ChangedEvent()
                {
                    // The lambda captures this handler, so Raise goes to its subscribers. Both
                    // sender and arguments are converted from native instance data before the
                    // event is raised.
                    callback = (InstanceData sender, InstanceData arg0) => {
                        this.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Passes the stored callback rather than a new lambda, so the function pointer
                /// given to native code refers to the delegate the field keeps alive.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    _each_exceptionData.ThrowIfError();              
                }

                /// <summary>
                /// Removal needs only the owner pointer and subscriber id; the callback is not
                /// passed again.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                    _each_exceptionData.ThrowIfError();
                }
            }

            /// <summary>
            /// Same pattern as ChangedEvent for the Clearing notification, with plain EventArgs.
            /// </summary>
            public class ClearingEvent : InteropEventHandler<EventArgs>
            {

                private ScriptCompileMessageCollectionClearingEventCallback callback;

                public ClearingEvent()
                {
                    // The native callback has no payload, so EventArgs.Empty stands in for the
                    // arguments on every raise.
                    callback = (InstanceData sender) => {
                        this.Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                    };
                }

                /// <summary>
                /// Subscribes the stored callback to the Clearing export; ThrowIfError turns a
                /// native failure into an exception during the add accessor.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ClearingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    _each_exceptionData.ThrowIfError();              
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId);
                    _each_exceptionData.ThrowIfError();
                }
            }

            /// <summary>
            /// Cleared counterpart of ClearingEvent; it differs only in the exports it calls.
            /// </summary>
            public class ClearedEvent : InteropEventHandler<EventArgs>
            {

                private ScriptCompileMessageCollectionClearedEventCallback callback;

                public ClearedEvent()
                {
                    // As with Clearing, the sender is converted and EventArgs.Empty is raised.
                    callback = (InstanceData sender) => {
                        this.Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ClearedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    _each_exceptionData.ThrowIfError();              
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId);
                    _each_exceptionData.ThrowIfError();
                }
            }

            /// <summary>
            /// Handler for InsertingItem, producing CollectionInsertEventArgs from the native index
            /// and item.
            /// </summary>
            public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<ScriptCompileMessage>>
            {

                private ScriptCompileMessageCollectionInsertingItemEventCallback callback;

                public InsertingItemEvent()
                {
                    // The index is used as given; only the item needs conversion from instance
                    // data to a ScriptCompileMessage.
                    callback = (InstanceData sender, int arg0, InstanceData arg1) => {
                        this.Raise(Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<ScriptCompileMessage>(arg0, Conversion.GetObject<ScriptCompileMessage>(arg1)));
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    _each_exceptionData.ThrowIfError();              
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    _each_exceptionData.ThrowIfError();
                }
            }

            /// <summary>
            /// InsertedItem counterpart of InsertingItemEvent, with the same callback shape and
            /// argument building.
            /// </summary>
            public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<ScriptCompileMessage>>
            {

                private ScriptCompileMessageCollectionInsertedItemEventCallback callback;

                public InsertedItemEvent()
                {
                    // Same conversion as the inserting handler; only the native export used to
                    // subscribe differs.
                    callback = (InstanceData sender, int arg0, InstanceData arg1) => {
                        this.Raise(Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<ScriptCompileMessage>(arg0, Conversion.GetObject<ScriptCompileMessage>(arg1)));
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    _each_exceptionData.ThrowIfError();              
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    _each_exceptionData.ThrowIfError();
                }
            }

            /// <summary>
            /// Handler for MovingItem; no item objects are involved, only two positions.
            /// </summary>
            public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {

                private ScriptCompileMessageCollectionMovingItemEventCallback callback;

                public MovingItemEvent()
                {
                    // Both integers are passed in callback order to CollectionMoveEventArgs, so
                    // their meaning follows that constructor's parameter order.
                    callback = (InstanceData sender, int arg0, int arg1) => {
                        this.Raise(Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1));
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    _each_exceptionData.ThrowIfError();              
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    _each_exceptionData.ThrowIfError();
                }
            }

            /// <summary>
            /// MovedItem counterpart of MovingItemEvent.
            /// </summary>
            public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {

                private ScriptCompileMessageCollectionMovedItemEventCallback callback;

                public MovedItemEvent()
                {
                    // Same two-integer conversion as the moving handler.
                    callback = (InstanceData sender, int arg0, int arg1) => {
                        this.Raise(Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1));
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    _each_exceptionData.ThrowIfError();              
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    _each_exceptionData.ThrowIfError();
                }
            }

            /// <summary>
            /// Handler for RemovingItem, building CollectionRemoveEventArgs from an index and a
            /// converted message.
            /// </summary>
            public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<ScriptCompileMessage>>
            {

                private ScriptCompileMessageCollectionRemovingItemEventCallback callback;

                public RemovingItemEvent()
                {
                    callback = (InstanceData sender, int arg0, InstanceData arg1) => {
                        // The message is converted from native instance data before Raise, so
                        // handlers receive a managed wrapper.
                        this.Raise(Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<ScriptCompileMessage>(arg0, Conversion.GetObject<ScriptCompileMessage>(arg1)));
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    _each_exceptionData.ThrowIfError();              
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    _each_exceptionData.ThrowIfError();
                }
            }

            /// <summary>
            /// RemovedItem counterpart of RemovingItemEvent.
            /// </summary>
            public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<ScriptCompileMessage>>
            {

                private ScriptCompileMessageCollectionRemovedItemEventCallback callback;

                public RemovedItemEvent()
                {
                    callback = (InstanceData sender, int arg0, InstanceData arg1) => {
                        this.Raise(Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<ScriptCompileMessage>(arg0, Conversion.GetObject<ScriptCompileMessage>(arg1)));
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    _each_exceptionData.ThrowIfError();              
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    _each_exceptionData.ThrowIfError();
                }
            }

            /// <summary>
            /// Handler for ReplacingItem, the only callback shape carrying two items.
            /// </summary>
            public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<ScriptCompileMessage>>
            {

                private ScriptCompileMessageCollectionReplacingItemEventCallback callback;

                public ReplacingItemEvent()
                {
                    // The two items are converted and handed to the argument constructor in
                    // callback order, so which one is old and which is new follows that
                    // constructor's parameter order.
                    callback = (InstanceData sender, int arg0, InstanceData arg1, InstanceData arg2) => {
                        this.Raise(Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<ScriptCompileMessage>(arg0, Conversion.GetObject<ScriptCompileMessage>(arg1), Conversion.GetObject<ScriptCompileMessage>(arg2)));
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    _each_exceptionData.ThrowIfError();              
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    _each_exceptionData.ThrowIfError();
                }
            }

            /// <summary>
            /// ReplacedItem counterpart of ReplacingItemEvent, with the same three-argument
            /// conversion.
            /// </summary>
            public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<ScriptCompileMessage>>
            {

                private ScriptCompileMessageCollectionReplacedItemEventCallback callback;

                public ReplacedItemEvent()
                {
                    // Same conversion as the replacing handler; only the subscribe and unsubscribe
                    // exports differ.
                    callback = (InstanceData sender, int arg0, InstanceData arg1, InstanceData arg2) => {
                        this.Raise(Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<ScriptCompileMessage>(arg0, Conversion.GetObject<ScriptCompileMessage>(arg1), Conversion.GetObject<ScriptCompileMessage>(arg2)));
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    _each_exceptionData.ThrowIfError();              
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _each_exceptionData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessageCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    _each_exceptionData.ThrowIfError();
                }
            }
            #endregion
        }

        /// <summary>
        /// Returns an enumerator that iterates through the elements in this collection.
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">
        /// The _interopHandle reference is not valid.
        /// </exception>
        public override IEnumerator<ScriptCompileMessage> GetEnumerator()
        {
            // As an iterator, nothing here runs, including the disposed check inside Count, until
            // the first MoveNext. Count is then read once, so items added later are not visited.
            // Example: with 3 items the loop calls GetItem(0), GetItem(1) and GetItem(2), four
            // native calls in all counting Count.
            var count = Count;
            for (var i = 0; i < count; i++)
                yield return GetItem(i);
        }
        /// <summary>
        /// Gets the item at the specified index.
        /// </summary>
        /// <exception cref="T:Cognex.Rbbt.ExceptionModel.CognexArgumentOutOfRangeException">
        /// index is not in the range of this collection
        /// </exception>
        /// <exception cref="T:System.ObjectDisposedException">
        /// The _interopHandle reference is not valid.
        /// </exception>
        public override ScriptCompileMessage this[int index]
        {
            // Both accessors only forward, so the indexer has the same disposed and range behavior
            // as GetItem and setItem.
            get { return GetItem(index); }
            set { setItem(index, value); }
        }
        /// <summary>
        /// Copy the elements of this collection to an array
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">
        /// The _interopHandle reference is not valid.
        /// </exception>
        /// <exception cref="T:System.ArgumentNullException">
        /// array is null
        /// </exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// arrayIndex is out of range
        /// </exception>
        public override void CopyTo(ScriptCompileMessage[] array, int arrayIndex)
        {
            // Null is rejected before Count is read, so a null array gives ArgumentNullException
            // even on a disposed wrapper.
            if (array == null) throw new System.ArgumentNullException("array");
            // arrayIndex equal to array.Length passes this check; the next check then lets it
            // through only when the collection is empty.
            if (arrayIndex < 0 || arrayIndex > array.Length) throw new System.ArgumentOutOfRangeException("arrayIndex");
            // Example: array length 5 and arrayIndex 2 leave 3 free slots, so a count of 3 passes
            // and fills array[2] to array[4], while a count of 4 throws.
            if (array.Length - arrayIndex < Count) throw new System.ArgumentOutOfRangeException("arrayIndex");

            // Count is read again, a second native call; the loop copies by index through GetItem,
            // one native call per element.
            var count = Count;
            for (var i = 0; i < count; i++)
                array[arrayIndex + i] = GetItem(i);
        }
        /// <summary>
        /// Add items from an enumeration to this collection
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">
        /// The _interopHandle reference is not valid.
        /// </exception>
        /// <exception cref="T:System.ArgumentNullException">
        /// items is null
        /// </exception>
        public void AddRange(System.Collections.Generic.IEnumerable<ScriptCompileMessage> items)
        {
            // The null check comes before any item is added, so a null argument leaves the
            // collection unchanged.
            if (items == null)
                throw new System.ArgumentNullException("items");
            // Each item goes through Add separately, so if one call throws, the items before it
            // stay added. The method itself does not call SuspendChangedEvent.
            foreach (var item in items)
                Add(item);
        }
        /// <summary>
        /// Presents any sequence of messages as a flat array, for use as a debugger view.
        /// </summary>
        internal class DebugView
        {
            /// <summary>
            /// The sequence to show; it may be null, which the Items getter handles.
            /// </summary>
            private IEnumerable<ScriptCompileMessage> _target;
            public DebugView(IEnumerable<ScriptCompileMessage> t)
            {
                _target = t;
            }
            /// <summary>
            /// RootHidden makes the debugger list the array's elements directly under the object
            /// instead of under an Items node.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public ScriptCompileMessage[] Items
            {
                get
                {
                    if (_target != null)
                    {
                        // ToArray enumerates the target; when it is this collection that goes
                        // through GetEnumerator, so showing it costs one native call for Count and
                        // one per item.
                        return _target.ToArray();
                    }
                    // A null target yields an empty array instead of throwing.
                    return new ScriptCompileMessage[0];
                }
            }
        }
    }
}
