/*
 * Wraps a native, read-only keyed collection of result objects behind an interop handle, exposing
 * its count, aggregate tolerance, pass, warn and reject status, per-category value counts, and
 * lookup by index or string key. Each native-backed member checks the handle, calls an extern in
 * the nested InteropSupport class with the raw handle, and reads results through out parameters.
 * The InstanceData return value is checked with ThrowIfError before any out value is converted or
 * returned. Enumeration, both CopyTo overloads and the indexers are built on Count, GetItem,
 * TryGetValue, TryGetByIndex and GetItemByKey. Equality and hashing compare the native address, so
 * two wrappers over one native object are equal.
 */
namespace MivaNix.ResultLimit
{
    using MivaNix.ResultLimit.Implementation;

    public sealed partial class ResultLimitResultReadOnlyCollection : ReadOnlyKeyedCollectionOfResultLimitResultPtr, Cognex.Rbbt.IObject
    {

        /// <summary>
        /// Read from the native side on every access and never cached, so the value is whatever the
        /// native collection reports at the moment of the call.
        /// </summary>
        public override int Count
        {
            get
            {
                // A null handle is treated as a disposed object; every member that reaches native
                // code starts with this same check.
                if (Handle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _instanceData;
                int _OutResult_;
                // ToHandle turns this wrapper into the raw pointer the extern expects; the count
                // arrives through the out parameter, while the return value carries only the
                // call's error state.
                _instanceData = InteropSupport.MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                // Checking the error state before returning means a native failure surfaces as an
                // exception instead of handing back whatever was left in the out variable.
                _instanceData.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// A single status for the whole collection, computed natively and marshalled straight into
        /// the enum type without any mapping on this side.
        /// </summary>
        public MivaNix.ResultLimit.ResultLimitToolToleranceStatusConstants AggregateToleranceStatus
        {
            get
            {
                if (Handle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _instanceData;
                ResultLimitToolToleranceStatusConstants _OutResult_;
                _instanceData = InteropSupport.MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_AggregateToleranceStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _instanceData.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// The native function returns the flag as a one-byte value; the I1 marshalling on the
        /// extern turns it into a bool. AggregateWarn and AggregateReject are read the same way.
        /// </summary>
        public bool AggregatePass
        {
            get
            {
                if (Handle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _instanceData;
                bool _OutResult_;
                _instanceData = InteropSupport.MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_AggregatePass(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _instanceData.ThrowIfError();
                return _OutResult_;
            }
        }

        public bool AggregateWarn
        {
            get
            {
                if (Handle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _instanceData;
                bool _OutResult_;
                _instanceData = InteropSupport.MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_AggregateWarn(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _instanceData.ThrowIfError();
                return _OutResult_;
            }
        }

        public bool AggregateReject
        {
            get
            {
                if (Handle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _instanceData;
                bool _OutResult_;
                _instanceData = InteropSupport.MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_AggregateReject(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _instanceData.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// The per-category counts (pass, warn, reject, invalid) come from separate native calls.
        /// Nothing here checks that they add up to Count.
        /// </summary>
        public int NumPassValues
        {
            get
            {
                if (Handle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _instanceData;
                int _OutResult_;
                _instanceData = InteropSupport.MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_NumPassValues(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _instanceData.ThrowIfError();
                return _OutResult_;
            }
        }

        public int NumWarnValues
        {
            get
            {
                if (Handle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _instanceData;
                int _OutResult_;
                _instanceData = InteropSupport.MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_NumWarnValues(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _instanceData.ThrowIfError();
                return _OutResult_;
            }
        }

        public int NumRejectValues
        {
            get
            {
                if (Handle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _instanceData;
                int _OutResult_;
                _instanceData = InteropSupport.MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_NumRejectValues(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _instanceData.ThrowIfError();
                return _OutResult_;
            }
        }

        public int NumInvalidValues
        {
            get
            {
                if (Handle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _instanceData;
                int _OutResult_;
                _instanceData = InteropSupport.MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_NumInvalidValues(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _instanceData.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// The key is marshalled with the string type held in the LPUTF8Str constant, and the match
        /// itself is done natively.
        /// </summary>
        public override bool ContainsKey (string key)
        {
            if (Handle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _instanceData;
            bool _OutResult_;
            _instanceData = InteropSupport.MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_ContainsKey_0_const_std_string_ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), key, out _OutResult_);
            _instanceData.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// No bounds check is made here; a bad index can only surface as an error reported through
        /// ThrowIfError. The key comes back as a native string pointer and is converted by
        /// GetString.
        /// </summary>
        public override string Key (int index)
        {
            if (Handle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _instanceData;
            System.IntPtr _OutResult_;
            _instanceData = InteropSupport.MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Key_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutResult_);
            _instanceData.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// The native item comes back as InstanceData and is wrapped as a ResultLimitResult by
        /// GetObject. The string indexer at the end of the class goes through this method.
        /// </summary>
        public override ResultLimitResult GetItemByKey (string key)
        {
            if (Handle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _instanceData, _OutResult_DATA_;
            _instanceData = InteropSupport.MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Item_0_const_std_string_ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), key, out _OutResult_DATA_);
            _instanceData.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<ResultLimitResult>(_OutResult_DATA_);
        }

        /// <summary>
        /// The out value is assigned from value_DATA whether or not the lookup succeeded, so on a
        /// false result it holds whatever GetObject makes of the empty data.
        /// </summary>
        public override bool TryGetValue (string key, out ResultLimitResult value)
        {
            if (Handle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _instanceData, value_DATA;
            bool _OutResult_;
            _instanceData = InteropSupport.MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_TryGetValue_0_const_std_string_ref__1_std_shared_ptr_MivaNix_ResultLimit_ResultLimitResult__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), key, out value_DATA, out _OutResult_);
            _instanceData.ThrowIfError();
            value = Cognex.Rbbt.Interop.Conversion.GetObject<ResultLimitResult>(value_DATA);
            return _OutResult_;
        }

        /// <summary>
        /// Fetches both the key and the value at one position in a single native call. The
        /// key/value CopyTo uses this method, so one call per entry covers both halves of the pair.
        /// </summary>
        public override bool TryGetByIndex (int index, out string key, out ResultLimitResult value)
        {
            if (Handle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _instanceData, value_DATA;
            System.IntPtr key_ptr;
            bool _OutResult_;
            _instanceData = InteropSupport.MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_shared_ptr_MivaNix_ResultLimit_ResultLimitResult__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out key_ptr, out value_DATA, out _OutResult_);
            _instanceData.ThrowIfError();
            key = Cognex.Rbbt.Interop.Conversion.GetString(key_ptr);
            value = Cognex.Rbbt.Interop.Conversion.GetObject<ResultLimitResult>(value_DATA);
            return _OutResult_;
        }

        /// <summary>
        /// The only positional read path. The enumerator, the element CopyTo and the int indexer
        /// all call it, so each element read costs one native call.
        /// </summary>
        public override ResultLimitResult GetItem (int index)
        {
            if (Handle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _instanceData, _OutResult_DATA_;
            _instanceData = InteropSupport.MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutResult_DATA_);
            _instanceData.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<ResultLimitResult>(_OutResult_DATA_);
        }

        /// <summary>
        /// The text is produced entirely on the native side and converted from a native string
        /// pointer.
        /// </summary>
        public override string ToString()
        {
            if (Handle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _instanceData;
            System.IntPtr _OutResult_;
            _instanceData = InteropSupport.MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _instanceData.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        /// <summary>
        /// Hashing the native address keeps this consistent with Equals, which compares that same
        /// address.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null) throw new System.ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Null or a different type gives false. The hash comparison is a quick filter; the address
        /// comparison makes the decision.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ResultLimitResultReadOnlyCollection other)) return false;
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <summary>
        /// The casts to object stop this operator from calling itself. Two nulls compare equal, and
        /// null against an instance compares unequal; otherwise the result comes from Equals.
        /// </summary>
        public static bool operator==(MivaNix.ResultLimit.ResultLimitResultReadOnlyCollection a, MivaNix.ResultLimit.ResultLimitResultReadOnlyCollection b)
        {
            if ((object)a == null)
                return (object)b == null;
            return a.Equals(b);
        }

        public static bool operator!=(MivaNix.ResultLimit.ResultLimitResultReadOnlyCollection a, MivaNix.ResultLimit.ResultLimitResultReadOnlyCollection b)
        {
            return !(a == b);
        }
    }

    public sealed partial class ResultLimitResultReadOnlyCollection
    {
        /// <summary>
        /// Set once by the constructor. Handle exposes it through the interface, and a null value
        /// is what every member treats as disposed.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        public override Cognex.Rbbt.Interop.IInteropHandle Handle => _interopHandle;

        /// <summary>
        /// Internal, so instances are built only inside the assembly and always from an existing
        /// native handle.
        /// </summary>
        internal ResultLimitResultReadOnlyCollection(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Count is read once and reused, for example: array length 5, arrayIndex 2, Count 3 gives
        /// 5 − 2 = 3 ≥ 3, so slots 2 to 4 are filled. A Count of 4 throws before anything is
        /// written. An arrayIndex equal to array.Length is accepted only when Count is 0.
        /// </summary>
        public override void CopyTo(ResultLimitResult[] array, int arrayIndex)
        {
            if (array == null) throw new System.ArgumentNullException(nameof(array));
            if (arrayIndex < 0 || arrayIndex > array.Length) throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
            int count = Count;
            if ((array.Length - arrayIndex) < count) throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));

            for (int i = 0; i < count; ++i)
            {
                array[arrayIndex + i] = GetItem(i);
            }
        }

        /// <summary>
        /// As an iterator, none of this body runs until the first MoveNext. The disposed check
        /// inside Count and the count snapshot happen at that point, not when GetEnumerator is
        /// called.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<ResultLimitResult> GetEnumerator()
        {
            int count = Count;
            for (int i = 0; i < count; ++i)
            {
                yield return GetItem(i);
            }
        }

        /// <summary>
        /// Positional access by index, delegating to GetItem.
        /// </summary>
        public override ResultLimitResult this [int index]
        {
            get
            {
                return GetItem(index);
            }
        }
        /// <summary>
        /// Matches only when the key exists and the stored value equals item.Value under the
        /// default comparer, so the result depends on ResultLimitResult's own Equals.
        /// </summary>
        public override bool Contains(System.Collections.Generic.KeyValuePair<string, ResultLimitResult> item)
        {
            ResultLimitResult value;
            if(!TryGetValue(item.Key, out value))
            {
                return false;
            }

            return System.Collections.Generic.EqualityComparer<ResultLimitResult>.Default.Equals(value, item.Value);
        }

        /// <summary>
        /// Unlike the element overload, a too-small array raises ArgumentException here rather than
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override void CopyTo(System.Collections.Generic.KeyValuePair<string, ResultLimitResult>[] array, int arrayIndex)
        {
            if(array == null) throw new System.ArgumentNullException("Array is null");
            if(arrayIndex < 0 || arrayIndex > array.Length) throw new System.ArgumentOutOfRangeException("arrayIndex is out of range");
            int numItemsToCopy = Count;
            if((array.Length - arrayIndex) < numItemsToCopy) throw new System.ArgumentException("Array is too small");
            for(int i=0; i < numItemsToCopy; ++i)
            {
                string key;
                ResultLimitResult value;
                // arrayIndex moves forward only when TryGetByIndex succeeds, so failed entries
                // leave no gap. For example, with Count 3, arrayIndex 0 and entry 1 failing, slots
                // 0 and 1 are filled and slot 2 is left untouched.
                if(TryGetByIndex(i, out key, out value))
                {
                    array[arrayIndex++] = new System.Collections.Generic.KeyValuePair<string, ResultLimitResult>(key, value);
                }
            }
        }
        /// <summary>
        /// Key lookup through GetItemByKey.
        /// </summary>
        public override ResultLimitResult this [string key] => GetItemByKey(key);

        /// <summary>
        /// A debugger display helper: Items turns the wrapped sequence into an array, and
        /// RootHidden shows the elements directly in place of an Items node.
        /// </summary>
        internal class DebugView {
            private System.Collections.Generic.IEnumerable<ResultLimitResult> _target;

            public DebugView(System.Collections.Generic.IEnumerable<ResultLimitResult> t)
            {
                _target = t;
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public ResultLimitResult[] Items
            {
                get
                {
                     // A null target yields an empty array. Otherwise ToArray enumerates the whole
                     // sequence, which makes one native call per element.
                     if (_target != null) return System.Linq.Enumerable.ToArray(_target);
                    else return new ResultLimitResult[0];
                }
            }
        }

        /// <summary>
        /// Extern declarations for the native library. Each one returns InstanceData that carries
        /// the error state and writes its results to out parameters.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Used as the MarshalAs type for every string key parameter below.
            /// </summary>
            private const System.Runtime.InteropServices.UnmanagedType LPUTF8Str = (System.Runtime.InteropServices.UnmanagedType)48;

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ResultLimit.ffi.dll", EntryPoint="MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_Count")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_Count(System.IntPtr instance, out int _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ResultLimit.ffi.dll", EntryPoint="MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_AggregateToleranceStatus")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_AggregateToleranceStatus(System.IntPtr instance, out ResultLimitToolToleranceStatusConstants _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ResultLimit.ffi.dll", EntryPoint="MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_AggregatePass")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_AggregatePass(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ResultLimit.ffi.dll", EntryPoint="MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_AggregateWarn")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_AggregateWarn(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ResultLimit.ffi.dll", EntryPoint="MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_AggregateReject")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_AggregateReject(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ResultLimit.ffi.dll", EntryPoint="MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_NumPassValues")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_NumPassValues(System.IntPtr instance, out int _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ResultLimit.ffi.dll", EntryPoint="MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_NumWarnValues")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_NumWarnValues(System.IntPtr instance, out int _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ResultLimit.ffi.dll", EntryPoint="MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_NumRejectValues")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_NumRejectValues(System.IntPtr instance, out int _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ResultLimit.ffi.dll", EntryPoint="MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_NumInvalidValues")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Get_NumInvalidValues(System.IntPtr instance, out int _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ResultLimit.ffi.dll", EntryPoint="MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_ContainsKey_0_const_std_string_ref_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_ContainsKey_0_const_std_string_ref_const_(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAsAttribute(LPUTF8Str)] string key, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ResultLimit.ffi.dll", EntryPoint="MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Key_0_int32_tconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Key_0_int32_tconst_(System.IntPtr instance, int index, out System.IntPtr _OutResult_);

            /// <summary>
            /// Objects cross the boundary as InstanceData, not as raw pointers, and are wrapped
            /// afterward by GetObject.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ResultLimit.ffi.dll", EntryPoint="MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Item_0_const_std_string_ref_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Item_0_const_std_string_ref_const_(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAsAttribute(LPUTF8Str)] string key, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ResultLimit.ffi.dll", EntryPoint="MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_TryGetValue_0_const_std_string_ref__1_std_shared_ptr_MivaNix_ResultLimit_ResultLimitResult__ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_TryGetValue_0_const_std_string_ref__1_std_shared_ptr_MivaNix_ResultLimit_ResultLimitResult__ref_(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAsAttribute(LPUTF8Str)] string key, out Cognex.Rbbt.Interop.InstanceData value, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ResultLimit.ffi.dll", EntryPoint="MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_shared_ptr_MivaNix_ResultLimit_ResultLimitResult__ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_shared_ptr_MivaNix_ResultLimit_ResultLimitResult__ref_(System.IntPtr instance, int index, out System.IntPtr key, out Cognex.Rbbt.Interop.InstanceData value, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ResultLimit.ffi.dll", EntryPoint="MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Item_0_int32_tconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_Item_0_int32_tconst_(System.IntPtr instance, int index, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ResultLimit.ffi.dll", EntryPoint="MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
        }
    }
}
