/*
 * Wraps a native COM string collection as a managed .NET collection and dictionary. The native
 * object is reached only through GetComPointer, which creates it on first use from a shared
 * factory and refuses once the wrapper is disposed. Serialization, cloning and the IDictionary
 * adapters all go through that pointer or through the indexers and key lookups declared elsewhere
 * in the class. Every collection change has a before/after pair of events, each kept in its own
 * delegate field behind synchronized accessors and fired by a matching raise_ method. Dispose and
 * the finalizer both end in ReleaseComObject, and Dispose suppresses the finalizer so the release
 * does not run twice.
 */
namespace Cognex.VisionPro
{
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.Serialization;
    using System.Runtime.CompilerServices;
    
    [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogStringCollection\"]/CON" +
        "TENT' />")]
    [CogDocSummaryAttribute("Collection of strings.")]
    [Serializable()]
    public partial class CogStringCollection : CogObjectBase, IDaltaVanInternal, System.IDisposable, System.ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent, System.Collections.ICollection, System.Collections.IDictionary, ICogKeyedCollectionEvents
    {
        /// <summary>
        /// Raw native pointer, null until first needed. It is excluded from serialization because
        /// an address means nothing in another process; the native state is written by
        /// SaveComObject instead.
        /// </summary>
        [System.NonSerialized()]
        [CogDocNone()]
        protected unsafe ICogStringCollection_Disp* comPointer;
        /// <summary>
        /// One factory shared by all instances; GetComPointer asks it for a fresh native object
        /// whenever an instance has none yet.
        /// </summary>
        [CogDocNone()]
        protected static ccComFactory __factory;

        /// <summary>
        /// Checked by GetComPointer, so any member that reaches the native object throws
        /// ObjectDisposedException once this is true.
        /// </summary>
        [CogDocNone()]
        protected bool __disposed = false;


        /// <summary>
        /// Every native access funnels through here: throw if disposed, otherwise create and attach
        /// the COM object lazily on first call, then return the cached pointer.
        /// </summary>
        [CogDocNone()]
        internal virtual unsafe ICogStringCollection_Disp* GetComPointer()
        {
            // Checked before the lazy creation so a disposed wrapper can never silently create a
            // new native object.
            if (__disposed)
            {
                throw new System.ObjectDisposedException("CogStringCollection");
            }
            if (comPointer == null)
            {
                // The factory result is handed to attachCom, which is expected to store it in
                // comPointer; the return below reads that field rather than the factory result.
                attachCom(((ICogStringCollection_Disp*)(__factory.CreateInstance())));
            }
            return comPointer;
        }

        /// <summary>
        /// Deserialization constructor: GetComPointer creates an empty native object, and
        /// LoadComObject then fills it from the serialized data.
        /// </summary>
        private unsafe CogStringCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            Module1.LoadComObject(((IUnknown*)(GetComPointer())), info, context);
            // Keeps this wrapper reachable until the native call above has finished, so the
            // finalizer cannot release the COM object while its raw pointer is still in use.
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Creates nothing native yet; the COM object appears on the first member call that needs
        /// it.
        /// </summary>
        [CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogStringCollection()
        {
        }
        
        /// <summary>
        /// Wraps an existing native object given as a raw pointer; SetImpl takes it over instead of
        /// letting the factory create a new one.
        /// </summary>
        [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogStringCollection(System.IntPtr impl)
        {
            SetImpl(impl);
        }

        /// <summary>
        /// Hands the native pointer out as an IntPtr for other wrappers, creating the native object
        /// first if this instance has none yet.
        /// </summary>
        [CogDocNone()]
        unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            System.IntPtr ret = new System.IntPtr(GetComPointer());
            return ret;
        }

        /// <summary>
        /// Managed disposal path; it currently only releases the COM object, the same work the
        /// finalizer path does.
        /// </summary>
        [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object" +
            " after it has been disposed.")]
        private void ReleaseResources()
        {
            ReleaseComObject();
        }

        /// <summary>
        /// Explicit ISerializable entry point that forwards to the virtual method so derived
        /// classes can extend what is saved.
        /// </summary>
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            GetObjectData(info, context);
        }

        /// <summary>
        /// Writes the native object's state into info, creating an empty native object first if
        /// none exists yet.
        /// </summary>
        protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            Module1.SaveComObject(((IUnknown*)(GetComPointer())), info, context);
            // Only a save to persistent storage marks the collection as unchanged; other contexts,
            // such as a clone or a cross-process copy, leave HasChanged as it was.
            if ((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) != 0)
            {
                ((ICogHasChanged)this).HasChanged = false;
            }
            // Prevents finalization from releasing the native object while SaveComObject may still
            // be using its pointer.
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Public cloning goes through ICloneable so that overrides of the protected Clone are
        /// honoured.
        /// </summary>
        object System.ICloneable.Clone()
        {
            return this.Clone();
        }

        [CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Cl" +
            "one should override this method; other clients who wish to clone this instance " +
            "should call " + "ICloneable.Clone" + ". See also " + "CogSerializer.DeepCopyObject" + "")]
        protected virtual object Clone()
        {
            // Builds the copy from this instance; derived classes must override Clone or their
            // clones come back as a plain CogStringCollection.
            return new CogStringCollection(this);
        }

        #region "Handling Library Startup/Shutdown "
        /// <summary>
        /// Creator instance used to build managed wrappers for native objects; it is stored per
        /// class as the ICogComanagedCreator.
        /// </summary>
        [CogDocNone()]
        protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
        /// <summary>Class implementing Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator that instantiates CogStringCollection objects.</summary>
        [CogDocNone()]
        protected class CreatorClass : ICogComanagedCreator
        {
            /// <summary>
            /// Wraps the native pointer in a new managed CogStringCollection and returns a GCHandle
            /// to it as an IntPtr. The handle keeps the wrapper alive until whoever receives the
            /// IntPtr frees it.
            /// </summary>
            public virtual System.IntPtr CreateInstance(System.IntPtr impl)
            {
                return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new CogStringCollection(impl)));
            }
        }

        private static long forceInit;
        #endregion

        /// <summary>
        /// Always false: callers that share this collection across threads must lock SyncRoot
        /// themselves.
        /// </summary>
        [CogDocSummaryAttribute("Gets a value indicating whether access to this collection is synchronized (thr" +
            "ead-safe).")]
        public virtual bool IsSynchronized
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                bool returnValue = false;
                
                return returnValue;
            }
        }

        /// <summary>
        /// Returns the instance itself, which is also the lock the synchronized event accessors
        /// take, so locking SyncRoot also blocks event subscription changes.
        /// </summary>
        [CogDocSummaryAttribute("Gets an object that can be used to synchronize access to this collection.")]
        public virtual object SyncRoot
        {
            get
            {
                System.Object returnValue = default(System.Object);
                
                returnValue = this;
                
                return returnValue;
            }
        }

        /// <summary>
        /// Copies every item, in index order, into a one-dimensional array starting at index. For
        /// example, with 3 items and index 2 the array needs length 5 or more: item 0 goes to slot
        /// 2 and item 2 goes to slot 4.
        /// </summary>
        [CogDocParamAttribute("array", "The array into which to copy.")]
        [CogDocParamAttribute("index", "The index from which to start copying.")]
        [CogDocSummaryAttribute("Copies the contents of this collection to an array.")]
        public virtual void CopyTo(System.Array array, int index)
        {
            // A null array is rejected before Count is read, so no native call is made for that
            // error.
            if ((array == null))
            {
                throw new System.ArgumentNullException();
            }
            // A negative start index is rejected before the array's shape is inspected.
            if ((index < 0))
            {
                throw new System.ArgumentOutOfRangeException();
            }
            else
            {
                int index1 = 0;
                int count = this.Count;
                // Multidimensional arrays and arrays too short for all items throw
                // ArgumentException. For example, 3 items with index 2 into a length-4 array fails
                // because 3 + 2 = 5 exceeds 4.
                if (((array.Rank > 1) 
                            || (count + index > array.GetLength(0))))
                {
                    throw new System.ArgumentException();
                }
                for (; index1 < count; index1 = (index1 + 1))
                {
                    // Items are read one by one through the int indexer, so each item costs a
                    // separate lookup.
                    array.SetValue(_getObjectItem(index1), (index1 + index));
                }
            }
        }

        /// <summary>
        /// Lazily built, one per class, and shared by every instance through the ICogChangedEvent
        /// interface.
        /// </summary>
        static StateFlagsCollection _stateFlags = null;
        
        /// <summary>
        /// Synchronized on a static method locks the type, so concurrent first calls still create
        /// only one StateFlagsCollection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if ((_stateFlags == null))
            {
                _stateFlags = new StateFlagsCollection(typeof(CogStringCollection));
            }
            return _stateFlags;
        }

        StateFlagsCollection ICogChangedEvent.StateFlags
        {
            get
            {
                return getStateFlags();
            }
        }

        /// <summary>
        /// Multicast list behind Changed; it is null while nobody is subscribed.
        /// </summary>
        private CogChangedEventHandler changedHandler;
        
        /// <summary>
        /// Both accessors are synchronized on the instance, so concurrent subscribe and unsubscribe
        /// calls cannot lose each other's Combine or Remove.
        /// </summary>
        public virtual event CogChangedEventHandler Changed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.changedHandler = ((CogChangedEventHandler)(System.Delegate.Combine(this.changedHandler, value)));
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.changedHandler = ((CogChangedEventHandler)(System.Delegate.Remove(this.changedHandler, value)));
            }
        }

        /// <summary>
        /// Protected, virtual hook for firing Changed; derived classes can override it to intercept
        /// or extend notifications.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
        {
            // The field is copied once, so a concurrent unsubscribe between the null check and the
            // call cannot turn the invocation into a null call.
            CogChangedEventHandler handler = this.changedHandler;
            {
                if ((handler != null))
                {
                    handler(value0, value1);
                }
            }
        }

        /// <summary>
        /// Handlers for the notice raised before the collection is cleared; null means there are no
        /// listeners.
        /// </summary>
        private System.EventHandler clearingHandler;
        [CogDocSummaryAttribute("Occurs before this collection is cleared.")]
        public virtual event System.EventHandler Clearing
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.clearingHandler = ((System.EventHandler)(System.Delegate.Combine(this.clearingHandler, value)));
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.clearingHandler = ((System.EventHandler)(System.Delegate.Remove(this.clearingHandler, value)));
            }
        }

        /// <summary>
        /// Fires Clearing with the caller's sender and arguments unchanged; with no subscribers it
        /// does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_Clearing(object value0, System.EventArgs  value1)
        {
            System.EventHandler handler = this.clearingHandler;
            {
                if ((handler != null))
                {
                    handler(value0, value1);
                }
            }
        }

        /// <summary>
        /// Counterpart of clearingHandler for the notice raised after clearing has finished.
        /// </summary>
        private System.EventHandler clearedHandler;
        [CogDocSummaryAttribute("Occurs after this collection is cleared.")]
        public virtual event System.EventHandler Cleared
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.clearedHandler = ((System.EventHandler)(System.Delegate.Combine(this.clearedHandler, value)));
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.clearedHandler = ((System.EventHandler)(System.Delegate.Remove(this.clearedHandler, value)));
            }
        }

        /// <summary>
        /// Same local-copy pattern as the other raise_ methods; an exception from a handler
        /// propagates to whoever raised the event.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_Cleared(object value0, System.EventArgs  value1)
        {
            System.EventHandler handler = this.clearedHandler;
            {
                if ((handler != null))
                {
                    handler(value0, value1);
                }
            }
        }

        /// <summary>
        /// Insert notices come in a pair: InsertingItem before the change and InsertedItem after
        /// it, and both use CogCollectionInsertEventArgs.
        /// </summary>
        private CogCollectionInsertEventHandler insertingItemHandler;
        [CogDocSummaryAttribute("Occurs before an item is inserted into this collection.")]
        public virtual event CogCollectionInsertEventHandler InsertingItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.insertingItemHandler = ((CogCollectionInsertEventHandler)(System.Delegate.Combine(this.insertingItemHandler, value)));
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.insertingItemHandler = ((CogCollectionInsertEventHandler)(System.Delegate.Remove(this.insertingItemHandler, value)));
            }
        }

        /// <summary>
        /// Passes the insert arguments to every InsertingItem subscriber in subscription order.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_InsertingItem(object value0, CogCollectionInsertEventArgs value1)
        {
            CogCollectionInsertEventHandler handler = this.insertingItemHandler;
            {
                if ((handler != null))
                {
                    handler(value0, value1);
                }
            }
        }

        /// <summary>
        /// Subscribers for the post-insert notice, kept separately from the pre-insert ones.
        /// </summary>
        private CogCollectionInsertEventHandler insertedItemHandler;
        [CogDocSummaryAttribute("Occurs after an item is inserted into this collection.")]
        public virtual event CogCollectionInsertEventHandler InsertedItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.insertedItemHandler = ((CogCollectionInsertEventHandler)(System.Delegate.Combine(this.insertedItemHandler, value)));
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.insertedItemHandler = ((CogCollectionInsertEventHandler)(System.Delegate.Remove(this.insertedItemHandler, value)));
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_InsertedItem(object value0, CogCollectionInsertEventArgs value1)
        {
            CogCollectionInsertEventHandler handler = this.insertedItemHandler;
            {
                if ((handler != null))
                {
                    handler(value0, value1);
                }
            }
        }

        /// <summary>
        /// Remove notices follow the same before/after pairing, with RemovingItem fired ahead of
        /// RemovedItem.
        /// </summary>
        private CogCollectionRemoveEventHandler removingItemHandler;
        [CogDocSummaryAttribute("Occurs before an item is removed from this collection.")]
        public virtual event CogCollectionRemoveEventHandler RemovingItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.removingItemHandler = ((CogCollectionRemoveEventHandler)(System.Delegate.Combine(this.removingItemHandler, value)));
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.removingItemHandler = ((CogCollectionRemoveEventHandler)(System.Delegate.Remove(this.removingItemHandler, value)));
            }
        }

        /// <summary>
        /// Invokes every RemovingItem subscriber with the remove arguments; with no subscribers it
        /// does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_RemovingItem(object value0, CogCollectionRemoveEventArgs value1)
        {
            CogCollectionRemoveEventHandler handler = this.removingItemHandler;
            {
                if ((handler != null))
                {
                    handler(value0, value1);
                }
            }
        }

        /// <summary>
        /// Post-remove subscribers, stored separately so they can be attached without hearing the
        /// pre-remove notice.
        /// </summary>
        private CogCollectionRemoveEventHandler removedItemHandler;
        [CogDocSummaryAttribute("Occurs after an item is removed from this collection.")]
        public virtual event CogCollectionRemoveEventHandler RemovedItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.removedItemHandler = ((CogCollectionRemoveEventHandler)(System.Delegate.Combine(this.removedItemHandler, value)));
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.removedItemHandler = ((CogCollectionRemoveEventHandler)(System.Delegate.Remove(this.removedItemHandler, value)));
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_RemovedItem(object value0, CogCollectionRemoveEventArgs value1)
        {
            CogCollectionRemoveEventHandler handler = this.removedItemHandler;
            {
                if ((handler != null))
                {
                    handler(value0, value1);
                }
            }
        }

        /// <summary>
        /// Replace notices use CogCollectionReplaceEventArgs for both the before and the after
        /// event.
        /// </summary>
        private CogCollectionReplaceEventHandler replacingItemHandler;
        [CogDocSummaryAttribute("Occurs before an item is replaced in this collection.")]
        public virtual event CogCollectionReplaceEventHandler ReplacingItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.replacingItemHandler = ((CogCollectionReplaceEventHandler)(System.Delegate.Combine(this.replacingItemHandler, value)));
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.replacingItemHandler = ((CogCollectionReplaceEventHandler)(System.Delegate.Remove(this.replacingItemHandler, value)));
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ReplacingItem(object value0, CogCollectionReplaceEventArgs value1)
        {
            CogCollectionReplaceEventHandler handler = this.replacingItemHandler;
            {
                if ((handler != null))
                {
                    handler(value0, value1);
                }
            }
        }

        /// <summary>
        /// Subscribers told after an item has been replaced.
        /// </summary>
        private CogCollectionReplaceEventHandler replacedItemHandler;
        [CogDocSummaryAttribute("Occurs after an item is replaced in this collection.")]
        public virtual event CogCollectionReplaceEventHandler ReplacedItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.replacedItemHandler = ((CogCollectionReplaceEventHandler)(System.Delegate.Combine(this.replacedItemHandler, value)));
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.replacedItemHandler = ((CogCollectionReplaceEventHandler)(System.Delegate.Remove(this.replacedItemHandler, value)));
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ReplacedItem(object value0, CogCollectionReplaceEventArgs value1)
        {
            CogCollectionReplaceEventHandler handler = this.replacedItemHandler;
            {
                if ((handler != null))
                {
                    handler(value0, value1);
                }
            }
        }

        /// <summary>
        /// Move notices report an item changing index; MovingItem comes before MovedItem.
        /// </summary>
        private CogCollectionMoveEventHandler movingItemHandler;
        [CogDocSummaryAttribute("Occurs before an item is moved to a new index.")]
        public virtual event CogCollectionMoveEventHandler MovingItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.movingItemHandler = ((CogCollectionMoveEventHandler)(System.Delegate.Combine(this.movingItemHandler, value)));
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.movingItemHandler = ((CogCollectionMoveEventHandler)(System.Delegate.Remove(this.movingItemHandler, value)));
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_MovingItem(object value0, CogCollectionMoveEventArgs value1)
        {
            CogCollectionMoveEventHandler handler = this.movingItemHandler;
            {
                if ((handler != null))
                {
                    handler(value0, value1);
                }
            }
        }

        /// <summary>
        /// Subscribers told after a move has completed.
        /// </summary>
        private CogCollectionMoveEventHandler movedItemHandler;
        [CogDocSummaryAttribute("Occurs after an item is moved to a new index.")]
        public virtual event CogCollectionMoveEventHandler MovedItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.movedItemHandler = ((CogCollectionMoveEventHandler)(System.Delegate.Combine(this.movedItemHandler, value)));
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.movedItemHandler = ((CogCollectionMoveEventHandler)(System.Delegate.Remove(this.movedItemHandler, value)));
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_MovedItem(object value0, CogCollectionMoveEventArgs value1)
        {
            CogCollectionMoveEventHandler handler = this.movedItemHandler;
            {
                if ((handler != null))
                {
                    handler(value0, value1);
                }
            }
        }

        /// <summary>
        /// Key-change notices cover renaming an item's key, which the dictionary view depends on
        /// for lookups.
        /// </summary>
        private CogCollectionKeyChangeEventHandler keyChangingHandler;
        [CogDocSummaryAttribute("Occurs before an item\'s key is changed.")]
        public virtual event CogCollectionKeyChangeEventHandler KeyChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.keyChangingHandler = ((CogCollectionKeyChangeEventHandler)(System.Delegate.Combine(this.keyChangingHandler, value)));
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.keyChangingHandler = ((CogCollectionKeyChangeEventHandler)(System.Delegate.Remove(this.keyChangingHandler, value)));
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_KeyChanging(object value0, CogCollectionKeyChangeEventArgs value1)
        {
            CogCollectionKeyChangeEventHandler handler = this.keyChangingHandler;
            {
                if ((handler != null))
                {
                    handler(value0, value1);
                }
            }
        }

        /// <summary>
        /// Subscribers told after an item's key has changed.
        /// </summary>
        private CogCollectionKeyChangeEventHandler keyChangedHandler;
        [CogDocSummaryAttribute("Occurs after an item\'s key is changed.")]
        public virtual event CogCollectionKeyChangeEventHandler KeyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.keyChangedHandler = ((CogCollectionKeyChangeEventHandler)(System.Delegate.Combine(this.keyChangedHandler, value)));
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.keyChangedHandler = ((CogCollectionKeyChangeEventHandler)(System.Delegate.Remove(this.keyChangedHandler, value)));
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_KeyChanged(object value0, CogCollectionKeyChangeEventArgs value1)
        {
            CogCollectionKeyChangeEventHandler handler = this.keyChangedHandler;
            {
                if ((handler != null))
                {
                    handler(value0, value1);
                }
            }
        }

        /// <summary>
        /// Boxes the item at index for CopyTo, which needs object values for Array.SetValue.
        /// </summary>
        private object _getObjectItem(int index)
        {
            return this[index];
        }

        /// <summary>
        /// Each read builds a new key view over this collection rather than caching one.
        /// </summary>
        System.Collections.ICollection System.Collections.IDictionary.Keys
        {
            get
            {
                return new CogStringCollectionKeyCollection(this);
            }
        }

        /// <summary>
        /// The collection itself serves as the dictionary's values view, so values enumerate in
        /// index order.
        /// </summary>
        System.Collections.ICollection System.Collections.IDictionary.Values
        {
            get
            {
                return this;
            }
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool System.Collections.IDictionary.Contains(object key)
        {
            // A key is present when IndexOfKey gives a non-negative index. A key that is not a
            // string throws InvalidCastException from the cast.
            return IndexOfKey((string)key) >= 0;
        }

        /// <summary>
        /// Dictionary enumeration uses a separate enumerator type that walks this collection.
        /// </summary>
        System.Collections.IDictionaryEnumerator System.Collections.IDictionary.GetEnumerator()
        {
            return new CogStringCollectionDictionaryEnumerator(this);
        }

        /// <summary>
        /// Always writable through the dictionary interface.
        /// </summary>
        bool System.Collections.IDictionary.IsReadOnly
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Reported as growable, since entries can be added and removed through IDictionary.
        /// </summary>
        bool System.Collections.IDictionary.IsFixedSize
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Both accessors cast to string, so a non-string key or value throws InvalidCastException
        /// before the collection is touched.
        /// </summary>
        object System.Collections.IDictionary.this[object key]
        {
            get
            {
                return this[(string)key];
            }
            set
            {
                this[(string)key] = (string)value;
            }
        }

        /// <summary>
        /// Passes the value as the first argument and the key as the second to the class's own Add.
        /// </summary>
        void System.Collections.IDictionary.Add(object key, object value)
        {
            Add((string)value, (string)key);
        }

        /// <summary>
        /// Removes by key through the string overload of Remove; non-string keys fail at the cast.
        /// </summary>
        void System.Collections.IDictionary.Remove(object key)
        {
            Remove((string)key);
        }

        /// <summary>
        /// Both branches release the COM object; the only difference is that the managed path goes
        /// through ReleaseResources.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
            else
            {
                ReleaseComObject();
            }
        }

        /// <summary>
        /// Sealed, so derived classes extend cleanup by overriding Dispose(bool) rather than this
        /// method.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after an explicit Dispose keeps the finalizer from
            // releasing the COM object a second time.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs only when Dispose was never called, and then takes the unmanaged-only path with
        /// disposing set to false.
        /// </summary>
        ~CogStringCollection()
        {
            Dispose(false);
        }
    }
}
