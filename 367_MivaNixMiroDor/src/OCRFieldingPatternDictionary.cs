/*
 * Exposes a dictionary from string keys to OCRFieldingPattern values whose storage and logic sit
 * in a native library reached through platform invoke. Each keyed member checks for a handle,
 * calls one exported function with the pointer from Conversion.ToHandle(this), turns the returned
 * InstanceData status into an exception through ThrowIfError, and only then converts out values
 * with Conversion. Events go to EventManager with a fixed slot number and a nested handler class
 * that registers a native callback and raises the managed event. Equality uses the native address,
 * and the KeyValuePair members are built on the keyed ones.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Meta;

#nullable enable
namespace MivaNix.MiroDor
{
    using EventArgs = System.EventArgs;
    // This type has overridden Equals() and GetHashCode() methods so that it can properly compare from the customer's perspective.
    // For performance, we do not need to call out to the lib for something so simple.
    public sealed class OCRFieldingPatternDictionary : Implementation.DictionaryOfOCRFieldingPatternPtr, IObject
    {
        #region IObject
        /// <summary>
        /// The only state this wrapper holds. The dictionary's contents, its read-only flag and its
        /// changed-event suspension state all live natively behind this handle. Every member below
        /// tests this field for null before it touches native code.
        /// </summary>
        private InteropHandle? _interopHandle;
        /// <summary>
        /// Handle exposes the same handle as the field. GetHashCode and Equals read Handle.Address
        /// from it, and the event accessors pass it to EventManager.
        /// </summary>
        public override IInteropHandle? Handle => _interopHandle;
        #endregion // IObject

        /// <summary>
        /// Creates a new, empty native dictionary and takes ownership of the handle the library
        /// returns for it.
        /// </summary>
        public OCRFieldingPatternDictionary()
        {
            // The native constructor reports its result through two values: the returned
            // InstanceData is the call status, and _retVal receives the new instance.
            InstanceData _res = InteropSupport.MivaNix_MiroDor_OCRFieldingPatternDictionary_Construct_(out InstanceData _retVal);
            // The status is checked before the handle is wrapped, so a failed native construction
            // throws here. In that case _interopHandle is never assigned, and no wrapper is left
            // holding an invalid instance.
            _res.ThrowIfError();
            _interopHandle = new InteropHandle(_retVal);
        }

        /// <summary>
        /// Wraps a native dictionary that already exists, for example one returned from another
        /// native call, without creating a new one. Two wrappers built over the same instance
        /// compare equal through Equals below.
        /// </summary>
        internal OCRFieldingPatternDictionary(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        #region PropertyBindableDictionary attributes
        /// <summary>
        /// Every event in this region follows one pattern: add and remove each throw
        /// ObjectDisposedException when there is no handle, and otherwise forward to EventManager
        /// with Handle and a slot number. Changed uses slot 0, and its add and remove must keep
        /// using that same number.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // The check comes before EventManager is reached, so a handler is never registered
                // against a missing handle.
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                else
                {
                    // The second type argument selects the InteropSupport handler class that
                    // creates and registers the native callback for this event. The subscription
                    // is keyed by the handle together with slot 0L.
                    EventManager.Subscribe <ChangedEventArgs, InteropSupport.ChangedEvent >(Handle, 0L, value);
                }
            }
            // Removal has to pass the same handle, slot and delegate that add used, or the handler
            // registered under slot 0 will not be matched.
            remove
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                else
                {
                    // No handler class is named here, unlike Subscribe, because removal only has
                    // to locate the subscription stored under this handle and slot.
                    EventManager.Unsubscribe<ChangedEventArgs >(Handle, 0L, value);
                }
            }
        }
        /// <summary>
        /// Clearing uses slot 1. It carries plain EventArgs because the native callback supplies
        /// only the sender, as ClearingEvent below shows.
        /// </summary>
        public override event EventHandler<EventArgs> Clearing
        {
            add
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                else
                {
                    // Pairs the ClearingEvent handler class with slot 1L. The remove accessor
                    // below must use the same slot.
                    EventManager.Subscribe <EventArgs, InteropSupport.ClearingEvent >(Handle, 1L, value);
                }
            }
            remove
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                else
                {
                    EventManager.Unsubscribe<EventArgs >(Handle, 1L, value);
                }
            }
        }
        /// <summary>
        /// Cleared uses slot 2 and, like Clearing, carries EventArgs.Empty because only the sender
        /// comes back from native code.
        /// </summary>
        public override event EventHandler<EventArgs> Cleared
        {
            add
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                else
                {
                    // Pairs the ClearedEvent handler class with slot 2L.
                    EventManager.Subscribe <EventArgs, InteropSupport.ClearedEvent >(Handle, 2L, value);
                }
            }
            remove
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                else
                {
                    EventManager.Unsubscribe<EventArgs >(Handle, 2L, value);
                }
            }
        }
        /// <summary>
        /// InsertingItem uses slot 3. Its arguments hold the key and value that the native callback
        /// passes, decoded by InsertingItemEvent.
        /// </summary>
        public override event EventHandler<DictionaryInsertEventArgs<string, OCRFieldingPattern>> InsertingItem
        {
            add
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                else
                {
                    // The slot numbers run 0 to 8, one per event. Reusing a number for two events
                    // would make the subscriptions of both share one key.
                    EventManager.Subscribe <DictionaryInsertEventArgs<string, OCRFieldingPattern>, InteropSupport.InsertingItemEvent >(Handle, 3L, value);
                }
            }
            remove
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                else
                {
                    EventManager.Unsubscribe<DictionaryInsertEventArgs<string, OCRFieldingPattern> >(Handle, 3L, value);
                }
            }
        }
        /// <summary>
        /// InsertedItem uses slot 4. It has the same argument shape as InsertingItem but is wired
        /// to a separate native event through InsertedItemEvent.
        /// </summary>
        public override event EventHandler<DictionaryInsertEventArgs<string, OCRFieldingPattern>> InsertedItem
        {
            add
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                else
                {
                    EventManager.Subscribe <DictionaryInsertEventArgs<string, OCRFieldingPattern>, InteropSupport.InsertedItemEvent >(Handle, 4L, value);
                }
            }
            remove
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                else
                {
                    EventManager.Unsubscribe<DictionaryInsertEventArgs<string, OCRFieldingPattern> >(Handle, 4L, value);
                }
            }
        }
        /// <summary>
        /// RemovingItem uses slot 5, with the key and value the native callback passes.
        /// </summary>
        public override event EventHandler<DictionaryRemoveEventArgs<string, OCRFieldingPattern>> RemovingItem
        {
            add
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                else
                {
                    EventManager.Subscribe <DictionaryRemoveEventArgs<string, OCRFieldingPattern>, InteropSupport.RemovingItemEvent >(Handle, 5L, value);
                }
            }
            remove
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                else
                {
                    EventManager.Unsubscribe<DictionaryRemoveEventArgs<string, OCRFieldingPattern> >(Handle, 5L, value);
                }
            }
        }
        /// <summary>
        /// RemovedItem uses slot 6 and is decoded by RemovedItemEvent in the same way as
        /// RemovingItem.
        /// </summary>
        public override event EventHandler<DictionaryRemoveEventArgs<string, OCRFieldingPattern>> RemovedItem
        {
            add
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                else
                {
                    EventManager.Subscribe <DictionaryRemoveEventArgs<string, OCRFieldingPattern>, InteropSupport.RemovedItemEvent >(Handle, 6L, value);
                }
            }
            remove
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                else
                {
                    EventManager.Unsubscribe<DictionaryRemoveEventArgs<string, OCRFieldingPattern> >(Handle, 6L, value);
                }
            }
        }
        /// <summary>
        /// ReplacingItem uses slot 7. Its arguments carry the key and two patterns, built in the
        /// order the native callback passes them.
        /// </summary>
        public override event EventHandler<DictionaryReplaceEventArgs<string, OCRFieldingPattern>> ReplacingItem
        {
            add
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                else
                {
                    EventManager.Subscribe <DictionaryReplaceEventArgs<string, OCRFieldingPattern>, InteropSupport.ReplacingItemEvent >(Handle, 7L, value);
                }
            }
            remove
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                else
                {
                    EventManager.Unsubscribe<DictionaryReplaceEventArgs<string, OCRFieldingPattern> >(Handle, 7L, value);
                }
            }
        }
        /// <summary>
        /// ReplacedItem uses slot 8, the last slot, and is decoded by ReplacedItemEvent.
        /// </summary>
        public override event EventHandler<DictionaryReplaceEventArgs<string, OCRFieldingPattern>> ReplacedItem
        {
            add
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                else
                {
                    EventManager.Subscribe <DictionaryReplaceEventArgs<string, OCRFieldingPattern>, InteropSupport.ReplacedItemEvent >(Handle, 8L, value);
                }
            }
            remove
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                else
                {
                    EventManager.Unsubscribe<DictionaryReplaceEventArgs<string, OCRFieldingPattern> >(Handle, 8L, value);
                }
            }
        }
        /// <summary>
        /// Count is not cached. Each read makes a native call, so a loop that reads Count on every
        /// pass calls into the library each time.
        /// </summary>
        public override int Count
        {
            get
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                // The status is checked before _retVal is returned, so a failed call throws
                // instead of returning whatever the out parameter was left holding.
                InstanceData _res = InteropSupport.MivaNix_MiroDor_OCRFieldingPatternDictionary_Get_Count(Conversion.ToHandle(this), out int _retVal);
                _res.ThrowIfError();
                return _retVal;
            }
        }
        /// <summary>
        /// IsReadOnly comes from the native instance. The bool is marshalled as a single byte, as
        /// set on the extern declaration.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                InstanceData _res = InteropSupport.MivaNix_MiroDor_OCRFieldingPatternDictionary_Get_IsReadOnly(Conversion.ToHandle(this), out bool _retVal);
                _res.ThrowIfError();
                return _retVal;
            }
        }
        /// <summary>
        /// ChangedEventSuspended is returned as an int read from native state on each access. This
        /// wrapper keeps no copy, so it reflects calls to SuspendChangedEvent and
        /// ResumeAndRaiseChangedEvent made through any wrapper over the same instance.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle is null)
                    throw new ObjectDisposedException(nameof(Handle));
                InstanceData _res = InteropSupport.MivaNix_MiroDor_OCRFieldingPatternDictionary_Get_ChangedEventSuspended(Conversion.ToHandle(this), out int _retVal);
                _res.ThrowIfError();
                return _retVal;
            }
        }
        /// <summary>
        /// Answers the lookup natively. The key is sent as a UTF-8 string, so the match is decided
        /// by the library, not by a managed string comparer.
        /// </summary>
        public override bool ContainsKey(string key)
        {
            if (_interopHandle is null)
                throw new ObjectDisposedException(nameof(Handle));
            // Uses the same handle-then-status pattern as the properties above. The bool result is
            // valid only after ThrowIfError has passed.
            InstanceData _res = InteropSupport.MivaNix_MiroDor_OCRFieldingPatternDictionary_ContainsKey_0_const_std_string_ref_const_(Conversion.ToHandle(this), key, out bool _retVal);
            _res.ThrowIfError();
            return _retVal;
        }
        /// <summary>
        /// Returns the key at a position in the native dictionary's own ordering. Index bounds are
        /// enforced natively, and an out-of-range index surfaces through ThrowIfError if the
        /// library reports it as an error.
        /// </summary>
        public override string Key(int index)
        {
            if (_interopHandle is null)
                throw new ObjectDisposedException(nameof(Handle));
            InstanceData _res = InteropSupport.MivaNix_MiroDor_OCRFieldingPatternDictionary_Key_0_int32_tconst_(Conversion.ToHandle(this), index, out nint _retVal);
            _res.ThrowIfError();
            // The native side returns a pointer to string data rather than a managed string, and
            // Conversion.GetString turns it into a string only after the status check.
            return Conversion.GetString(_retVal);
        }
        /// <summary>
        /// Lookup that returns the value directly. Both the this[key] getter and
        /// Remove(KeyValuePair) use it, so any failure the library reports for a missing key
        /// reaches those callers as an exception.
        /// </summary>
        public override OCRFieldingPattern GetItemByKey(string key)
        {
            if (_interopHandle is null)
                throw new ObjectDisposedException(nameof(Handle));
            InstanceData _res = InteropSupport.MivaNix_MiroDor_OCRFieldingPatternDictionary_Item_0_const_std_string_ref_const_(Conversion.ToHandle(this), key, out InstanceData _retVal);
            _res.ThrowIfError();
            return Conversion.GetObject<OCRFieldingPattern>(_retVal);
        }
        /// <summary>
        /// Returns the found flag as the method result and the pattern through value. Both come
        /// from one native call.
        /// </summary>
        public override bool TryGetValue(string key, out OCRFieldingPattern value)
        {
            if (_interopHandle is null)
                throw new ObjectDisposedException(nameof(Handle));
            InstanceData _res = InteropSupport.MivaNix_MiroDor_OCRFieldingPatternDictionary_TryGetValue_0_const_std_string_ref__1_std_shared_ptr_MivaNix_MiroDor_OCRFieldingPattern__ref_(Conversion.ToHandle(this), key, out InstanceData _arg1, out bool _retVal);
            _res.ThrowIfError();
            // value is converted from the native out handle whether or not the key was found, so
            // callers should read it only when the method returns true.
            value = Conversion.GetObject<OCRFieldingPattern>(_arg1);
            return _retVal;
        }
        /// <summary>
        /// Reads a key and value by position in one native call. CopyTo uses it to walk the
        /// dictionary from index 0 up to Count.
        /// </summary>
        public override bool TryGetByIndex(int index, out string key, out OCRFieldingPattern value)
        {
            if (_interopHandle is null)
                throw new ObjectDisposedException(nameof(Handle));
            // The key comes back as a string pointer in _arg1 and the value as an instance in
            // _arg2. Both are converted only after the status check, and they are converted even
            // when _retVal is false.
            InstanceData _res = InteropSupport.MivaNix_MiroDor_OCRFieldingPatternDictionary_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_shared_ptr_MivaNix_MiroDor_OCRFieldingPattern__ref_(Conversion.ToHandle(this), index, out nint _arg1, out InstanceData _arg2, out bool _retVal);
            _res.ThrowIfError();
            key = Conversion.GetString(_arg1);
            value = Conversion.GetObject<OCRFieldingPattern>(_arg2);
            return _retVal;
        }
        /// <summary>
        /// Clears the native dictionary. Any raising of Clearing and Cleared happens on the native
        /// side, which then reaches managed handlers through the registered callbacks.
        /// </summary>
        public override void Clear()
        {
            if (_interopHandle is null)
                throw new ObjectDisposedException(nameof(Handle));
            InstanceData _result = InteropSupport.MivaNix_MiroDor_OCRFieldingPatternDictionary_Clear_(Conversion.ToHandle(this));
            _result.ThrowIfError();
        }
        /// <summary>
        /// Removes by key natively and returns the library's result flag. No managed-side lookup is
        /// done first.
        /// </summary>
        public override bool Remove(string key)
        {
            if (_interopHandle is null)
                throw new ObjectDisposedException(nameof(Handle));
            InstanceData _res = InteropSupport.MivaNix_MiroDor_OCRFieldingPatternDictionary_Remove_0_const_std_string_ref_(Conversion.ToHandle(this), key, out bool _retVal);
            _res.ThrowIfError();
            return _retVal;
        }
        /// <summary>
        /// Adds a new entry. What happens when the key already exists is decided natively and
        /// reported through ThrowIfError.
        /// </summary>
        public override void Add(string key, OCRFieldingPattern value)
        {
            if (_interopHandle is null)
                throw new ObjectDisposedException(nameof(Handle));
            // The value is passed as its native handle from Conversion.ToHandle, so the dictionary
            // refers to the same native pattern object and does not receive a managed copy.
            InstanceData _result = InteropSupport.MivaNix_MiroDor_OCRFieldingPatternDictionary_Add_0_const_std_string_ref__1_const_std_shared_ptr_MivaNix_MiroDor_OCRFieldingPattern__ref_(Conversion.ToHandle(this), key, Conversion.ToHandle(value));
            _result.ThrowIfError();
        }
        /// <summary>
        /// Set-by-key operation used by the this[key] setter. Like Add, it passes the pattern's
        /// native handle, and the library decides whether an insert or a replace takes place.
        /// </summary>
        public override void setItem(string key, OCRFieldingPattern value)
        {
            if (_interopHandle is null)
                throw new ObjectDisposedException(nameof(Handle));
            InstanceData _result = InteropSupport.MivaNix_MiroDor_OCRFieldingPatternDictionary_setItem_0_const_std_string_ref__1_const_std_shared_ptr_MivaNix_MiroDor_OCRFieldingPattern__ref_(Conversion.ToHandle(this), key, Conversion.ToHandle(value));
            _result.ThrowIfError();
        }
        /// <summary>
        /// Its name pairs it with SuspendChangedEvent. The suspension state it changes is held
        /// natively and can be read back through ChangedEventSuspended.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle is null)
                throw new ObjectDisposedException(nameof(Handle));
            InstanceData _result = InteropSupport.MivaNix_MiroDor_OCRFieldingPatternDictionary_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            _result.ThrowIfError();
        }
        /// <summary>
        /// Changes the native changed-event suspension state reported by ChangedEventSuspended. It
        /// is expected to be balanced by ResumeAndRaiseChangedEvent on the same instance.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle is null)
                throw new ObjectDisposedException(nameof(Handle));
            InstanceData _result = InteropSupport.MivaNix_MiroDor_OCRFieldingPatternDictionary_SuspendChangedEvent_(Conversion.ToHandle(this));
            _result.ThrowIfError();
        }
        #endregion // PropertyBindableDictionary attributes

        #region V1-based methods
        /// <summary>
        /// Returns a TypeMeta object built natively for this dictionary and wrapped through
        /// Conversion.GetObject.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle is null)
                throw new ObjectDisposedException(nameof(Handle));
            InstanceData _res = InteropSupport.MivaNix_MiroDor_OCRFieldingPatternDictionary_GetTypeMeta_const_(Conversion.ToHandle(this), out InstanceData _retVal);
            _res.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(_retVal);
        }
        /// <summary>
        /// The string is produced natively. Unlike the default object.ToString, this throws
        /// ObjectDisposedException when there is no handle, which affects any code that formats the
        /// object.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle is null)
                throw new ObjectDisposedException(nameof(Handle));
            InstanceData _res = InteropSupport.MivaNix_MiroDor_OCRFieldingPatternDictionary_ToString_(Conversion.ToHandle(this), out nint _retVal);
            _res.ThrowIfError();
            return Conversion.GetString(_retVal);
        }
        #endregion // V1-based methods

        #region Equality and HashCode
        /// <summary>
        /// The hash comes from the native address, not from the contents. Two wrappers over one
        /// instance therefore hash alike, while two instances with equal contents usually do not.
        /// It throws once Handle is null.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle is null)
                throw new ObjectDisposedException(nameof(Handle));
            // Hashing the address keeps the hash stable for the life of the native instance even
            // while entries are added or removed, so the wrapper can be used as a hash key while
            // it is being changed.
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// A null obj, or an object of any other type, fails the pattern test and returns false
        /// before any handle is touched.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (!(obj is OCRFieldingPatternDictionary other))
                return false;
            // Equality is decided by comparing hash codes and native addresses. Two separate
            // wrapper objects over the same native dictionary therefore compare equal.
            // obj.GetHashCode() is a virtual call on the other object, and this.GetHashCode()
            // throws ObjectDisposedException once this wrapper has no handle, so Equals can
            // throw too.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }
        /// <summary>
        /// Handles null before calling Equals, so comparing a null reference never calls a method
        /// on null. For example, a null and b null gives true, a null and b non-null gives false,
        /// and a non-null with b null goes to Equals, which returns false.
        /// </summary>
        public static bool operator ==(OCRFieldingPatternDictionary? a, OCRFieldingPatternDictionary? b)
        {
            // When a is null, the result depends only on whether b is also null. Neither handle is
            // inspected.
            if (a is null)
                return b is null;
            return a.Equals(b);
        }
        /// <summary>
        /// Defined as the exact negation of ==, so the two operators always agree, including for
        /// null operands and on exceptions from Equals.
        /// </summary>
        public static bool operator !=(OCRFieldingPatternDictionary? a, OCRFieldingPatternDictionary? b)
        {
            return ! (a == b);
        }
        #endregion // Equality and HashCode
        #region recording / language tools

        /// <summary>
        /// Matches a pair only when the key exists and the stored value equals item.Value under
        /// EqualityComparer&lt;OCRFieldingPattern&gt;.Default, so value comparison follows that
        /// type's own Equals.
        /// </summary>
        public override bool Contains(System.Collections.Generic.KeyValuePair<string, OCRFieldingPattern> item)
        {
            // The && short-circuits: a missing key returns false without comparing values, so val,
            // which is filled even on a miss, is compared only after a successful lookup.
            return this.TryGetValue(item.Key, out OCRFieldingPattern? val) && System.Collections.Generic.EqualityComparer<OCRFieldingPattern> .Default.Equals(val, item.Value);
        }

        /// <summary>
        /// Fills array from arrayIndex with the dictionary's pairs in native index order, reading
        /// each pair through TryGetByIndex.
        /// </summary>
        public override void CopyTo(System.Collections.Generic.KeyValuePair<string, OCRFieldingPattern>[] array, int arrayIndex)
        {
            if (array == null)
                throw new System.ArgumentNullException("Array is null");
            // arrayIndex may equal array.Length. That passes this check and, with Count 0, copies
            // nothing. For example, a length-3 array with arrayIndex 3 is accepted for an empty
            // dictionary.
            if (arrayIndex < 0 || arrayIndex > array.Length)
                throw new System.ArgumentOutOfRangeException("arrayIndex is out of range");
            // Checks that the room left can hold every entry. For example, a length-5 array,
            // arrayIndex 2 and Count 3 gives 5 - 2 = 3, which is not less than 3, so slots 2, 3
            // and 4 are filled.
            if (array.Length - arrayIndex < Count)
                throw new System.ArgumentException("Array is too small");
            // Count is read once into i for the loop bound; this is a second native read after the
            // size check. arrayIndex advances only when TryGetByIndex succeeds, so a failed index
            // leaves no gap; the written pairs stay packed and the remaining slots at the end keep
            // their old values.
            for (int i = Count, j = 0; j < i; j++)
                if (TryGetByIndex(j, out string key, out OCRFieldingPattern? val))
                    array[arrayIndex++] = new System.Collections.Generic.KeyValuePair<string, OCRFieldingPattern>(key, val);
        }

        /// <summary>
        /// The indexer is a thin forward: get goes through GetItemByKey and set through setItem, so
        /// it has the same native lookup and overwrite behaviour as those methods.
        /// </summary>
        public override OCRFieldingPattern this[string key] { get { return GetItemByKey(key); } set { setItem(key, value); } }

        /// <summary>
        /// Adds a pair by splitting it into key and value and calling the keyed Add, which goes to
        /// native code.
        /// </summary>
        public override void Add(System.Collections.Generic.KeyValuePair<string, OCRFieldingPattern> item)
        {
            Add(item.Key, item.Value);
        }

        /// <summary>
        /// Removes a pair only when the stored value for the key equals item.Value, comparing with
        /// the same default comparer as Contains.
        /// </summary>
        public override bool Remove(System.Collections.Generic.KeyValuePair<string, OCRFieldingPattern> item)
        {
            // The lookup uses GetItemByKey and not TryGetValue, so a missing key is handled by
            // that native lookup rather than by a false return here.
            OCRFieldingPattern val = GetItemByKey(item.Key);
            return System.Collections.Generic.EqualityComparer<OCRFieldingPattern>.Default.Equals(val, item.Value) && Remove(item.Key);
        }
        #endregion // recording

        #region InteropSupport
        /// <summary>
        /// Groups the native entry points, the callback delegate shapes and one handler class per
        /// event. It is private, so only this dictionary uses these bindings.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Every DllImport below loads from this one library name.
            /// </summary>
            private const string DllName = "MivaNix.DraraRex.ffi.dll";
            // Externs
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_Construct_")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_Construct_(out InstanceData _OutResult_);
            /// <summary>
            /// Getter entry points take the native instance pointer and write their value to an out
            /// parameter; the returned InstanceData is the call status.
            /// </summary>
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_Get_Count")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_Get_Count(nint instance, out int _OutResult_);
            /// <summary>
            /// UnmanagedType.I1 marshals the bool as one byte instead of the default four-byte
            /// Win32 BOOL, so it matches a one-byte bool in the native code.
            /// </summary>
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_Get_IsReadOnly")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_Get_IsReadOnly(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_Get_ChangedEventSuspended(nint instance, out int _OutResult_);
            /// <summary>
            /// LPUTF8Str sends the key as a null-terminated UTF-8 string, so keys with non-ASCII
            /// characters keep their characters across the boundary.
            /// </summary>
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_ContainsKey_0_const_std_string_ref_const_")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_ContainsKey_0_const_std_string_ref_const_(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            /// <summary>
            /// String results come back as a raw nint pointer rather than a marshalled string, and
            /// the caller converts them with Conversion.GetString.
            /// </summary>
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_Key_0_int32_tconst_")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_Key_0_int32_tconst_(nint instance, int index, out nint _OutResult_);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_Item_0_const_std_string_ref_const_")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_Item_0_const_std_string_ref_const_(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, out InstanceData _OutResult_);
            /// <summary>
            /// The found flag and the value are both out parameters, and the returned InstanceData
            /// carries the status as in every other entry point.
            /// </summary>
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_TryGetValue_0_const_std_string_ref__1_std_shared_ptr_MivaNix_MiroDor_OCRFieldingPattern__ref_")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_TryGetValue_0_const_std_string_ref__1_std_shared_ptr_MivaNix_MiroDor_OCRFieldingPattern__ref_(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, out InstanceData value, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            /// <summary>
            /// One call returns the key pointer, the value instance and the success flag together,
            /// which saves separate Key and item calls per index.
            /// </summary>
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_shared_ptr_MivaNix_MiroDor_OCRFieldingPattern__ref_")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_shared_ptr_MivaNix_MiroDor_OCRFieldingPattern__ref_(nint instance, int index, out nint key, out InstanceData value, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_Clear_")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_Clear_(nint instance);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_Remove_0_const_std_string_ref_")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_Remove_0_const_std_string_ref_(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            /// <summary>
            /// The value goes across as a plain nint handle, produced on the managed side by
            /// Conversion.ToHandle.
            /// </summary>
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_Add_0_const_std_string_ref__1_const_std_shared_ptr_MivaNix_MiroDor_OCRFieldingPattern__ref_")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_Add_0_const_std_string_ref__1_const_std_shared_ptr_MivaNix_MiroDor_OCRFieldingPattern__ref_(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, nint value);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_setItem_0_const_std_string_ref__1_const_std_shared_ptr_MivaNix_MiroDor_OCRFieldingPattern__ref_")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_setItem_0_const_std_string_ref__1_const_std_shared_ptr_MivaNix_MiroDor_OCRFieldingPattern__ref_(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, nint value);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_ResumeAndRaiseChangedEvent_(nint instance);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_SuspendChangedEvent_(nint instance);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_GetTypeMeta_const_(nint instance, out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_ToString_")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_ToString_(nint instance, out nint _OutResult_);
            /// <summary>
            /// The Subscribe entry points receive a delegate that the marshaller exposes as a
            /// function pointer, a subscriber id, and a releaseGCHandle function pointer. Each
            /// event has its own Subscribe and Unsubscribe pair.
            /// </summary>
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_ChangedEvent_Subscribe(nint instance, long subscriberId, OCRFieldingPatternDictionaryChangedEventCallback callback, nint releaseGCHandle);
            /// <summary>
            /// Unsubscribe needs only the instance and subscriber id, so the id given at Subscribe
            /// is what identifies the registration.
            /// </summary>
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_ChangedEvent_Unsubscribe(nint instance, long subscriberId);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_ClearingEvent_Subscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_ClearingEvent_Subscribe(nint instance, long subscriberId, OCRFieldingPatternDictionaryClearingEventCallback callback, nint releaseGCHandle);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_ClearingEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_ClearingEvent_Unsubscribe(nint instance, long subscriberId);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_ClearedEvent_Subscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_ClearedEvent_Subscribe(nint instance, long subscriberId, OCRFieldingPatternDictionaryClearedEventCallback callback, nint releaseGCHandle);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_ClearedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_ClearedEvent_Unsubscribe(nint instance, long subscriberId);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_InsertingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_InsertingItemEvent_Subscribe(nint instance, long subscriberId, OCRFieldingPatternDictionaryInsertingItemEventCallback callback, nint releaseGCHandle);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_InsertingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_InsertingItemEvent_Unsubscribe(nint instance, long subscriberId);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_InsertedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_InsertedItemEvent_Subscribe(nint instance, long subscriberId, OCRFieldingPatternDictionaryInsertedItemEventCallback callback, nint releaseGCHandle);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_InsertedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_InsertedItemEvent_Unsubscribe(nint instance, long subscriberId);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_RemovingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_RemovingItemEvent_Subscribe(nint instance, long subscriberId, OCRFieldingPatternDictionaryRemovingItemEventCallback callback, nint releaseGCHandle);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_RemovingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_RemovingItemEvent_Unsubscribe(nint instance, long subscriberId);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_RemovedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_RemovedItemEvent_Subscribe(nint instance, long subscriberId, OCRFieldingPatternDictionaryRemovedItemEventCallback callback, nint releaseGCHandle);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_RemovedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_RemovedItemEvent_Unsubscribe(nint instance, long subscriberId);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_ReplacingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_ReplacingItemEvent_Subscribe(nint instance, long subscriberId, OCRFieldingPatternDictionaryReplacingItemEventCallback callback, nint releaseGCHandle);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_ReplacingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_ReplacingItemEvent_Unsubscribe(nint instance, long subscriberId);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_ReplacedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_ReplacedItemEvent_Subscribe(nint instance, long subscriberId, OCRFieldingPatternDictionaryReplacedItemEventCallback callback, nint releaseGCHandle);
            [System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "MivaNix_MiroDor_OCRFieldingPatternDictionary_ReplacedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRFieldingPatternDictionary_ReplacedItemEvent_Unsubscribe(nint instance, long subscriberId);
            // Callbacks
            public delegate void OCRFieldingPatternDictionaryChangedEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] InstanceData arg0);
            /// <summary>
            /// Clearing and Cleared callbacks carry only the sender, which is why their handler
            /// classes raise with EventArgs.Empty.
            /// </summary>
            public delegate void OCRFieldingPatternDictionaryClearingEventCallback(InstanceData sender);
            public delegate void OCRFieldingPatternDictionaryClearedEventCallback(InstanceData sender);
            /// <summary>
            /// Insert and remove callbacks carry the key as a string pointer and the pattern as an
            /// InstanceData, both converted in the handler lambdas.
            /// </summary>
            public delegate void OCRFieldingPatternDictionaryInsertingItemEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] nint arg0, [System.Runtime.InteropServices.Out] InstanceData arg1);
            public delegate void OCRFieldingPatternDictionaryInsertedItemEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] nint arg0, [System.Runtime.InteropServices.Out] InstanceData arg1);
            public delegate void OCRFieldingPatternDictionaryRemovingItemEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] nint arg0, [System.Runtime.InteropServices.Out] InstanceData arg1);
            public delegate void OCRFieldingPatternDictionaryRemovedItemEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] nint arg0, [System.Runtime.InteropServices.Out] InstanceData arg1);
            /// <summary>
            /// Replace callbacks carry a key and two pattern instances, which become the
            /// DictionaryReplaceEventArgs in the order received.
            /// </summary>
            public delegate void OCRFieldingPatternDictionaryReplacingItemEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] nint arg0, [System.Runtime.InteropServices.Out] InstanceData arg1, [System.Runtime.InteropServices.Out] InstanceData arg2);
            public delegate void OCRFieldingPatternDictionaryReplacedItemEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] nint arg0, [System.Runtime.InteropServices.Out] InstanceData arg1, [System.Runtime.InteropServices.Out] InstanceData arg2);
            // Event args
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Kept in a field so that the same delegate instance is passed to the native
                /// Subscribe and stays reachable as long as this handler object does; a delegate
                /// that native code calls later must not be collected.
                /// </summary>
                OCRFieldingPatternDictionaryChangedEventCallback callback;
                /// <summary>
                /// Builds the callback once per handler instance. It converts the native sender and
                /// change arguments to managed objects and then raises.
                /// </summary>
                public ChangedEvent()
                {
                    //Raise is protected method and do not allow to use expression bodies as well
                    callback = (InstanceData sender, InstanceData arg0) => { Raise(Conversion.GetObject<Object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0)); };
                }
                /// <summary>
                /// Registers the stored callback with the native event for this source and id, and
                /// turns a failed status into an exception.
                /// </summary>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_MiroDor_OCRFieldingPatternDictionary_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Removes the native registration for this owner and subscriber id; a failure is
                /// thrown through ThrowIfError.
                /// </summary>
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_MiroDor_OCRFieldingPatternDictionary_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public class ClearingEvent : InteropEventHandler<EventArgs>
            {
                /// <summary>
                /// Holds the Clearing callback for the same reason as in ChangedEvent: it must stay
                /// reachable while the native side can call it.
                /// </summary>
                OCRFieldingPatternDictionaryClearingEventCallback callback;
                /// <summary>
                /// The lambda converts only the sender, because the native Clearing callback passes
                /// no other arguments.
                /// </summary>
                public ClearingEvent()
                {
                    //Raise is protected method and do not allow to use expression bodies as well
                    callback = (InstanceData sender) => { Raise(Conversion.GetObject<Object>(sender), EventArgs.Empty); };
                }
                /// <summary>
                /// Same registration pattern as ChangedEvent, bound to the native Clearing event.
                /// </summary>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_MiroDor_OCRFieldingPatternDictionary_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_MiroDor_OCRFieldingPatternDictionary_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Handler for Cleared, identical in shape to ClearingEvent but bound to the separate
            /// native Cleared entry points.
            /// </summary>
            public class ClearedEvent : InteropEventHandler<EventArgs>
            {
                OCRFieldingPatternDictionaryClearedEventCallback callback;
                public ClearedEvent()
                {
                    //Raise is protected method and do not allow to use expression bodies as well
                    callback = (InstanceData sender) => { Raise(Conversion.GetObject<Object>(sender), EventArgs.Empty); };
                }
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_MiroDor_OCRFieldingPatternDictionary_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_MiroDor_OCRFieldingPatternDictionary_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Turns native InsertingItem callbacks into DictionaryInsertEventArgs.
            /// </summary>
            public class InsertingItemEvent : InteropEventHandler<DictionaryInsertEventArgs<string, OCRFieldingPattern>>
            {
                OCRFieldingPatternDictionaryInsertingItemEventCallback callback;
                /// <summary>
                /// Decodes the key pointer with Conversion.GetString and the pattern with
                /// Conversion.GetObject before building the args, so handlers receive managed
                /// values only.
                /// </summary>
                public InsertingItemEvent()
                {
                    //Raise is protected method and do not allow to use expression bodies as well
                    callback = (InstanceData sender, nint arg0, InstanceData arg1) => { Raise(Conversion.GetObject<Object>(sender), new DictionaryInsertEventArgs<string, OCRFieldingPattern>(Conversion.GetString(arg0), Conversion.GetObject<OCRFieldingPattern>(arg1))); };
                }
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_MiroDor_OCRFieldingPatternDictionary_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_MiroDor_OCRFieldingPatternDictionary_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Same decoding as InsertingItemEvent, but registered against the native InsertedItem
            /// entry points.
            /// </summary>
            public class InsertedItemEvent : InteropEventHandler<DictionaryInsertEventArgs<string, OCRFieldingPattern>>
            {
                OCRFieldingPatternDictionaryInsertedItemEventCallback callback;
                public InsertedItemEvent()
                {
                    //Raise is protected method and do not allow to use expression bodies as well
                    callback = (InstanceData sender, nint arg0, InstanceData arg1) => { Raise(Conversion.GetObject<Object>(sender), new DictionaryInsertEventArgs<string, OCRFieldingPattern>(Conversion.GetString(arg0), Conversion.GetObject<OCRFieldingPattern>(arg1))); };
                }
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_MiroDor_OCRFieldingPatternDictionary_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_MiroDor_OCRFieldingPatternDictionary_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Turns native RemovingItem callbacks into DictionaryRemoveEventArgs built from the
            /// key and pattern.
            /// </summary>
            public class RemovingItemEvent : InteropEventHandler<DictionaryRemoveEventArgs<string, OCRFieldingPattern>>
            {
                OCRFieldingPatternDictionaryRemovingItemEventCallback callback;
                public RemovingItemEvent()
                {
                    //Raise is protected method and do not allow to use expression bodies as well
                    callback = (InstanceData sender, nint arg0, InstanceData arg1) => { Raise(Conversion.GetObject<Object>(sender), new DictionaryRemoveEventArgs<string, OCRFieldingPattern>(Conversion.GetString(arg0), Conversion.GetObject<OCRFieldingPattern>(arg1))); };
                }
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_MiroDor_OCRFieldingPatternDictionary_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_MiroDor_OCRFieldingPatternDictionary_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Same decoding as RemovingItemEvent, registered against the native RemovedItem entry
            /// points.
            /// </summary>
            public class RemovedItemEvent : InteropEventHandler<DictionaryRemoveEventArgs<string, OCRFieldingPattern>>
            {
                OCRFieldingPatternDictionaryRemovedItemEventCallback callback;
                public RemovedItemEvent()
                {
                    //Raise is protected method and do not allow to use expression bodies as well
                    callback = (InstanceData sender, nint arg0, InstanceData arg1) => { Raise(Conversion.GetObject<Object>(sender), new DictionaryRemoveEventArgs<string, OCRFieldingPattern>(Conversion.GetString(arg0), Conversion.GetObject<OCRFieldingPattern>(arg1))); };
                }
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_MiroDor_OCRFieldingPatternDictionary_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_MiroDor_OCRFieldingPatternDictionary_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Turns native ReplacingItem callbacks into DictionaryReplaceEventArgs built from the
            /// key and two patterns.
            /// </summary>
            public class ReplacingItemEvent : InteropEventHandler<DictionaryReplaceEventArgs<string, OCRFieldingPattern>>
            {
                OCRFieldingPatternDictionaryReplacingItemEventCallback callback;
                /// <summary>
                /// arg1 and arg2 are converted separately and passed to the args constructor in
                /// that order, so their meaning follows the order the native side supplies them.
                /// </summary>
                public ReplacingItemEvent()
                {
                    //Raise is protected method and do not allow to use expression bodies as well
                    callback = (InstanceData sender, nint arg0, InstanceData arg1, InstanceData arg2) => { Raise(Conversion.GetObject<Object>(sender), new DictionaryReplaceEventArgs<string, OCRFieldingPattern>(Conversion.GetString(arg0), Conversion.GetObject<OCRFieldingPattern>(arg1), Conversion.GetObject<OCRFieldingPattern>(arg2))); };
                }
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_MiroDor_OCRFieldingPatternDictionary_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_MiroDor_OCRFieldingPatternDictionary_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Same decoding as ReplacingItemEvent, registered against the native ReplacedItem
            /// entry points.
            /// </summary>
            public class ReplacedItemEvent : InteropEventHandler<DictionaryReplaceEventArgs<string, OCRFieldingPattern>>
            {
                OCRFieldingPatternDictionaryReplacedItemEventCallback callback;
                public ReplacedItemEvent()
                {
                    //Raise is protected method and do not allow to use expression bodies as well
                    callback = (InstanceData sender, nint arg0, InstanceData arg1, InstanceData arg2) => { Raise(Conversion.GetObject<Object>(sender), new DictionaryReplaceEventArgs<string, OCRFieldingPattern>(Conversion.GetString(arg0), Conversion.GetObject<OCRFieldingPattern>(arg1), Conversion.GetObject<OCRFieldingPattern>(arg2))); };
                }
                /// <summary>
                /// Registration for ReplacedItem. Like the others it throws if the native subscribe
                /// reports an error.
                /// </summary>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_MiroDor_OCRFieldingPatternDictionary_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Ends the ReplacedItem registration for this subscriber id and throws on a failed
                /// status.
                /// </summary>
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_MiroDor_OCRFieldingPatternDictionary_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
        #endregion // InteropSupport
    }
}
