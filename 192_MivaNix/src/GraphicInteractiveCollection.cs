#pragma warning disable 1591

namespace MivaNix
{
    using global::System;
    using global::Cognex.Rbbt.Interop;

    /// <summary>
    /// Sealed wrapper over one native collection instance; all of its state is the single interop
    /// handle, so two wrappers built around the same native address behave as the same collection
    /// and compare equal through Equals.
    /// </summary>
    public sealed class GraphicInteractiveCollection : global::MivaNix.Implementation.CollectionOfIGraphicInteractivePtr, global::Cognex.Rbbt.IObject
    {
        /// <summary>
        /// The only field; it is assigned once in a constructor and never reassigned here, and a
        /// null value is what makes the members below throw ObjectDisposedException instead of
        /// passing a null instance to native code.
        /// </summary>
        private InteropHandle _interopHandle;
        
        /// <summary>
        /// Exposes the stored handle through the interface type, so GetHashCode and Equals can read
        /// its Address and EventManager can be given it when handlers are added or removed.
        /// </summary>
        public override global::Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return this._interopHandle;
            }
        }
        
        /// <summary>
        /// Asks native code to create an empty collection and keeps the handle it hands back.
        /// </summary>
        public GraphicInteractiveCollection()
        {
            InstanceData InstanceDataResult;
            // The native call reports success or failure through its return value and delivers the
            // new instance only through the out parameter, so the two must be kept apart.
            InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_Construct_(out InstanceDataResult);
            // Checked before the handle is wrapped, so a failed construction throws here and the
            // object never gets a half-set handle.
            _result.ThrowIfError();
            // From here on the wrapper holds the handle that every native call in this class
            // passes back as the instance pointer.
            this._interopHandle = new InteropHandle(InstanceDataResult);
        }
        
        /// <summary>
        /// Same sequence as the parameterless constructor, but passes minimumCapacity to native
        /// code as a 64-bit integer; how much storage is actually set aside is decided there and
        /// can be read back through Capacity.
        /// </summary>
        public GraphicInteractiveCollection(long minimumCapacity)
        {
            InstanceData InstanceDataResult;
            InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_Construct_0_int64_t(minimumCapacity, out InstanceDataResult);
            _result.ThrowIfError();
            this._interopHandle = new InteropHandle(InstanceDataResult);
        }
        
        /// <summary>
        /// Wraps a handle that already exists, for code in the same assembly that has received a
        /// native instance; no native call is made, and a null handle leaves the wrapper in the
        /// state where its native-backed members throw ObjectDisposedException.
        /// </summary>
        internal GraphicInteractiveCollection(InteropHandle handle)
        {
            this._interopHandle = handle;
        }
        
        /// <summary>
        /// Changed is registered under the number 0; the add and remove accessors must pass the
        /// same number, and no other event in this class uses it.
        /// </summary>
        public override event global::System.EventHandler<global::MivaNix.ChangedEventArgs> Changed
        {
            add
            {
                // Guards the subscription so EventManager is never handed a wrapper without a
                // handle; the same guard is repeated in each accessor below.
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                // The second type argument names the nested handler class that knows how to
                // register a native callback for this event, and the handle identifies which
                // native collection the subscription belongs to.
                EventManager.Subscribe<global::MivaNix.ChangedEventArgs, 
                    InteropSupport.ChangedEvent>(
                    this.Handle, 0, value);
            }
            remove
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                // Unsubscribe takes only the event-args type, the handle, the number and the
                // delegate; the handler class is not named here, so the number and handle are what
                // match this call to the earlier subscription.
                EventManager.Unsubscribe<global::MivaNix.ChangedEventArgs>(this.Handle, 0, value);
            }
        }
        
        /// <summary>
        /// Clearing uses number 1 and plain EventArgs, because its native callback delivers only
        /// the sender and no other data.
        /// </summary>
        public override event global::System.EventHandler<global::System.EventArgs> Clearing
        {
            add
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                // Pairs the plain EventArgs type with the ClearingEvent handler, whose callback
                // raises EventArgs.Empty for each notification.
                EventManager.Subscribe<global::System.EventArgs, 
                    InteropSupport.ClearingEvent>(this.Handle, 
                    1, value);
            }
            remove
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<global::System.EventArgs>(this.Handle, 1, value);
            }
        }
        
        /// <summary>
        /// Cleared is number 2; like Clearing it carries no data beyond the sender, and it has its
        /// own handler class and native entry points, so subscribers to one of the two are not
        /// registered for the other.
        /// </summary>
        public override event global::System.EventHandler<global::System.EventArgs> Cleared
        {
            add
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                // Routes through ClearedEvent, which calls the native ClearedEvent subscribe entry
                // point rather than the Clearing one.
                EventManager.Subscribe<global::System.EventArgs, 
                    InteropSupport.ClearedEvent>(this.Handle, 
                    2, value);
            }
            remove
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<global::System.EventArgs>(this.Handle, 2, value);
            }
        }
        
        /// <summary>
        /// InsertingItem is number 3; its arguments carry an index and an IGraphicInteractive item
        /// that the handler converts from the native callback's int and instance data.
        /// </summary>
        public override event global::System.EventHandler<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicInteractive>> InsertingItem
        {
            add
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                // InsertingItemEvent builds a CollectionInsertEventArgs from the native index and
                // item each time the native callback fires.
                EventManager.Subscribe<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicInteractive>, 
                    InteropSupport.InsertingItemEvent>(
                    this.Handle, 3, value);
            }
            remove
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicInteractive>>(
                    this.Handle, 3, value);
            }
        }
        
        /// <summary>
        /// InsertedItem is number 4 and shares the argument type with InsertingItem, but it is
        /// registered through a different handler class and native entry point.
        /// </summary>
        public override event global::System.EventHandler<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicInteractive>> InsertedItem
        {
            add
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicInteractive>, 
                    InteropSupport.InsertedItemEvent>(
                    this.Handle, 4, value);
            }
            remove
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicInteractive>>(
                    this.Handle, 4, value);
            }
        }
        
        /// <summary>
        /// MovingItem is number 5; its arguments are built from two integers supplied by the native
        /// callback and carry no item object.
        /// </summary>
        public override event global::System.EventHandler<global::Cognex.Rbbt.CollectionMoveEventArgs> MovingItem
        {
            add
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                // MovingItemEvent passes both native integers straight into
                // CollectionMoveEventArgs in the order they arrive.
                EventManager.Subscribe<global::Cognex.Rbbt.CollectionMoveEventArgs, 
                    InteropSupport.MovingItemEvent>(
                    this.Handle, 5, value);
            }
            remove
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionMoveEventArgs>(this.Handle, 5, value);
            }
        }
        
        /// <summary>
        /// MovedItem is number 6 and uses the same two-integer argument type as MovingItem.
        /// </summary>
        public override event global::System.EventHandler<global::Cognex.Rbbt.CollectionMoveEventArgs> MovedItem
        {
            add
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<global::Cognex.Rbbt.CollectionMoveEventArgs, 
                    InteropSupport.MovedItemEvent>(
                    this.Handle, 6, value);
            }
            remove
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionMoveEventArgs>(this.Handle, 6, value);
            }
        }
        
        /// <summary>
        /// RemovingItem is number 7; its arguments pair an index with the item converted from
        /// native instance data.
        /// </summary>
        public override event global::System.EventHandler<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicInteractive>> RemovingItem
        {
            add
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicInteractive>, 
                    InteropSupport.RemovingItemEvent>(
                    this.Handle, 7, value);
            }
            remove
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicInteractive>>(
                    this.Handle, 7, value);
            }
        }
        
        /// <summary>
        /// RemovedItem is number 8, with the same argument shape as RemovingItem but its own native
        /// registration.
        /// </summary>
        public override event global::System.EventHandler<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicInteractive>> RemovedItem
        {
            add
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicInteractive>, 
                    InteropSupport.RemovedItemEvent>(
                    this.Handle, 8, value);
            }
            remove
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicInteractive>>(
                    this.Handle, 8, value);
            }
        }
        
        /// <summary>
        /// ReplacingItem is number 9; its arguments hold an index and two IGraphicInteractive
        /// items, both converted from instance data supplied by native code.
        /// </summary>
        public override event global::System.EventHandler<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicInteractive>> ReplacingItem
        {
            add
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicInteractive>, 
                    InteropSupport.ReplacingItemEvent>(
                    this.Handle, 9, value);
            }
            remove
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicInteractive>>(
                    this.Handle, 9, value);
            }
        }
        
        /// <summary>
        /// ReplacedItem is number 10, the highest number used here; a new event added to this class
        /// needs a number different from 0 through 10 in both its accessors.
        /// </summary>
        public override event global::System.EventHandler<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicInteractive>> ReplacedItem
        {
            add
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicInteractive>, 
                    InteropSupport.ReplacedItemEvent>(
                    this.Handle, 10, value);
            }
            remove
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicInteractive>>(
                    this.Handle, 10, value);
            }
        }
        
        /// <summary>
        /// Asks native code for the element count on every read; nothing is cached, so two reads
        /// can differ if the collection changed in between.
        /// </summary>
        public override int Count
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                int CountResult;
                // ToHandle(this) yields the native instance pointer that the entry point expects
                // as its first argument; the same conversion is used by each instance call below.
                InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_Get_Count(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out CountResult);
                // Thrown before CountResult is returned, so a failed call never reports a stale or
                // default count.
                _result.ThrowIfError();
                return CountResult;
            }
        }
        
        /// <summary>
        /// Read-only state comes from native code each time; the managed mutators here do not
        /// consult it themselves, so any refusal to modify comes back as a failed status turned
        /// into an exception.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                bool IsReadOnlyResult;
                // The out bool is marshalled as a single byte, matching the I1 declaration of this
                // entry point in InteropSupport.
                InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_Get_IsReadOnly(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IsReadOnlyResult);
                _result.ThrowIfError();
                return IsReadOnlyResult;
            }
        }
        
        /// <summary>
        /// Returns the native storage capacity as a 64-bit value, unlike Count, which is an int.
        /// </summary>
        public override long Capacity
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                long CapacityResult;
                InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_Get_Capacity(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out CapacityResult);
                _result.ThrowIfError();
                return CapacityResult;
            }
        }
        
        /// <summary>
        /// Reports the native suspended state for the Changed event as an int; SuspendChangedEvent
        /// and ResumeAndRaiseChangedEvent are the calls that change it.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                int ChangedEventSuspendedResult;
                InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_Get_ChangedEventSuspended(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out ChangedEventSuspendedResult);
                _result.ThrowIfError();
                return ChangedEventSuspendedResult;
            }
        }
        
        /// <summary>
        /// Reads the element at index from native code; index checking is done there, and a bad
        /// index surfaces as the exception thrown by ThrowIfError.
        /// </summary>
        public override global::MivaNix.IGraphicInteractive GetItem(int index)
        {
            if (this._interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            InstanceData _OutInstanceDataResult;
            InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_Item_0_int32_tconst_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutInstanceDataResult);
            _result.ThrowIfError();
            // Converts the returned instance data into a managed IGraphicInteractive; this is the
            // element source for the indexer getter, CopyTo, enumeration and the debugger view.
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicInteractive>(_OutInstanceDataResult);
        }
        
        /// <summary>
        /// Appends one item; value is converted to a native pointer with ToHandle before the call,
        /// and the native side decides what happens to it.
        /// </summary>
        public override void Add(global::MivaNix.IGraphicInteractive value)
        {
            if (this._interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_Add_0_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value));
            _result.ThrowIfError();
        }
        
        /// <summary>
        /// Empties the native collection in one call; the Clearing and Cleared events, if raised,
        /// come from native code through their registered callbacks.
        /// </summary>
        public override void Clear()
        {
            if (this._interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_Clear_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _result.ThrowIfError();
        }
        
        /// <summary>
        /// Membership is decided by native code from the item's native pointer, so the answer is
        /// based on the native instance the item refers to.
        /// </summary>
        public override bool Contains(global::MivaNix.IGraphicInteractive item)
        {
            if (this._interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            bool _OutboolResult;
            // Returns its answer through a one-byte out bool, with the status checked before that
            // value is used.
            InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_Contains_0_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(item), out _OutboolResult);
            _result.ThrowIfError();
            return _OutboolResult;
        }
        
        /// <summary>
        /// Returns the position found by native code; what it reports for an item that is absent is
        /// decided there and passed through unchanged.
        /// </summary>
        public override int IndexOf(global::MivaNix.IGraphicInteractive item)
        {
            if (this._interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            int _OutLargeIntegerResult;
            InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_IndexOf_0_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(item), out _OutLargeIntegerResult);
            _result.ThrowIfError();
            return _OutLargeIntegerResult;
        }
        
        /// <summary>
        /// Inserts at index in a single native call; the arguments are passed as index then item,
        /// matching the order in the native entry point.
        /// </summary>
        public override void Insert(int index, global::MivaNix.IGraphicInteractive value)
        {
            if (this._interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, global::Cognex.Rbbt.Interop.Conversion.ToHandle(value));
            _result.ThrowIfError();
        }
        
        /// <summary>
        /// Replaces the element at index; it is the indexer's setter, so assigning through
        /// this[index] ends up here.
        /// </summary>
        public override void setItem(int index, global::MivaNix.IGraphicInteractive value)
        {
            if (this._interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, global::Cognex.Rbbt.Interop.Conversion.ToHandle(value));
            _result.ThrowIfError();
        }
        
        /// <summary>
        /// Moves one element from fromIndex to toIndex inside the native collection; both indices
        /// go through unchanged and are checked there.
        /// </summary>
        public override void Move(int fromIndex, int toIndex)
        {
            if (this._interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_Move_0_int32_t_1_int32_t(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), fromIndex, toIndex);
            _result.ThrowIfError();
        }
        
        /// <summary>
        /// Removes by item rather than by position and returns the native result, which tells the
        /// caller whether anything was removed.
        /// </summary>
        public override bool Remove(global::MivaNix.IGraphicInteractive value)
        {
            if (this._interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            bool _OutboolResult;
            InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_Remove_0_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value), out _OutboolResult);
            _result.ThrowIfError();
            return _OutboolResult;
        }
        
        /// <summary>
        /// Removes by position in one native call; unlike Remove it returns nothing, so failure can
        /// only show up as an exception.
        /// </summary>
        public override void RemoveAt(int index)
        {
            if (this._interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_RemoveAt_0_int32_t(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index);
            _result.ThrowIfError();
        }
        
        /// <summary>
        /// Passes its 64-bit argument to the native reserve entry point, which shares its name with
        /// the Reserve method; the effect can be read back through Capacity.
        /// </summary>
        public override void Reserve(long index)
        {
            if (this._interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_Reserve_0_int64_t(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index);
            _result.ThrowIfError();
        }
        
        /// <summary>
        /// Text comes from native code as a pointer, not a managed string, so it is converted after
        /// the status check.
        /// </summary>
        public override string ToString()
        {
            if (this._interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            IntPtr _OutconstSystem_StringResult;
            InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutconstSystem_StringResult);
            _result.ThrowIfError();
            // GetString turns the native string pointer returned above into the managed string
            // that this override returns.
            return global::Cognex.Rbbt.Interop.Conversion.GetString(_OutconstSystem_StringResult);
        }
        
        /// <summary>
        /// Forwards the request with no arguments; whether and when Changed is raised is decided by
        /// native code, and any subscriber receives it through the ChangedEvent callback.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (this._interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_ResumeAndRaiseChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _result.ThrowIfError();
        }
        
        /// <summary>
        /// Forwards to native code with no arguments; the resulting state is visible through
        /// ChangedEventSuspended and is changed again by ResumeAndRaiseChangedEvent.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (this._interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_SuspendChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _result.ThrowIfError();
        }
        
        /// <summary>
        /// Retrieves the type description from native code and converts it to a managed TypeMeta
        /// object after the status check.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (this._interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            InstanceData _OutInstanceDataResult;
            InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_GetTypeMeta_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutInstanceDataResult);
            _result.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutInstanceDataResult);
        }
        
        /// <summary>
        /// Hashes by the native address, so wrappers over the same native instance give the same
        /// hash code regardless of which wrapper object is asked.
        /// </summary>
        public override int GetHashCode()
        {
            // Reads the property rather than the field, but both give the same reference, so a
            // wrapper without a handle throws here too.
            if (this.Handle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            // Example: two wrappers built around one native instance share an Address, so this
            // line returns the same value for both and they can land in the same hash bucket.
            return this.Handle.Address.GetHashCode();
        }
        
        /// <summary>
        /// Two objects count as equal when both are wrappers of this type at the same native
        /// address. A null argument returns false without touching the handle.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The type pattern fails for null and for any other type, which is how a null argument
            // returns false before either handle is read.
            if (!(obj is GraphicInteractiveCollection other))
            {
                return false;
            }
            // The hash comparison is a quick filter; equal hashes alone are not enough, so the
            // addresses themselves are compared as the deciding test.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }
        
        /// <summary>
        /// Handles nulls before calling Equals: null equals only null, and a non-null left side
        /// defers to Equals, which returns false for a null right side.
        /// </summary>
        public static bool operator == (GraphicInteractiveCollection a, GraphicInteractiveCollection b)
        {
            // The cast to object forces a reference comparison, so this check does not call this
            // operator again.
            if (((object)a) == null)
            {
                return (((object)b) == null);
            }
            // Same cast as above; it selects the object overload of Equals, which holds the type
            // test and address comparison.
            return a.Equals(((object)b));
        }
        
        /// <summary>
        /// Defined as the negation of ==, so the two operators always agree, including on nulls.
        /// </summary>
        public static bool operator != (GraphicInteractiveCollection a, GraphicInteractiveCollection b)
        {
            return !(a == b);
        }
        
        /// <summary>
        /// Copies every element into array starting at arrayIndex, validating the arguments first
        /// so that a partial copy is never started because of bad arguments.
        /// </summary>
        public override void CopyTo(IGraphicInteractive[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new global::System.ArgumentNullException("array");
            }
            // arrayIndex may equal array.Length; that passes here and only succeeds below when the
            // collection is empty.
            if (arrayIndex < 0 || arrayIndex > array.Length)
            {
                throw new global::System.ArgumentOutOfRangeException("arrayIndex");
            }
            // The count is read once and used for both the room check and the loop, so the loop
            // copies exactly the number of elements that was checked.
            int count = Count;
            // Example: a 5-slot array with arrayIndex 3 has 2 free slots, so 2 elements fit, while
            // 3 elements make this throw before anything is written.
            if ((array.Length - arrayIndex) < count)
            {
                throw new global::System.ArgumentOutOfRangeException("arrayIndex");
            }
            // Each pass makes one native GetItem call, so copying n elements costs n native calls
            // after the single Count call.
            for (int i = 0; i < count; ++i)
            {
                array[arrayIndex + i] = GetItem(i);
            }
        }
        
        /// <summary>
        /// Iterator method: none of its body runs until the first MoveNext, so the handle check
        /// inside Count happens then rather than when GetEnumerator is called.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerator<IGraphicInteractive> GetEnumerator()
        {
            // Read once at the start of enumeration; the loop then visits exactly that many
            // indices, fetching each element with its own GetItem call.
            int count = Count;
            for (int i = 0; i < count; ++i)
            {
                yield return GetItem(i);
            }
        }
        
        /// <summary>
        /// Both accessors delegate, so the indexer has the same disposal checks and native index
        /// checks as GetItem and setItem.
        /// </summary>
        public override global::MivaNix.IGraphicInteractive this[int index]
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
        /// Adds the items one by one through Add, so each item is a separate native call and the
        /// Changed or insert events may fire once per item.
        /// </summary>
        public void AddRange(global::System.Collections.Generic.IEnumerable<global::MivaNix.IGraphicInteractive> items)
        {
            if (items == null)
            {
                throw new global::System.ArgumentNullException("items");
            }
            // Items added before an exception stay in the collection; there is no rollback of the
            // earlier Add calls.
            foreach (global::MivaNix.IGraphicInteractive item in items)
            {
                Add(item);
            }
        }
        
        /// <summary>
        /// Gives the debugger a flat array of the collection's elements instead of the wrapper's
        /// internal handle.
        /// </summary>
        internal class DebugView
        {
            /// <summary>
            /// Held as a plain enumerable, so the view works with anything that enumerates
            /// IGraphicInteractive items, not only this collection.
            /// </summary>
            private global::System.Collections.Generic.IEnumerable<global::MivaNix.IGraphicInteractive> _target;
            
            public DebugView(global::System.Collections.Generic.IEnumerable<global::MivaNix.IGraphicInteractive> t)
            {
                this._target = t;
            }
            
            /// <summary>
            /// RootHidden makes the debugger show the array's elements directly, without an extra
            /// Items node above them.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public global::MivaNix.IGraphicInteractive[] Items
            {
                get
                {
                    if (_target != null)
                    {
                        // ToArray walks the enumerator, which means one Count call and one GetItem
                        // call per element each time the debugger reads this property.
                        return global::System.Linq.Enumerable.ToArray(_target);
                    }
                    // A null target gives an empty array instead of an exception, so the debugger
                    // view always has something to show.
                    return new global::MivaNix.IGraphicInteractive[ 0];
                }
            }
        }
        
        /// <summary>
        /// Holds the P/Invoke declarations, the callback delegate types and the event handler
        /// classes; each entry point returns InstanceData as its status, and results come back
        /// through out parameters.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// The two construction entry points deliver the new instance through an out
            /// InstanceData, the same status-plus-out pattern the instance calls use.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_Construct_")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_Construct_([global::System.Runtime.InteropServices.Out()] out InstanceData _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_Construct_0_int64_t")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_Construct_0_int64_t([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long minimumCapacity, [global::System.Runtime.InteropServices.Out()] out InstanceData _OutResult_);
            
            /// <summary>
            /// Instance entry points take the native instance pointer first; this one returns the
            /// count as a 32-bit int.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_Get_Count")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_Get_Count(IntPtr instance, [System.Runtime.InteropServices.Out()] out int _OutResult_);
            
            /// <summary>
            /// MarshalAs I1 makes the out bool a single byte; the bool out parameters declared
            /// below for Contains and Remove use the same marshalling.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_Get_IsReadOnly")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_Get_IsReadOnly(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] [global::System.Runtime.InteropServices.Out()] out bool _OutResult_);
            
            /// <summary>
            /// I8 fixes the out value at 64 bits, matching the long Capacity that the wrapper
            /// returns.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_Get_Capacity")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_Get_Capacity(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] [global::System.Runtime.InteropServices.Out()] out long _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_Get_ChangedEventSuspended(IntPtr instance, [System.Runtime.InteropServices.Out()] out int _OutResult_);
            
            /// <summary>
            /// The element comes back as instance data, which GetItem then converts to a managed
            /// object.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_Item_0_int32_tconst_")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_Item_0_int32_tconst_(IntPtr instance, int index, [global::System.Runtime.InteropServices.Out()] out InstanceData _OutResult_);
            
            /// <summary>
            /// Both the collection and the item are passed as raw pointers obtained from ToHandle.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_Add_0_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_Add_0_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_(IntPtr instance, IntPtr value);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_Clear_")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_Clear_(IntPtr instance);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_Contains_0_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_const_")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_Contains_0_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_const_(IntPtr instance, IntPtr item, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] [global::System.Runtime.InteropServices.Out()] out bool _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_IndexOf_0_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_const_")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_IndexOf_0_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_const_(IntPtr instance, IntPtr item, [global::System.Runtime.InteropServices.Out()] out int _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_(IntPtr instance, int index, IntPtr value);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_(IntPtr instance, int index, IntPtr value);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_Move_0_int32_t_1_int32_t")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_Move_0_int32_t_1_int32_t(IntPtr instance, int fromIndex, int toIndex);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_Remove_0_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_Remove_0_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_(IntPtr instance, IntPtr value, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] [global::System.Runtime.InteropServices.Out()] out bool _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_RemoveAt_0_int32_t")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_RemoveAt_0_int32_t(IntPtr instance, int index);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_Reserve_0_int64_t")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_Reserve_0_int64_t(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long index);
            
            /// <summary>
            /// The out parameter is a raw pointer to native text, which the wrapper's ToString
            /// converts to a managed string.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_ToString_")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_ToString_(IntPtr instance, [global::System.Runtime.InteropServices.Out()] out IntPtr _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_ResumeAndRaiseChangedEvent_(IntPtr instance);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_SuspendChangedEvent_(IntPtr instance);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_GetTypeMeta_const_(IntPtr instance, [global::System.Runtime.InteropServices.Out()] out InstanceData _OutResult_);
            
            /// <summary>
            /// These two entry points take no instance pointer and return a 64-bit value each, so
            /// they read a value that does not belong to any one collection instance.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_Member_Get_SfItem")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_Member_Get_SfItem([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] [global::System.Runtime.InteropServices.Out()] out long _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_Member_Get_SfCount")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_Member_Get_SfCount([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] [global::System.Runtime.InteropServices.Out()] out long _OutResult_);
            
            /// <summary>
            /// Subscribe entry points take the instance, a 64-bit subscriber id, the managed
            /// callback delegate and a function pointer, all supplied by the handler classes below.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_ChangedEvent_Subscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId, GraphicInteractiveCollectionChangedEventCallback callback, IntPtr releaseGCHandle);
            
            /// <summary>
            /// Unsubscribe needs only the instance and the subscriber id, so the id given at
            /// subscription is what identifies the registration to remove.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_ChangedEvent_Unsubscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_ClearingEvent_Subscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_ClearingEvent_Subscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId, GraphicInteractiveCollectionClearingEventCallback callback, IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_ClearingEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_ClearingEvent_Unsubscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_ClearedEvent_Subscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_ClearedEvent_Subscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId, GraphicInteractiveCollectionClearedEventCallback callback, IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_ClearedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_ClearedEvent_Unsubscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_InsertingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_InsertingItemEvent_Subscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId, GraphicInteractiveCollectionInsertingItemEventCallback callback, IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_InsertingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_InsertingItemEvent_Unsubscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_InsertedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_InsertedItemEvent_Subscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId, GraphicInteractiveCollectionInsertedItemEventCallback callback, IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_InsertedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_InsertedItemEvent_Unsubscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_MovingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_MovingItemEvent_Subscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId, GraphicInteractiveCollectionMovingItemEventCallback callback, IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_MovingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_MovingItemEvent_Unsubscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_MovedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_MovedItemEvent_Subscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId, GraphicInteractiveCollectionMovedItemEventCallback callback, IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_MovedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_MovedItemEvent_Unsubscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_RemovingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_RemovingItemEvent_Subscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId, GraphicInteractiveCollectionRemovingItemEventCallback callback, IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_RemovingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_RemovingItemEvent_Unsubscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_RemovedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_RemovedItemEvent_Subscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId, GraphicInteractiveCollectionRemovedItemEventCallback callback, IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_RemovedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_RemovedItemEvent_Unsubscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_ReplacingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_ReplacingItemEvent_Subscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId, GraphicInteractiveCollectionReplacingItemEventCallback callback, IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_ReplacingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_ReplacingItemEvent_Unsubscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_ReplacedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_ReplacedItemEvent_Subscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId, GraphicInteractiveCollectionReplacedItemEventCallback callback, IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_GraphicInteractiveCollection_ReplacedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_GraphicInteractiveCollection_ReplacedItemEvent_Unsubscribe(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I8)] long subscriberId);
            
            public InteropSupport()
            {
            }
            
            /// <summary>
            /// Callback shapes that native code calls; sender and object arguments arrive as
            /// instance data and indices as 32-bit ints, as the I4 marshalling states.
            /// </summary>
            public delegate void GraphicInteractiveCollectionChangedEventCallback(InstanceData sender, [global::System.Runtime.InteropServices.Out()] InstanceData arg0);
            
            public delegate void GraphicInteractiveCollectionClearingEventCallback(InstanceData sender);
            
            public delegate void GraphicInteractiveCollectionClearedEventCallback(InstanceData sender);
            
            /// <summary>
            /// Insert callbacks supply an index and one item; the inserting and inserted variants
            /// have identical signatures.
            /// </summary>
            public delegate void GraphicInteractiveCollectionInsertingItemEventCallback(InstanceData sender, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] [global::System.Runtime.InteropServices.Out()] int arg0, [global::System.Runtime.InteropServices.Out()] InstanceData arg1);
            
            public delegate void GraphicInteractiveCollectionInsertedItemEventCallback(InstanceData sender, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] [global::System.Runtime.InteropServices.Out()] int arg0, [global::System.Runtime.InteropServices.Out()] InstanceData arg1);
            
            /// <summary>
            /// Move callbacks supply two 32-bit integers and no item data.
            /// </summary>
            public delegate void GraphicInteractiveCollectionMovingItemEventCallback(InstanceData sender, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] [global::System.Runtime.InteropServices.Out()] int arg0, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] [global::System.Runtime.InteropServices.Out()] int arg1);
            
            public delegate void GraphicInteractiveCollectionMovedItemEventCallback(InstanceData sender, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] [global::System.Runtime.InteropServices.Out()] int arg0, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] [global::System.Runtime.InteropServices.Out()] int arg1);
            
            public delegate void GraphicInteractiveCollectionRemovingItemEventCallback(InstanceData sender, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] [global::System.Runtime.InteropServices.Out()] int arg0, [global::System.Runtime.InteropServices.Out()] InstanceData arg1);
            
            public delegate void GraphicInteractiveCollectionRemovedItemEventCallback(InstanceData sender, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] [global::System.Runtime.InteropServices.Out()] int arg0, [global::System.Runtime.InteropServices.Out()] InstanceData arg1);
            
            /// <summary>
            /// Replace callbacks supply an index and two items, which the handler passes to
            /// CollectionReplaceEventArgs in the order they arrive.
            /// </summary>
            public delegate void GraphicInteractiveCollectionReplacingItemEventCallback(InstanceData sender, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] [global::System.Runtime.InteropServices.Out()] int arg0, [global::System.Runtime.InteropServices.Out()] InstanceData arg1, [global::System.Runtime.InteropServices.Out()] InstanceData arg2);
            
            public delegate void GraphicInteractiveCollectionReplacedItemEventCallback(InstanceData sender, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] [global::System.Runtime.InteropServices.Out()] int arg0, [global::System.Runtime.InteropServices.Out()] InstanceData arg1, [global::System.Runtime.InteropServices.Out()] InstanceData arg2);
            
            /// <summary>
            /// Connects the Changed event to native code: it builds the callback once and registers
            /// or removes it with the native ChangedEvent entry points.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<global::MivaNix.ChangedEventArgs>
            {
                /// <summary>
                /// Holding the delegate in a field keeps it reachable for as long as this handler
                /// object lives, which matters because native code keeps only the function pointer
                /// made from it.
                /// </summary>
                private GraphicInteractiveCollectionChangedEventCallback callback;
                
                public ChangedEvent()
                {
                    // Created in the constructor so the same delegate instance is passed to every
                    // Subscribe call this object makes.
                    this.callback = ((sender, arg0) => {
                    this.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.ChangedEventArgs>(arg0));
                    });
                }
                
                /// <summary>
                /// Passes the event source, subscriber id and function pointer through unchanged,
                /// adding only this object's callback.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_ChangedEvent_Subscribe(eventSource,subscriberId,this.callback,releaseGCHandleFP);
                    _result.ThrowIfError();
                }
                
                /// <summary>
                /// The owner and id must match an earlier Subscribe call for the native side to
                /// find the registration.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_ChangedEvent_Unsubscribe(eventOwner,subscriberId);
                    _result.ThrowIfError();
                }
            }
            
            /// <summary>
            /// Handler for Clearing; its callback receives only the sender, so it raises with
            /// EventArgs.Empty.
            /// </summary>
            public class ClearingEvent : InteropEventHandler<global::System.EventArgs>
            {
                private GraphicInteractiveCollectionClearingEventCallback callback;
                
                public ClearingEvent()
                {
                    // Converts the native sender to a managed object and raises with the shared
                    // empty arguments, so no event-args object is allocated per notification.
                    this.callback = (sender) => {
                    this.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), global::System.EventArgs.Empty);
                    };
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_ClearingEvent_Subscribe(eventSource,subscriberId,this.callback,releaseGCHandleFP);
                    _result.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_ClearingEvent_Unsubscribe(eventOwner,subscriberId);
                    _result.ThrowIfError();
                }
            }
            
            /// <summary>
            /// Handler for Cleared; it has the same structure as ClearingEvent but calls the
            /// Cleared entry points.
            /// </summary>
            public class ClearedEvent : InteropEventHandler<global::System.EventArgs>
            {
                private GraphicInteractiveCollectionClearedEventCallback callback;
                
                public ClearedEvent()
                {
                    this.callback = (sender) => {
                    this.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), global::System.EventArgs.Empty);
                    };
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_ClearedEvent_Subscribe(eventSource,subscriberId,this.callback,releaseGCHandleFP);
                    _result.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_ClearedEvent_Unsubscribe(eventOwner,subscriberId);
                    _result.ThrowIfError();
                }
            }
            
            /// <summary>
            /// Handler for InsertingItem; each native notification becomes a new
            /// CollectionInsertEventArgs holding the index and the converted item.
            /// </summary>
            public class InsertingItemEvent : InteropEventHandler<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicInteractive>>
            {
                private GraphicInteractiveCollectionInsertingItemEventCallback callback;
                
                public InsertingItemEvent()
                {
                    this.callback = ((sender, 
                                arg0, 
                                arg1) => {
                    // The index is used as received, while the item needs GetObject to become a
                    // managed IGraphicInteractive before the arguments are built.
                    this.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicInteractive>(arg0, global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicInteractive>(arg1)));
                    });
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_InsertingItemEvent_Subscribe(eventSource,subscriberId,this.callback,releaseGCHandleFP);
                    _result.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_InsertingItemEvent_Unsubscribe(eventOwner,subscriberId);
                    _result.ThrowIfError();
                }
            }
            
            /// <summary>
            /// Handler for InsertedItem; the conversion is the same as in InsertingItemEvent and
            /// only the native entry points differ.
            /// </summary>
            public class InsertedItemEvent : InteropEventHandler<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicInteractive>>
            {
                private GraphicInteractiveCollectionInsertedItemEventCallback callback;
                
                public InsertedItemEvent()
                {
                    this.callback = ((sender, 
                                arg0, 
                                arg1) => {
                    this.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicInteractive>(arg0, global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicInteractive>(arg1)));
                    });
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_InsertedItemEvent_Subscribe(eventSource,subscriberId,this.callback,releaseGCHandleFP);
                    _result.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_InsertedItemEvent_Unsubscribe(eventOwner,subscriberId);
                    _result.ThrowIfError();
                }
            }
            
            /// <summary>
            /// Handler for MovingItem; no object conversion is needed for the arguments, only for
            /// the sender.
            /// </summary>
            public class MovingItemEvent : InteropEventHandler<global::Cognex.Rbbt.CollectionMoveEventArgs>
            {
                private GraphicInteractiveCollectionMovingItemEventCallback callback;
                
                public MovingItemEvent()
                {
                    this.callback = ((sender, 
                                arg0, 
                                arg1) => {
                    // The two integers keep their native order, arg0 first and arg1 second, in
                    // CollectionMoveEventArgs.
                    this.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new global::Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
                    });
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_MovingItemEvent_Subscribe(eventSource,subscriberId,this.callback,releaseGCHandleFP);
                    _result.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_MovingItemEvent_Unsubscribe(eventOwner,subscriberId);
                    _result.ThrowIfError();
                }
            }
            
            /// <summary>
            /// Handler for MovedItem, built the same way as MovingItemEvent but registered through
            /// the MovedItem entry points.
            /// </summary>
            public class MovedItemEvent : InteropEventHandler<global::Cognex.Rbbt.CollectionMoveEventArgs>
            {
                private GraphicInteractiveCollectionMovedItemEventCallback callback;
                
                public MovedItemEvent()
                {
                    this.callback = ((sender, 
                                arg0, 
                                arg1) => {
                    this.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new global::Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
                    });
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_MovedItemEvent_Subscribe(eventSource,subscriberId,this.callback,releaseGCHandleFP);
                    _result.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_MovedItemEvent_Unsubscribe(eventOwner,subscriberId);
                    _result.ThrowIfError();
                }
            }
            
            /// <summary>
            /// Handler for RemovingItem; each notification yields a CollectionRemoveEventArgs with
            /// the index and the converted item.
            /// </summary>
            public class RemovingItemEvent : InteropEventHandler<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicInteractive>>
            {
                private GraphicInteractiveCollectionRemovingItemEventCallback callback;
                
                public RemovingItemEvent()
                {
                    this.callback = ((sender, 
                                arg0, 
                                arg1) => {
                    this.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicInteractive>(arg0, global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicInteractive>(arg1)));
                    });
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_RemovingItemEvent_Subscribe(eventSource,subscriberId,this.callback,releaseGCHandleFP);
                    _result.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_RemovingItemEvent_Unsubscribe(eventOwner,subscriberId);
                    _result.ThrowIfError();
                }
            }
            
            /// <summary>
            /// Handler for RemovedItem, matching RemovingItemEvent except for the native entry
            /// points it calls.
            /// </summary>
            public class RemovedItemEvent : InteropEventHandler<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicInteractive>>
            {
                private GraphicInteractiveCollectionRemovedItemEventCallback callback;
                
                public RemovedItemEvent()
                {
                    this.callback = ((sender, 
                                arg0, 
                                arg1) => {
                    this.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicInteractive>(arg0, global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicInteractive>(arg1)));
                    });
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_RemovedItemEvent_Subscribe(eventSource,subscriberId,this.callback,releaseGCHandleFP);
                    _result.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_RemovedItemEvent_Unsubscribe(eventOwner,subscriberId);
                    _result.ThrowIfError();
                }
            }
            
            /// <summary>
            /// Handler for ReplacingItem; the callback converts two items for each notification, so
            /// it makes two object conversions plus one for the sender.
            /// </summary>
            public class ReplacingItemEvent : InteropEventHandler<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicInteractive>>
            {
                private GraphicInteractiveCollectionReplacingItemEventCallback callback;
                
                public ReplacingItemEvent()
                {
                    this.callback = ((sender, 
                                arg0, 
                                arg1, 
                                arg2) => {
                    // arg1 and arg2 are converted separately and passed in that order, so swapping
                    // them here would swap the two items that subscribers see.
                    this.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicInteractive>(arg0, global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicInteractive>(arg1), global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicInteractive>(arg2)));
                    });
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_ReplacingItemEvent_Subscribe(eventSource,subscriberId,this.callback,releaseGCHandleFP);
                    _result.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_ReplacingItemEvent_Unsubscribe(eventOwner,subscriberId);
                    _result.ThrowIfError();
                }
            }
            
            /// <summary>
            /// Handler for ReplacedItem, the last of the eleven handlers; it mirrors
            /// ReplacingItemEvent but calls the ReplacedItem entry points.
            /// </summary>
            public class ReplacedItemEvent : InteropEventHandler<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicInteractive>>
            {
                private GraphicInteractiveCollectionReplacedItemEventCallback callback;
                
                public ReplacedItemEvent()
                {
                    this.callback = ((sender, 
                                arg0, 
                                arg1, 
                                arg2) => {
                    // Raised through the base class with the converted sender, so subscribers get
                    // the managed sender object rather than raw instance data.
                    this.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicInteractive>(arg0, global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicInteractive>(arg1), global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicInteractive>(arg2)));
                    });
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_ReplacedItemEvent_Subscribe(eventSource,subscriberId,this.callback,releaseGCHandleFP);
                    _result.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InstanceData _result = InteropSupport.MivaNix_GraphicInteractiveCollection_ReplacedItemEvent_Unsubscribe(eventOwner,subscriberId);
                    _result.ThrowIfError();
                }
            }
        }
    }
}
