namespace MivaNix.Meta
{
    #pragma warning disable CS1591
    
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Represents a strongly typed list of MethodMeta objects that can be accessed by index.
    /// </summary>
    public sealed class MethodMetaCollection : MivaNix.Meta.Implementation.CollectionOfMethodMetaPtr, Cognex.Rbbt.IObject
    {
        
        /// <summary>
        /// This is null when no native collection is attached. Every member except Equals and the
        /// operators throws ObjectDisposedException in that case.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        
        /// <summary>
        /// Gets the handle of the underlying object.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return this._interopHandle;
            }
        }
        
        /// <summary>
        /// Construct a new empty \c MethodMetaCollection.
        /// </summary>
        /// <exception cref="System.ArgumentException">An exception of type ArgumentException will be thrown if any of the following  conditions occur.<br/>
        /// 1. InsufficientMemory Unable to allocate memory for underlying list.</exception>
        public  MethodMetaCollection()
        {
            Cognex.Rbbt.Interop.InstanceData _OutException_;
            Cognex.Rbbt.Interop.InstanceData _Result_ = InteropSupport.MivaNix_Meta_MethodMetaCollection_Construct_(out _OutException_);
            // ThrowIfError runs before the handle is wrapped, so a failed native construction
            // throws and no instance is produced.
            _Result_.ThrowIfError();
            this._interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutException_);
        }
        
        
        /// <summary>
        /// Construct a new empty \c MethodMetaCollection.
        /// </summary>
        /// <param name="minimumCapacity">The initial number of elements that the MethodMetaCollection can contain (initial capacity).</param>
        /// <exception cref="System.ArgumentException">An exception of type ArgumentException will be thrown if any of the following conditions occur.<br/>
        /// 1. InvalidCapacity minimumCapacity is negative.<br/>
        /// 2. InsufficientMemory Unable to allocate memory for underlying list.<br/>
        /// 
        /// This exception is thrown if minimumCapacity is less than zero.</exception>
        public  MethodMetaCollection(long minimumCapacity)
        {
            Cognex.Rbbt.Interop.InstanceData _OutException_;
            Cognex.Rbbt.Interop.InstanceData _Result_ = InteropSupport.MivaNix_Meta_MethodMetaCollection_Construct_0_int64_t(minimumCapacity, out _OutException_);
            // ThrowIfError runs before the handle is wrapped, so a negative capacity or a failed
            // allocation throws and no instance is produced.
            _Result_.ThrowIfError();
            this._interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutException_);
        }
        
        
        /// <summary>
        /// This wraps an existing handle without any native call. The caller supplies a handle that
        /// already refers to a collection, and it is stored as given.
        /// </summary>
        internal MethodMetaCollection(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            this._interopHandle = handle;
        }
        
        /// <summary>
        /// Raised when a MethodMetaCollection object has changed
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The number passed here is this event's slot in EventManager. Unsubscribe must
                // pass the same number, and no two events of this class may share one. The slots
                // run from 0 for Changed to 10 for ReplacedItem.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0, value);
            }
            remove
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // This must use the same slot number as the add accessor, or the handler is never
                // detached.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 0, value);
            }
        }
        
        /// <summary>
        /// Raised when a MethodMetaCollection object is about to clear
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override event System.EventHandler<System.EventArgs> Clearing
        {
            add
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Slot 1 is reserved for Clearing and must match the remove accessor.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(this.Handle, 1, value);
            }
            remove
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 1, value);
            }
        }
        
        /// <summary>
        /// Raised when a MethodMetaCollection object has been cleared
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override event System.EventHandler<System.EventArgs> Cleared
        {
            add
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Slot 2 is reserved for Cleared and must match the remove accessor.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(this.Handle, 2, value);
            }
            remove
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 2, value);
            }
        }
        
        /// <summary>
        /// Raised when a MethodMeta object is about to insert into a MethodMetaCollection
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MethodMeta>> InsertingItem
        {
            add
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Slot 3 is reserved for InsertingItem and must match the remove accessor.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<MethodMeta>, InteropSupport.InsertingItemEvent>(this.Handle, 3, value);
            }
            remove
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 3, value);
            }
        }
        
        /// <summary>
        /// Raised when a MethodMeta object has been inserted into a MethodMetaCollection
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MethodMeta>> InsertedItem
        {
            add
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Slot 4 is reserved for InsertedItem and must match the remove accessor.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<MethodMeta>, InteropSupport.InsertedItemEvent>(this.Handle, 4, value);
            }
            remove
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 4, value);
            }
        }
        
        /// <summary>
        /// Raised before a MethodMeta item is moved in a MethodMetaCollection object
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem
        {
            add
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Slot 5 is reserved for MovingItem and must match the remove accessor.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(this.Handle, 5, value);
            }
            remove
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 5, value);
            }
        }
        
        /// <summary>
        /// Raised after a MethodMeta item is moved in a MethodMetaCollection object
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem
        {
            add
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Slot 6 is reserved for MovedItem and must match the remove accessor.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(this.Handle, 6, value);
            }
            remove
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 6, value);
            }
        }
        
        /// <summary>
        /// Raised when a MethodMeta object is about to remove from a MethodMetaCollection
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MethodMeta>> RemovingItem
        {
            add
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Slot 7 is reserved for RemovingItem and must match the remove accessor.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<MethodMeta>, InteropSupport.RemovingItemEvent>(this.Handle, 7, value);
            }
            remove
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 7, value);
            }
        }
        
        /// <summary>
        /// Raised when a MethodMeta object has been removed from a MethodMetaCollection
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MethodMeta>> RemovedItem
        {
            add
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Slot 8 is reserved for RemovedItem and must match the remove accessor.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<MethodMeta>, InteropSupport.RemovedItemEvent>(this.Handle, 8, value);
            }
            remove
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 8, value);
            }
        }
        
        /// <summary>
        /// Raised when a MethodMeta object is about to be replaced in a MethodMetaCollection
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MethodMeta>> ReplacingItem
        {
            add
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Slot 9 is reserved for ReplacingItem and must match the remove accessor.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<MethodMeta>, InteropSupport.ReplacingItemEvent>(this.Handle, 9, value);
            }
            remove
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 9, value);
            }
        }
        
        /// <summary>
        /// Raised after a MethodMeta object has been replaced in a MethodMetaCollection
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MethodMeta>> ReplacedItem
        {
            add
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Slot 10 is reserved for ReplacedItem and must match the remove accessor.
                Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<MethodMeta>, InteropSupport.ReplacedItemEvent>(this.Handle, 10, value);
            }
            remove
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe(this.Handle, 10, value);
            }
        }
        
        /// <summary>
        /// Number of element in underlying list.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override int Count
        {
            get
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                int _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _Result_ = InteropSupport.MivaNix_Meta_MethodMetaCollection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return _OutResult_;
            }
        }
        
        /// <summary>
        /// Returns false indicating underlying MethodMetaCollection is writable.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override bool IsReadOnly
        {
            get
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                bool _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _Result_ = InteropSupport.MivaNix_Meta_MethodMetaCollection_Get_IsReadOnly(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return _OutResult_;
            }
        }
        
        /// <summary>
        /// Gets or sets the initial number of elements that the MethodMetaCollection can contain (initial capacity).
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        /// <exception cref="System.NotSupportedException">An exception of type NotSupportedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. IsFixedSizeCollection MethodMetaCollection is a fixed size collection instance.</exception>
        /// <exception cref="System.ArgumentException">An exception of type ArgumentException will be thrown if any of the following  conditions occur.<br/>
        /// 1. InvalidCapacity Requested capacity exceeds 2GB.<br/>
        /// 2. InsufficientMemory Unable to allocate memory for underlying list.<br/>
        /// 
        /// This exception is thrown if requested capacity is larger than 2GB.</exception>
        public override long Capacity
        {
            get
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                long _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _Result_ = InteropSupport.MivaNix_Meta_MethodMetaCollection_Get_Capacity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return _OutResult_;
            }
        }
        
        /// <summary>
        /// Gets the counter that represents number of times the ChangedEvent is suspended along with corresponding enable actions.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override int ChangedEventSuspended
        {
            get
            {
                if ((this._interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                int _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _Result_ = InteropSupport.MivaNix_Meta_MethodMetaCollection_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return _OutResult_;
            }
        }
        
        /// <summary>
        /// Returns item at specified index.
        /// </summary>
        /// <param name="index">The location of the \c MethodMeta to get. The index is zero-based.</param>
        /// <returns>Reference to MethodMeta which is an element at specified index.</returns>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">An exception of type ArgumentOutOfRangeException will be thrown if any of the following  conditions occur.<br/>
        /// 1. IndexOutOfRange Index is outside range of valid index.<br/>
        /// 
        /// This exception is thrown if index argument is outside the range of valid indexes for the MethodMetaCollection</exception>
        public override MethodMeta GetItem(int index)
        {
            if ((this._interopHandle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            Cognex.Rbbt.Interop.InstanceData _Result_ = InteropSupport.MivaNix_Meta_MethodMetaCollection_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutResult_);
            _Result_.ThrowIfError();
            // Conversion.GetObject turns the returned instance data into a MethodMeta wrapper.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MethodMeta>(_OutResult_);
        }
        
        /// <summary>
        /// Adds an item to the MethodMetaCollection.
        /// </summary>
        /// <param name="value">\c MethodMeta to be added to collection.</param>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        /// <exception cref="System.NotSupportedException">An exception of type NotSupportedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. IsFixedSizeCollection MethodMetaCollection is a fixed size collection instance.</exception>
        /// <exception cref="System.ArgumentException">An exception of type ArgumentException will be thrown if any of the following  conditions occur.<br/>
        /// 1. FailedAdd Failed to add item to underlying list.<br/>
        /// 2. UnableToIncreaseCapacity Unable to increase capacity of underlying list by 2x as required when adding item.<br/>
        /// 3. InvalidArgument Argument value.</exception>
        public override void Add(MethodMeta value)
        {
            if ((this._interopHandle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            // The item crosses the boundary as a handle. Null items and failures to grow capacity
            // are reported by the native side and surface here as exceptions.
            InteropSupport.MivaNix_Meta_MethodMetaCollection_Add_0_const_std_shared_ptr_MivaNix_Meta_MethodMeta__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
        }
        
        /// <summary>
        /// Removes all elements from the MethodMetaCollection.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        /// <exception cref="System.NotSupportedException">An exception of type NotSupportedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. IsFixedSizeCollection MethodMetaCollection is a fixed size collection instance.</exception>
        public override void Clear()
        {
            if ((this._interopHandle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Meta_MethodMetaCollection_Clear_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        
        /// <summary>
        /// Searches for MethodMeta item and returns true if found; otherwise, false.
        /// </summary>
        /// <param name="item">The \c MethodMeta whose index is to be returned.</param>
        /// <returns>True if the item is found; otherwise, false.</returns>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override bool Contains(MethodMeta item)
        {
            if ((this._interopHandle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            bool _OutResult_;
            Cognex.Rbbt.Interop.InstanceData _Result_ = InteropSupport.MivaNix_Meta_MethodMetaCollection_Contains_0_const_std_shared_ptr_MivaNix_Meta_MethodMeta__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out _OutResult_);
            _Result_.ThrowIfError();
            return _OutResult_;
        }
        
        /// <summary>
        /// Retrieves the index of the first occurrence of a MethodMeta value within the entire MethodMetaCollection, if found; otherwise, negative number.
        /// </summary>
        /// <param name="item">The \c MethodMeta whose index is to be returned.</param>
        /// <returns>The index of value if found in the list; or -1 if it is not found.</returns>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override int IndexOf(MethodMeta item)
        {
            if ((this._interopHandle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            int _OutResult_;
            Cognex.Rbbt.Interop.InstanceData _Result_ = InteropSupport.MivaNix_Meta_MethodMetaCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Meta_MethodMeta__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out _OutResult_);
            _Result_.ThrowIfError();
            return _OutResult_;
        }
        
        /// <summary>
        /// Inserts an element into the MethodMetaCollection at specified index.
        /// </summary>
        /// <param name="index">The zero-based index of MethodMetaCollection at which \c MethodMeta should be inserted.</param>
        /// <param name="value">The \c MethodMeta to insert.</param>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        /// <exception cref="System.NotSupportedException">An exception of type NotSupportedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. IsFixedSizeCollection MethodMetaCollection is a fixed size collection instance.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">An exception of type ArgumentOutOfRangeException will be thrown if any of the following  conditions occur.<br/>
        /// 1. IndexOutOfRange Index is outside range of valid index.<br/>
        /// 
        /// This exception is thrown if index argument is outside the range of valid indexes for the MethodMetaCollection</exception>
        /// <exception cref="System.ArgumentException">An exception of type ArgumentException will be thrown if any of the following conditions occur.<br/>
        /// 1. FailedInsert Failed to insert item into underlying list.<br/>
        /// 2. UnableToIncreaseCapacity Unable to increase capacity of underlying list by 2x as required when inserting item.<br/>
        /// 3. InvalidArgument index is outside the range of valid indexes for the MethodMetaCollection.</exception>
        public override void Insert(int index, MethodMeta value)
        {
            if ((this._interopHandle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Meta_MethodMetaCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_MethodMeta__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
        }
        
        /// <summary>
        /// Sets the item in the \c MethodMetaCollection at specified index.
        /// </summary>
        /// <param name="index">The location of the \c MethodMeta to set. The index is zero-based.</param>
        /// <param name="value">The new value of the \c MethodMeta.</param>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">An exception of type ArgumentOutOfRangeException will be thrown if any of the following  conditions occur.<br/>
        /// 1. IndexOutOfRange Index is outside range of valid index.<br/>
        /// 
        /// This exception is thrown if index argument is outside the range of valid indexes for the MethodMetaCollection</exception>
        /// <exception cref="System.ArgumentException">An exception of type ArgumentException will be thrown if any of the following  conditions occur.<br/>
        /// 1. InvalidArgument value is nullptr.</exception>
        public override void setItem(int index, MethodMeta value)
        {
            if ((this._interopHandle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Meta_MethodMetaCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_MethodMeta__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
        }
        
        /// <summary>
        /// Moves the item at the specified index to a new location in the MethodMetaCollection.
        /// </summary>
        /// <param name="fromIndex">Item to Move. The index is zero-based.</param>
        /// <param name="toIndex">New location of item. The index is zero-based.</param>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        /// <exception cref="System.InvalidOperationException">An exception of type InvalidOperationException will be thrown if any of the following  conditions occur.<br/>
        /// 1. NotSupported operation not supported by derived type.</exception>
        /// <exception cref="System.ArgumentException">An exception of type ArgumentException will be thrown if any of the following  conditions occur.<br/>
        /// 1. IndexOutOfRange fromIndex is outside the range of valid indexes for the MethodMetaCollection.<br/>
        /// 2. IndexOutOfRange toIndex is outside the range of valid indexes for the MethodMetaCollection.</exception>
        public override void Move(int fromIndex, int toIndex)
        {
            if ((this._interopHandle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            // Both indexes are checked natively, and out-of-range values surface as
            // ArgumentException, not ArgumentOutOfRangeException.
            InteropSupport.MivaNix_Meta_MethodMetaCollection_Move_0_int32_t_1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), fromIndex, toIndex).ThrowIfError();
        }
        
        /// <summary>
        /// Removes any \c MethodMeta items matching the specified value, or null if the value is not found.
        /// </summary>
        /// <param name="value">The value to remove.</param>
        /// <returns>True if objects are found and sucessfully removed; otherwise, false.</returns>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        /// <exception cref="System.NotSupportedException">An exception of type NotSupportedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. IsFixedSizeCollection MethodMetaCollection is a fixed size collection instance.</exception>
        public override bool Remove(MethodMeta value)
        {
            if ((this._interopHandle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            bool _OutResult_;
            Cognex.Rbbt.Interop.InstanceData _Result_ = InteropSupport.MivaNix_Meta_MethodMetaCollection_Remove_0_const_std_shared_ptr_MivaNix_Meta_MethodMeta__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value), out _OutResult_);
            _Result_.ThrowIfError();
            return _OutResult_;
        }
        
        /// <summary>
        /// Removes the element at the specified index of the MethodMetaCollection.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        /// <exception cref="System.NotSupportedException">An exception of type NotSupportedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. IsFixedSizeCollection MethodMetaCollection is a fixed size collection instance.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">An exception of type ArgumentOutOfRangeException will be thrown if any of the following  conditions occur.<br/>
        /// 1. IndexOutOfRange Index is outside range of valid index.<br/>
        /// 
        /// This exception is thrown if index argument is not in the range of valid indexes for the MethodMetaCollection.</exception>
        public override void RemoveAt(int index)
        {
            if ((this._interopHandle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Meta_MethodMetaCollection_RemoveAt_0_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index).ThrowIfError();
        }
        
        /// <summary>
        /// Increases the capacity of the underlying list.
        /// </summary>
        /// <param name="index">Valid new value for capacity.</param>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        /// <exception cref="System.NotSupportedException">An exception of type NotSupportedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. IsFixedSizeCollection MethodMetaCollection is a fixed size collection instance.</exception>
        /// <exception cref="System.ArgumentException">An exception of type ArgumentException will be thrown if any of the following  conditions occur.<br/>
        /// 1. InvalidCapacity index is larger than 2GB.<br/>
        /// 2. InsufficientMemory Unable to allocate memory for underlying list.</exception>
        public override void Reserve(long index)
        {
            if ((this._interopHandle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            // The value is forwarded unchanged as the new capacity. Values beyond the native
            // limit, or failed allocations, come back as ArgumentException through ThrowIfError.
            InteropSupport.MivaNix_Meta_MethodMetaCollection_Reserve_0_int64_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index).ThrowIfError();
        }
        
        /// <summary>
        /// Returns the String representation of the object.
        /// </summary>
        /// <returns>A String representation of the object.</returns>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override string ToString()
        {
            if ((this._interopHandle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            nint _OutResult_;
            Cognex.Rbbt.Interop.InstanceData _Result_ = InteropSupport.MivaNix_Meta_MethodMetaCollection_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result_.ThrowIfError();
            // The native result is a string pointer, not a managed string, and GetString converts
            // it.
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        
        /// <summary>
        /// Increments ChangedEventSuspended and raise the ChangedEvent, if counter is zero.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override void ResumeAndRaiseChangedEvent()
        {
            if ((this._interopHandle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            // The suspend counter is kept on the native side. Changed fires here only when the
            // counter allows it.
            InteropSupport.MivaNix_Meta_MethodMetaCollection_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        
        /// <summary>
        /// Increments ChangedEventSuspended and suspend the ChangedEvent.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override void SuspendChangedEvent()
        {
            if ((this._interopHandle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            // Each call must be paired with ResumeAndRaiseChangedEvent, or Changed stays
            // suspended.
            InteropSupport.MivaNix_Meta_MethodMetaCollection_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        
        /// <summary>
        /// Gets the type meta defining this type.
        /// </summary>
        /// <returns>The type meta metadata.</returns>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override TypeMeta GetTypeMeta()
        {
            if ((this._interopHandle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            Cognex.Rbbt.Interop.InstanceData _Result_ = InteropSupport.MivaNix_Meta_MethodMetaCollection_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<TypeMeta>(_OutResult_);
        }
        
        /// <summary>
        /// Serves as the default hash function. 
        /// </summary>
        /// <returns>A hash code for the current MethodMetaCollection.</returns>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        public override int GetHashCode()
        {
            // The check goes through the Handle property, which returns the same field the other
            // members test.
            if ((this.Handle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            // The hash comes from the native object's address, so two managed wrappers over the
            // same native object hash alike.
            return this.Handle.Address.GetHashCode();
        }
        
        /// <summary>
        /// Determines whether MethodMetaCollection object is equal to underlying object also referenced by handle.
        /// </summary>
        /// <param name="obj">object to be compared.</param>
        /// <returns>True if MethodMetaCollection object is equal to underlying object also referenced by handle; false, if not.</returns>
        public override bool Equals(object obj)
        {
            if ((obj == null)) {
                return false;
            }
            // Only another MethodMetaCollection can be equal, and equality follows the native
            // address of the handle. A null obj returns false before any handle is read.
            MethodMetaCollection other = obj as MethodMetaCollection;
            if ((((object)(other)) == null)) {
                return false;
            }
            if (((this.Handle == null) 
                        || (other.Handle == null))) {
                return object.ReferenceEquals(this, other);
            }
            return this.Handle.Address.Equals(other.Handle.Address);
        }
        
        /// <summary>
        /// Determines whether two \c MethodMetaCollection object reference the same underlying object.
        /// </summary>
        /// <param name="a">A reference to MethodMetaCollection.</param>
        /// <param name="b">Another reference to MethodMetaCollection.</param>
        /// <returns>True if two MethodMetaCollection object reference the same underlying object; false, if not.</returns>
        public static bool operator ==(MethodMetaCollection a, MethodMetaCollection b)
        {
            // The casts to object make this a reference test. Comparing a and b directly would
            // call this operator again and recurse without end. Two nulls are equal, and null is
            // never equal to an instance.
            if ((((object)(a)) == null)) {
                return (((object)(b)) == null);
            }
            return a.Equals(b);
        }
        
        /// <summary>
        /// Determines whether two ^c MethodMetaCollection objects do not reference the same underlying object.
        /// </summary>
        /// <param name="a">A reference to MethodMetaCollection</param>
        /// <param name="b">Another reference to MethodMetaCollection</param>
        /// <returns>True if two MethodMetaCollection objects do not reference the same underlying object; false, if not.</returns>
        public static bool operator !=(MethodMetaCollection a, MethodMetaCollection b)
        {
            // This is defined through ==, so both operators keep the same null handling.
            return (a == b) == false;
        }
        
        /// <summary>
        /// Copies the MethodMetaCollection to a C# MethodMeta[] of MethodMeta objects.
        /// </summary>
        /// <param name="array">The one-dimensional System.Array of MethodMetaCollection objects that is the destination of the MethodMeta objects copied from MethodMetaCollection.</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        /// <exception cref="System.ArgumentNullException">An exception of type ArgumentNullException will be thrown if any of the following  conditions occur.<br/>
        /// 1. NullArgument 'array' is nullptr.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">An exception of type ArgumentOutOfRangeException will be thrown if any of the following  conditions occur.<br/>
        /// 1. IndexOutOfRange 'arrayIndex' is negative.<br/>
        /// 2. IndexOutOfRange 'arrayIndex' is outside the range of valid index.</exception>
        /// <exception cref="System.ArgumentException">An exception of type ArgumentException will be thrown if any of the following  conditions occur.<br/>
        /// 1. NotEnoughSpace Destination array is not large enough to copy the destination elements.</exception>
        public override void CopyTo(MethodMeta[] array, int arrayIndex)
        {
            if ((array == null)) {
                throw new System.ArgumentNullException("array");
            }
            // arrayIndex equal to array.Length is accepted, so copying an empty collection to the
            // end of an array succeeds.
            if (((arrayIndex < 0) 
                        || (arrayIndex > array.Length))) {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            // This checks that the space left after arrayIndex holds every element. For example,
            // with array.Length 10, arrayIndex 7 and Count 4, only 3 slots remain, so the call
            // throws.
            if (((array.Length - arrayIndex) 
                        < this.Count)) {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            // Count is read again here after the space check. Each read is a native call, so the
            // two reads agree only if the collection is not changed in between.
            int count = this.Count;
            for (int i = 0; (i < count); i = (i + 1)) {
                array[(arrayIndex + i)] = this.GetItem(i);
            }
        }
        
        /// <summary>
        /// Gets the iterator for MethodMetaCollection
        /// </summary>
        /// <returns>An enumerator that can be used to iterate through the MethodMetaCollection.</returns>
        public override System.Collections.Generic.IEnumerator<MethodMeta> GetEnumerator()
        {
            // Count is read once, when the first MoveNext runs, not when GetEnumerator is called,
            // because this is an iterator. Items are then fetched one by one through native calls.
            // If the collection shrinks while it is being enumerated, GetItem throws
            // ArgumentOutOfRangeException. Items added during enumeration are not visited. An
            // empty collection yields nothing.
            int count = this.Count;
            for (int i = 0; (i < count); i = (i + 1)) {
                yield return this.GetItem(i);
            }
        }
        
        
        /// <summary>
        /// Returns item at specified index.
        /// </summary>
        /// <param name="index">The location of the \c MethodMeta to set. The index is zero-based.</param>
        /// <value>Reference to MethodMeta which is an element at specified index.</value>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">An exception of type ArgumentOutOfRangeException will be thrown if any of the following  conditions occur.<br/>
        /// 1. IndexOutOfRange Index is outside range of valid index.<br/>
        /// 
        /// This exception is thrown if index argument is outside the range of valid indexes for the MethodMetaCollection</exception>
        public override MethodMeta this[int index]
        {
            get
            {
                return this.GetItem(index);
            }
            set
            {
                // The setter goes through setItem, so it raises the same replace events and
                // reports the same errors.
                this.setItem(index, value);
            }
        }
        
        /// <summary>
        /// Adds the elements of the specified collection to the end of this MethodMetaCollection.
        /// </summary>
        /// <param name="items">The collection of items to add to collection.</param>
        /// <exception cref="System.ObjectDisposedException">An exception of type ObjectDisposedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. Handle Handle is not yet initialized or has been released to release memory.</exception>
        /// <exception cref="System.NotSupportedException">An exception of type NotSupportedException will be thrown if any of the following  conditions occur.<br/>
        /// 1. IsFixedSizeCollection MethodMetaCollection is a fixed size collection instance.<br/>
        /// 2. NotSupported operation not supported by derived type.</exception>
        /// <exception cref="System.ArgumentException">An exception of type ArgumentException will be thrown if any of the following  conditions occur.<br/>
        /// 1. FailedAdd Failed to add item to underlying list.<br/>
        /// 2. UnableToIncreaseCapacity Unable to increase capacity of underlying list by 2x as required when adding item.<br/>
        /// 3. InvalidArgument Argument value or items object in the collection is nullptr.</exception>
        public void AddRange(System.Collections.Generic.IEnumerable<MethodMeta> items)
        {
            // A null sequence is rejected here, before any item is added.
            if ((items == null)) {
                throw new System.ArgumentNullException("items");
            }
            // Items are added one at a time through Add. If one fails, the items before it stay in
            // the collection and the exception propagates. An empty sequence leaves the collection
            // unchanged.
            foreach (MethodMeta item in items) {
                this.Add(item);
            }
        }
        
        /// <summary>
        /// This gives the debugger an array view of the items in place of the wrapper's handle
        /// fields.
        /// </summary>
        internal class DebugView
        {
            
            private System.Collections.Generic.IEnumerable<MethodMeta> _target;
            
            public DebugView(System.Collections.Generic.IEnumerable<MethodMeta> t)
            {
                this._target = t;
            }
            
            /// <summary>
            /// RootHidden shows the array elements directly under the collection, without an extra
            /// Items node.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public MethodMeta[] Items
            {
                get
                {
                    if ((this._target != null)) {
                        // ToArray enumerates the target, so a debugger display costs one native
                        // call per element plus one for Count.
                        return System.Linq.Enumerable.ToArray(this._target);
                    }
                    // A null target shows as an empty list rather than failing in the debugger.
                    return new MethodMeta[0];
                }
            }
        }
        
        /// <summary>
        /// This holds the native entry points and the per-event handler classes. Every entry point
        /// returns an InstanceData status that callers check with ThrowIfError, and results come
        /// back through out parameters.
        /// </summary>
        private class InteropSupport
        {
            public InteropSupport()
            {
            }

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_Construct_([Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_Construct_0_int64_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_Construct_0_int64_t(long minimumCapacity, [Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_Get_Count")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_Get_Count(nint instance, [Out] out int _OutResult_);

            /// <summary>
            /// UnmanagedType.I1 marshals the result as a one-byte boolean, not the default
            /// four-byte one.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_Get_IsReadOnly")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_Get_IsReadOnly(nint instance, [Out()] [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_Get_Capacity")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_Get_Capacity(nint instance, [Out] out long _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_Get_ChangedEventSuspended")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_Get_ChangedEventSuspended(nint instance, [Out] out int _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_Item_0_int32_tconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_Item_0_int32_tconst_(nint instance, int index, [Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_Add_0_const_std_shared_ptr_MivaNix_Meta_MethodMeta__ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_Add_0_const_std_shared_ptr_MivaNix_Meta_MethodMeta__ref_(nint instance, nint value);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_Clear_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_Clear_(nint instance);

            /// <summary>
            /// The result is marshalled as a one-byte boolean.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_Contains_0_const_std_shared_ptr_MivaNix_Meta_MethodMeta__ref_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_Contains_0_const_std_shared_ptr_MivaNix_Meta_MethodMeta__ref_const_(nint instance, nint item, [Out()] [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Meta_MethodMeta__ref_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Meta_MethodMeta__ref_const_(nint instance, nint item, [Out] out int _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_MethodMeta__ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_MethodMeta__ref_(nint instance, int index, nint value);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_MethodMeta__ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_MethodMeta__ref_(nint instance, int index, nint value);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_Move_0_int32_t_1_int32_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_Move_0_int32_t_1_int32_t(nint instance, int fromIndex, int toIndex);

            /// <summary>
            /// The result is marshalled as a one-byte boolean.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_Remove_0_const_std_shared_ptr_MivaNix_Meta_MethodMeta__ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_Remove_0_const_std_shared_ptr_MivaNix_Meta_MethodMeta__ref_(nint instance, nint value, [Out()] [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_RemoveAt_0_int32_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_RemoveAt_0_int32_t(nint instance, int index);

            /// <summary>
            /// Despite its name, index is the requested capacity.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_Reserve_0_int64_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_Reserve_0_int64_t(nint instance, long index);

            /// <summary>
            /// The native side returns a string pointer, which ToString converts with
            /// Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_ToString_(nint instance, [Out] out nint _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_ResumeAndRaiseChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_ResumeAndRaiseChangedEvent_(nint instance);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_SuspendChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_SuspendChangedEvent_(nint instance);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_GetTypeMeta_const_(nint instance, [Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_Member_Get_SfItem")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_Member_Get_SfItem([Out] out long _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_Member_Get_SfCount")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_Member_Get_SfCount([Out] out long _OutResult_);

            /// <summary>
            /// releaseGCHandle is passed through from EventManager together with the callback.
            /// subscriberId identifies this subscription for the matching Unsubscribe call.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_ChangedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_ChangedEvent_Subscribe(nint instance, long subscriberId, MethodMetaCollectionChangedEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_ChangedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_ChangedEvent_Unsubscribe(nint instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_ClearingEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_ClearingEvent_Subscribe(nint instance, long subscriberId, MethodMetaCollectionClearingEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_ClearingEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_ClearingEvent_Unsubscribe(nint instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_ClearedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_ClearedEvent_Subscribe(nint instance, long subscriberId, MethodMetaCollectionClearedEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_ClearedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_ClearedEvent_Unsubscribe(nint instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_InsertingItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_InsertingItemEvent_Subscribe(nint instance, long subscriberId, MethodMetaCollectionInsertingItemEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_InsertingItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_InsertingItemEvent_Unsubscribe(nint instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_InsertedItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_InsertedItemEvent_Subscribe(nint instance, long subscriberId, MethodMetaCollectionInsertedItemEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_InsertedItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_InsertedItemEvent_Unsubscribe(nint instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_MovingItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_MovingItemEvent_Subscribe(nint instance, long subscriberId, MethodMetaCollectionMovingItemEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_MovingItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_MovingItemEvent_Unsubscribe(nint instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_MovedItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_MovedItemEvent_Subscribe(nint instance, long subscriberId, MethodMetaCollectionMovedItemEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_MovedItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_MovedItemEvent_Unsubscribe(nint instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_RemovingItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_RemovingItemEvent_Subscribe(nint instance, long subscriberId, MethodMetaCollectionRemovingItemEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_RemovingItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_RemovingItemEvent_Unsubscribe(nint instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_RemovedItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_RemovedItemEvent_Subscribe(nint instance, long subscriberId, MethodMetaCollectionRemovedItemEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_RemovedItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_RemovedItemEvent_Unsubscribe(nint instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_ReplacingItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_ReplacingItemEvent_Subscribe(nint instance, long subscriberId, MethodMetaCollectionReplacingItemEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_ReplacingItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_ReplacingItemEvent_Unsubscribe(nint instance, long subscriberId);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_ReplacedItemEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_ReplacedItemEvent_Subscribe(nint instance, long subscriberId, MethodMetaCollectionReplacedItemEventCallback callback, nint releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_MethodMetaCollection_ReplacedItemEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMetaCollection_ReplacedItemEvent_Unsubscribe(nint instance, long subscriberId);
            public delegate void MethodMetaCollectionChangedEventCallback(
                        Cognex.Rbbt.Interop.InstanceData sender, 
                        [Out()] Cognex.Rbbt.Interop.InstanceData arg0);
            
            public delegate void MethodMetaCollectionClearingEventCallback(
                        Cognex.Rbbt.Interop.InstanceData sender);
            
            public delegate void MethodMetaCollectionClearedEventCallback(
                        Cognex.Rbbt.Interop.InstanceData sender);
            
            public delegate void MethodMetaCollectionInsertingItemEventCallback(
                        Cognex.Rbbt.Interop.InstanceData sender, 
                        [Out()] int arg0, 
                        [Out()] Cognex.Rbbt.Interop.InstanceData arg1);
            
            public delegate void MethodMetaCollectionInsertedItemEventCallback(
                        Cognex.Rbbt.Interop.InstanceData sender, 
                        [Out()] int arg0, 
                        [Out()] Cognex.Rbbt.Interop.InstanceData arg1);
            
            public delegate void MethodMetaCollectionMovingItemEventCallback(
                        Cognex.Rbbt.Interop.InstanceData sender, 
                        [Out()] int arg0, 
                        [Out()] int arg1);
            
            public delegate void MethodMetaCollectionMovedItemEventCallback(
                        Cognex.Rbbt.Interop.InstanceData sender, 
                        [Out()] int arg0, 
                        [Out()] int arg1);
            
            public delegate void MethodMetaCollectionRemovingItemEventCallback(
                        Cognex.Rbbt.Interop.InstanceData sender, 
                        [Out()] int arg0, 
                        [Out()] Cognex.Rbbt.Interop.InstanceData arg1);
            
            public delegate void MethodMetaCollectionRemovedItemEventCallback(
                        Cognex.Rbbt.Interop.InstanceData sender, 
                        [Out()] int arg0, 
                        [Out()] Cognex.Rbbt.Interop.InstanceData arg1);
            
            public delegate void MethodMetaCollectionReplacingItemEventCallback(
                        Cognex.Rbbt.Interop.InstanceData sender, 
                        [Out()] int arg0, 
                        [Out()] Cognex.Rbbt.Interop.InstanceData arg1, 
                        [Out()] Cognex.Rbbt.Interop.InstanceData arg2);
            
            public delegate void MethodMetaCollectionReplacedItemEventCallback(
                        Cognex.Rbbt.Interop.InstanceData sender, 
                        [Out()] int arg0, 
                        [Out()] Cognex.Rbbt.Interop.InstanceData arg1, 
                        [Out()] Cognex.Rbbt.Interop.InstanceData arg2);
            
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                
                private MethodMetaCollectionChangedEventCallback callback;
                
                public ChangedEvent() : 
                        base()
                {
                    // The delegate is kept in a field so it stays reachable for as long as this
                    // handler object lives. The native side calls back through the function
                    // pointer marshalled from it, and a collected delegate would leave that
                    // pointer dangling.
                    callback = new MethodMetaCollectionChangedEventCallback((sender, arg0) => 
                            {
                                this.Raise(
                                    Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), 
                                    Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                            });
                }
                
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_Meta_MethodMetaCollection_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_Meta_MethodMetaCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            public class ClearingEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                
                private MethodMetaCollectionClearingEventCallback callback;
                
                public ClearingEvent() : 
                        base()
                {
                    // The delegate is held in a field for the same reason as in ChangedEvent:
                    // native code keeps calling it after Subscribe returns.
                    callback = new MethodMetaCollectionClearingEventCallback((sender) => 
                            {
                                this.Raise(
                                    Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), 
                                    System.EventArgs.Empty);
                            });
                }
                
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_Meta_MethodMetaCollection_ClearingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_Meta_MethodMetaCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            public class ClearedEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                
                private MethodMetaCollectionClearedEventCallback callback;
                
                public ClearedEvent() : 
                        base()
                {
                    // The delegate is held in a field so the marshalled callback outlives the
                    // Subscribe call.
                    callback = new MethodMetaCollectionClearedEventCallback((sender) => 
                            {
                                this.Raise(
                                    Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), 
                                    System.EventArgs.Empty);
                            });
                }
                
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_Meta_MethodMetaCollection_ClearedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_Meta_MethodMetaCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            public class InsertingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MethodMeta>>
            {
                
                private MethodMetaCollectionInsertingItemEventCallback callback;
                
                public InsertingItemEvent() : 
                        base()
                {
                    // The delegate is held in a field so the marshalled callback outlives the
                    // Subscribe call. The native side passes arg0 as the index and arg1 as the
                    // item.
                    callback = new MethodMetaCollectionInsertingItemEventCallback((sender, arg0, arg1) => 
                            {
                                this.Raise(
                                    Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), 
                                    new Cognex.Rbbt.CollectionInsertEventArgs<MethodMeta>(
                                            arg0, 
                                            Cognex.Rbbt.Interop.Conversion.GetObject<MethodMeta>(arg1)));
                            });
                }
                
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_Meta_MethodMetaCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_Meta_MethodMetaCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            public class InsertedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MethodMeta>>
            {
                
                private MethodMetaCollectionInsertedItemEventCallback callback;
                
                public InsertedItemEvent() : 
                        base()
                {
                    // The delegate is held in a field so the marshalled callback outlives the
                    // Subscribe call. The native side passes arg0 as the index and arg1 as the
                    // item.
                    callback = new MethodMetaCollectionInsertedItemEventCallback((sender, arg0, arg1) => 
                            {
                                this.Raise(
                                    Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), 
                                    new Cognex.Rbbt.CollectionInsertEventArgs<MethodMeta>(
                                            arg0, 
                                            Cognex.Rbbt.Interop.Conversion.GetObject<MethodMeta>(arg1)));
                            });
                }
                
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_Meta_MethodMetaCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_Meta_MethodMetaCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            public class MovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
            {
                
                private MethodMetaCollectionMovingItemEventCallback callback;
                
                public MovingItemEvent() : 
                        base()
                {
                    // The delegate is held in a field so the marshalled callback outlives the
                    // Subscribe call. arg0 and arg1 go straight into CollectionMoveEventArgs in
                    // that order.
                    callback = new MethodMetaCollectionMovingItemEventCallback((sender, arg0, arg1) => 
                            {
                                this.Raise(
                                    Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), 
                                    new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
                            });
                }
                
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_Meta_MethodMetaCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_Meta_MethodMetaCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            public class MovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
            {
                
                private MethodMetaCollectionMovedItemEventCallback callback;
                
                public MovedItemEvent() : 
                        base()
                {
                    // The delegate is held in a field so the marshalled callback outlives the
                    // Subscribe call. arg0 and arg1 go straight into CollectionMoveEventArgs in
                    // that order.
                    callback = new MethodMetaCollectionMovedItemEventCallback((sender, arg0, arg1) => 
                            {
                                this.Raise(
                                    Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), 
                                    new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
                            });
                }
                
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_Meta_MethodMetaCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_Meta_MethodMetaCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            public class RemovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MethodMeta>>
            {
                
                private MethodMetaCollectionRemovingItemEventCallback callback;
                
                public RemovingItemEvent() : 
                        base()
                {
                    // The delegate is held in a field so the marshalled callback outlives the
                    // Subscribe call. The native side passes arg0 as the index and arg1 as the
                    // item.
                    callback = new MethodMetaCollectionRemovingItemEventCallback((sender, arg0, arg1) => 
                            {
                                this.Raise(
                                    Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), 
                                    new Cognex.Rbbt.CollectionRemoveEventArgs<MethodMeta>(
                                            arg0, 
                                            Cognex.Rbbt.Interop.Conversion.GetObject<MethodMeta>(arg1)));
                            });
                }
                
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_Meta_MethodMetaCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_Meta_MethodMetaCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            public class RemovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MethodMeta>>
            {
                
                private MethodMetaCollectionRemovedItemEventCallback callback;
                
                public RemovedItemEvent() : 
                        base()
                {
                    // The delegate is held in a field so the marshalled callback outlives the
                    // Subscribe call. The native side passes arg0 as the index and arg1 as the
                    // item.
                    callback = new MethodMetaCollectionRemovedItemEventCallback((sender, arg0, arg1) => 
                            {
                                this.Raise(
                                    Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), 
                                    new Cognex.Rbbt.CollectionRemoveEventArgs<MethodMeta>(
                                            arg0, 
                                            Cognex.Rbbt.Interop.Conversion.GetObject<MethodMeta>(arg1)));
                            });
                }
                
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_Meta_MethodMetaCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_Meta_MethodMetaCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            public class ReplacingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MethodMeta>>
            {
                
                private MethodMetaCollectionReplacingItemEventCallback callback;
                
                public ReplacingItemEvent() : 
                        base()
                {
                    // The delegate is held in a field so the marshalled callback outlives the
                    // Subscribe call. arg0 is the index, and arg1 and arg2 are passed to
                    // CollectionReplaceEventArgs in that order.
                    callback = new MethodMetaCollectionReplacingItemEventCallback((sender, arg0, arg1, arg2) => 
                            {
                                this.Raise(
                                    Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), 
                                    new Cognex.Rbbt.CollectionReplaceEventArgs<MethodMeta>(
                                            arg0, 
                                            Cognex.Rbbt.Interop.Conversion.GetObject<MethodMeta>(arg1), 
                                            Cognex.Rbbt.Interop.Conversion.GetObject<MethodMeta>(arg2)));
                            });
                }
                
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_Meta_MethodMetaCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_Meta_MethodMetaCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            public class ReplacedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MethodMeta>>
            {
                
                private MethodMetaCollectionReplacedItemEventCallback callback;
                
                public ReplacedItemEvent() : 
                        base()
                {
                    // The delegate is held in a field so the marshalled callback outlives the
                    // Subscribe call. arg0 is the index, and arg1 and arg2 are passed to
                    // CollectionReplaceEventArgs in that order.
                    callback = new MethodMetaCollectionReplacedItemEventCallback((sender, arg0, arg1, arg2) => 
                            {
                                this.Raise(
                                    Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), 
                                    new Cognex.Rbbt.CollectionReplaceEventArgs<MethodMeta>(
                                            arg0, 
                                            Cognex.Rbbt.Interop.Conversion.GetObject<MethodMeta>(arg1), 
                                            Cognex.Rbbt.Interop.Conversion.GetObject<MethodMeta>(arg2)));
                            });
                }
                
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_Meta_MethodMetaCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_Meta_MethodMetaCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
    }
}
