/*
 * Wraps a native collection of IGraphicParentChild items so that managed code can use it as an
 * indexed list that raises change events. Each public constructor obtains a native instance and
 * stores it in an InteropHandle. Every member after that converts the wrapper back to a native
 * pointer with Conversion.ToHandle, calls the matching entry point in the nested InteropSupport
 * class, turns the returned status into an exception through ThrowIfError, and converts any out
 * value back into a managed object or string. Event accessors pass EventManager a slot number and
 * one of the nested handler classes, whose callback delegate the native side invokes and which
 * re-raises the call as a .NET event. CopyTo, enumeration, the indexer and AddRange are built only
 * on Count, GetItem, setItem and Add, so they make one native call per item.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix
{
    /// <summary>
    /// The items live only on the native side and no managed copy is kept, so every read reflects
    /// the native state at the moment of the call, and two wrappers over one native instance see
    /// the same contents.
    /// </summary>
    public sealed class GraphicParentChildCollection :  Implementation.CollectionOfIGraphicParentChildPtr, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Set only by a constructor. Whenever it is null, every member that would reach native
        /// code throws ObjectDisposedException naming "Handle", so a null pointer is never passed
        /// on to a native entry point.
        /// </summary>
        private InteropHandle _interopHandle;
        /// <summary>
        /// Exposes the stored handle through the interface type. GetHashCode and Equals read the
        /// native address through this property rather than through the field.
        /// </summary>
        override public IInteropHandle Handle { get { return _interopHandle; } }

        /// <summary>
        /// Creates a fresh native collection. If the native call reports failure, the constructor
        /// throws before the field is assigned, so no wrapper is left holding an invalid instance.
        /// </summary>
        public GraphicParentChildCollection()
        {
            InstanceData _OutResult_;
            // The native call writes the new instance into _OutResult_ and returns a status.
            // ThrowIfError has to run before the handle is built, otherwise a failed status would
            // still produce a wrapper around whatever the out value held.
            var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_Construct_(out _OutResult_);
            _Status_.ThrowIfError();
            _interopHandle = new InteropHandle( _OutResult_ );
        }

        /// <summary>
        /// The requested capacity is passed to native code unchanged as a 64-bit value, with no
        /// managed check on zero or negative input. Whatever the native side rejects comes back as
        /// an exception from ThrowIfError.
        /// </summary>
        public GraphicParentChildCollection(long minimumCapacity)
        {
            InstanceData _OutResult_;
            var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_Construct_0_int64_t(minimumCapacity, out _OutResult_);
            _Status_.ThrowIfError();
            _interopHandle = new InteropHandle( _OutResult_ );
        }

        /// <summary>
        /// Wraps an existing handle without any native call or null check. A null handle therefore
        /// yields a wrapper on which every native-backed member throws ObjectDisposedException.
        /// </summary>
        internal GraphicParentChildCollection( InteropHandle handle )
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Slot 0. Its handler is ChangedEvent, which converts the native argument into a
        /// ChangedEventArgs before raising it.
        /// </summary>
        override public event System.EventHandler<MivaNix.ChangedEventArgs> Changed
        {
            add
            {
                // Checked before Handle is passed to EventManager, so a subscription is never
                // registered against a missing handle.
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                // The slot number tells EventManager which event this is, and the second type
                // argument names the nested class that bridges the native callback. The remove
                // accessor passes the same slot, 0, together with the same delegate.
                EventManager.Subscribe<MivaNix.ChangedEventArgs, InteropSupport.ChangedEvent>( Handle, 0, value );
            }

            remove
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                // Unsubscribing names only the argument type, the slot and the delegate. No
                // handler class is given here, unlike in the add accessor.
                EventManager.Unsubscribe<MivaNix.ChangedEventArgs>( Handle, 0, value );
            }
        }

        /// <summary>
        /// Slot 1. The native callback for this event carries only the sender, so its handler
        /// raises it with EventArgs.Empty.
        /// </summary>
        override public event System.EventHandler<System.EventArgs> Clearing
        {
            add
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                // Slot 1 is paired with ClearingEvent. Each of the eleven events in this class
                // uses its own number from 0 through 10.
                EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>( Handle, 1, value );
            }

            remove
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                EventManager.Unsubscribe<System.EventArgs>( Handle, 1, value );
            }
        }

        /// <summary>
        /// Slot 2. Like Clearing, it carries no data beyond the sender.
        /// </summary>
        override public event System.EventHandler<System.EventArgs> Cleared
        {
            add
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                // Cleared and Clearing share the argument type, so only the slot number and the
                // handler class tell them apart.
                EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>( Handle, 2, value );
            }

            remove
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                EventManager.Unsubscribe<System.EventArgs>( Handle, 2, value );
            }
        }

        /// <summary>
        /// Slot 3. The arguments carry an index and an item, both built from the values the native
        /// callback supplies.
        /// </summary>
        override public event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<IGraphicParentChild>> InsertingItem
        {
            add
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                // InsertingItemEvent converts the native item back into a managed
                // IGraphicParentChild before it builds the insert arguments.
                EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<IGraphicParentChild>, InteropSupport.InsertingItemEvent>( Handle, 3, value );
            }

            remove
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<IGraphicParentChild>>( Handle, 3, value );
            }
        }

        /// <summary>
        /// Slot 4. It has the same argument type as InsertingItem and differs only in slot number
        /// and handler class.
        /// </summary>
        override public event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<IGraphicParentChild>> InsertedItem
        {
            add
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<IGraphicParentChild>, InteropSupport.InsertedItemEvent>( Handle, 4, value );
            }

            remove
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<IGraphicParentChild>>( Handle, 4, value );
            }
        }

        /// <summary>
        /// Slot 5. The move arguments are built from two ints passed by the native callback, in the
        /// order they arrive.
        /// </summary>
        override public event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem
        {
            add
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovingItemEvent>( Handle, 5, value );
            }

            remove
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>( Handle, 5, value );
            }
        }

        /// <summary>
        /// Slot 6, the counterpart of MovingItem with the same argument type.
        /// </summary>
        override public event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem
        {
            add
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovedItemEvent>( Handle, 6, value );
            }

            remove
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>( Handle, 6, value );
            }
        }

        /// <summary>
        /// Slot 7. The arguments carry an index and the item, converted from native data.
        /// </summary>
        override public event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<IGraphicParentChild>> RemovingItem
        {
            add
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<IGraphicParentChild>, InteropSupport.RemovingItemEvent>( Handle, 7, value );
            }

            remove
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<IGraphicParentChild>>( Handle, 7, value );
            }
        }

        /// <summary>
        /// Slot 8, sharing the argument type of RemovingItem.
        /// </summary>
        override public event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<IGraphicParentChild>> RemovedItem
        {
            add
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<IGraphicParentChild>, InteropSupport.RemovedItemEvent>( Handle, 8, value );
            }

            remove
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<IGraphicParentChild>>( Handle, 8, value );
            }
        }

        /// <summary>
        /// Slot 9. The replace arguments take an index and two items, both converted from native
        /// instance data in the order the callback passes them.
        /// </summary>
        override public event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<IGraphicParentChild>> ReplacingItem
        {
            add
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<IGraphicParentChild>, InteropSupport.ReplacingItemEvent>( Handle, 9, value );
            }

            remove
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<IGraphicParentChild>>( Handle, 9, value );
            }
        }

        /// <summary>
        /// Slot 10, the highest slot in this class, with the same argument type as ReplacingItem.
        /// </summary>
        override public event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<IGraphicParentChild>> ReplacedItem
        {
            add
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<IGraphicParentChild>, InteropSupport.ReplacedItemEvent>( Handle, 10, value );
            }

            remove
            {
                if( _interopHandle == null )
                    throw new System.ObjectDisposedException("Handle");

                EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<IGraphicParentChild>>( Handle, 10, value );
            }
        }

        /// <summary>
        /// Read from native code on every access and never cached. CopyTo reads it twice and
        /// GetEnumerator reads it once.
        /// </summary>
        override public int Count
        {
            get
            {
                if(_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");

                int _OutResult_;
                // ToHandle converts this wrapper into the nint pointer that every instance entry
                // point takes as its first argument.
                var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _Status_.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Add, Insert, setItem, Remove and the other mutators never consult this flag themselves.
        /// Any refusal to modify the collection reaches the caller only as an exception from the
        /// native status.
        /// </summary>
        override public bool IsReadOnly
        {
            get
            {
                if(_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");

                bool _OutResult_;
                // The native side writes a one-byte bool, because the import declares the out
                // parameter with UnmanagedType.I1.
                var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_Get_IsReadOnly(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _Status_.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Reported as a 64-bit value, while Count and every index in this class are 32-bit ints.
        /// </summary>
        override public long Capacity
        {
            get
            {
                if(_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");

                long _OutResult_;
                var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_Get_Capacity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _Status_.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// The value comes straight from native code. Neither SuspendChangedEvent nor
        /// ResumeAndRaiseChangedEvent keeps any managed counterpart to it.
        /// </summary>
        override public int ChangedEventSuspended
        {
            get
            {
                if(_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");

                int _OutResult_;
                var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _Status_.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// The index is passed through unchecked, so a negative or out-of-range index fails only if
        /// the native call reports it, and then through ThrowIfError.
        /// </summary>
        override public IGraphicParentChild GetItem( int index )
        {
            if(_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData _OutResult_;
            var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutResult_);
            _Status_.ThrowIfError();
            // Converts the native instance data into a managed IGraphicParentChild. The indexer
            // getter, CopyTo and enumeration all obtain their items this way.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IGraphicParentChild>(_OutResult_);
        }

        /// <summary>
        /// The item is converted with ToHandle and handed to native code by pointer. This wrapper
        /// does not hold on to it afterwards.
        /// </summary>
        override public void Add( MivaNix.IGraphicParentChild value )
        {
            if(_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            // AddRange calls this once per item, so each added element costs one native call.
            var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_Add_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
            _Status_.ThrowIfError();
        }

        /// <summary>
        /// When Clearing and Cleared are raised is decided inside the native call, not in this
        /// method.
        /// </summary>
        override public void Clear()
        {
            if(_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_Clear_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _Status_.ThrowIfError();
        }

        /// <summary>
        /// The native side receives the item's pointer and decides how it is compared. The one-byte
        /// bool result is returned unchanged.
        /// </summary>
        override public bool Contains( MivaNix.IGraphicParentChild item )
        {
            if(_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            bool _OutResult_;
            var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_Contains_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out _OutResult_);
            _Status_.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// Returned unchanged from native code, so the value given for an absent item is whatever
        /// the native side reports.
        /// </summary>
        override public int IndexOf( MivaNix.IGraphicParentChild item )
        {
            if(_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            int _OutResult_;
            var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_IndexOf_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out _OutResult_);
            _Status_.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// The index comes before the value in the native argument order, the same order that
        /// setItem uses.
        /// </summary>
        override public void Insert( int index, MivaNix.IGraphicParentChild value )
        {
            if(_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value));
            _Status_.ThrowIfError();
        }

        /// <summary>
        /// Backs the indexer setter. It replaces the element at the index in native storage, with
        /// no managed bounds check.
        /// </summary>
        override public void setItem( int index, IGraphicParentChild value )
        {
            if(_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value));
            _Status_.ThrowIfError();
        }

        /// <summary>
        /// Both indices go to native code as given. Any rejection of out-of-range input arrives
        /// through ThrowIfError.
        /// </summary>
        override public void Move( int fromIndex, int toIndex )
        {
            if(_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_Move_0_int32_t_1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), fromIndex, toIndex);
            _Status_.ThrowIfError();
        }

        /// <summary>
        /// Returns the native bool result. No managed Contains check is made before the call.
        /// </summary>
        override public bool Remove( MivaNix.IGraphicParentChild value )
        {
            if(_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            bool _OutResult_;
            var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_Remove_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value), out _OutResult_);
            _Status_.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// Removes by position, in contrast to Remove, which removes by item.
        /// </summary>
        override public void RemoveAt( int index )
        {
            if(_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_RemoveAt_0_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index);
            _Status_.ThrowIfError();
        }

        /// <summary>
        /// The 64-bit argument is forwarded unchanged to the native reserve call.
        /// </summary>
        override public void Reserve( long index )
        {
            if(_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_Reserve_0_int64_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index);
            _Status_.ThrowIfError();
        }

        /// <summary>
        /// Nothing here touches managed event state. Any Changed notification that results reaches
        /// subscribers through the native callback registered for slot 0.
        /// </summary>
        override public void ResumeAndRaiseChangedEvent()
        {
            if(_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _Status_.ThrowIfError();
        }

        /// <summary>
        /// Only a native call is made. The effect can be observed through ChangedEventSuspended,
        /// which reads its value back from native code.
        /// </summary>
        override public void SuspendChangedEvent()
        {
            if(_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _Status_.ThrowIfError();
        }

        /// <summary>
        /// The metadata object is built from native instance data through GetObject, on each call.
        /// </summary>
        override public MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if(_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData _OutResult_;
            var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Status_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }

        /// <summary>
        /// Overrides object.ToString, so unlike the base version it throws ObjectDisposedException
        /// when the handle is null.
        /// </summary>
        override public string ToString()
        {
            if(_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            nint _OutResult_;
            var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Status_.ThrowIfError();
            // The native side returns a pointer, and GetString turns it into a managed string.
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// The hash is derived from the native address, so two wrappers around the same native
        /// instance hash alike, whichever constructor produced them.
        /// </summary>
        override public int GetHashCode()
        {
            // Goes through the Handle property, which returns the same field that the other
            // members check.
            if (Handle == null)
                throw new System.ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode ();
        }

        /// <summary>
        /// An argument that is null or of another type fails the as cast and yields false. If the
        /// other wrapper's handle is null, its GetHashCode throws ObjectDisposedException, so the
        /// exception escapes instead of false being returned.
        /// </summary>
        override public bool Equals (object obj)
        {
            GraphicParentChildCollection other = obj as GraphicParentChildCollection;
            // Casting to object forces a reference null test. Using the overloaded == here would
            // call back into Equals and recurse.
            if (other as object == null)
                return false;
            // Equal only for another wrapper over the same native address.
            return other.GetHashCode () == GetHashCode () && other.Handle.Address.Equals (Handle.Address);
        }

        /// <summary>
        /// Two null operands compare equal, and a null left operand with a non-null right operand
        /// compares unequal. In every other case the result comes from Equals, which also returns
        /// false when only the right operand is null.
        /// </summary>
        public static bool operator == (GraphicParentChildCollection a, GraphicParentChildCollection b)
        {
            if (a as object == null)
                return (b as object == null);
            return a.Equals (b);
        }

        /// <summary>
        /// Defined through == so that the two operators always give opposite answers.
        /// </summary>
        public static bool operator != (GraphicParentChildCollection a, GraphicParentChildCollection b)
        {
            return !(a == b);
        }

        /// <summary>
        /// The checks run in order: a null array, then a start index outside 0 through
        /// array.Length, then too little room. For example, with array length 10, arrayIndex 7 and
        /// Count 4, the room is 10 - 7 = 3, which is less than 4, so the call throws.
        /// </summary>
        override public void CopyTo( MivaNix.IGraphicParentChild[] array, int arrayIndex )
        {
            if (array == null)
                throw new System.ArgumentNullException("array");
            // arrayIndex equal to array.Length passes this test, so an empty collection can be
            // copied to the very end of the array.
            if (arrayIndex < 0 || arrayIndex > array.Length)
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            // Reads Count from native code. The loop below reads it again, so a change between the
            // two reads is not caught by this check.
            if (array.Length - arrayIndex < Count)
                throw new System.ArgumentOutOfRangeException("arrayIndex");

            // Taken once, so the loop bound stays fixed. Each element is then fetched with its own
            // GetItem call.
            int count = Count;
            for (int i = 0; i < count; i++)
                array[arrayIndex + i] = GetItem (i);
        }

        /// <summary>
        /// The iterator body runs lazily, so a null handle surfaces as ObjectDisposedException on
        /// the first MoveNext, not when GetEnumerator is called.
        /// </summary>
        override public System.Collections.Generic.IEnumerator<MivaNix.IGraphicParentChild> GetEnumerator()
        {
            // The count is captured once at the start. Nothing detects changes made to the
            // collection while it is being enumerated, and the loop always runs to the starting
            // count.
            int count = Count;
            for (int i = 0; i < count; i++)
                yield return GetItem (i);
        }

        /// <summary>
        /// The getter forwards to GetItem and the setter to setItem, so both throw
        /// ObjectDisposedException on a null handle and leave bounds checking to native code.
        /// </summary>
        override public MivaNix.IGraphicParentChild this[ int index ]
        {
            get { return GetItem(index); }
            set { setItem(index, value); }
        }

        /// <summary>
        /// A null sequence is rejected before anything is added. Each item then goes through Add
        /// separately, and the items are not first copied into a buffer.
        /// </summary>
        public void AddRange (System.Collections.Generic.IEnumerable<IGraphicParentChild> items)
        {
            if (items == null)
                throw new System.ArgumentNullException ("items");

            // If one Add throws, the items already added stay in the native collection and the
            // rest are skipped.
            foreach (var item in items)
                Add (item);
        }

        // debug proxy
        internal class DebugView
        {
            /// <summary>
            /// The sequence to display. It can be null, in which case Items yields an empty array.
            /// </summary>
            private System.Collections.Generic.IEnumerable<IGraphicParentChild> _target;

            /// <summary>
            /// Stores the sequence without enumerating it. Enumeration waits until Items is read.
            /// </summary>
            public DebugView(System.Collections.Generic.IEnumerable<IGraphicParentChild> t)
            {
                _target = t;
            }
            
            /// <summary>
            /// RootHidden makes a debugger show the array's elements directly, without an extra
            /// Items level.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public IGraphicParentChild[] Items {
                // Each read enumerates the target afresh. For this collection that means one Count
                // read and one native GetItem call per element.
                get {
                    if (_target != null)
                        return System.Linq.Enumerable.ToArray<IGraphicParentChild>(_target);
                    else
                        return new IGraphicParentChild[0];
                }
            }
        }

        // interop
        private class InteropSupport
        {
            // .ctors

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_Construct_")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_Construct_(out InstanceData _OutResult_);

            /// <summary>
            /// Both constructor entry points return a status and write the new instance through an
            /// out parameter. The callers check the status before they use that instance.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_Construct_0_int64_t")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_Construct_0_int64_t(long minimumCapacity, out InstanceData _OutResult_);

            // functions

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_Get_Count")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_Get_Count(nint instance, out int _OutResult_);

            /// <summary>
            /// UnmanagedType.I1 marshals the bool as a single byte instead of the default four-byte
            /// form, and the other bool out parameters below are declared the same way.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_Get_IsReadOnly")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_Get_IsReadOnly(nint instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_Get_Capacity")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_Get_Capacity(nint instance, out long _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_Get_ChangedEventSuspended")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_Get_ChangedEventSuspended(nint instance, out int _OutResult_);

            /// <summary>
            /// Takes the instance pointer, then the int index, and writes the item as instance
            /// data.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_Item_0_int32_tconst_")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_Item_0_int32_tconst_(nint instance, int index, out InstanceData _OutResult_);

            /// <summary>
            /// Mutating entry points take only nint pointers and plain values. The managed callers
            /// convert each object with ToHandle first.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_Add_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_Add_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(nint instance , nint value);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_Clear_")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_Clear_(nint instance);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_Contains_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_const_")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_Contains_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_const_(nint instance , nint item, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_IndexOf_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_const_")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_IndexOf_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_const_(nint instance , nint item, out int _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(nint instance , int index, nint value);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(nint instance , int index, nint value);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_Move_0_int32_t_1_int32_t")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_Move_0_int32_t_1_int32_t(nint instance , int fromIndex, int toIndex);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_Remove_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_Remove_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(nint instance , nint value, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_RemoveAt_0_int32_t")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_RemoveAt_0_int32_t(nint instance , int index);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_Reserve_0_int64_t")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_Reserve_0_int64_t(nint instance , long index);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_ResumeAndRaiseChangedEvent_")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_ResumeAndRaiseChangedEvent_(nint instance);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_SuspendChangedEvent_")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_SuspendChangedEvent_(nint instance);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_GetTypeMeta_const_")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_GetTypeMeta_const_(nint instance, out InstanceData _OutResult_);

            /// <summary>
            /// Writes a pointer, not a managed string. The caller converts it with
            /// Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_ToString_")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_ToString_(nint instance, out nint _OutResult_);

            // static members

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_Member_Get_SfItem")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_Member_Get_SfItem(out long _OutResult_);

            /// <summary>
            /// Static getters take no instance pointer and write a single long through their out
            /// parameter.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_Member_Get_SfCount")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_Member_Get_SfCount(out long _OutResult_);

            // events

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_ChangedEvent_Subscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_ChangedEvent_Subscribe(nint instance, long subscriberId, GraphicParentChildCollectionChangedEventCallback callback, nint releaseGCHandle);

            /// <summary>
            /// Unsubscribe takes only the instance and the subscriber id, so the native side must
            /// identify the subscription by that id alone.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_ChangedEvent_Unsubscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_ChangedEvent_Unsubscribe(nint instance, long subscriberId);

            /// <summary>
            /// Each Subscribe entry point receives the callback delegate, which the marshaller
            /// turns into a native function pointer, together with the release pointer supplied by
            /// the base handler.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_ClearingEvent_Subscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_ClearingEvent_Subscribe(nint instance, long subscriberId, GraphicParentChildCollectionClearingEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_ClearingEvent_Unsubscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_ClearingEvent_Unsubscribe(nint instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_ClearedEvent_Subscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_ClearedEvent_Subscribe(nint instance, long subscriberId, GraphicParentChildCollectionClearedEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_ClearedEvent_Unsubscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_ClearedEvent_Unsubscribe(nint instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_InsertingItemEvent_Subscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_InsertingItemEvent_Subscribe(nint instance, long subscriberId, GraphicParentChildCollectionInsertingItemEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_InsertingItemEvent_Unsubscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_InsertingItemEvent_Unsubscribe(nint instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_InsertedItemEvent_Subscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_InsertedItemEvent_Subscribe(nint instance, long subscriberId, GraphicParentChildCollectionInsertedItemEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_InsertedItemEvent_Unsubscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_InsertedItemEvent_Unsubscribe(nint instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_MovingItemEvent_Subscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_MovingItemEvent_Subscribe(nint instance, long subscriberId, GraphicParentChildCollectionMovingItemEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_MovingItemEvent_Unsubscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_MovingItemEvent_Unsubscribe(nint instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_MovedItemEvent_Subscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_MovedItemEvent_Subscribe(nint instance, long subscriberId, GraphicParentChildCollectionMovedItemEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_MovedItemEvent_Unsubscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_MovedItemEvent_Unsubscribe(nint instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_RemovingItemEvent_Subscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_RemovingItemEvent_Subscribe(nint instance, long subscriberId, GraphicParentChildCollectionRemovingItemEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_RemovingItemEvent_Unsubscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_RemovingItemEvent_Unsubscribe(nint instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_RemovedItemEvent_Subscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_RemovedItemEvent_Subscribe(nint instance, long subscriberId, GraphicParentChildCollectionRemovedItemEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_RemovedItemEvent_Unsubscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_RemovedItemEvent_Unsubscribe(nint instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_ReplacingItemEvent_Subscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_ReplacingItemEvent_Subscribe(nint instance, long subscriberId, GraphicParentChildCollectionReplacingItemEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_ReplacingItemEvent_Unsubscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_ReplacingItemEvent_Unsubscribe(nint instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_ReplacedItemEvent_Subscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_ReplacedItemEvent_Subscribe(nint instance, long subscriberId, GraphicParentChildCollectionReplacedItemEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_GraphicParentChildCollection_ReplacedItemEvent_Unsubscribe")]
            public extern static InstanceData MivaNix_GraphicParentChildCollection_ReplacedItemEvent_Unsubscribe(nint instance, long subscriberId);

            /// <summary>
            /// Bridges the native Changed callback to managed subscribers. The base
            /// InteropEventHandler class supplies Raise and chooses when Subscribe and Unsubscribe
            /// run.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs> 
            {
                /// <summary>
                /// Holding the delegate in a field keeps it reachable for as long as this handler
                /// object lives. Native code keeps only a function pointer, which does not stop the
                /// garbage collector from reclaiming an unreferenced delegate.
                /// </summary>
                GraphicParentChildCollectionChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Built once per handler object, so the same delegate instance is passed on
                    // every native subscribe call this handler makes.
                    callback = new GraphicParentChildCollectionChangedEventCallback(delegate(InstanceData sender, 
                                                                                             InstanceData arg0) 
                        {
                            // Both the sender and the argument are resolved from native instance
                            // data through GetObject before Raise passes them on to managed
                            // handlers.
                            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
                        });
                }

                /// <summary>
                /// Forwards the event source pointer, the subscriber id, the stored callback and
                /// the release pointer exactly as the base class supplies them.
                /// </summary>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _Status_.ThrowIfError();
                }
                
                /// <summary>
                /// A failed native unsubscribe throws from here rather than being ignored.
                /// </summary>
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                    _Status_.ThrowIfError();
                }
            }

            /// <summary>
            /// The native callback for this event passes only the sender.
            /// </summary>
            public class ClearingEvent : InteropEventHandler<System.EventArgs> 
            {
                GraphicParentChildCollectionClearingEventCallback callback;

                public ClearingEvent()
                {
                    // EventArgs.Empty is used because no argument data arrives from native code.
                    callback = new GraphicParentChildCollectionClearingEventCallback(delegate(InstanceData sender) 
                        {
                            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                        });
                }

                /// <summary>
                /// Same forwarding pattern as ChangedEvent, but aimed at the Clearing entry point.
                /// </summary>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _Status_.ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId);
                    _Status_.ThrowIfError();
                }
            }

            /// <summary>
            /// Identical in shape to ClearingEvent but bound to the Cleared entry points.
            /// </summary>
            public class ClearedEvent : InteropEventHandler<System.EventArgs> 
            {
                GraphicParentChildCollectionClearedEventCallback callback;

                public ClearedEvent()
                {
                    callback = new GraphicParentChildCollectionClearedEventCallback(delegate(InstanceData sender) 
                        {
                            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                        });
                }

                /// <summary>
                /// The callback field is passed here, which is why it has to outlive the
                /// subscription.
                /// </summary>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _Status_.ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId);
                    _Status_.ThrowIfError();
                }
            }

            /// <summary>
            /// Converts an index and a native item into insert arguments.
            /// </summary>
            public class InsertingItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<IGraphicParentChild>> 
            {
                GraphicParentChildCollectionInsertingItemEventCallback callback;

                public InsertingItemEvent()
                {
                    callback = new GraphicParentChildCollectionInsertingItemEventCallback(delegate(InstanceData sender, 
                                                                                                   int arg0, 
                                                                                                   InstanceData arg1) 
                        {
                            // The index arrives as a plain int and needs no conversion. Only the
                            // item goes through GetObject.
                            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<IGraphicParentChild>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IGraphicParentChild>(arg1)));
                        });
                }

                /// <summary>
                /// Registers against the InsertingItem entry point, even though the argument type
                /// matches InsertedItemEvent's.
                /// </summary>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _Status_.ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    _Status_.ThrowIfError();
                }
            }

            /// <summary>
            /// Same conversion as InsertingItemEvent, bound to the InsertedItem entry points.
            /// </summary>
            public class InsertedItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<IGraphicParentChild>> 
            {
                GraphicParentChildCollectionInsertedItemEventCallback callback;

                public InsertedItemEvent()
                {
                    callback = new GraphicParentChildCollectionInsertedItemEventCallback(delegate(InstanceData sender, 
                                                                                                  int arg0, 
                                                                                                  InstanceData arg1) 
                        {
                            // A new argument object is built on each callback, so separate raises
                            // never share argument instances.
                            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<IGraphicParentChild>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IGraphicParentChild>(arg1)));
                        });
                }

                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _Status_.ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    _Status_.ThrowIfError();
                }
            }

            /// <summary>
            /// Both callback values are ints, so no GetObject call is needed for the arguments,
            /// only for the sender.
            /// </summary>
            public class MovingItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs> 
            {
                GraphicParentChildCollectionMovingItemEventCallback callback;

                public MovingItemEvent()
                {
                    callback = new GraphicParentChildCollectionMovingItemEventCallback(delegate(InstanceData sender, 
                                                                                                int arg0, 
                                                                                                int arg1) 
                        {
                            // arg0 and arg1 go to the CollectionMoveEventArgs constructor in the
                            // order the native side passes them.
                            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
                        });
                }

                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _Status_.ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    _Status_.ThrowIfError();
                }
            }

            /// <summary>
            /// Counterpart of MovingItemEvent, bound to the MovedItem entry points.
            /// </summary>
            public class MovedItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs> 
            {
                GraphicParentChildCollectionMovedItemEventCallback callback;

                public MovedItemEvent()
                {
                    callback = new GraphicParentChildCollectionMovedItemEventCallback(delegate(InstanceData sender, 
                                                                                               int arg0, 
                                                                                               int arg1) 
                        {
                            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
                        });
                }

                /// <summary>
                /// The subscriber id comes from the base class and must match the one later given
                /// to Unsubscribe.
                /// </summary>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _Status_.ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    _Status_.ThrowIfError();
                }
            }

            /// <summary>
            /// Converts an index and the native item into remove arguments.
            /// </summary>
            public class RemovingItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<IGraphicParentChild>> 
            {
                GraphicParentChildCollectionRemovingItemEventCallback callback;

                public RemovingItemEvent()
                {
                    callback = new GraphicParentChildCollectionRemovingItemEventCallback(delegate(InstanceData sender, 
                                                                                                  int arg0, 
                                                                                                  InstanceData arg1) 
                        {
                            // The item is converted from native data on every raise, so managed
                            // handlers receive whatever object GetObject maps that data to.
                            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<IGraphicParentChild>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IGraphicParentChild>(arg1)));
                        });
                }

                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _Status_.ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    _Status_.ThrowIfError();
                }
            }

            /// <summary>
            /// Same conversion as RemovingItemEvent, bound to the RemovedItem entry points.
            /// </summary>
            public class RemovedItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<IGraphicParentChild>> 
            {
                GraphicParentChildCollectionRemovedItemEventCallback callback;

                public RemovedItemEvent()
                {
                    callback = new GraphicParentChildCollectionRemovedItemEventCallback(delegate(InstanceData sender, 
                                                                                                 int arg0, 
                                                                                                 InstanceData arg1) 
                        {
                            // Builds CollectionRemoveEventArgs from the native index and item, the
                            // same way RemovingItemEvent does, and raises it.
                            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<IGraphicParentChild>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IGraphicParentChild>(arg1)));
                        });
                }

                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _Status_.ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    _Status_.ThrowIfError();
                }
            }

            /// <summary>
            /// Receives an index and two native items from each callback.
            /// </summary>
            public class ReplacingItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<IGraphicParentChild>> 
            {
                GraphicParentChildCollectionReplacingItemEventCallback callback;

                public ReplacingItemEvent()
                {
                    callback = new GraphicParentChildCollectionReplacingItemEventCallback(delegate(InstanceData sender, 
                                                                                                   int arg0, 
                                                                                                   InstanceData arg1, 
                                                                                                   InstanceData arg2) 
                        {
                            // Each of the two items is converted separately, and they are passed
                            // to the replace arguments in the order the callback supplies them.
                            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<IGraphicParentChild>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IGraphicParentChild>(arg1), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IGraphicParentChild>(arg2)));
                        });
                }

                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _Status_.ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    _Status_.ThrowIfError();
                }
            }

            /// <summary>
            /// Same shape as ReplacingItemEvent, bound to the ReplacedItem entry points.
            /// </summary>
            public class ReplacedItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<IGraphicParentChild>> 
            {
                GraphicParentChildCollectionReplacedItemEventCallback callback;

                public ReplacedItemEvent()
                {
                    callback = new GraphicParentChildCollectionReplacedItemEventCallback(delegate(InstanceData sender, 
                                                                                                  int arg0, 
                                                                                                  InstanceData arg1, 
                                                                                                  InstanceData arg2) 
                        {
                            // Builds CollectionReplaceEventArgs from the index and the two
                            // converted items, in callback order, and raises it.
                            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<IGraphicParentChild>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IGraphicParentChild>(arg1), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IGraphicParentChild>(arg2)));
                        });
                }

                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _Status_.ThrowIfError();
                }
                
                /// <summary>
                /// Unsubscribing here does not release the stored callback field, which lives as
                /// long as this handler object.
                /// </summary>
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    var _Status_ = InteropSupport.MivaNix_GraphicParentChildCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    _Status_.ThrowIfError();
                }
            }

            /// <summary>
            /// Each delegate's parameter list must match what the native side passes when it
            /// invokes the callback, and the handler constructors above read the arguments in this
            /// order.
            /// </summary>
            public delegate void GraphicParentChildCollectionChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
            /// <summary>
            /// The Clearing and Cleared callbacks take only the sender, which is why their handlers
            /// supply EventArgs.Empty.
            /// </summary>
            public delegate void GraphicParentChildCollectionClearingEventCallback(InstanceData sender);
            public delegate void GraphicParentChildCollectionClearedEventCallback(InstanceData sender);
            /// <summary>
            /// The index comes first and the item second, the order the insert handlers use to
            /// build their arguments.
            /// </summary>
            public delegate void GraphicParentChildCollectionInsertingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
            public delegate void GraphicParentChildCollectionInsertedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
            /// <summary>
            /// Two ints are passed, which the move handlers forward directly to
            /// CollectionMoveEventArgs.
            /// </summary>
            public delegate void GraphicParentChildCollectionMovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);
            public delegate void GraphicParentChildCollectionMovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);
            /// <summary>
            /// Same layout as the insert callbacks: an index followed by the item.
            /// </summary>
            public delegate void GraphicParentChildCollectionRemovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
            public delegate void GraphicParentChildCollectionRemovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
            /// <summary>
            /// The index is followed by two items, matching the three values the replace handlers
            /// read.
            /// </summary>
            public delegate void GraphicParentChildCollectionReplacingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);
            public delegate void GraphicParentChildCollectionReplacedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);
        }
    }
}
