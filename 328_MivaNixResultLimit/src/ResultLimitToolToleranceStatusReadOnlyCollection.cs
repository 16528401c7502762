/*
 * Wraps a native, read-only list of tool tolerance status values behind an interop handle. Count,
 * GetItem and ToString each check the handle, call an extern in the nested InteropSupport class,
 * and check the returned error state before returning. Enumeration, CopyTo and the indexer are
 * built on Count and GetItem, and equality compares native addresses.
 */
namespace MivaNix.ResultLimit
{
    using MivaNix.ResultLimit.Implementation;

    public sealed partial class ResultLimitToolToleranceStatusReadOnlyCollection : ReadOnlyCollectionOfResultLimitToolToleranceStatusConstants, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Queried natively on each access and never cached.
        /// </summary>
        public override int Count
        {
            get
            {
                if (Handle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _instanceData;
                int _OutResult_;
                _instanceData = InteropSupport.MivaNix_ResultLimit_ResultLimitToolToleranceStatusReadOnlyCollection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _instanceData.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Status values come back directly as the enum type, with no wrapping step. Index range is
        /// not checked here; any range error must come through ThrowIfError.
        /// </summary>
        public override ResultLimitToolToleranceStatusConstants GetItem (int index)
        {
            if (Handle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _instanceData;
            ResultLimitToolToleranceStatusConstants _OutResult_;
            _instanceData = InteropSupport.MivaNix_ResultLimit_ResultLimitToolToleranceStatusReadOnlyCollection_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutResult_);
            _instanceData.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// The text is built natively and converted from a native string pointer.
        /// </summary>
        public override string ToString()
        {
            if (Handle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _instanceData;
            System.IntPtr _OutResult_;
            _instanceData = InteropSupport.MivaNix_ResultLimit_ResultLimitToolToleranceStatusReadOnlyCollection_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _instanceData.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        /// <summary>
        /// Hashing the native address keeps this consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null) throw new System.ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Null or another type gives false; otherwise both wrappers must point at the same native
        /// address.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ResultLimitToolToleranceStatusReadOnlyCollection other)) return false;
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <summary>
        /// The casts to object stop this operator from calling itself. Two nulls are equal.
        /// </summary>
        public static bool operator==(MivaNix.ResultLimit.ResultLimitToolToleranceStatusReadOnlyCollection a, MivaNix.ResultLimit.ResultLimitToolToleranceStatusReadOnlyCollection b)
        {
            if ((object)a == null)
                return (object)b == null;
            return a.Equals(b);
        }

        public static bool operator!=(MivaNix.ResultLimit.ResultLimitToolToleranceStatusReadOnlyCollection a, MivaNix.ResultLimit.ResultLimitToolToleranceStatusReadOnlyCollection b)
        {
            return !(a == b);
        }
    }

    public sealed partial class ResultLimitToolToleranceStatusReadOnlyCollection
    {
        /// <summary>
        /// Assigned once by the internal constructor; a null value counts as disposed.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        public override Cognex.Rbbt.Interop.IInteropHandle Handle => _interopHandle;

        internal ResultLimitToolToleranceStatusReadOnlyCollection(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Count is read once. For example, array length 4, arrayIndex 1 and Count 3 fills slots 1
        /// to 3, while a Count of 4 throws before anything is written.
        /// </summary>
        public override void CopyTo(ResultLimitToolToleranceStatusConstants[] array, int arrayIndex)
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
        /// Deferred: Count is read and the disposed check runs on the first MoveNext, after which
        /// each step is one GetItem call.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<ResultLimitToolToleranceStatusConstants> GetEnumerator()
        {
            int count = Count;
            for (int i = 0; i < count; ++i)
            {
                yield return GetItem(i);
            }
        }

        public override ResultLimitToolToleranceStatusConstants this [int index]
        {
            get
            {
                return GetItem(index);
            }
        }

        /// <summary>
        /// The debugger helper shows the status values as a flat array, with an empty array for a
        /// null target.
        /// </summary>
        internal class DebugView {
            private System.Collections.Generic.IEnumerable<ResultLimitToolToleranceStatusConstants> _target;

            public DebugView(System.Collections.Generic.IEnumerable<ResultLimitToolToleranceStatusConstants> t)
            {
                _target = t;
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public ResultLimitToolToleranceStatusConstants[] Items
            {
                get
                {
                     if (_target != null) return System.Linq.Enumerable.ToArray(_target);
                    else return new ResultLimitToolToleranceStatusConstants[0];
                }
            }
        }

        /// <summary>
        /// Extern declarations; each returns InstanceData holding the error state.
        /// </summary>
        private class InteropSupport
        {
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ResultLimit.ffi.dll", EntryPoint="MivaNix_ResultLimit_ResultLimitToolToleranceStatusReadOnlyCollection_Get_Count")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitToolToleranceStatusReadOnlyCollection_Get_Count(System.IntPtr instance, out int _OutResult_);

            /// <summary>
            /// The native function writes the status straight into the enum out parameter.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ResultLimit.ffi.dll", EntryPoint="MivaNix_ResultLimit_ResultLimitToolToleranceStatusReadOnlyCollection_Item_0_int32_tconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitToolToleranceStatusReadOnlyCollection_Item_0_int32_tconst_(System.IntPtr instance, int index, out ResultLimitToolToleranceStatusConstants _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ResultLimit.ffi.dll", EntryPoint="MivaNix_ResultLimit_ResultLimitToolToleranceStatusReadOnlyCollection_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_ResultLimitToolToleranceStatusReadOnlyCollection_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
        }
    }
}
