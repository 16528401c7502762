/*
 * Wraps a native read-only list of doubles behind a managed collection API, holding only an
 * interop handle to the native object. Count and GetItem each make one native call, and every
 * native call returns a status that is checked with ThrowIfError before its result is used.
 * CopyTo, the enumerator and the indexer are all built on Count and GetItem, so each element read
 * costs one native call. Equality and hashing use the native address, so two wrappers over the
 * same native object compare equal.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using MivaNix.Meta;

namespace MivaNix {
    public sealed class DoubleReadOnlyCollection : MivaNix.Implementation.ReadOnlyCollectionOfdouble, Cognex.Rbbt.IObject {
        /// <summary>
        /// Null stands for a disposed wrapper: the members below throw ObjectDisposedException when
        /// they find it null.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        public override Cognex.Rbbt.Interop.IInteropHandle Handle {
            get { return _interopHandle; }
        }

        /// <summary>
        /// Object Constructor.
        /// </summary>
        public DoubleReadOnlyCollection() {
            InstanceData _exceptionStatus;
            InstanceData _OutResult_LibraryBinding;
            // The native call fills the out parameter with the new object's data and returns a
            // separate status value.
            _exceptionStatus = InteropSupport.MivaNix_DoubleReadOnlyCollection_Construct_( out _OutResult_LibraryBinding );
            // The status is checked before the handle is built, so a wrapper is only created
            // around a native object that was actually made.
            _exceptionStatus.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_LibraryBinding);
        }


        /// <summary>
        /// Adopts an existing handle as it is, without any native call; a null handle gives a
        /// wrapper that reports itself as disposed.
        /// </summary>
        internal DoubleReadOnlyCollection(Cognex.Rbbt.Interop.InteropHandle handle) {
            _interopHandle = handle;
        }

        public override int Count {
            get {
                if (_interopHandle==null) { throw new System.ObjectDisposedException("Handle"); }
                InstanceData _exceptionStatus;
                System.Int32 _result_LibraryBinding;
                // Each read goes to the native side; the count is not cached in managed code.
                _exceptionStatus = InteropSupport.MivaNix_DoubleReadOnlyCollection_Get_Count( Conversion.ToHandle( this ), out _result_LibraryBinding );
                _exceptionStatus.ThrowIfError();
                return _result_LibraryBinding;
            }
        }

        public override double GetItem(int index) {
            if (_interopHandle==null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData _exceptionStatus;
            System.Double _result_LibraryBinding;
            // The index is passed through with no managed range check, so a bad index is reported
            // only through the returned status.
            _exceptionStatus = InteropSupport.MivaNix_DoubleReadOnlyCollection_Item_0_int32_tconst_( Conversion.ToHandle( this ) , index, out _result_LibraryBinding );
            _exceptionStatus.ThrowIfError();
            return _result_LibraryBinding;
        }

        #region Generated Comparison Operators
        public override int GetHashCode() {
            if (Handle == null) { throw new ObjectDisposedException("Handle"); }
            // Hashing the native address keeps equal objects, as Equals defines them, at equal
            // hash codes.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality holds only for another DoubleReadOnlyCollection over the same native address.
        /// </summary>
        public override bool Equals(Object obj) {
            DoubleReadOnlyCollection other = obj as DoubleReadOnlyCollection;
            if ((object)other == null) { return false; }
            // A null argument or another type gives false, but comparing against a disposed
            // wrapper, or from one, throws.
            if (Handle == null || other.Handle == null) { throw new ObjectDisposedException("Handle"); }
            return Handle.Address.Equals(other.Handle.Address);
        }

        public static bool operator ==(DoubleReadOnlyCollection a, DoubleReadOnlyCollection b) {
            if((object)a == null) {
                // The casts to object keep this null test from calling the overloaded operator
                // again.
                return (object)b == null;
            }
            return a.Equals(b);
        }

        public static bool operator !=(DoubleReadOnlyCollection a, DoubleReadOnlyCollection b) {
            return !(a == b);
        }
        #endregion

        #region InteropSupport
        public override void CopyTo( double[] array, int arrayIndex) {
            if (array==null) { throw new System.ArgumentNullException(nameof(array)); }
            // An arrayIndex equal to array.Length is accepted, which only succeeds when Count is
            // zero.
            if (arrayIndex<0 || arrayIndex>array.Length) { throw new System.ArgumentOutOfRangeException(nameof(arrayIndex)); }
            // For example, an array of length 5 with arrayIndex 2 leaves room for 3 items, so a
            // Count of 4 throws here.
            if ((array.Length - arrayIndex) < Count) { throw new System.ArgumentOutOfRangeException(nameof(arrayIndex)); }
            // Count is read again here, which is another native call, and that value bounds the
            // loop.
            int _nativeCount = Count;
            for(int _i=0; _i<_nativeCount; _i++) {
                array[arrayIndex+_i] = this.GetItem(_i);
            }
        }
        public override IEnumerator<double> GetEnumerator() {
            // The body runs on the first MoveNext, so the count is taken once at that moment, and
            // each item is fetched lazily as the loop advances.
            int _nativeCount = Count;
            for(int _i=0; _i<_nativeCount; _i++) {
                yield return this.GetItem(_i);
            }
        }
        public override double this[int index] {
            get {
                // Delegates straight to GetItem, so out-of-range handling is whatever the native
                // status reports.
                return this.GetItem(index);
            }
        }
        /// <summary>
        /// Gives the debugger a flat array view of any double sequence by enumerating it.
        /// </summary>
        internal class DebugView {
            IEnumerable<double> _target;
            public DebugView( IEnumerable<double> t ) {
                _target = t;
            }
            /// <summary>
            /// RootHidden shows the array elements directly in place of a nested Items node.
            /// </summary>
            [DebuggerBrowsable( DebuggerBrowsableState.RootHidden )]
            public double[] Items {
                get {
                    // A null target shows as an empty array, and each other view enumerates the
                    // target again.
                    return _target == null ? new double[] {} : _target.ToArray();
                }
            }
        }
        #endregion

        /// <summary>
        /// Each native entry point returns a status value and passes its real result through an out
        /// parameter.
        /// </summary>
        private class InteropSupport {
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_DoubleReadOnlyCollection_Construct_")]
            public static extern InstanceData  MivaNix_DoubleReadOnlyCollection_Construct_([System.Runtime.InteropServices.Out,System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_DoubleReadOnlyCollection_Get_Count")]
            public static extern InstanceData  MivaNix_DoubleReadOnlyCollection_Get_Count(IntPtr instance, [System.Runtime.InteropServices.Out] out System.Int32  _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_DoubleReadOnlyCollection_Item_0_int32_tconst_")]
            public static extern InstanceData  MivaNix_DoubleReadOnlyCollection_Item_0_int32_tconst_(IntPtr instance,System.Int32 index, [System.Runtime.InteropServices.Out] out System.Double  _OutResult_);
        }
    }
}
