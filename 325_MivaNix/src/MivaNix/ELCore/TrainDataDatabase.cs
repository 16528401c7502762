/*
 * Wraps a native train-data database object that lives in MivaNix.ELCore.ffi.dll, so managed code
 * can add, remove, replace, clear and verify TrainData entries, read the training collection and
 * verifier, and subscribe to its change events. Each public member first checks the wrapped handle
 * for null, then calls a P/Invoke entry point from the nested InteropSupport class with the native
 * instance pointer, calls ThrowIfError on the returned InstanceData, and converts any out value
 * through Conversion. The four events go through EventManager with a fixed index, and a nested
 * accessor class registers a callback with native code. That callback turns the native sender and
 * arguments back into managed objects and raises them. Equality and hashing use the native
 * address, so two wrappers of one native object compare equal.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.ELCore
{
    /// <summary>
    /// TrainDataDatabase represents the training data images used to create train sets.
    /// <para>
    /// This class inherits <see cref="ChangedEventShareableBase"/>.
    /// </para>
    /// </summary>
    public sealed class TrainDataDatabase : ChangedEventShareableBase, IObject
    {
        /// <summary>
        /// The only state this wrapper holds. Every member that reaches native code treats null
        /// here as disposed and throws ObjectDisposedException before any native call. In the code
        /// shown it is assigned only by the two constructors.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Verifier flag.
        /// </summary>
        /// <remarks>
        /// SfVerifier = 0x0000000000000001
        /// </remarks>
        public const long SfVerifier = 1L;

        /// <summary>
        /// Exposes the wrapped handle to the base class and to EventManager. GetHashCode and Equals
        /// read its Address, so it must stay non-null for those to work.
        /// </summary>
        public override IInteropHandle Handle
        {
            get { return _interopHandle; }
        }

        /// <summary>
        /// Constructs the TrainDataDatabase.
        /// </summary>
        public TrainDataDatabase()
        {
            // Native construction reports the new instance through the out parameter. Because
            // ThrowIfError runs before the handle is wrapped, a failed construction throws and
            // leaves no half-built wrapper assigned.
            var nativeResult = InteropSupport.MivaNix_ELCore_TrainDataDatabase_Construct_(out InstanceData _OutResult_);
            nativeResult.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);

        }
        #region Extern Declarations
        /// <summary>
        /// Holds the P/Invoke signatures and event accessor classes for this type. Every entry
        /// point returns an InstanceData that callers pass to ThrowIfError, and real results come
        /// back through out parameters. Apart from Construct and the static SfVerifier getter, each
        /// one takes the native instance pointer as its first argument.
        /// </summary>
        private class InteropSupport
        {
            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_Construct_(out InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_Get_TrainingData(IntPtr @instance, out InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_Get_Verifier(IntPtr @instance, out InstanceData _OutResult_);

            /// <summary>
            /// The MarshalAs I1 attribute marshals the out bool as a single byte rather than the
            /// default four-byte Win32 BOOL, so it must match the size the native side writes.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_Get_HasDataForTraining(IntPtr @instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            /// <summary>
            /// Delivers the native suspend count as a plain int; nothing on the managed side caches
            /// it.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_Get_ChangedEventSuspended(IntPtr @instance, out int _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_Set_Verifier(IntPtr @instance, IntPtr verifier);

            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_Add_0_const_std_shared_ptr_MivaNix_ELCore_TrainData_(IntPtr @instance, IntPtr trainData);

            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_Remove_0_const_std_shared_ptr_MivaNix_ELCore_TrainData_(IntPtr @instance, IntPtr trainData);

            /// <summary>
            /// Takes both TrainData handles and reports success through a one-byte bool, separate
            /// from the error status in the return value.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_Replace_0_const_std_shared_ptr_MivaNix_ELCore_TrainData__1_const_std_shared_ptr_MivaNix_ELCore_TrainData_(IntPtr @instance, IntPtr oldData, IntPtr newData, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_Clear_(IntPtr @instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_Verify_const_(IntPtr @instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_ResumeAndRaiseChangedEvent_(IntPtr @instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_SuspendChangedEvent_(IntPtr @instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_GetTypeMeta_const_(IntPtr @instance, out InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_ToString_(IntPtr @instance, out IntPtr _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_Member_Get_SfVerifier(out long _OutResult_);

            /// <summary>
            /// Adds an event subscriber.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, TrainDataDatabaseChangedEventCallback callback, IntPtr releaseGCHandle);

            /// <summary>
            /// Removes an event subscriber.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            #region Callbacks
            /// <summary>
            /// The native side invokes this signature with the sender and event argument as
            /// InstanceData values; arg0 carries the Out attribute, which affects only how it is
            /// marshalled.
            /// </summary>
            public delegate void TrainDataDatabaseChangedEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] InstanceData arg0);
            #endregion Callbacks

            /// <summary>
            /// An event accessor class for the ChangedEvent event.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Storing the delegate in a field keeps it reachable for as long as this accessor
                /// object is reachable. Native code holds only a function pointer, and a collected
                /// delegate behind a live pointer would crash on the next callback.
                /// </summary>
                private TrainDataDatabaseChangedEventCallback callback;
                public ChangedEvent() : base()
                {
                    // The lambda is built once per accessor, so every native subscription made by
                    // this accessor shares the same delegate instance. It converts the sender to
                    // object and arg0 to ChangedEventArgs before handing both to the base Raise
                    // for managed handlers.
                    this.callback = (sender, arg0) =>
                    {
                        base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Registers the stored callback with the native event source under the given
                /// subscriber id. The release function pointer from the base class is passed
                /// through unchanged, and a native failure throws here.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    TrainDataDatabase.InteropSupport.MivaNix_ELCore_TrainDataDatabase_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Removes the native registration for the subscriber id. The id must be the one
                /// used in Subscribe for the native side to find it.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    TrainDataDatabase.InteropSupport.MivaNix_ELCore_TrainDataDatabase_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_ItemAddingEvent_Subscribe(IntPtr instance, long subscriberId, TrainDataDatabaseItemAddingEventCallback callback, IntPtr releaseGCHandle);

            /// <summary>
            /// Removes an event subscriber.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_ItemAddingEvent_Unsubscribe(IntPtr instance, long subscriberId);

            #region Callbacks
            public delegate void TrainDataDatabaseItemAddingEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] InstanceData arg0);
            #endregion Callbacks

            /// <summary>
            /// An event accessor class for the ItemAddingEvent event.
            /// </summary>
            public class ItemAddingEvent : InteropEventHandler<DatabaseItemsChangedEventArgs>
            {
                /// <summary>
                /// Kept in a field for the same reason as in ChangedEvent, so native code never
                /// calls into a collected delegate.
                /// </summary>
                private TrainDataDatabaseItemAddingEventCallback callback;
                public ItemAddingEvent() : base()
                {
                    // Same conversion pattern as ChangedEvent, except the argument is converted to
                    // DatabaseItemsChangedEventArgs, the type shared by all three item events.
                    this.callback = (sender, arg0) =>
                    {
                        base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<DatabaseItemsChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Registers with the ItemAdding native entry point. Only that entry point and the
                /// delegate type differ from the other accessors.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    TrainDataDatabase.InteropSupport.MivaNix_ELCore_TrainDataDatabase_ItemAddingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Unregisters from the ItemAdding native event by subscriber id, throwing if the
                /// native side reports an error.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    TrainDataDatabase.InteropSupport.MivaNix_ELCore_TrainDataDatabase_ItemAddingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_ItemAddedEvent_Subscribe(IntPtr instance, long subscriberId, TrainDataDatabaseItemAddedEventCallback callback, IntPtr releaseGCHandle);

            /// <summary>
            /// Removes an event subscriber.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_ItemAddedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            #region Callbacks
            public delegate void TrainDataDatabaseItemAddedEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] InstanceData arg0);
            #endregion Callbacks

            /// <summary>
            /// An event accessor class for the ItemAddedEvent event.
            /// </summary>
            public class ItemAddedEvent : InteropEventHandler<DatabaseItemsChangedEventArgs>
            {
                /// <summary>
                /// Keeps the ItemAdded callback delegate reachable while this accessor lives.
                /// </summary>
                private TrainDataDatabaseItemAddedEventCallback callback;
                public ItemAddedEvent() : base()
                {
                    // Converts the native sender and arguments and raises them to managed
                    // ItemAdded handlers through the base class.
                    this.callback = (sender, arg0) =>
                    {
                        base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<DatabaseItemsChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Binds this accessor's callback to the native ItemAdded event for the given
                /// subscriber id.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    TrainDataDatabase.InteropSupport.MivaNix_ELCore_TrainDataDatabase_ItemAddedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Detaches the given subscriber id from the native ItemAdded event.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    TrainDataDatabase.InteropSupport.MivaNix_ELCore_TrainDataDatabase_ItemAddedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_ItemRemovedEvent_Subscribe(IntPtr instance, long subscriberId, TrainDataDatabaseItemRemovedEventCallback callback, IntPtr releaseGCHandle);

            /// <summary>
            /// Removes an event subscriber.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainDataDatabase_ItemRemovedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            #region Callbacks
            public delegate void TrainDataDatabaseItemRemovedEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] InstanceData arg0);
            #endregion Callbacks

            /// <summary>
            /// An event accessor class for the ItemRemovedEvent event.
            /// </summary>
            public class ItemRemovedEvent : InteropEventHandler<DatabaseItemsChangedEventArgs>
            {
                /// <summary>
                /// Keeps the ItemRemoved callback delegate reachable while this accessor lives.
                /// </summary>
                private TrainDataDatabaseItemRemovedEventCallback callback;
                public ItemRemovedEvent() : base()
                {
                    // Converts the native sender and arguments and raises them to managed
                    // ItemRemoved handlers through the base class.
                    this.callback = (sender, arg0) =>
                    {
                        base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<DatabaseItemsChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Binds this accessor's callback to the native ItemRemoved event for the given
                /// subscriber id.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    TrainDataDatabase.InteropSupport.MivaNix_ELCore_TrainDataDatabase_ItemRemovedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Detaches the given subscriber id from the native ItemRemoved event.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    TrainDataDatabase.InteropSupport.MivaNix_ELCore_TrainDataDatabase_ItemRemovedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
        #endregion Extern Declarations
        /// <summary>
        /// Adopts an existing handle without creating a new native object. It does not check the
        /// handle, so passing null produces a wrapper whose members all throw
        /// ObjectDisposedException.
        /// </summary>
        internal TrainDataDatabase(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Index 0 tells EventManager which of this object's four events a handler belongs to.
        /// Subscribe also names the ChangedEvent accessor type, but Unsubscribe gets only the
        /// argument type, so the index used in add and remove must match.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }
        /// <summary>
        /// Uses index 1 with the ItemAdding accessor. The add and remove accessors must keep the
        /// same index, or handlers are removed from the wrong event.
        /// </summary>
        public event System.EventHandler<DatabaseItemsChangedEventArgs> ItemAdding
        {
            add
            {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Subscribe<DatabaseItemsChangedEventArgs, InteropSupport.ItemAddingEvent>(Handle, 1, value);
            }
            remove
            {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<DatabaseItemsChangedEventArgs>(Handle, 1, value);
            }
        }
        /// <summary>
        /// Uses index 2 with the ItemAdded accessor. The index must stay distinct from the other
        /// events on the same Handle.
        /// </summary>
        public event System.EventHandler<DatabaseItemsChangedEventArgs> ItemAdded
        {
            add
            {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Subscribe<DatabaseItemsChangedEventArgs, InteropSupport.ItemAddedEvent>(Handle, 2, value);
            }
            remove
            {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<DatabaseItemsChangedEventArgs>(Handle, 2, value);
            }
        }
        /// <summary>
        /// Uses index 3 with the ItemRemoved accessor, the last of the four event slots.
        /// </summary>
        public event System.EventHandler<DatabaseItemsChangedEventArgs> ItemRemoved
        {
            add
            {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Subscribe<DatabaseItemsChangedEventArgs, InteropSupport.ItemRemovedEvent>(Handle, 3, value);
            }
            remove
            {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<DatabaseItemsChangedEventArgs>(Handle, 3, value);
            }
        }

        /// <summary>
        /// Gets the TrainingData.
        /// </summary>
        /// <value>
        /// Returns the Training data.
        /// </value>
        /// <seealso cref="TrainDataCollection">TrainDataCollection</seealso>
        public TrainDataCollection TrainingData
        {
            // Every read calls into native code and converts the result again. The getter keeps no
            // cached collection.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var nativeResult = InteropSupport.MivaNix_ELCore_TrainDataDatabase_Get_TrainingData(Conversion.ToHandle(this), out InstanceData _OutResult_);
                nativeResult.ThrowIfError();
                return Conversion.GetObject<TrainDataCollection>(_OutResult_);
            }
        }

        /// <summary>
        /// Gets or sets the Verifier.
        /// </summary>
        /// <value>
        /// Returns the current verifier.
        /// </value>
        /// <seealso cref="ITrainDatabaseVerifier">ITrainDatabaseVerifier</seealso>
        public ITrainDatabaseVerifier Verifier
        {
            // Fetches the current verifier from native code on every read and converts it to the
            // ITrainDatabaseVerifier interface.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var nativeResult = InteropSupport.MivaNix_ELCore_TrainDataDatabase_Get_Verifier(Conversion.ToHandle(this), out InstanceData _OutResult_);
                nativeResult.ThrowIfError();
                return Conversion.GetObject<ITrainDatabaseVerifier>(_OutResult_);
            }
            // Passes the native handle of the assigned verifier through Conversion.ToHandle, so
            // the native side holds the verifier rather than this wrapper.
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ELCore_TrainDataDatabase_Set_Verifier(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets the HasDataForTraining.
        /// </summary>
        /// <value>
        /// returns true if any TrainData objects have their _Properties_::itrUse flag
        /// set.
        /// </value>
        public bool HasDataForTraining
        {
            // Computed by native code on each read; the managed side only forwards the one-byte
            // result.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var nativeResult = InteropSupport.MivaNix_ELCore_TrainDataDatabase_Get_HasDataForTraining(Conversion.ToHandle(this), out bool _OutResult_);
                nativeResult.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets the ChangedEventSuspended.
        /// </summary>
        /// <value>
        /// Returns the count of Suspend calls that haven't been matched by a corresponding call to ResumeAndRaiseChangedEvent(). When greater than zero, OnChanged events are suppressed.
        /// </value>
        public override int ChangedEventSuspended
        {
            // Reads the live native counter. After two SuspendChangedEvent calls and one
            // ResumeAndRaiseChangedEvent call it would read 1.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var nativeResult = InteropSupport.MivaNix_ELCore_TrainDataDatabase_Get_ChangedEventSuspended(Conversion.ToHandle(this), out int _OutResult_);
                nativeResult.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// TrainDataDatabase::Add Adds a TrainData object to the database.
        /// </summary>
        /// <param name="trainData">
        ///  is the TrainData to add.
        /// </param>
        public void Add(TrainData trainData)
        {
            // Forwards the native handle of trainData. Any rejection by the native side, including
            // what it does with duplicates or null, reaches the caller only as an exception from
            // ThrowIfError.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ELCore_TrainDataDatabase_Add_0_const_std_shared_ptr_MivaNix_ELCore_TrainData_(Conversion.ToHandle(this), Conversion.ToHandle(trainData)).ThrowIfError();

        }

        /// <summary>
        /// TrainDataDatabase::Remove Removes a TrainData object from the database.
        /// </summary>
        /// <param name="trainData">
        ///  is the TrainData to remove.
        /// </param>
        public void Remove(TrainData trainData)
        {
            // Like Add, this has no managed return value, so a native failure shows up only as an
            // exception.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ELCore_TrainDataDatabase_Remove_0_const_std_shared_ptr_MivaNix_ELCore_TrainData_(Conversion.ToHandle(this), Conversion.ToHandle(trainData)).ThrowIfError();

        }

        /// <summary>
        /// TrainDataDatabase::Replace Replaces a TrainData object from the database.
        /// </summary>
        /// <param name="oldData">
        ///  is the TrainData to remove.
        /// </param>
        /// <param name="newData">
        ///  is the TrainData to add.
        /// </param>
        /// <returns>
        /// True if the replace operation succeeded, false otherwise.
        /// </returns>
        public bool Replace(TrainData oldData, TrainData newData)
        {
            // Two outcomes are possible: an error status throws through ThrowIfError, and
            // otherwise the native bool is returned. A false result therefore means the call
            // completed but the replacement did not happen.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var nativeResult = InteropSupport.MivaNix_ELCore_TrainDataDatabase_Replace_0_const_std_shared_ptr_MivaNix_ELCore_TrainData__1_const_std_shared_ptr_MivaNix_ELCore_TrainData_(Conversion.ToHandle(this), Conversion.ToHandle(oldData), Conversion.ToHandle(newData), out bool _OutResult_);
            nativeResult.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// TrainDataDatabase::Clear Removes all TrainData objects from the database.
        /// </summary>
        public void Clear()
        {
            // Issues one native call with only the instance pointer. Whatever item events the
            // native side raises for the removed entries go to the handlers attached above.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ELCore_TrainDataDatabase_Clear_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// TrainDataDatabase::Verify Runs the verifier on the TrainData objects
        /// of the database.
        /// </summary>
        public void Verify()
        {
            // Sends only the instance pointer, so the check runs against native state, including
            // whatever verifier was assigned through Verifier.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ELCore_TrainDataDatabase_Verify_const_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Decrements the count of Suspend calls and raises an OnChanged event
        /// if the count is zero.
        /// </summary>
        /// <example>
        /// var myObject = new MyShareable();
        ///   myObject.SuspendChangedEvent();
        ///   
        ///   // Change multiple properties.
        ///   myObject.PropertyA = valueA;
        ///   myObject.PropertyB = valueB;
        ///   myObject.PropertyC = valueC;
        ///   
        ///   myObject.ResumeAndRaiseChangedEvent();
        /// </example>
        public override void ResumeAndRaiseChangedEvent()
        {
            // Calls must pair with SuspendChangedEvent. For example, two Suspend calls raise the
            // count to 2, the first Resume drops it to 1 and raises nothing, and the second brings
            // it to 0 and raises Changed once.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ELCore_TrainDataDatabase_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Increments the count of Suspend calls, suppressing OnChanged events.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            // Nested suspensions are counted, not flagged, so each call here needs its own
            // matching ResumeAndRaiseChangedEvent.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ELCore_TrainDataDatabase_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Returns static meta-data about this type.
        /// </summary>
        /// <returns>
        /// The type meta data.
        /// </returns>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            // The metadata comes from native code on each call and is converted into a managed
            // TypeMeta.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var nativeResult = InteropSupport.MivaNix_ELCore_TrainDataDatabase_GetTypeMeta_const_(Conversion.ToHandle(this), out InstanceData _OutResult_);
            nativeResult.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }

        /// <summary>
        /// ToString method for the 'TrainDataDatabase' type.
        /// </summary>
        /// <returns>
        /// Returns a string that provides information about this object.
        /// </returns>
        public override string ToString()
        {
            // Unlike most ToString implementations, this one throws ObjectDisposedException when
            // the handle is null. Callers such as debuggers or loggers may see that exception.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var nativeResult = InteropSupport.MivaNix_ELCore_TrainDataDatabase_ToString_(Conversion.ToHandle(this), out IntPtr _OutResult_);
            nativeResult.ThrowIfError();
            // The native side returns a raw string pointer, which Conversion.GetString turns into
            // a managed string.
            return Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// GetHashCode method for the 'TrainDataDatabase' type.
        /// </summary>
        /// <returns>
        /// Returns a hashcode for this object.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash is taken from the native address, so separate wrappers of one native object
            // hash alike, which keeps this consistent with Equals.
            if (Handle == null) throw new System.ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Equals method for the 'TrainDataDatabase' type.
        /// </summary>
        /// <param name="obj">
        /// A System.Object .
        /// </param>
        /// <returns>
        /// Returns a true if the passed in object is the same as the instance.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The pattern match returns false for null or for any other type. Both GetHashCode
            // calls below throw ObjectDisposedException if either handle is null.
            if (!(obj is TrainDataDatabase other))
                return false;
            // Equality is decided by comparing native addresses. Two instances wrapping the same
            // native address are equal even if they are distinct managed wrappers.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
        /// <summary>
        /// Equality operator for the 'TrainDataDatabase' type.
        /// </summary>
        /// <returns>
        /// Returns a true if the two objects are the same.
        /// </returns>
        public static bool operator ==(TrainDataDatabase a, TrainDataDatabase b)
        {
            // Casting to object avoids calling this operator recursively. Both null gives true,
            // and a null with a non-null gives false.
            if ((object)a == null)
                return (object)b == null;
            // Delegates to Equals, which returns false when b is null.
            return a.Equals(b);
        }
        /// <summary>
        /// Inequality operator for the 'TrainDataDatabase' type.
        /// </summary>
        /// <returns>
        /// Returns a true if the two objects are not equal.
        /// </returns>
        public static bool operator !=(TrainDataDatabase a, TrainDataDatabase b)
        {
            // Defined as the negation of ==, so null handling and address equality are the same
            // for both operators.
            return !(a == b);
        }
    }
}
