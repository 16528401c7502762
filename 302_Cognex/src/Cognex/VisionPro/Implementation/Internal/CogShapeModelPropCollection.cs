/*
 * Wraps a native COM collection of shape model items in a managed object that implements the
 * collection, change-event, cloning, serialization and disposal interfaces. Every native call goes
 * through GetComPointer, which creates the native object on first use through the static factory
 * unless a pointer was supplied at construction. Each collection event is stored in its own
 * private delegate field: add and remove are synchronized, and a matching protected raise_ method
 * invokes a local copy of the delegate. Serialization and the deserialization constructor pass the
 * native pointer to Module1 helpers, and both Dispose paths end in cwp. CreatorClass turns a raw
 * pointer into a new wrapper and returns it as a GCHandle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogShapeModelCollection"]/CONTENT' />
    [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModelCollection\"]/CONTENT' />")]
    [Serializable()]
    [CogDocSummaryAttribute("A collection of CogShapeModel objects.  This collection propagates change events from the contained shape model objects using the ICogEventInfo interface.")]
    public partial class CogShapeModelPropCollection : Implementation.CogObjectBase, IDaltaVanInternal, IDisposable, ICogShapeModelCollection, ICloneable, System.Runtime.Serialization.ISerializable, Implementation.ICogHasChanged, Cognex.VisionPro.ICogChangedEvent

    {
        /// <summary>
        /// Shared by all instances; GetComPointer calls CreateInstance on it whenever an instance
        /// has no native object yet.
        /// </summary>
        [CogDocNoneAttribute()]
        protected static ccComFactory __factory;
        /// <summary>
        /// The raw native pointer is excluded from standard serialization because a pointer is
        /// meaningless in another process; item state is written by GetObjectData instead.
        /// </summary>
        [NonSerialized()]
        [CogDocNoneAttribute()]
        protected unsafe ICogShapeModelPropCollection_Disp* __com;
        /// <summary>
        /// Checked first by GetComPointer, so once this is true any member that needs the native
        /// object throws ObjectDisposedException.
        /// </summary>
        [CogDocNoneAttribute()]
        protected bool __disposed;
        /// <summary>
        /// Static creator slot typed by the same interface that the nested CreatorClass implements.
        /// </summary>
        [CogDocNoneAttribute()]
        protected static ICogComanagedCreator Creator;
        /// <summary>
        /// Backing delegate for Changed; it stays null until the first handler is added and returns
        /// to null when the last one is removed. The ten fields below follow the same pattern for
        /// the other collection events.
        /// </summary>
        private Cognex.VisionPro.CogChangedEventHandler changedHandler;
        private EventHandler clearingHandler;
        private EventHandler clearedHandler;
        private Cognex.VisionPro.CogCollectionInsertEventHandler insertingItemHandler;
        private Cognex.VisionPro.CogCollectionInsertEventHandler insertedItemHandler;
        private Cognex.VisionPro.CogCollectionRemoveEventHandler removingItemHandler;
        private Cognex.VisionPro.CogCollectionRemoveEventHandler removedItemHandler;
        private Cognex.VisionPro.CogCollectionReplaceEventHandler replacingItemHandler;
        private Cognex.VisionPro.CogCollectionReplaceEventHandler replacedItemHandler;
        private Cognex.VisionPro.CogCollectionMoveEventHandler movingItemHandler;
        private Cognex.VisionPro.CogCollectionMoveEventHandler movedItemHandler;
        /// <summary>
        /// Returns the native pointer and creates it lazily. A wrapper built with the default
        /// constructor has no native object until the first call here, so every native call should
        /// go through this method rather than reading __com directly.
        /// </summary>
        [CogDocNoneAttribute()]
        internal unsafe virtual ICogShapeModelPropCollection_Disp* GetComPointer()
        {
            // Checked before the lazy creation, so a disposed wrapper never silently creates a new
            // native object.
            if (__disposed)
            {
                throw new System.ObjectDisposedException("CogShapeModelPropCollection");
            }
            if (__com == null)
            {
                // The factory returns an untyped pointer, which is cast to this collection's
                // interface and stored through attachCom before being returned below.
                attachCom((ICogShapeModelPropCollection_Disp*)__factory.CreateInstance());
            }
            return __com;
        }
        /// <summary>
        /// Deserialization constructor: GetComPointer first creates a fresh native object, and then
        /// the pointer, info and context are handed to Module1.bdq.
        /// </summary>
        private unsafe CogShapeModelPropCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            Module1.bdq((IUnknown*)this.GetComPointer(), info, context);
            // Keeps this wrapper reachable until the native call has returned, so the collector
            // cannot reclaim it while its raw pointer is still in use.
            System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Creates no native object here; the first call to GetComPointer does that.
        /// </summary>
        [CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogShapeModelPropCollection() : base()

        {
        }

        /// <summary>
        /// Wraps a native pointer that already exists instead of creating one; CreatorClass below
        /// builds instances this way.
        /// </summary>
        [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogShapeModelPropCollection(IntPtr impl) : base()

        {
            SetImpl(impl);
        }
        [CogDocNoneAttribute()]
        unsafe IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            // Goes through GetComPointer, so asking for the implementation of a new wrapper
            // creates its native object as a side effect.
            IntPtr result__ = new System.IntPtr(this.GetComPointer());
            return result__;
        }
        [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void ReleaseResources()
        {
            // The same cleanup call that Dispose(false) makes directly; Dispose(true) reaches it
            // through here.
            cwp();
        }
        [CogDocSummaryAttribute("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
        public virtual bool IsSynchronized
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // Always false: the collection takes no locks of its own, so callers sharing it
                // across threads must lock SyncRoot themselves.
                return false;
            }
        }

        [CogDocSummaryAttribute("Gets an object that can be used to synchronize access to this collection.")]
        public virtual object SyncRoot
        {
            get
            {
                // Returns the instance itself. The synchronized event accessors below also lock on
                // the instance, so a caller holding this lock also blocks event subscription from
                // other threads.
                return this;
            }

        }
        [CogDocParamAttribute("index", "The index from which to start copying.")]
        [CogDocParamAttribute("array", "The array into which to copy.")]
        [CogDocSummaryAttribute("Copies the contents of this collection to an array.")]
        public virtual void CopyTo(System.Array array, int index)
        {
            // The exceptions here carry no parameter name or message.
            if (array == null)
            {
                throw new ArgumentNullException();
            }
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException();
            }
            int i1;
            // Count is read once before copying starts, so items added during the copy are not
            // copied.
            int i2 = this.Count;
            // Only one-dimensional arrays with room for every item pass. Example: with 3 items and
            // index 2, an array of length 5 receives the items in slots 2, 3 and 4, but an array
            // of length 4 throws ArgumentException. With an empty collection, any index up to the
            // array length passes and nothing is copied.
            if (array.Rank <= 1 && i2 + index <= array.GetLength(0))
            {
                i1 = 0;
                if (0 < i2)

                {
                    do
                    {
                        // SetValue boxes nothing further but still checks types, so an array whose
                        // element type cannot hold the items throws during the copy and leaves
                        // earlier slots already written.
                        array.SetValue(this._getObjectItem(i1), i1 + index);
                        i1 = i1 + 1;
                    } while(i1 < i2);
                }
            }
            else
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// The add and remove accessors are marked Synchronized, so concurrent subscribers cannot
        /// lose each other's updates when Delegate.Combine and Delegate.Remove build a new delegate
        /// and store it back.
        /// </summary>
        public virtual event Cognex.VisionPro.CogChangedEventHandler Changed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                changedHandler = (Cognex.VisionPro.CogChangedEventHandler)Delegate.Combine(changedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                changedHandler = (Cognex.VisionPro.CogChangedEventHandler)Delegate.Remove(changedHandler, value);
            }
        }
        [SpecialName()]
        protected virtual void raise_Changed(object value0, Cognex.VisionPro.CogChangedEventArgs value1)
        {
            CogChangedEventHandler eventHandler;
            // Copying the field to a local first means that a handler removed on another thread
            // after the null check cannot cause a null invocation. The same pattern repeats in
            // every raise_ method below.
            eventHandler = this.changedHandler;
            if (!(eventHandler == null))
                eventHandler.Invoke(value0, value1);

        }
        /// <summary>
        /// Clearing and Cleared use plain EventHandler, so their handlers get no details about the
        /// items.
        /// </summary>
        [CogDocSummaryAttribute("Occurs before this collection is cleared.")]
        public virtual event EventHandler Clearing
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                clearingHandler = (EventHandler)Delegate.Combine(clearingHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                clearingHandler = (EventHandler)Delegate.Remove(clearingHandler, value);
            }
        }
        [SpecialName()]
        protected virtual void raise_Clearing(object value0, EventArgs value1)
        {
            EventHandler eventHandler;
            eventHandler = this.clearingHandler;
            if (!(eventHandler == null))
                eventHandler.Invoke(value0, value1);

        }
        [CogDocSummaryAttribute("Occurs after this collection is cleared.")]
        public virtual event EventHandler Cleared
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                clearedHandler = (EventHandler)Delegate.Combine(clearedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                clearedHandler = (EventHandler)Delegate.Remove(clearedHandler, value);
            }
        }
        [SpecialName()]
        protected virtual void raise_Cleared(object value0, EventArgs value1)
        {
            EventHandler eventHandler;
            eventHandler = this.clearedHandler;
            if (!(eventHandler == null))
                eventHandler.Invoke(value0, value1);

        }
        /// <summary>
        /// The insert, remove, replace and move events below each come as a before/after pair with
        /// separate delegate fields, so a handler on the Inserting event does not run for Inserted.
        /// </summary>
        [CogDocSummaryAttribute("Occurs before an item is inserted into this collection.")]
        public virtual event Cognex.VisionPro.CogCollectionInsertEventHandler InsertingItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                insertingItemHandler = (Cognex.VisionPro.CogCollectionInsertEventHandler)Delegate.Combine(insertingItemHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                insertingItemHandler = (Cognex.VisionPro.CogCollectionInsertEventHandler)Delegate.Remove(insertingItemHandler, value);
            }
        }
        [SpecialName()]
        protected virtual void raise_InsertingItem(object value0, Cognex.VisionPro.CogCollectionInsertEventArgs value1)
        {
            CogCollectionInsertEventHandler eventHandler;
            eventHandler = this.insertingItemHandler;
            if (!(eventHandler == null))
                eventHandler.Invoke(value0, value1);

        }
        [CogDocSummaryAttribute("Occurs after an item is inserted into this collection.")]
        public virtual event Cognex.VisionPro.CogCollectionInsertEventHandler InsertedItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                insertedItemHandler = (Cognex.VisionPro.CogCollectionInsertEventHandler)Delegate.Combine(insertedItemHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                insertedItemHandler = (Cognex.VisionPro.CogCollectionInsertEventHandler)Delegate.Remove(insertedItemHandler, value);
            }
        }
        [SpecialName()]
        protected virtual void raise_InsertedItem(object value0, Cognex.VisionPro.CogCollectionInsertEventArgs value1)
        {
            CogCollectionInsertEventHandler eventHandler;
            eventHandler = this.insertedItemHandler;
            if (!(eventHandler == null))
                eventHandler.Invoke(value0, value1);

        }
        /// <summary>
        /// Same accessor locking as Changed; only the delegate type differs.
        /// </summary>
        [CogDocSummaryAttribute("Occurs before an item is removed from this collection.")]
        public virtual event Cognex.VisionPro.CogCollectionRemoveEventHandler RemovingItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                removingItemHandler = (Cognex.VisionPro.CogCollectionRemoveEventHandler)Delegate.Combine(removingItemHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                removingItemHandler = (Cognex.VisionPro.CogCollectionRemoveEventHandler)Delegate.Remove(removingItemHandler, value);
            }
        }
        [SpecialName()]
        protected virtual void raise_RemovingItem(object value0, Cognex.VisionPro.CogCollectionRemoveEventArgs value1)
        {
            CogCollectionRemoveEventHandler eventHandler;
            eventHandler = this.removingItemHandler;
            if (!(eventHandler == null))
                eventHandler.Invoke(value0, value1);

        }
        [CogDocSummaryAttribute("Occurs after an item is removed from this collection.")]
        public virtual event Cognex.VisionPro.CogCollectionRemoveEventHandler RemovedItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                removedItemHandler = (Cognex.VisionPro.CogCollectionRemoveEventHandler)Delegate.Combine(removedItemHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                removedItemHandler = (Cognex.VisionPro.CogCollectionRemoveEventHandler)Delegate.Remove(removedItemHandler, value);
            }
        }
        [SpecialName()]
        protected virtual void raise_RemovedItem(object value0, Cognex.VisionPro.CogCollectionRemoveEventArgs value1)
        {
            CogCollectionRemoveEventHandler eventHandler;
            eventHandler = this.removedItemHandler;
            if (!(eventHandler == null))
                eventHandler.Invoke(value0, value1);

        }
        /// <summary>
        /// Replace events get their own argument type, separate from the remove and insert pair.
        /// </summary>
        [CogDocSummaryAttribute("Occurs before an item is replaced in this collection.")]
        public virtual event Cognex.VisionPro.CogCollectionReplaceEventHandler ReplacingItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                replacingItemHandler = (Cognex.VisionPro.CogCollectionReplaceEventHandler)Delegate.Combine(replacingItemHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                replacingItemHandler = (Cognex.VisionPro.CogCollectionReplaceEventHandler)Delegate.Remove(replacingItemHandler, value);
            }
        }
        [SpecialName()]
        protected virtual void raise_ReplacingItem(object value0, Cognex.VisionPro.CogCollectionReplaceEventArgs value1)
        {
            CogCollectionReplaceEventHandler eventHandler;
            eventHandler = this.replacingItemHandler;
            if (!(eventHandler == null))
                eventHandler.Invoke(value0, value1);

        }
        [CogDocSummaryAttribute("Occurs after an item is replaced in this collection.")]
        public virtual event Cognex.VisionPro.CogCollectionReplaceEventHandler ReplacedItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                replacedItemHandler = (Cognex.VisionPro.CogCollectionReplaceEventHandler)Delegate.Combine(replacedItemHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                replacedItemHandler = (Cognex.VisionPro.CogCollectionReplaceEventHandler)Delegate.Remove(replacedItemHandler, value);
            }
        }
        [SpecialName()]
        protected virtual void raise_ReplacedItem(object value0, Cognex.VisionPro.CogCollectionReplaceEventArgs value1)
        {
            CogCollectionReplaceEventHandler eventHandler;
            eventHandler = this.replacedItemHandler;
            if (!(eventHandler == null))
                eventHandler.Invoke(value0, value1);

        }
        /// <summary>
        /// The move events carry CogCollectionMoveEventArgs through their own handler type.
        /// </summary>
        [CogDocSummaryAttribute("Occurs before an item is moved to a new index.")]
        public virtual event Cognex.VisionPro.CogCollectionMoveEventHandler MovingItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                movingItemHandler = (Cognex.VisionPro.CogCollectionMoveEventHandler)Delegate.Combine(movingItemHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                movingItemHandler = (Cognex.VisionPro.CogCollectionMoveEventHandler)Delegate.Remove(movingItemHandler, value);
            }
        }
        [SpecialName()]
        protected virtual void raise_MovingItem(object value0, Cognex.VisionPro.CogCollectionMoveEventArgs value1)
        {
            CogCollectionMoveEventHandler eventHandler;
            eventHandler = this.movingItemHandler;
            if (!(eventHandler == null))
                eventHandler.Invoke(value0, value1);

        }
        [CogDocSummaryAttribute("Occurs after an item is moved to a new index.")]
        public virtual event Cognex.VisionPro.CogCollectionMoveEventHandler MovedItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                movedItemHandler = (Cognex.VisionPro.CogCollectionMoveEventHandler)Delegate.Combine(movedItemHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                movedItemHandler = (Cognex.VisionPro.CogCollectionMoveEventHandler)Delegate.Remove(movedItemHandler, value);
            }
        }
        [SpecialName()]
        protected virtual void raise_MovedItem(object value0, Cognex.VisionPro.CogCollectionMoveEventArgs value1)
        {
            CogCollectionMoveEventHandler eventHandler;
            eventHandler = this.movedItemHandler;
            if (!(eventHandler == null))
                eventHandler.Invoke(value0, value1);

        }
        /// <summary>
        /// Reads through the indexer and returns the item as object, which is the form CopyTo needs
        /// for Array.SetValue.
        /// </summary>
        private object _getObjectItem(int index)
        {
            return this[index];
        }
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The explicit interface member forwards to the protected virtual overload, so derived
            // classes customize serialization by overriding that one.
            GetObjectData(info, context);
        }
        protected unsafe virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The pointer, info and context are handed to Module1.bdp.
            Module1.bdp((IUnknown*)this.GetComPointer(), info, context);
            // HasChanged is cleared only when the context includes the Persistence flag, so
            // writing to storage marks the collection unchanged, while a context without that
            // flag, such as a clone, leaves it as it was.
            if ((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) != 0)
            {
                ((Implementation.ICogHasChanged)this).HasChanged = false;
            }
            System.GC.KeepAlive(this);
        }
        object ICloneable.Clone()
        {
            // Forwards to the protected virtual Clone, so an override in a derived class is what
            // ICloneable callers get.
            return Clone();
        }
        [CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            // Builds a new wrapper from this instance through a constructor that takes a
            // CogShapeModelPropCollection.
            return new CogShapeModelPropCollection(this);
        }
        /// <summary>
        /// One cache shared by all instances, built the first time getStateFlags runs.
        /// </summary>
        private static Cognex.VisionPro.StateFlagsCollection _stateFlags;
        /// <summary>
        /// Being static and Synchronized, this locks on the type, so two threads that both see null
        /// cannot each build their own collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        private static Cognex.VisionPro.StateFlagsCollection getStateFlags()
        {
            if (_stateFlags == null) _stateFlags = new Cognex.VisionPro.StateFlagsCollection(typeof(CogShapeModelPropCollection));
            return _stateFlags;
        }
        Cognex.VisionPro.StateFlagsCollection Cognex.VisionPro.ICogChangedEvent.StateFlags
        {
            get
            {
                return getStateFlags();
            }
        }
        /// <summary>
        /// Both branches call cwp, the disposing branch through ReleaseResources. Derived overrides
        /// must keep that call or the native object is not released.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseResources();
            }
            else
            {
                cwp();
            }
        }
        /// <summary>
        /// The public Dispose runs the disposing path and then SuppressFinalize, so a disposed
        /// wrapper is not cleaned up a second time by the finalization path.
        /// </summary>
        public sealed override void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        [CogDocNoneAttribute()]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual System.IntPtr CreateInstance(System.IntPtr impl)
            {
                // Wraps the incoming pointer in a new instance and returns a normal GCHandle to
                // it. The handle keeps the wrapper alive until the receiver frees it, and the
                // receiver owns that handle.
                return GCHandle.ToIntPtr(GCHandle.Alloc(new CogShapeModelPropCollection(impl)));
            }
        }
    }
}
