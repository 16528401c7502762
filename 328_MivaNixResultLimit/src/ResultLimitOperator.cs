/*
 * Wraps a native result-limit operator, reached through a single handle, as a managed collection
 * of ResultLimitChannel items that can be addressed by position or by string key. Each public
 * member first checks that the handle is present. It then calls one imported native function that
 * returns a status plus out values, and runs ThrowIfError on the status before any out value is
 * turned into a managed string or wrapper. Events are bridged by nested handler classes that
 * register a managed callback with the native object and turn its raw arguments into event-args
 * objects. Enumeration, copying, ranged adding and the dictionary-style helpers are built in
 * managed code on top of Count, GetItem, TryGetValue, TryGetByIndex and Add, while equality and
 * hashing go by native address.
 */
namespace MivaNix.ResultLimit
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Text;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;

    /// <summary>
    /// The wrapper's whole state is the one handle field. Channels, settings, statistics and
    /// results are never cached here, so every read goes back to the native object. Any wrapper
    /// holding the same address therefore sees the same values. The overrides come from the
    /// tracking-collection base type, and the extra members (settings, AddNew, Execute, resets)
    /// belong to this operator only.
    /// </summary>
    public sealed  class ResultLimitOperator : MivaNix.ResultLimit.Implementation.TrackingCollectionOfResultLimitChannelPtr, Cognex.Rbbt.IObject
    {

        // Member variables
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        // Handle
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            // The field is returned as it is, with no null test. A wrapper built by the internal
            // constructor with a null handle yields null here, and GetHashCode, Equals and event
            // subscription then throw ObjectDisposedException.
            get { return _interopHandle; }
        }
        // Constants
        public const long SfChannelBufferLength = 4;
        /// <summary>
        /// Together with SfChannelBufferLength above, each of these four constants is a different
        /// power of two, so any combination of them joined with a bitwise OR stays distinguishable
        /// bit by bit. They are compile-time values, fixed in this assembly and not read from the
        /// native library.
        /// </summary>
        public const long SfNumBufferedValues = 8;
        public const long SfRejectOnInvalidData = 16;
        public const long SfIndividualResultsEnabled = 32;

        // Constructors
        public ResultLimitOperator()
        {
            // Only the out value is used afterwards. The status variable shares the InstanceData
            // type with it because every imported function returns its status in that form.
            InstanceData status, _OutResult_;

            // The native side creates a fresh operator and reports it through the out parameter.
            // ThrowIfError runs before the handle is wrapped, so if it throws, the constructor
            // exits and no wrapper reaches the caller.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Construct_(out _OutResult_);
            status.ThrowIfError();

            // The raw instance data is wrapped in a new InteropHandle. From here on, each member
            // passes Conversion.ToHandle(this) back to native code rather than the raw value.
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }
        /// <summary>
        /// Same flow as the parameterless constructor, but with a separate native entry point that
        /// receives the requested minimum capacity as a 64-bit value. That matches the long type of
        /// the Capacity property and of Reserve.
        /// </summary>
        public ResultLimitOperator(long minimumCapacity)
        {
            InstanceData status, _OutResult_;

            // No range check happens in managed code, so a negative or very large minimumCapacity
            // goes straight to native code, and any rejection comes back only through the status.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Construct_0_int64_t(minimumCapacity, out _OutResult_);
            status.ThrowIfError();

            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }
        /// <summary>
        /// Adopts a handle that already exists, without calling native code and without a null
        /// check. If handle is null, the wrapper is created anyway, and every member that checks
        /// the field throws ObjectDisposedException on first use.
        /// </summary>
        internal ResultLimitOperator(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        // Events
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            // Each event accessor follows the same pattern: it checks the handle, then passes the
            // delegate to EventManager along with the handle, a fixed integer and, when adding,
            // the nested handler type that knows the native subscribe call. The integers run from
            // 0 to 11, one per event, and the add and remove of each event pass the same integer.
            add
            {
                // Subscribing or unsubscribing on a wrapper without a handle throws here, before
                // EventManager is handed a null handle.
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                // ChangedEvent is named as the second type argument so that EventManager can use
                // it to do the native registration. Its callback converts the native argument into
                // ChangedEventArgs.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                // Unsubscribe takes only the args type, not the handler type, and matches by
                // handle, integer 0 and the delegate value.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }
        public override event System.EventHandler<System.EventArgs> Clearing
        {
            // Clearing uses integer 1. Its native callback carries only the sender, so handlers
            // always receive EventArgs.Empty.
            add
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(Handle, 1, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
            }
        }
        public override event System.EventHandler<System.EventArgs> Cleared
        {
            // Cleared uses integer 2 and, like Clearing, receives only a sender from native code,
            // so it also raises with EventArgs.Empty.
            add
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(Handle, 2, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ResultLimit.ResultLimitChannel>> InsertingItem
        {
            // InsertingItem uses integer 3. The native callback supplies an index and a channel,
            // which InsertingItemEvent packs into CollectionInsertEventArgs.
            add
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ResultLimit.ResultLimitChannel>, InteropSupport.InsertingItemEvent>(Handle, 3, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ResultLimit.ResultLimitChannel>>(Handle, 3, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ResultLimit.ResultLimitChannel>> InsertedItem
        {
            // InsertedItem uses integer 4 and builds the same kind of insert args as
            // InsertingItem, from an index and a channel delivered by the native callback.
            add
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ResultLimit.ResultLimitChannel>, InteropSupport.InsertedItemEvent>(Handle, 4, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ResultLimit.ResultLimitChannel>>(Handle, 4, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem
        {
            // MovingItem uses integer 5. Both native arguments are plain 32-bit integers and go
            // into CollectionMoveEventArgs in the order received.
            add
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(Handle, 5, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem
        {
            // MovedItem uses integer 6 and carries the same two integer arguments as MovingItem.
            add
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(Handle, 6, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ResultLimit.ResultLimitChannel>> RemovingItem
        {
            // RemovingItem uses integer 7. The handler converts the native channel argument with
            // Conversion.GetObject before building CollectionRemoveEventArgs with the index.
            add
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ResultLimit.ResultLimitChannel>, InteropSupport.RemovingItemEvent>(Handle, 7, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ResultLimit.ResultLimitChannel>>(Handle, 7, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ResultLimit.ResultLimitChannel>> RemovedItem
        {
            // RemovedItem uses integer 8, with the same index-plus-channel arguments as
            // RemovingItem.
            add
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ResultLimit.ResultLimitChannel>, InteropSupport.RemovedItemEvent>(Handle, 8, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ResultLimit.ResultLimitChannel>>(Handle, 8, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ResultLimit.ResultLimitChannel>> ReplacingItem
        {
            // ReplacingItem uses integer 9. The native callback supplies an index and two
            // channels, each converted separately and passed to CollectionReplaceEventArgs in the
            // order received.
            add
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ResultLimit.ResultLimitChannel>, InteropSupport.ReplacingItemEvent>(Handle, 9, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ResultLimit.ResultLimitChannel>>(Handle, 9, value);
            }
        }
        public override event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ResultLimit.ResultLimitChannel>> ReplacedItem
        {
            // ReplacedItem uses integer 10 and builds the same three-part replace args as
            // ReplacingItem.
            add
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ResultLimit.ResultLimitChannel>, InteropSupport.ReplacedItemEvent>(Handle, 10, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ResultLimit.ResultLimitChannel>>(Handle, 10, value);
            }
        }
        public override event System.EventHandler<CancelChangingStringEventArgs> TrackedItemNameChanging
        {
            // TrackedItemNameChanging uses integer 11. Its single native argument is converted
            // directly into CancelChangingStringEventArgs rather than being built from separate
            // values.
            add
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.TrackedItemNameChangingEvent>(Handle, 11, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 11, value);
            }
        }

        // Properties
        public override int Count
        {
            // Every read is a native call. GetEnumerator and both CopyTo overloads therefore store
            // Count in a local before looping instead of testing the property on each pass.
            get
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");

                InstanceData status;
                System.Int32 _OutResult_;

                // The count comes back as a 32-bit integer, while Capacity is 64-bit.
                status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                status.ThrowIfError();

                return _OutResult_;
            }
        }
        public override bool IsReadOnly
        {
            // The flag is read from the native object each time. No managed member here checks it
            // before Add, Insert, Remove or setItem, so any read-only enforcement shows up only
            // through the statuses of those calls.
            get
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");

                InstanceData status;
                System.Boolean _OutResult_;

                status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Get_IsReadOnly(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                status.ThrowIfError();

                return _OutResult_;
            }
        }
        public override long Capacity
        {
            // Reported as a 64-bit value, the same width that the minimumCapacity constructor and
            // Reserve accept.
            get
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");

                InstanceData status;
                System.Int64 _OutResult_;

                status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Get_Capacity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                status.ThrowIfError();

                return _OutResult_;
            }
        }
        public int ChannelBufferLength
        {
            // Read fresh from the native object on every access.
            get
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");

                InstanceData status;
                System.Int32 _OutResult_;

                status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Get_ChannelBufferLength(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                status.ThrowIfError();

                return _OutResult_;
            }
            set
            {
                // The setter has the same disposed check as the getter. The value is not validated
                // in managed code, so zero or negative lengths reach native code and are accepted
                // or refused there through the status.
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");

                InstanceData status;

                // The new value crosses as a plain 32-bit integer. Nothing is cached, so the next
                // get reads back whatever the native side stored.
                status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Set_ChannelBufferLength(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                status.ThrowIfError();

                return;
            }
        }
        public int NumBufferedValues
        {
            // There is no setter here. The value can only be observed, and the only related
            // managed call is ResetBufferedValues.
            get
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");

                InstanceData status;
                System.Int32 _OutResult_;

                status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Get_NumBufferedValues(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                status.ThrowIfError();

                return _OutResult_;
            }
        }
        public bool RejectOnInvalidData
        {
            get
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");

                InstanceData status;
                System.Boolean _OutResult_;

                // The native boolean is marshalled as a single byte, as declared on the import, so
                // that its width matches the native side rather than the default four-byte Win32
                // BOOL.
                status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Get_RejectOnInvalidData(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                status.ThrowIfError();

                return _OutResult_;
            }
            set
            {
                // The setter forwards the flag through the same single-byte boolean marshalling as
                // the getter.
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");

                InstanceData status;

                status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Set_RejectOnInvalidData(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                status.ThrowIfError();

                return;
            }
        }
        public bool IndividualResultsEnabled
        {
            get
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");

                InstanceData status;
                System.Boolean _OutResult_;

                // Read back from native code on each access, with the same single-byte marshalling
                // as RejectOnInvalidData.
                status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Get_IndividualResultsEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                status.ThrowIfError();

                return _OutResult_;
            }
            set
            {
                // The setter forwards the flag unchanged. Any effect it has on what Execute
                // returns is decided on the native side.
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");

                InstanceData status;

                status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Set_IndividualResultsEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                status.ThrowIfError();

                return;
            }
        }
        public override int ChangedEventSuspended
        {
            // The value is an integer reported by native code. SuspendChangedEvent and
            // ResumeAndRaiseChangedEvent keep no managed count of their own, so this property is
            // the only way to read the suspension state.
            get
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");

                InstanceData status;
                System.Int32 _OutResult_;

                status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                status.ThrowIfError();

                return _OutResult_;
            }
        }

        // Methods
        public override bool ContainsKey(System.String key)
        {
            // Like every native-backed method, this one throws ObjectDisposedException before any
            // native call when the handle is missing.
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status;
            System.Boolean _OutResult_;

            // The key is marshalled as a UTF-8 string, and the answer comes back as a single-byte
            // boolean through the out parameter.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_ContainsKey_0_const_std_string_ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), key, out _OutResult_);
            status.ThrowIfError();

            return _OutResult_;
        }
        /// <summary>
        /// Returns the key stored at a position. Index checking is left to the native call, whose
        /// status goes through ThrowIfError before the string is built.
        /// </summary>
        public override System.String Key(System.Int32 index)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status;
            System.IntPtr _OutResult_;

            // The key comes back as a raw native pointer rather than a marshalled string, because
            // the import declares the out parameter as IntPtr.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Key_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutResult_);
            status.ThrowIfError();

            // Conversion.GetString turns the returned pointer into a managed string.
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        /// <summary>
        /// Also serves the string indexer. Unlike TryGetValue, there is no success flag, so a
        /// missing key can only be reported through the status and ThrowIfError.
        /// </summary>
        public override MivaNix.ResultLimit.ResultLimitChannel GetItemByKey(System.String key)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status, _OutResult_;

            // The native item lookup by key uses a different entry point from the lookup by index,
            // although both are named Item on the native side.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Item_0_const_std_string_ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), key, out _OutResult_);
            status.ThrowIfError();

            // The native result is converted to a typed ResultLimitChannel wrapper by
            // Conversion.GetObject.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ResultLimit.ResultLimitChannel>(_OutResult_);
        }
        /// <summary>
        /// Used by the key-value Contains overload.
        /// </summary>
        public override bool TryGetValue(System.String key, out MivaNix.ResultLimit.ResultLimitChannel value)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status, value_interopResult;
            System.Boolean _OutResult_;

            // A single native call fills both the channel out value and the success flag, so the
            // lookup and the result cannot disagree because of a change made between two separate
            // calls.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_TryGetValue_0_const_std_string_ref__1_std_shared_ptr_MivaNix_ResultLimit_ResultLimitChannel__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), key, out value_interopResult, out _OutResult_);
            status.ThrowIfError();

            // The channel is converted before the flag is returned, whether or not the lookup
            // succeeded. Callers such as the key-value Contains read it only after the flag comes
            // back true.
            value = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ResultLimit.ResultLimitChannel>(value_interopResult);

            return _OutResult_;
        }
        /// <summary>
        /// Returns the key and the channel at one position in a single native call. The key-value
        /// CopyTo relies on it to build each pair without a separate Key call.
        /// </summary>
        public override bool TryGetByIndex(System.Int32 index, out System.String key, out MivaNix.ResultLimit.ResultLimitChannel value)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status, value_interopResult;
            System.IntPtr key_interopResult;
            System.Boolean _OutResult_;

            // The key arrives as a native pointer and the channel as instance data. Both are
            // converted only after ThrowIfError.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_shared_ptr_MivaNix_ResultLimit_ResultLimitChannel__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out key_interopResult, out value_interopResult, out _OutResult_);
            status.ThrowIfError();

            // The key and the channel are both converted before returning, regardless of the flag,
            // in the same way as TryGetValue.
            key = Cognex.Rbbt.Interop.Conversion.GetString(key_interopResult);
            value = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ResultLimit.ResultLimitChannel>(value_interopResult);

            return _OutResult_;
        }
        /// <summary>
        /// The positional lookup behind the integer indexer, CopyTo, GetEnumerator and DebugView.
        /// An index outside the native range is reported only through the status.
        /// </summary>
        public override MivaNix.ResultLimit.ResultLimitChannel GetItem(System.Int32 index)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status, _OutResult_;

            // Passes the index as a 32-bit integer to the positional native Item entry point.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutResult_);
            status.ThrowIfError();

            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ResultLimit.ResultLimitChannel>(_OutResult_);
        }
        /// <summary>
        /// AddRange calls this once per element, so each element crosses into native code on its
        /// own.
        /// </summary>
        public override void Add(MivaNix.ResultLimit.ResultLimitChannel value)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status;

            // Both this operator and the channel are passed as native handles through
            // Conversion.ToHandle. The channel must itself be a wrapper with a handle for that
            // conversion to have something to pass.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Add_0_const_std_shared_ptr_MivaNix_ResultLimit_ResultLimitChannel__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
            status.ThrowIfError();

            return;
        }
        /// <summary>
        /// Clear is a single native call.
        /// </summary>
        public override void Clear()
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status;

            // Whatever the native operator does to the channels happens within this one call,
            // which is where the Clearing and Cleared events come from.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Clear_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            status.ThrowIfError();

            return;
        }
        /// <summary>
        /// Matches by channel, not by key. The key-value overload further down instead looks up by
        /// key and then compares values in managed code.
        /// </summary>
        public override bool Contains(MivaNix.ResultLimit.ResultLimitChannel item)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status;
            System.Boolean _OutResult_;

            // The membership test is made on the native side against the channel's handle, so the
            // result depends on what native code holds and not on managed wrapper identity.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Contains_0_const_std_shared_ptr_MivaNix_ResultLimit_ResultLimitChannel__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out _OutResult_);
            status.ThrowIfError();

            return _OutResult_;
        }
        /// <summary>
        /// The position is computed natively from the channel's handle. Whatever value marks a
        /// missing channel is decided there and returned unchanged.
        /// </summary>
        public override int IndexOf(MivaNix.ResultLimit.ResultLimitChannel item)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status;
            System.Int32 _OutResult_;

            // The result comes back as a 32-bit integer, which is returned as it is.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_IndexOf_0_const_std_shared_ptr_MivaNix_ResultLimit_ResultLimitChannel__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out _OutResult_);
            status.ThrowIfError();

            return _OutResult_;
        }
        /// <summary>
        /// The index and the channel are both passed straight through. Bounds and duplicate
        /// handling are left to native code, and any refusal surfaces as a status.
        /// </summary>
        public override void Insert(System.Int32 index, MivaNix.ResultLimit.ResultLimitChannel value)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status;

            // Takes the same kind of handle conversion for the channel as Add.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ResultLimit_ResultLimitChannel__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value));
            status.ThrowIfError();

            return;
        }
        /// <summary>
        /// The setter of the integer indexer calls this. It replaces the channel at a position
        /// through one native call.
        /// </summary>
        public override void setItem(System.Int32 index, MivaNix.ResultLimit.ResultLimitChannel value)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status;

            // The index goes as a 32-bit integer and the channel as a handle.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ResultLimit_ResultLimitChannel__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value));
            status.ThrowIfError();

            return;
        }
        /// <summary>
        /// Both positions go to native code in one call, and no managed bounds check is made.
        /// </summary>
        public override void Move(System.Int32 fromIndex, System.Int32 toIndex)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status;

            // The two indexes are passed in the order received, from index first.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Move_0_int32_t_1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), fromIndex, toIndex);
            status.ThrowIfError();

            return;
        }
        /// <summary>
        /// Removes by channel handle and returns the native flag, so a channel that is not present
        /// gives false rather than an exception, unless the status itself reports an error.
        /// </summary>
        public override bool Remove(MivaNix.ResultLimit.ResultLimitChannel value)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status;
            System.Boolean _OutResult_;

            // Uses a different native entry point from the string overload below, even though both
            // are named Remove.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Remove_0_const_std_shared_ptr_MivaNix_ResultLimit_ResultLimitChannel__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value), out _OutResult_);
            status.ThrowIfError();

            return _OutResult_;
        }
        /// <summary>
        /// Removes by position. There is no return value, so an invalid index can only be reported
        /// through the status.
        /// </summary>
        public override void RemoveAt(System.Int32 index)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status;

            // The index is passed as a 32-bit integer.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_RemoveAt_0_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index);
            status.ThrowIfError();

            return;
        }
        /// <summary>
        /// Removes by a string marshalled as UTF-8 and returns the native success flag.
        /// </summary>
        public override bool Remove(System.String nameOrID)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status;
            System.Boolean _OutResult_;

            // The nameOrID string is marshalled the same way as the keys in ContainsKey and
            // TryGetValue.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Remove_0_const_std_string_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), nameOrID, out _OutResult_);
            status.ThrowIfError();

            return _OutResult_;
        }
        /// <summary>
        /// Despite its parameter name, the value is passed unchanged as the 64-bit argument of the
        /// native reserve call, the same width as Capacity.
        /// </summary>
        public override void Reserve(System.Int64 index)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status;

            // No managed check is made, so a negative value goes to native code as it is.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Reserve_0_int64_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index);
            status.ThrowIfError();

            return;
        }
        /// <summary>
        /// Unlike Add, this asks the native operator to create the channel itself under the given
        /// key and position, then returns a managed wrapper around it.
        /// </summary>
        public MivaNix.ResultLimit.ResultLimitChannel AddNew(System.String key, System.Int32 index)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status, _OutResult_;

            // The key is marshalled as UTF-8 and the index as a 32-bit integer. The new channel
            // comes back as instance data.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_AddNew_0_const_std_string_ref__1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), key, index, out _OutResult_);
            status.ThrowIfError();

            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ResultLimit.ResultLimitChannel>(_OutResult_);
        }
        /// <summary>
        /// Returns a read-only collection of aggregate tolerance statuses, produced by native code
        /// in one call and wrapped by Conversion.GetObject.
        /// </summary>
        public MivaNix.ResultLimit.ResultLimitToolToleranceStatusReadOnlyCollection GetAggregateToleranceStatuses()
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status, _OutResult_;

            // The entry point is const on the native side, as its name shows, which is consistent
            // with a read that does not change the operator.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_GetAggregateToleranceStatuses_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            status.ThrowIfError();

            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ResultLimit.ResultLimitToolToleranceStatusReadOnlyCollection>(_OutResult_);
        }
        /// <summary>
        /// Forwards to native code in a single call, passing no arguments.
        /// </summary>
        public void ResetRunningStatistics()
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status;

            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_ResetRunningStatistics_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            status.ThrowIfError();

            return;
        }
        /// <summary>
        /// Like ResetRunningStatistics, this is a parameterless native call with no managed state
        /// to clear, since none is kept here.
        /// </summary>
        public void ResetBufferedValues()
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status;

            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_ResetBufferedValues_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            status.ThrowIfError();

            return;
        }
        /// <summary>
        /// Runs the operator on the native side and returns the results as a read-only collection.
        /// Every setting it uses is read there, because none is cached in this wrapper.
        /// </summary>
        public MivaNix.ResultLimit.ResultLimitResultReadOnlyCollection Execute()
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status, _OutResult_;

            // The results come back as instance data. ThrowIfError runs before anything is
            // wrapped, so a failed execution throws instead of returning a partial collection.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_Execute_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            status.ThrowIfError();

            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ResultLimit.ResultLimitResultReadOnlyCollection>(_OutResult_);
        }
        /// <summary>
        /// The counterpart of SuspendChangedEvent. The wrapper forwards the call only, and
        /// ChangedEventSuspended shows the resulting state.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status;

            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            status.ThrowIfError();

            return;
        }
        /// <summary>
        /// Forwards to native code and keeps nothing here. Pairing calls with
        /// ResumeAndRaiseChangedEvent is left to the caller and the native object.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status;

            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            status.ThrowIfError();

            return;
        }
        /// <summary>
        /// Returns type metadata from native code, wrapped as MivaNix.Meta.TypeMeta.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status, _OutResult_;

            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            status.ThrowIfError();

            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }
        /// <summary>
        /// The text comes from native code, so ToString throws ObjectDisposedException on a wrapper
        /// without a handle, unlike the default object.ToString.
        /// </summary>
        public override System.String ToString()
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");

            InstanceData status;
            System.IntPtr _OutResult_;

            // The string comes back as a pointer and is converted by Conversion.GetString.
            status = InteropSupport.MivaNix_ResultLimit_ResultLimitOperator_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            status.ThrowIfError();

            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        /// <summary>
        /// The hash is taken from the native address. Two wrappers around the same address hash
        /// alike even though they are different managed objects.
        /// </summary>
        public override int GetHashCode()
        {
            // Reads the property rather than the field, but both give the same reference, so a
            // missing handle throws here as everywhere else.
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Equality compares native addresses, so only a wrapper of this type at this
        /// wrapper's address compares equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The type pattern rejects null and any other type before GetHashCode is called, so
            // comparing with null returns false without touching either handle.
            if (!(obj is ResultLimitOperator other)) return false;

            // The hash comparison comes first as a quick check, and the address comparison
            // decides. Calling GetHashCode on either wrapper throws ObjectDisposedException if its
            // handle is missing, so Equals can throw rather than return false.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }
        /// <summary>
        /// Two null references are equal, and a null is never equal to a non-null wrapper.
        /// Otherwise the result comes from Equals, so it is address-based.
        /// </summary>
        public static bool operator ==(ResultLimitOperator a, ResultLimitOperator b)
        {
            // Reference checks are used here because a plain equality test would call this
            // operator again and recurse.
            if (object.ReferenceEquals(a, null))
                return object.ReferenceEquals(b, null);

            // When b is null, Equals returns false through its type pattern.
            return a.Equals(b);
        }
        /// <summary>
        /// Defined as the exact negation of the equality operator, so the two can never disagree.
        /// </summary>
        public static bool operator !=(ResultLimitOperator a, ResultLimitOperator b)
        {
            return (!(a == b));
        }

        /// <summary>
        /// Copies the channels in index order. For example, with an array of length 5, arrayIndex 2
        /// and Count 3, slots 2, 3 and 4 are filled. With Count 4 the space check fails, because 5
        /// minus 2 is less than 4.
        /// </summary>
        public override void CopyTo(ResultLimitChannel[] array, int arrayIndex)
        {
            // The empty statements after each throw do nothing.
            if (array == null)
                throw new System.ArgumentNullException("array"); ;
            // An arrayIndex equal to the array length passes this test. It fails the space check
            // next unless Count is zero, in which case nothing is copied.
            if ((arrayIndex < 0) || (arrayIndex > array.Length))
                throw new System.ArgumentOutOfRangeException("arrayIndex"); ;
            // Count is read here and again below, so two native calls are made. A change to the
            // collection between them is not rechecked.
            if ((array.Length - arrayIndex) < Count)
                throw new System.ArgumentOutOfRangeException("arrayIndex"); ;

            // The count is stored once, so the loop makes one native Count call in total and not
            // one per pass.
            int count = Count;
            for (int index = 0; index < count; index++)
            {
                // Each slot costs one native GetItem call, and the channel at each index goes to
                // the matching offset from arrayIndex.
                array[arrayIndex + index] = GetItem(index);
            }
        }

        /// <summary>
        /// This is an iterator method, so its body does not run until the first MoveNext. The
        /// disposed check inside Count therefore throws at that point and not when GetEnumerator is
        /// called.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<ResultLimitChannel> GetEnumerator()
        {
            // The count is stored once. Channels added during enumeration are not visited, and if
            // channels are removed, a later GetItem call receives an index the native side may
            // reject through its status.
            int count = Count;
            for (int index = 0; index < count; index++)
            {
                // Each element is fetched fresh from native code as it is reached.
                yield return GetItem(index);
            }
        }

        /// <summary>
        /// The integer indexer adds no checks of its own. Both accessors go straight to the
        /// positional native calls.
        /// </summary>
        public override ResultLimitChannel this[int index]
        {
            get { return GetItem(index); }
            // The setter replaces in place through setItem and does not insert or append.
            set { this.setItem(index, value); }
        }

        /// <summary>
        /// Adds the items one after another through Add. If any Add throws, the items already added
        /// stay in the collection, because nothing is undone.
        /// </summary>
        public void AddRange(System.Collections.Generic.IEnumerable<ResultLimitChannel> items)
        {
            // A null sequence is rejected before any native call. Null elements inside the
            // sequence are not checked here.
            if (items == null)
                throw new System.ArgumentNullException("items");
            // Passing this operator itself is finite, because its enumerator stores Count before
            // the first Add runs.
            foreach (ResultLimitChannel item in items)
            {
                Add(item);
            }
        }

        #region IDictionnary<> members
        /// <summary>
        /// Looks up by key and then compares values in managed code, whereas the channel overload
        /// of Contains asks native code.
        /// </summary>
        public override bool Contains(System.Collections.Generic.KeyValuePair<string, ResultLimitChannel> item)
        {
            ResultLimitChannel result;

            // A missing key returns false straight away, so the value in the pair is never
            // compared.
            if (!TryGetValue(item.Key, out result))
            {
                return false;
            }

            // Uses the default comparer for ResultLimitChannel, so the outcome follows that type's
            // Equals, which the wrappers in this file base on native address.
            return System.Collections.Generic.EqualityComparer<ResultLimitChannel>.Default.Equals(result, item.Value);
        }

        /// <summary>
        /// Builds key-value pairs from TryGetByIndex, one native call per position. The checks
        /// match the channel CopyTo, except that a too-small array throws ArgumentException here.
        /// </summary>
        public override void CopyTo(System.Collections.Generic.KeyValuePair<string, ResultLimitChannel>[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("Array is null");
            }

            // the IDictionary interface says that out of range should ArgumentOutOfRange
            if (arrayIndex < 0 || arrayIndex > array.Length)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex is out of range");
            }

            // .length is number of elements in array, equivalent to C++ size()
            if (array.Length - arrayIndex < this.Count)
            {
                // For example, with an array of length 4, arrayIndex 1 and Count 4, the space left
                // is 3, which is less than 4, so this throws.
                throw new System.ArgumentException("Array is too small");
            }

            // The count is stored once for the loop, as in the other CopyTo.
            int count = this.Count;
            for (int index = 0; index < count; index++)
            {
                string itemKey;
                ResultLimitChannel itemValue;

                // Only positions where TryGetByIndex returns true produce a pair.
                if (TryGetByIndex(index, out itemKey, out itemValue))
                {
                    // arrayIndex moves forward only when a pair is written, so the pairs are
                    // packed one after another from the starting slot.
                    array[arrayIndex++] = new System.Collections.Generic.KeyValuePair<string, ResultLimitChannel>(itemKey, itemValue);
                }
            }
        }

        /// <summary>
        /// The string indexer has no setter. Reads go through GetItemByKey, so a missing key
        /// surfaces through that call's status instead of a KeyNotFoundException raised here.
        /// </summary>
        public override ResultLimitChannel this[string key]
        {
            get { return GetItemByKey(key); }
        }
        #endregion

        #region Private classes
        /// <summary>
        /// Holds the native imports, the per-event handler classes and the callback delegate types.
        /// Each import returns an InstanceData status and delivers any result through out
        /// parameters.
        /// </summary>
        private class InteropSupport
        {
            // UTF-8 string marshalling
            private const UnmanagedType LPUTF8Str = (UnmanagedType)48;

            /// <summary>
            /// All imports load from the same native library, and the library name is repeated on
            /// each declaration.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Construct_0_int64_t(System.Int64 minimumCapacity, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Get_Count(System.IntPtr instance, out System.Int32 _OutResult_);

            /// <summary>
            /// Boolean out parameters are marshalled as a single byte throughout, so their width
            /// matches the native side.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Get_IsReadOnly(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] out System.Boolean _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Get_Capacity(System.IntPtr instance, out System.Int64 _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Get_ChannelBufferLength(System.IntPtr instance, out System.Int32 _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Get_NumBufferedValues(System.IntPtr instance, out System.Int32 _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Get_RejectOnInvalidData(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] out System.Boolean _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Get_IndividualResultsEnabled(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] out System.Boolean _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Get_ChangedEventSuspended(System.IntPtr instance, out System.Int32 _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Set_ChannelBufferLength(System.IntPtr instance, System.Int32 newValue);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Set_RejectOnInvalidData(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] System.Boolean newValue);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Set_IndividualResultsEnabled(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] System.Boolean newValue);

            /// <summary>
            /// String inputs use the UTF-8 marshalling constant declared above, so keys containing
            /// non-ASCII characters reach native code as UTF-8 bytes.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_ContainsKey_0_const_std_string_ref_const_(System.IntPtr instance, [MarshalAs(LPUTF8Str)] System.String key, [MarshalAs(UnmanagedType.I1)] out System.Boolean _OutResult_);

            /// <summary>
            /// String outputs come back as raw pointers, which the outer class converts with
            /// Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Key_0_int32_tconst_(System.IntPtr instance, System.Int32 index, out System.IntPtr _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Item_0_const_std_string_ref_const_(System.IntPtr instance, [MarshalAs(LPUTF8Str)] System.String key, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// The channel out value and the success flag are both filled by this one native call.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_TryGetValue_0_const_std_string_ref__1_std_shared_ptr_MivaNix_ResultLimit_ResultLimitChannel__ref_(System.IntPtr instance, [MarshalAs(LPUTF8Str)] System.String key, out Cognex.Rbbt.Interop.InstanceData value, [MarshalAs(UnmanagedType.I1)] out System.Boolean _OutResult_);

            /// <summary>
            /// Key, channel and flag are all returned as out parameters in that order, after the
            /// input index.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_shared_ptr_MivaNix_ResultLimit_ResultLimitChannel__ref_(System.IntPtr instance, System.Int32 index, out System.IntPtr key, out Cognex.Rbbt.Interop.InstanceData value, [MarshalAs(UnmanagedType.I1)] out System.Boolean _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Item_0_int32_tconst_(System.IntPtr instance, System.Int32 index, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// The channel is passed as a raw handle, produced on the managed side by
            /// Conversion.ToHandle.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Add_0_const_std_shared_ptr_MivaNix_ResultLimit_ResultLimitChannel__ref_(System.IntPtr instance, System.IntPtr value);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Clear_(System.IntPtr instance);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Contains_0_const_std_shared_ptr_MivaNix_ResultLimit_ResultLimitChannel__ref_const_(System.IntPtr instance, System.IntPtr item, [MarshalAs(UnmanagedType.I1)] out System.Boolean _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_IndexOf_0_const_std_shared_ptr_MivaNix_ResultLimit_ResultLimitChannel__ref_const_(System.IntPtr instance, System.IntPtr item, out System.Int32 _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ResultLimit_ResultLimitChannel__ref_(System.IntPtr instance, System.Int32 index, System.IntPtr value);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ResultLimit_ResultLimitChannel__ref_(System.IntPtr instance, System.Int32 index, System.IntPtr value);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Move_0_int32_t_1_int32_t(System.IntPtr instance, System.Int32 fromIndex, System.Int32 toIndex);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Remove_0_const_std_shared_ptr_MivaNix_ResultLimit_ResultLimitChannel__ref_(System.IntPtr instance, System.IntPtr value, [MarshalAs(UnmanagedType.I1)] out System.Boolean _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_RemoveAt_0_int32_t(System.IntPtr instance, System.Int32 index);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Remove_0_const_std_string_ref_(System.IntPtr instance, [MarshalAs(LPUTF8Str)] System.String nameOrID, [MarshalAs(UnmanagedType.I1)] out System.Boolean _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Reserve_0_int64_t(System.IntPtr instance, System.Int64 index);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_AddNew_0_const_std_string_ref__1_int32_t(System.IntPtr instance, [MarshalAs(LPUTF8Str)] System.String key, System.Int32 index, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_GetAggregateToleranceStatuses_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_ResetRunningStatistics_(System.IntPtr instance);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_ResetBufferedValues_(System.IntPtr instance);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Execute_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_ResumeAndRaiseChangedEvent_(System.IntPtr instance);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_SuspendChangedEvent_(System.IntPtr instance);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Member_Get_SfChannelBufferLength(out System.Int64 _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Member_Get_SfNumBufferedValues(out System.Int64 _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Member_Get_SfRejectOnInvalidData(out System.Int64 _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Member_Get_SfIndividualResultsEnabled(out System.Int64 _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Member_Get_SfItem(out System.Int64 _OutResult_);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_Member_Get_SfCount(out System.Int64 _OutResult_);

            /// <summary>
            /// Each event has a subscribe import taking the instance, a 64-bit subscriber id, the
            /// managed callback delegate and a release pointer. The matching unsubscribe import
            /// needs only the instance and the id.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_ChangedEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ResultLimitOperatorChangedEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_ChangedEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_ClearingEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ResultLimitOperatorClearingEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_ClearingEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_ClearedEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ResultLimitOperatorClearedEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_ClearedEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_InsertingItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ResultLimitOperatorInsertingItemEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_InsertingItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_InsertedItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ResultLimitOperatorInsertedItemEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_InsertedItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_MovingItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ResultLimitOperatorMovingItemEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_MovingItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_MovedItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ResultLimitOperatorMovedItemEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_MovedItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_RemovingItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ResultLimitOperatorRemovingItemEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_RemovingItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_RemovedItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ResultLimitOperatorRemovedItemEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_RemovedItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_ReplacingItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ResultLimitOperatorReplacingItemEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_ReplacingItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_ReplacedItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ResultLimitOperatorReplacedItemEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_ReplacedItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_TrackedItemNameChangingEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ResultLimitOperatorTrackedItemNameChangingEventCallback callback, System.IntPtr releaseGCHandle);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitOperator_TrackedItemNameChangingEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

            // Events
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Keeping the delegate in a field holds a managed reference to it for as long as
                /// the handler object lives. A delegate passed to native code can be collected once
                /// no managed reference remains.
                /// </summary>
                private ResultLimitOperatorChangedEventCallback callback;

                public ChangedEvent()
                {
                    // The native sender is converted to a plain object and the argument to
                    // ChangedEventArgs. Raise then delivers them to the managed subscribers.
                    callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                }

                /// <summary>
                /// Passes the stored delegate, never a fresh lambda, so native code gets the same
                /// delegate that the field holds. The release pointer from the base class is
                /// forwarded without change.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Unsubscribing needs only the event owner and the subscriber id that was used to
                /// subscribe.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class ClearingEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                private ResultLimitOperatorClearingEventCallback callback;

                public ClearingEvent()
                {
                    // The native clearing callback carries no data beyond the sender, so the event
                    // args are always EventArgs.Empty.
                    callback = (sender) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class ClearedEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                private ResultLimitOperatorClearedEventCallback callback;

                public ClearedEvent()
                {
                    // Same shape as ClearingEvent. Only the native subscribe and unsubscribe entry
                    // points differ.
                    callback = (sender) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class InsertingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ResultLimit.ResultLimitChannel>>
            {
                private ResultLimitOperatorInsertingItemEventCallback callback;

                public InsertingItemEvent()
                {
                    // The first argument is used directly as the index, and the second is
                    // converted into a ResultLimitChannel before the insert args are built.
                    callback = (sender, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ResultLimit.ResultLimitChannel>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ResultLimit.ResultLimitChannel>(arg1)));
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class InsertedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ResultLimit.ResultLimitChannel>>
            {
                private ResultLimitOperatorInsertedItemEventCallback callback;

                public InsertedItemEvent()
                {
                    // Builds its args exactly as InsertingItemEvent does, but registers through
                    // the inserted-item entry points.
                    callback = (sender, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ResultLimit.ResultLimitChannel>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ResultLimit.ResultLimitChannel>(arg1)));
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class MovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
            {
                private ResultLimitOperatorMovingItemEventCallback callback;

                public MovingItemEvent()
                {
                    // The two integer arguments need no conversion and go into
                    // CollectionMoveEventArgs as received.
                    callback = (sender, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class MovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
            {
                private ResultLimitOperatorMovedItemEventCallback callback;

                public MovedItemEvent()
                {
                    // Identical in conversion to MovingItemEvent, registered through the
                    // moved-item entry points.
                    callback = (sender, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class RemovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ResultLimit.ResultLimitChannel>>
            {
                private ResultLimitOperatorRemovingItemEventCallback callback;

                public RemovingItemEvent()
                {
                    // The index is used directly, and the channel is converted before
                    // CollectionRemoveEventArgs is built.
                    callback = (sender, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ResultLimit.ResultLimitChannel>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ResultLimit.ResultLimitChannel>(arg1)));
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class RemovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ResultLimit.ResultLimitChannel>>
            {
                private ResultLimitOperatorRemovedItemEventCallback callback;

                public RemovedItemEvent()
                {
                    // Same conversion as RemovingItemEvent, through the removed-item entry points.
                    callback = (sender, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ResultLimit.ResultLimitChannel>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ResultLimit.ResultLimitChannel>(arg1)));
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class ReplacingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ResultLimit.ResultLimitChannel>>
            {
                private ResultLimitOperatorReplacingItemEventCallback callback;

                public ReplacingItemEvent()
                {
                    // Both channel arguments are converted separately with Conversion.GetObject
                    // and passed after the index, in the order received from native code.
                    callback = (sender, arg0, arg1, arg2) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ResultLimit.ResultLimitChannel>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ResultLimit.ResultLimitChannel>(arg1), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ResultLimit.ResultLimitChannel>(arg2)));
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class ReplacedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ResultLimit.ResultLimitChannel>>
            {
                private ResultLimitOperatorReplacedItemEventCallback callback;

                public ReplacedItemEvent()
                {
                    // Same three-argument conversion as ReplacingItemEvent, registered through the
                    // replaced-item entry points.
                    callback = (sender, arg0, arg1, arg2) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ResultLimit.ResultLimitChannel>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ResultLimit.ResultLimitChannel>(arg1), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ResultLimit.ResultLimitChannel>(arg2)));
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class TrackedItemNameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<CancelChangingStringEventArgs>
            {
                private ResultLimitOperatorTrackedItemNameChangingEventCallback callback;

                public TrackedItemNameChangingEvent()
                {
                    // The native argument is converted straight into CancelChangingStringEventArgs
                    // and passed to Raise as that object.
                    callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_TrackedItemNameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_ResultLimit_ResultLimitOperator_TrackedItemNameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            // Event callbacks
            public delegate void ResultLimitOperatorChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
            /// <summary>
            /// Each delegate's shape matches what its handler's lambda unpacks: the sender always
            /// comes first as instance data, followed by integer indexes or instance data that is
            /// converted later.
            /// </summary>
            public delegate void ResultLimitOperatorClearedEventCallback(InstanceData sender);
            public delegate void ResultLimitOperatorClearingEventCallback(InstanceData sender);
            /// <summary>
            /// The insert, remove and replace callbacks carry an integer index first, then one or
            /// two channels as instance data.
            /// </summary>
            public delegate void ResultLimitOperatorInsertedItemEventCallback(InstanceData sender, [Out] System.Int32 arg0, [Out] InstanceData arg1);
            public delegate void ResultLimitOperatorInsertingItemEventCallback(InstanceData sender, [Out] System.Int32 arg0, [Out] InstanceData arg1);
            /// <summary>
            /// The move callbacks carry two integers and no channel.
            /// </summary>
            public delegate void ResultLimitOperatorMovedItemEventCallback(InstanceData sender, [Out] System.Int32 arg0, [Out] System.Int32 arg1);
            public delegate void ResultLimitOperatorMovingItemEventCallback(InstanceData sender, [Out] System.Int32 arg0, [Out] System.Int32 arg1);
            public delegate void ResultLimitOperatorRemovedItemEventCallback(InstanceData sender, [Out] System.Int32 arg0, [Out] InstanceData arg1);
            public delegate void ResultLimitOperatorRemovingItemEventCallback(InstanceData sender, [Out] System.Int32 arg0, [Out] InstanceData arg1);
            public delegate void ResultLimitOperatorReplacedItemEventCallback(InstanceData sender, [Out] System.Int32 arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);
            public delegate void ResultLimitOperatorReplacingItemEventCallback(InstanceData sender, [Out] System.Int32 arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);
            /// <summary>
            /// Like the Changed callback, this carries a single argument as instance data, which is
            /// converted to event args in one step.
            /// </summary>
            public delegate void ResultLimitOperatorTrackedItemNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);
        }
        #endregion
        #region Debugger members
        /// <summary>
        /// A helper for the debugger that lists the channels of any sequence given to it.
        /// </summary>
        internal class DebugView
        {
            /// <summary>
            /// Stores the given sequence without enumerating it, so nothing is read from native
            /// code until Items is evaluated.
            /// </summary>
            private System.Collections.Generic.IEnumerable<MivaNix.ResultLimit.ResultLimitChannel> _target;

            public DebugView(System.Collections.Generic.IEnumerable<MivaNix.ResultLimit.ResultLimitChannel> t)
            {
                _target = t;
            }

            /// <summary>
            /// RootHidden makes the debugger show the array elements directly in place of an Items
            /// node.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public MivaNix.ResultLimit.ResultLimitChannel[] Items
            {
                get
                {
                    if (_target != null)
                    {
                        // ToArray walks the sequence, which for this operator means one native
                        // Count call followed by one GetItem call per channel, each time the
                        // debugger evaluates the property.
                        return System.Linq.Enumerable.ToArray(_target);
                    }
                    // A null target yields an empty array, so the debugger shows no elements
                    // instead of an exception.
                    return new MivaNix.ResultLimit.ResultLimitChannel[] { };
                }
            }
        }
        #endregion
    }
}
