/*
 * Exposes a list of IIPOneImageOperator items whose storage lives in a native library. Each list
 * operation is forwarded through a P/Invoke entry point, and the results are converted back to
 * managed objects. Every native call returns an InstanceData status that is checked with
 * ThrowIfError before any out value is used. The private _interopHandle, set by a constructor, is
 * the shared state: guarded members throw ObjectDisposedException when it is null and otherwise
 * pass the pointer from Conversion.ToHandle(this). Eleven events are relayed from native callbacks
 * through EventManager, each bound by a fixed slot number to a nested handler class that converts
 * native arguments into event-argument objects, while enumeration, CopyTo, the indexer and
 * AddRange are built in managed code on Count, GetItem, setItem and Add.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;


namespace MivaNix.ImageProcessing
{
    using EventArgs = System.EventArgs;
    //-- Implementation of C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection
    public sealed class IPOneImageOperatorCollection : MivaNix.ImageProcessing.Implementation.CollectionOfIIPOneImageOperatorPtr, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Sole link between this wrapper and its native collection. It is assigned only in the
        /// constructors and is not reassigned by any member here. Only the internal constructor can
        /// leave it null, when it is handed null. In that case the guarded members throw
        /// ObjectDisposedException instead of passing a null pointer to native code.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        /// <summary>
        /// Returns the field without the null check that the other members perform, so it yields
        /// null when no handle is held. The event accessors read it only after their own guard, and
        /// GetHashCode tests it itself before reading Address.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        //-- Default constructor (from C++ compiler)
        public IPOneImageOperatorCollection()
        {
            // Receives the status of the native construction call, which ThrowIfError inspects.
            Cognex.Rbbt.Interop.InstanceData _res;
            // Receives the data describing the newly created native instance, which becomes the
            // wrapper's handle.
            Cognex.Rbbt.Interop.InstanceData _outRes;

            // Asks the native side to create a collection, passing no capacity argument.
            _res = InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_Construct_(out _outRes);
            // The status is checked before the handle is built. If it throws, the constructor ends
            // by exception and no wrapper with an unset handle reaches the caller.
            _res.ThrowIfError();
            // Wraps the returned instance data. From here on, every guarded member has a non-null
            // handle to pass to native code.
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_outRes);
        }

        //-- From C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::IPOneImageOperatorCollection(int64_t minimumCapacity)
        public IPOneImageOperatorCollection(long minimumCapacity)
        {
            // Status of the native construction call, checked before the out data is used.
            Cognex.Rbbt.Interop.InstanceData _res;
            // Data for the created native instance, turned into the handle below.
            Cognex.Rbbt.Interop.InstanceData _outRes;

            // minimumCapacity crosses as a 64-bit value with no range check in the wrapper, so the
            // native call alone decides what zero or a negative value does.
            _res = InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_Construct_0_int64_t(minimumCapacity, out _outRes);
            // Throwing here leaves the field unassigned, and construction fails without returning
            // an object.
            _res.ThrowIfError();
            // Same handle creation as the default constructor, so both public constructors produce
            // an equally usable wrapper.
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_outRes);
        }

        //-- Internal constructor used from interop system
        internal IPOneImageOperatorCollection(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            // Adopts an existing native instance without any native call. Two wrappers built over
            // handles with the same Address compare equal through Equals and share one hash code.
            _interopHandle = handle;
        }


        //-- From protected class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::ChangedEvent
        public override event EventHandler<ChangedEventArgs> Changed
        {
            // The custom add and remove accessors route handlers through EventManager rather than
            // a managed delegate field. Handlers are therefore kept by the interop layer, keyed by
            // this instance's handle and slot 0.
            add
            {
                // The guard runs before EventManager is given Handle, so subscribing on a wrapper
                // with no handle fails with ObjectDisposedException rather than inside the interop
                // layer.
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Slot 0 pairs this event with the ChangedEvent handler type, which supplies the
                // native subscribe calls. The remove accessor must use the same slot, because
                // Unsubscribe receives only the argument type and slot number to find the
                // subscription.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.ChangedEvent>(this.Handle, 0, value);
            }
            // Removal needs a handle too. After a wrapper loses its handle, handlers added earlier
            // cannot be detached through it.
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // No handler type is given here. The slot number, 0, is what links this call to
                // the earlier Subscribe.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0, value);
            }
        }

        //-- From protected class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::ClearingEvent
        public override event EventHandler<EventArgs> Clearing
        {
            // Same routing pattern as Changed, but on slot 1 with plain EventArgs.
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Slot 1 binds ClearingEvent. Its native callback supplies only the sender, which
                // is why handlers receive EventArgs.Empty instead of a data-carrying argument.
                Cognex.Rbbt.Interop.EventManager.Subscribe<EventArgs, MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.ClearingEvent>(this.Handle, 1, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Must match slot 1 from the add accessor. A different number would look up
                // another event's subscriptions.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<EventArgs>(this.Handle, 1, value);
            }
        }

        //-- From protected class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::ClearedEvent
        public override event EventHandler<EventArgs> Cleared
        {
            // Companion to Clearing on slot 2, using the same EventArgs-only signature.
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Slot 2 binds ClearedEvent. As with Clearing, the native callback carries no data
                // beyond the sender.
                Cognex.Rbbt.Interop.EventManager.Subscribe<EventArgs, MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.ClearedEvent>(this.Handle, 2, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Slot 2 again, kept in step with the add accessor above.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<EventArgs>(this.Handle, 2, value);
            }
        }

        //-- From protected class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::InsertingItemEvent
        public override event EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>> InsertingItem
        {
            // Slot 3 carries a CollectionInsertEventArgs built from an integer and an item
            // supplied by the native callback.
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The InsertingItemEvent handler converts the native item data with
                // Conversion.GetObject before raising. Handlers therefore receive an
                // IIPOneImageOperator, not raw instance data.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>, MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.InsertingItemEvent>(this.Handle, 3, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Unsubscribe is generic only over the argument type. Slot 3 alone distinguishes
                // this event from InsertedItem, which uses the same argument type.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>>(this.Handle, 3, value);
            }
        }

        //-- From protected class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::InsertedItemEvent
        public override event EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>> InsertedItem
        {
            // Slot 4 shares its argument type with InsertingItem, so only the slot number keeps
            // the two subscriptions apart.
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Binds the InsertedItemEvent handler. Its conversion code matches
                // InsertingItemEvent's, with each class calling its own native subscribe entry
                // point.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>, MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.InsertedItemEvent>(this.Handle, 4, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Slot 4 must match the add accessor, since both insert events share the argument
                // type.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>>(this.Handle, 4, value);
            }
        }

        //-- From protected class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::MovingItemEvent
        public override event EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem
        {
            // Slot 5 carries a CollectionMoveEventArgs built from the two integers the native
            // callback supplies. No item objects are converted for move events.
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Binds the MovingItemEvent handler, whose callback receives only integers besides
                // the sender.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MovingItemEvent>(this.Handle, 5, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Slot 5 again, which separates this from MovedItem with its identical argument
                // type.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(this.Handle, 5, value);
            }
        }

        //-- From protected class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::MovedItemEvent
        public override event EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem
        {
            // Slot 6 pairs with MovingItem on slot 5, using the same argument type.
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Binds the MovedItemEvent handler, which builds CollectionMoveEventArgs from the
                // two native integers in the order received.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MovedItemEvent>(this.Handle, 6, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Slot 6, matching the add accessor.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(this.Handle, 6, value);
            }
        }

        //-- From protected class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::RemovingItemEvent
        public override event EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>> RemovingItem
        {
            // Slot 7 carries a CollectionRemoveEventArgs built from an integer and one converted
            // item.
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Binds the RemovingItemEvent handler, which converts the item data with
                // Conversion.GetObject before raising.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>, MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.RemovingItemEvent>(this.Handle, 7, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Slot 7, kept apart from RemovedItem only by its number, since both share the
                // argument type.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>>(this.Handle, 7, value);
            }
        }

        //-- From protected class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::RemovedItemEvent
        public override event EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>> RemovedItem
        {
            // Slot 8 mirrors RemovingItem with the same argument type.
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Binds the RemovedItemEvent handler and its native subscribe entry point.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>, MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.RemovedItemEvent>(this.Handle, 8, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Slot 8, matching the add accessor above.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>>(this.Handle, 8, value);
            }
        }

        //-- From protected class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::ReplacingItemEvent
        public override event EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>> ReplacingItem
        {
            // Slot 9 carries a CollectionReplaceEventArgs built from an integer and two converted
            // items.
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Binds the ReplacingItemEvent handler. Its callback converts both item arguments
                // and passes them to the argument constructor in the order the native side
                // supplies them.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>, MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.ReplacingItemEvent>(this.Handle, 9, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Slot 9, distinct from ReplacedItem's slot 10 despite the shared argument type.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>>(this.Handle, 9, value);
            }
        }

        //-- From protected class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::ReplacedItemEvent
        public override event EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>> ReplacedItem
        {
            // Slot 10 is the last and highest slot. Each of the eleven events has its own number
            // from 0 to 10.
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Binds the ReplacedItemEvent handler. A new event added here would need an unused
                // slot number in both accessors.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>, MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.ReplacedItemEvent>(this.Handle, 10, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Slot 10, matching the add accessor.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>>(this.Handle, 10, value);
            }
        }

        //-- From class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::getCount
        public override int Count
        {
            // Nothing is cached: each read is a fresh native call. GetEnumerator reads Count once
            // into a local, and CopyTo reads it for its size check and again for its loop.
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData _res;
                int _outRes;

                // The instance pointer comes from Conversion.ToHandle(this) rather than from the
                // field directly. The result arrives as a 32-bit int through the out parameter.
                _res = InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outRes);
                // The status is checked before _outRes is returned, so a failed call never yields
                // an unset count.
                _res.ThrowIfError();
                return _outRes;
            }
        }

        //-- From class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::isReadOnly
        public override bool IsReadOnly
        {
            // The wrapper's own mutators do not consult this flag. Whatever Add or Remove does on
            // a read-only collection is decided by the native call.
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData _res;
                bool _outRes;

                // The bool crosses as a single byte, matching the I1 marshalling declared on this
                // shim.
                _res = InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_Get_IsReadOnly(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outRes);
                _res.ThrowIfError();
                return _outRes;
            }
        }

        //-- From class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::getCapacity
        public override long Capacity
        {
            // Reported as a 64-bit value, while Count and indexes are 32-bit ints.
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData _res;
                long _outRes;

                // Read from the native side on each access. The value reflects any growth caused
                // by Add, Insert or Reserve.
                _res = InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_Get_Capacity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outRes);
                _res.ThrowIfError();
                return _outRes;
            }
        }

        //-- From class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::isChangedEventSuspended
        public override int ChangedEventSuspended
        {
            // Returned as the integer the native side reports, not converted to bool. Callers
            // compare it themselves.
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData _res;
                int _outRes;

                // The wrapper keeps no suspension state of its own. This value, like
                // SuspendChangedEvent and ResumeAndRaiseChangedEvent, is entirely native.
                _res = InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outRes);
                _res.ThrowIfError();
                return _outRes;
            }
        }

        //-- From class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::getItem
        public override MivaNix.ImageProcessing.IIPOneImageOperator GetItem(int index)
        {
            // Every indexed access, including the indexer, enumeration and CopyTo, funnels through
            // this guard.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData _res;
            Cognex.Rbbt.Interop.InstanceData _outRes;

            // The index is forwarded without a range check. Whatever an index outside 0 to Count
            // minus 1 does is decided by the native call and surfaces through its status.
            _res = InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _outRes);
            // Checked before conversion, so GetObject only sees data from a call that passed
            // ThrowIfError.
            _res.ThrowIfError();
            // Converts the returned instance data into a managed IIPOneImageOperator.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.IIPOneImageOperator>(_outRes);
        }

        //-- From class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::add
        public override void Add(MivaNix.ImageProcessing.IIPOneImageOperator value)
        {
            // No null check on value is made here. How a null operator converts is left to
            // Conversion.ToHandle and the native call.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The item is converted to a native pointer with Conversion.ToHandle. The status is
            // checked inline because there is no out value to read.
            InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_Add_0_const_std_shared_ptr_MivaNix_ImageProcessing_IIPOneImageOperator__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
        }

        //-- From class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::clear
        public override void Clear()
        {
            // Guard first, so a wrapper without a handle throws before any native call.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Clearing is a single native call, with no per-item managed loop.
            InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_Clear_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        //-- From class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::contains
        public override bool Contains(MivaNix.ImageProcessing.IIPOneImageOperator item)
        {
            // Membership is decided natively from the converted pointer, not by calling managed
            // Equals on the items.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData _res;
            bool _outRes;

            // The result comes back as a one-byte bool, per the I1 marshalling on the declaration.
            _res = InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_Contains_0_const_std_shared_ptr_MivaNix_ImageProcessing_IIPOneImageOperator__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out _outRes);
            _res.ThrowIfError();
            return _outRes;
        }

        //-- From class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::indexOf
        public override int IndexOf(MivaNix.ImageProcessing.IIPOneImageOperator item)
        {
            // The position is computed natively, like Contains.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData _res;
            int _outRes;

            // The index is returned exactly as the native side reports it. The wrapper does not
            // translate a not-found result into any particular value.
            _res = InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_IndexOf_0_const_std_shared_ptr_MivaNix_ImageProcessing_IIPOneImageOperator__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out _outRes);
            _res.ThrowIfError();
            return _outRes;
        }

        //-- From class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::insert
        public override void Insert(int index, MivaNix.ImageProcessing.IIPOneImageOperator value)
        {
            // Both index and item are forwarded without managed validation.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The index crosses as a 32-bit int and the item as a converted pointer, in the order
            // the native entry point declares them.
            InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ImageProcessing_IIPOneImageOperator__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
        }

        //-- From class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::setItem
        public override void setItem(int index, MivaNix.ImageProcessing.IIPOneImageOperator value)
        {
            // Lowercase name as declared. The indexer setter is its other entry point.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Replaces the item at index natively. Range handling is left to the native call.
            InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ImageProcessing_IIPOneImageOperator__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
        }

        //-- From class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::move
        public override void Move(int fromIndex, int toIndex)
        {
            // Both indexes are forwarded unchecked. Moving an item to its own position is passed
            // through like any other move.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Single native call that reorders items. Any move events are raised from the native
            // side through the slots 5 and 6 subscriptions.
            InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_Move_0_int32_t_1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), fromIndex, toIndex).ThrowIfError();
        }

        //-- From class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::remove
        public override bool Remove(MivaNix.ImageProcessing.IIPOneImageOperator value)
        {
            // Unlike RemoveAt, this reports through its bool whether the native side removed
            // something.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData _res;
            bool _outRes;

            // The item is located natively from its converted pointer. The bool result uses I1
            // marshalling.
            _res = InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_Remove_0_const_std_shared_ptr_MivaNix_ImageProcessing_IIPOneImageOperator__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value), out _outRes);
            _res.ThrowIfError();
            return _outRes;
        }

        //-- From class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::removeAt
        public override void RemoveAt(int index)
        {
            // The index is unchecked in managed code.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Status checked inline, since there is no out value.
            InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_RemoveAt_0_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index).ThrowIfError();
        }

        //-- From class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::reserve
        public override void Reserve(long index)
        {
            // The long argument is forwarded unchanged to the native reserve entry point.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Capacity afterwards can be read back through the Capacity property.
            InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_Reserve_0_int64_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index).ThrowIfError();
        }

        //-- From class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::resumeAndRaiseChangedEvent
        public override void ResumeAndRaiseChangedEvent()
        {
            // The wrapper adds no bookkeeping around the suspend and resume calls. Any pairing or
            // counting lives in the native collection and is visible through
            // ChangedEventSuspended.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // One native call. Any Changed event it produces reaches managed handlers through the
            // slot 0 subscription.
            InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        //-- From class method Cognex::Rbbt::Collection<std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>>::suspendChangedEvent
        public override void SuspendChangedEvent()
        {
            // Forwarded as is. The wrapper does not track how many times it was called.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Status checked inline. No managed state changes.
            InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        //-- From interface
        public override TypeMeta GetTypeMeta()
        {
            // Same guard as the list members, so metadata cannot be read without a handle.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData _res;
            Cognex.Rbbt.Interop.InstanceData _outRes;

            // The native side returns instance data, which is converted below into a managed
            // TypeMeta.
            _res = InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outRes);
            _res.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<TypeMeta>(_outRes);
        }

        /// <summary>
        /// Unlike most ToString overrides, this one can throw: ObjectDisposedException when no
        /// handle is held, or from ThrowIfError when the native call fails.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData _res;
            IntPtr _outRes;

            // The native side hands back a pointer to text rather than a managed string.
            _res = InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outRes);
            _res.ThrowIfError();
            // GetString builds the managed string from that pointer.
            return Cognex.Rbbt.Interop.Conversion.GetString(_outRes);
        }

        /// <summary>
        /// Reads Handle, not the field, with the same null test, and throws for a wrapper without a
        /// handle instead of returning a default hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Derived from the native address alone. Every wrapper over the same native instance
            // hashes alike, which Equals relies on.
            return this.Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Identity means the same native address, not the same managed object. Two wrappers
        /// created separately over one native instance are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The type pattern also rejects null, so Equals(null) returns false without touching
            // either handle. For a matching wrapper, the GetHashCode calls throw
            // ObjectDisposedException if either side holds no handle.
            if (!(obj is IPOneImageOperatorCollection other))
            {
                return false;
            }
            // Equality is decided from hash codes and addresses. An argument of another type is
            // unequal.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <summary>
        /// Casting to object forces reference comparison with null, which avoids calling this
        /// operator recursively.
        /// </summary>
        public static bool operator ==(IPOneImageOperatorCollection a, IPOneImageOperatorCollection b)
        {
            // If the first is null, equal only when the second is null too.
            if ((object)a == null)
            {
                // Example: null == null gives true; null == x, with x non-null, gives false.
                return (object)b == null;
            }
            // With a non-null first operand, a null second operand reaches Equals and yields false
            // through its type pattern.
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the exact negation of ==, so both operators agree in every case, including
        /// nulls.
        /// </summary>
        public static bool operator !=(IPOneImageOperatorCollection a, IPOneImageOperatorCollection b)
        {
            return !(a == b);
        }

        //-- From interface IList
        public override void CopyTo(MivaNix.ImageProcessing.IIPOneImageOperator[] array, int arrayIndex)
        {
            // The checks run in order: null array, then index range, then room. Nothing is written
            // until all three pass.
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }
            // arrayIndex equal to array.Length is accepted, which only succeeds with an empty
            // collection. Example: length 4, index 4 and Count 0 copies nothing.
            if ((arrayIndex < 0) || (arrayIndex > array.Length))
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            // Room check. Example: array length 5, arrayIndex 3 and Count 3 give 5 minus 3, which
            // is 2, less than 3, so it throws before writing.
            if ((array.Length - arrayIndex) < this.Count)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }

            // Count is read again here. Each element is fetched with its own GetItem call and
            // stored at arrayIndex plus i.
            for (int counter = this.Count, i = 0; i < counter; i++)
            {
                array[arrayIndex + i] = GetItem(i);
            }
        }

        //-- From interface IList
        public override IEnumerator<MivaNix.ImageProcessing.IIPOneImageOperator> GetEnumerator()
        {
            // yield makes this lazy: Count is read on the first MoveNext, not when GetEnumerator
            // is called. With Count 3, items 0, 1 and 2 are fetched by three separate GetItem
            // calls. Items added during the loop are not visited, and after a removal the loop
            // still asks for indexes up to the captured count.
            for (int count = this.Count, i = 0; i < count; i++)
            {
                // Each step is a native call, so there is no snapshot. An item replaced before its
                // turn is seen in its new form.
                yield return GetItem(i);
            }
        }

        //-- From interface IList
        public override MivaNix.ImageProcessing.IIPOneImageOperator this[int index]
        {
            // Reads go through GetItem and so share its guard and native range handling.
            get
            {
                return this.GetItem(index);
            }
            // Writes go through setItem, which raises no managed events itself. Any replace events
            // come from the native side.
            set
            {
                this.setItem(index, value);
            }
        }

        /// <summary>
        /// Items are added one at a time with no rollback. If the third Add throws, the first two
        /// remain in the collection.
        /// </summary>
        public void AddRange(System.Collections.Generic.IEnumerable<MivaNix.ImageProcessing.IIPOneImageOperator> items)
        {
            // A null sequence is rejected up front. Null elements inside it are passed to Add
            // unchanged.
            if (items == null)
            {
                throw new System.ArgumentNullException("items");
            }
            // The source is enumerated lazily while items are added. A sequence that yields
            // nothing leaves the collection untouched.
            foreach (MivaNix.ImageProcessing.IIPOneImageOperator i in items)
            {
                this.Add(i);
            }
        }

        //-- Class for debug view
        internal class DebugView
        {
            /// <summary>
            /// The sequence shown in the debugger. It is not copied until Items is read.
            /// </summary>
            IEnumerable<MivaNix.ImageProcessing.IIPOneImageOperator> _target;
            public DebugView(IEnumerable<MivaNix.ImageProcessing.IIPOneImageOperator> t)
            {
                _target = t;
            }

            /// <summary>
            /// RootHidden makes the debugger list the array's elements directly instead of showing
            /// an Items node.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public MivaNix.ImageProcessing.IIPOneImageOperator[] Items
            {
                get
                {
                    // Each read of Items enumerates the target afresh, which for this collection
                    // means a native call per element.
                    if (_target != null)
                    {
                        return System.Linq.Enumerable.ToArray(_target);
                    }
                    // A null target shows as an empty list rather than failing.
                    return new MivaNix.ImageProcessing.IIPOneImageOperator[0];
                }
            }
        }


        #region InteropSupport

        //-- Internal support class for interop with C++ library
        private class InteropSupport
        {
            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::IPOneImageOperatorCollection()
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::IPOneImageOperatorCollection(int64_t minimumCapacity)
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_Construct_0_int64_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_Construct_0_int64_t(long minimumCapacity, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::get_Count
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_Get_Count")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_Get_Count(IntPtr instance, out int _OutResult_);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::get_IsReadOnly
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_Get_IsReadOnly")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_Get_IsReadOnly(IntPtr instance, [MarshalAs(UnmanagedType.I1)]out bool _OutResult_);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::get_Capacity
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_Get_Capacity")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_Get_Capacity(IntPtr instance, out long _OutResult_);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::get_ChangedEventSuspended
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_Get_ChangedEventSuspended")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::Item(int32_t index) const
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_Item_0_int32_tconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_Item_0_int32_tconst_(IntPtr instance, int index, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::Add(const std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>& value)
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_Add_0_const_std_shared_ptr_MivaNix_ImageProcessing_IIPOneImageOperator__ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_Add_0_const_std_shared_ptr_MivaNix_ImageProcessing_IIPOneImageOperator__ref_(IntPtr instance, IntPtr value);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::Clear()
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_Clear_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_Clear_(IntPtr instance);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::Contains(const std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>& item) const
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_Contains_0_const_std_shared_ptr_MivaNix_ImageProcessing_IIPOneImageOperator__ref_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_Contains_0_const_std_shared_ptr_MivaNix_ImageProcessing_IIPOneImageOperator__ref_const_(IntPtr instance, IntPtr item, [MarshalAs(UnmanagedType.I1)]out bool _OutResult_);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::IndexOf(const std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>& item) const
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_IndexOf_0_const_std_shared_ptr_MivaNix_ImageProcessing_IIPOneImageOperator__ref_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_IndexOf_0_const_std_shared_ptr_MivaNix_ImageProcessing_IIPOneImageOperator__ref_const_(IntPtr instance, IntPtr item, out int _OutResult_);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::Insert(int32_t index, const std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>& value)
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ImageProcessing_IIPOneImageOperator__ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ImageProcessing_IIPOneImageOperator__ref_(IntPtr instance, int index, IntPtr value);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::setItem(int32_t index, const std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>& value)
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ImageProcessing_IIPOneImageOperator__ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ImageProcessing_IIPOneImageOperator__ref_(IntPtr instance, int index, IntPtr value);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::Move(int32_t fromIndex, int32_t toIndex)
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_Move_0_int32_t_1_int32_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_Move_0_int32_t_1_int32_t(IntPtr instance, int fromIndex, int toIndex);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::Remove(const std::shared_ptr<Cognex::Vision::ImageProcessing::IIPOneImageOperator>& value)
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_Remove_0_const_std_shared_ptr_MivaNix_ImageProcessing_IIPOneImageOperator__ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_Remove_0_const_std_shared_ptr_MivaNix_ImageProcessing_IIPOneImageOperator__ref_(IntPtr instance, IntPtr value, [MarshalAs(UnmanagedType.I1)]out bool _OutResult_);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::RemoveAt(int32_t index)
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_RemoveAt_0_int32_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_RemoveAt_0_int32_t(IntPtr instance, int index);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::Reserve(int64_t index)
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_Reserve_0_int64_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_Reserve_0_int64_t(IntPtr instance, long index);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::ResumeAndRaiseChangedEvent()
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_ResumeAndRaiseChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_ResumeAndRaiseChangedEvent_(IntPtr instance);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::SuspendChangedEvent()
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_SuspendChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_SuspendChangedEvent_(IntPtr instance);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::getTypeMeta() const
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_GetTypeMeta_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            //---- Shim for C++ Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection::ToString()
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_ToString_(IntPtr instance, out IntPtr _OutResult_);

            //---- Shim to Get value sfItem
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_Member_Get_SfItem")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_Member_Get_SfItem(out long _OutResult_);

            //---- Shim to Get value sfCount
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_Member_Get_SfCount")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_Member_Get_SfCount(out long _OutResult_);

            //---- Event subscription for ChangedEvent
            public delegate void IPOneImageOperatorCollectionChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out]Cognex.Rbbt.Interop.InstanceData arg0);
            /// <summary>
            /// Subscribe entry points take the instance pointer, the subscriber id handed to the
            /// handler's Subscribe override, the callback delegate and the release pointer passed
            /// in as releaseGCHandle. Like every shim here, they return an InstanceData status.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_ChangedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_ChangedEvent_Subscribe(IntPtr instance,
                                                                                                                                                    Int64 subscriberId,
                                                                                                                                                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionChangedEventCallback callback,
                                                                                                                                                    IntPtr releaseGCHandle);
            //---- Event subscription for ChangedEvent
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_ChangedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_ChangedEvent_Unsubscribe(IntPtr instance,
                                                                                                                                                        Int64 subscriberId);

            /// <summary>
            /// Connects the ChangedEvent native entry points to the InteropEventHandler base. Its
            /// protected overrides perform the native subscribe and unsubscribe calls, and its
            /// callback raises the managed event.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Holding the delegate in a field keeps it reachable for as long as this handler
                /// object is. A delegate passed to native code with no managed reference can be
                /// collected while native code still calls it.
                /// </summary>
                MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Built once per handler instance, so the same delegate is passed to native
                    // code on every Subscribe call.
                    callback = (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) =>
                                {
                                    // Both the sender and the argument data are converted with
                                    // Conversion.GetObject before Raise, so handlers see managed
                                    // objects only.
                                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                                }
                                ;
                }

                /// <summary>
                /// The subscriber id and release pointer are passed through unchanged. This class
                /// only adds its stored callback.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // A failing subscription throws here, inside whatever base-class path called
                    // Subscribe.
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// The native side identifies the subscription by owner pointer and subscriber id
                /// alone. No callback is needed to detach.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    // Status checked like every other native call.
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

            }

            //---- Event subscription for ClearingEvent
            public delegate void IPOneImageOperatorCollectionClearingEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
            /// <summary>
            /// Same Subscribe shape as ChangedEvent, but its callback type takes only the sender.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_ClearingEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_ClearingEvent_Subscribe(IntPtr instance,
                                                                                                                                                        Int64 subscriberId,
                                                                                                                                                        MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionClearingEventCallback callback,
                                                                                                                                                        IntPtr releaseGCHandle);
            //---- Event subscription for ClearingEvent
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_ClearingEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_ClearingEvent_Unsubscribe(IntPtr instance,
                                                                                                                                                          Int64 subscriberId);
            /// <summary>
            /// Handler for slot 1. It raises plain EventArgs, because the native callback carries
            /// no event data.
            /// </summary>
            public class ClearingEvent : Cognex.Rbbt.Interop.InteropEventHandler<EventArgs>
            {
                /// <summary>
                /// Kept in a field so the delegate given to native code stays reachable with this
                /// handler.
                /// </summary>
                MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionClearingEventCallback callback;

                public ClearingEvent()
                {
                    // The single-parameter lambda matches
                    // IPOneImageOperatorCollectionClearingEventCallback.
                    callback = (Cognex.Rbbt.Interop.InstanceData sender) =>
                                {
                                    // EventArgs.Empty is the shared empty instance, so no
                                    // allocation is made per raise.
                                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), EventArgs.Empty);
                                }
                                ;
                }

                /// <summary>
                /// Passes the stored callback with the ids received from the base class.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Detaches by owner pointer and subscriber id.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

            }

            //---- Event subscription for ClearedEvent
            public delegate void IPOneImageOperatorCollectionClearedEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
            /// <summary>
            /// Cleared uses the same callback shape as Clearing, through its own native entry
            /// points.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_ClearedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_ClearedEvent_Subscribe(IntPtr instance,
                                                                                                                                                       Int64 subscriberId,
                                                                                                                                                       MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionClearedEventCallback callback,
                                                                                                                                                       IntPtr releaseGCHandle);
            //---- Event subscription for ClearedEvent
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_ClearedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_ClearedEvent_Unsubscribe(IntPtr instance,
                                                                                                                                                         Int64 subscriberId);
            /// <summary>
            /// Handler for slot 2. Apart from the entry points it calls, it is the same as
            /// ClearingEvent.
            /// </summary>
            public class ClearedEvent : Cognex.Rbbt.Interop.InteropEventHandler<EventArgs>
            {
                /// <summary>
                /// Field-held delegate, for the same reachability reason as in the other handlers.
                /// </summary>
                MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionClearedEventCallback callback;

                public ClearedEvent()
                {
                    // The callback gets only the sender from native code.
                    callback = (Cognex.Rbbt.Interop.InstanceData sender) =>
                                {
                                    // Raises with EventArgs.Empty, as ClearingEvent does.
                                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), EventArgs.Empty);
                                }
                                ;
                }

                /// <summary>
                /// The stored callback is registered with the ids handed in.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// The ids alone identify the subscription to remove.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

            }

            //---- Event subscription for InsertingItemEvent
            public delegate void IPOneImageOperatorCollectionInsertingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out]int arg0, [Out]Cognex.Rbbt.Interop.InstanceData arg1);
            /// <summary>
            /// Insert callbacks receive the sender, an integer and the item's instance data, in
            /// that order.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_InsertingItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_InsertingItemEvent_Subscribe(IntPtr instance,
                                                                                                                                                           Int64 subscriberId,
                                                                                                                                                           MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionInsertingItemEventCallback callback,
                                                                                                                                                           IntPtr releaseGCHandle);
            //---- Event subscription for InsertingItemEvent
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_InsertingItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_InsertingItemEvent_Unsubscribe(IntPtr instance,
                                                                                                                                                             Int64 subscriberId);
            /// <summary>
            /// Handler for slot 3. It turns each native insert notification into a
            /// CollectionInsertEventArgs.
            /// </summary>
            public class InsertingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>>
            {
                /// <summary>
                /// Field-held so native code never calls a collected delegate.
                /// </summary>
                MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionInsertingItemEventCallback callback;

                public InsertingItemEvent()
                {
                    // The parameter order must match the delegate type declared above, since
                    // native code calls it positionally.
                    callback = (Cognex.Rbbt.Interop.InstanceData sender, int arg0, Cognex.Rbbt.Interop.InstanceData arg1) =>
                                {
                                    // The integer is passed through unchanged, while the item data
                                    // goes through Conversion.GetObject. Both go to the argument
                                    // constructor in the order received.
                                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.IIPOneImageOperator>(arg1)));
                                }
                                ;
                }

                /// <summary>
                /// Registers the stored callback with the native insert-before entry point.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Removal uses only owner pointer and id.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

            }

            //---- Event subscription for InsertedItemEvent
            public delegate void IPOneImageOperatorCollectionInsertedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out]int arg0, [Out]Cognex.Rbbt.Interop.InstanceData arg1);
            /// <summary>
            /// Same callback shape as InsertingItem, through separate native entry points.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_InsertedItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_InsertedItemEvent_Subscribe(IntPtr instance,
                                                                                                                                                          Int64 subscriberId,
                                                                                                                                                          MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionInsertedItemEventCallback callback,
                                                                                                                                                          IntPtr releaseGCHandle);
            //---- Event subscription for InsertedItemEvent
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_InsertedItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_InsertedItemEvent_Unsubscribe(IntPtr instance,
                                                                                                                                                            Int64 subscriberId);
            /// <summary>
            /// Handler for slot 4, converting arguments exactly as InsertingItemEvent does.
            /// </summary>
            public class InsertedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>>
            {
                /// <summary>
                /// Field-held delegate, for the same reason as the other handlers.
                /// </summary>
                MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionInsertedItemEventCallback callback;

                public InsertedItemEvent()
                {
                    // Receives the sender, an integer and the item data.
                    callback = (Cognex.Rbbt.Interop.InstanceData sender, int arg0, Cognex.Rbbt.Interop.InstanceData arg1) =>
                                {
                                    // Builds the same CollectionInsertEventArgs shape as the
                                    // inserting handler.
                                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.IIPOneImageOperator>(arg1)));
                                }
                                ;
                }

                /// <summary>
                /// Registers with the native inserted-item entry point.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Detaches by owner pointer and id.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

            }

            //---- Event subscription for MovingItemEvent
            public delegate void IPOneImageOperatorCollectionMovingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out]int arg0, [Out]int arg1);
            /// <summary>
            /// Move callbacks carry two integers besides the sender and no item data.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_MovingItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_MovingItemEvent_Subscribe(IntPtr instance,
                                                                                                                                                        Int64 subscriberId,
                                                                                                                                                        MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionMovingItemEventCallback callback,
                                                                                                                                                        IntPtr releaseGCHandle);
            //---- Event subscription for MovingItemEvent
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_MovingItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_MovingItemEvent_Unsubscribe(IntPtr instance,
                                                                                                                                                          Int64 subscriberId);
            /// <summary>
            /// Handler for slot 5. It raises CollectionMoveEventArgs built from the two integers.
            /// </summary>
            public class MovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
            {
                /// <summary>
                /// Field-held for reachability while native code holds the callback.
                /// </summary>
                MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionMovingItemEventCallback callback;

                public MovingItemEvent()
                {
                    // Only integers arrive, so no object conversion is needed beyond the sender.
                    callback = (Cognex.Rbbt.Interop.InstanceData sender, int arg0, int arg1) =>
                                {
                                    // The integers are handed to CollectionMoveEventArgs unchanged
                                    // and in the order received.
                                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
                                }
                                ;
                }

                /// <summary>
                /// Registers the stored callback with the moving-item entry point.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Detaches by owner pointer and id.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

            }

            //---- Event subscription for MovedItemEvent
            public delegate void IPOneImageOperatorCollectionMovedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out]int arg0, [Out]int arg1);
            /// <summary>
            /// Same two-integer callback shape as MovingItem.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_MovedItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_MovedItemEvent_Subscribe(IntPtr instance,
                                                                                                                                                        Int64 subscriberId,
                                                                                                                                                        MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionMovedItemEventCallback callback,
                                                                                                                                                        IntPtr releaseGCHandle);
            //---- Event subscription for MovedItemEvent
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_MovedItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_MovedItemEvent_Unsubscribe(IntPtr instance,
                                                                                                                                                          Int64 subscriberId);
            /// <summary>
            /// Handler for slot 6. It mirrors MovingItemEvent, with different native entry points.
            /// </summary>
            public class MovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
            {
                /// <summary>
                /// Field-held delegate.
                /// </summary>
                MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionMovedItemEventCallback callback;

                public MovedItemEvent()
                {
                    // Receives the sender and two integers.
                    callback = (Cognex.Rbbt.Interop.InstanceData sender, int arg0, int arg1) =>
                                {
                                    // Raises CollectionMoveEventArgs with the integers in native
                                    // order.
                                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
                                }
                                ;
                }

                /// <summary>
                /// Registers with the moved-item entry point.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Detaches by owner pointer and id.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

            }

            //---- Event subscription for RemovingItemEvent
            public delegate void IPOneImageOperatorCollectionRemovingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out]int arg0, [Out]Cognex.Rbbt.Interop.InstanceData arg1);
            /// <summary>
            /// Remove callbacks carry an integer and one item's instance data.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_RemovingItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_RemovingItemEvent_Subscribe(IntPtr instance,
                                                                                                                                                           Int64 subscriberId,
                                                                                                                                                           MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionRemovingItemEventCallback callback,
                                                                                                                                                           IntPtr releaseGCHandle);
            //---- Event subscription for RemovingItemEvent
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_RemovingItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_RemovingItemEvent_Unsubscribe(IntPtr instance,
                                                                                                                                                             Int64 subscriberId);
            /// <summary>
            /// Handler for slot 7. It converts the item and raises CollectionRemoveEventArgs.
            /// </summary>
            public class RemovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>>
            {
                /// <summary>
                /// Field-held so the native side keeps calling a live delegate.
                /// </summary>
                MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionRemovingItemEventCallback callback;

                public RemovingItemEvent()
                {
                    // Parameter order matches the declared remove callback type.
                    callback = (Cognex.Rbbt.Interop.InstanceData sender, int arg0, Cognex.Rbbt.Interop.InstanceData arg1) =>
                                {
                                    // The item data is converted with Conversion.GetObject, and
                                    // the integer passes through unchanged.
                                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.IIPOneImageOperator>(arg1)));
                                }
                                ;
                }

                /// <summary>
                /// Registers with the removing-item entry point.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Detaches by owner pointer and id.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

            }

            //---- Event subscription for RemovedItemEvent
            public delegate void IPOneImageOperatorCollectionRemovedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out]int arg0, [Out]Cognex.Rbbt.Interop.InstanceData arg1);
            /// <summary>
            /// Same callback shape as RemovingItem.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_RemovedItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_RemovedItemEvent_Subscribe(IntPtr instance,
                                                                                                                                                         Int64 subscriberId,
                                                                                                                                                         MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionRemovedItemEventCallback callback,
                                                                                                                                                         IntPtr releaseGCHandle);
            //---- Event subscription for RemovedItemEvent
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_RemovedItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_RemovedItemEvent_Unsubscribe(IntPtr instance,
                                                                                                                                                           Int64 subscriberId);
            /// <summary>
            /// Handler for slot 8. Its conversion code matches RemovingItemEvent's.
            /// </summary>
            public class RemovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>>
            {
                /// <summary>
                /// Field-held delegate.
                /// </summary>
                MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionRemovedItemEventCallback callback;

                public RemovedItemEvent()
                {
                    // Receives the sender, an integer and item data.
                    callback = (Cognex.Rbbt.Interop.InstanceData sender, int arg0, Cognex.Rbbt.Interop.InstanceData arg1) =>
                                {
                                    // Raises CollectionRemoveEventArgs with the converted item.
                                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.IIPOneImageOperator>(arg1)));
                                }
                                ;
                }

                /// <summary>
                /// Registers with the removed-item entry point.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Detaches by owner pointer and id.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

            }

            //---- Event subscription for ReplacingItemEvent
            public delegate void IPOneImageOperatorCollectionReplacingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out]int arg0, [Out]Cognex.Rbbt.Interop.InstanceData arg1, [Out]Cognex.Rbbt.Interop.InstanceData arg2);
            /// <summary>
            /// Replace callbacks carry an integer and two items' instance data, the largest
            /// callback signature in this class.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_ReplacingItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_ReplacingItemEvent_Subscribe(IntPtr instance,
                                                                                                                                                            Int64 subscriberId,
                                                                                                                                                            MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionReplacingItemEventCallback callback,
                                                                                                                                                            IntPtr releaseGCHandle);
            //---- Event subscription for ReplacingItemEvent
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_ReplacingItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_ReplacingItemEvent_Unsubscribe(IntPtr instance,
                                                                                                                                                              Int64 subscriberId);
            /// <summary>
            /// Handler for slot 9. It converts both items before raising
            /// CollectionReplaceEventArgs.
            /// </summary>
            public class ReplacingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>>
            {
                /// <summary>
                /// Field-held for the same reachability reason.
                /// </summary>
                MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionReplacingItemEventCallback callback;

                public ReplacingItemEvent()
                {
                    // Four parameters whose positions must match the declared delegate type
                    // exactly.
                    callback = (Cognex.Rbbt.Interop.InstanceData sender, int arg0, Cognex.Rbbt.Interop.InstanceData arg1, Cognex.Rbbt.Interop.InstanceData arg2) =>
                                {
                                    // Both items are converted separately and passed to the
                                    // argument constructor in the order native code supplies them.
                                    // Swapping arg1 and arg2 would swap them for every handler.
                                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.IIPOneImageOperator>(arg1), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.IIPOneImageOperator>(arg2)));
                                }
                                ;
                }

                /// <summary>
                /// Registers with the replacing-item entry point.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Detaches by owner pointer and id.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

            }

            //---- Event subscription for ReplacedItemEvent
            public delegate void IPOneImageOperatorCollectionReplacedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out]int arg0, [Out]Cognex.Rbbt.Interop.InstanceData arg1, [Out]Cognex.Rbbt.Interop.InstanceData arg2);
            /// <summary>
            /// Same four-parameter callback shape as ReplacingItem.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_ReplacedItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_ReplacedItemEvent_Subscribe(IntPtr instance,
                                                                                                                                                           Int64 subscriberId,
                                                                                                                                                           MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionReplacedItemEventCallback callback,
                                                                                                                                                           IntPtr releaseGCHandle);
            //---- Event subscription for ReplacedItemEvent
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageOperatorCollection_ReplacedItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageOperatorCollection_ReplacedItemEvent_Unsubscribe(IntPtr instance,
                                                                                                                                                             Int64 subscriberId);
            /// <summary>
            /// Handler for slot 10, the last event. It mirrors ReplacingItemEvent.
            /// </summary>
            public class ReplacedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>>
            {
                /// <summary>
                /// Field-held delegate.
                /// </summary>
                MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.IPOneImageOperatorCollectionReplacedItemEventCallback callback;

                public ReplacedItemEvent()
                {
                    // Receives the sender, an integer and two items' data.
                    callback = (Cognex.Rbbt.Interop.InstanceData sender, int arg0, Cognex.Rbbt.Interop.InstanceData arg1, Cognex.Rbbt.Interop.InstanceData arg2) =>
                                {
                                    // Converts both items in native order before raising
                                    // CollectionReplaceEventArgs.
                                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ImageProcessing.IIPOneImageOperator>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.IIPOneImageOperator>(arg1), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.IIPOneImageOperator>(arg2)));
                                }
                                ;
                }

                /// <summary>
                /// Registers with the replaced-item entry point.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Detaches by owner pointer and id, like every handler here.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix.ImageProcessing.IPOneImageOperatorCollection.InteropSupport.MivaNix_ImageProcessing_IPOneImageOperatorCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

            }

        }
        #endregion
    }
}
