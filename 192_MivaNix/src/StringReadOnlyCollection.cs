/*
 * Wraps a native read-only list of strings behind the managed collection base and keeps one
 * interop handle to it. The public constructor asks the native library to create a new instance,
 * while the internal one adopts a handle obtained elsewhere. Count and GetItem each make one
 * native call, check the returned status with ThrowIfError, and then return the converted result.
 * Indexing, enumeration and CopyTo are all built on those two members. Equality means the same
 * native address, not the same contents.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using System.Runtime.InteropServices;
using MivaNix.Implementation;

namespace MivaNix {

    public sealed class StringReadOnlyCollection : ReadOnlyCollectionOfstring, Cognex.Rbbt.IObject {

        /// <summary>
        /// Count and GetItem treat a null handle as disposed and throw ObjectDisposedException
        /// before any native call.
        /// </summary>
        InteropHandle _interopHandle;

        public override IInteropHandle Handle {
            get {
                return _interopHandle;
            }
        }

        public StringReadOnlyCollection() {

            // The status is checked before the handle is stored, so a failed native construction
            // throws and no wrapper object is returned.
            var _call_result_0 = InteropSupport.
                MivaNix_StringReadOnlyCollection_Construct_(
                out InstanceData _out_0_instance
                );
            _call_result_0.ThrowIfError();

            _interopHandle = new InteropHandle(_out_0_instance);
        }

        /// <summary>
        /// Adopts the caller's handle without a native call; passing null makes later reads throw
        /// ObjectDisposedException.
        /// </summary>
        internal StringReadOnlyCollection(InteropHandle handle) {
            _interopHandle = handle;
        }

        public override int Count {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // The count is fetched from native code on every read and is never cached.
                var _call_result_0 = InteropSupport.
                    MivaNix_StringReadOnlyCollection_Get_Count(
                    instance: ((Cognex.Rbbt.IObject)this).ToHandle(),
                    _OutResult_: out int __result__
                    );
                _call_result_0.ThrowIfError();
                return __result__;
            }
        }

        public override string GetItem(int index) {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            // The index is passed through unchecked, and the returned pointer is converted by
            // GetString only after the status check succeeds.
            var _call_result_0 = InteropSupport.
                MivaNix_StringReadOnlyCollection_Item_0_int32_tconst_(
                instance: ((Cognex.Rbbt.IObject)this).ToHandle(),
                index: index,
                _OutResult_: out IntPtr __result__StringPtr
                );
            _call_result_0.ThrowIfError();
            return __result__StringPtr.GetString();
        }

        public override int GetHashCode() {
            if (Handle == null) {
                throw new ObjectDisposedException("Handle");
            }
            // Hashing the native address keeps the hash consistent with Equals, which compares
            // native addresses.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            // Two objects count as equal when both are lists of this type wrapping the same native
            // handle address.
            var other = obj as StringReadOnlyCollection;
            if ((object)other == null) {
                return false;
            }
            // Comparing hash codes first is a cheap filter; it also throws ObjectDisposedException
            // when either object's handle is null.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator==(StringReadOnlyCollection a, StringReadOnlyCollection b) {
            // Casting to object avoids recursing into this operator; two nulls are equal, and a
            // non-null value compared with null gives false through Equals.
            if ((object)a == null) {
                return (object)b == null;
            }
            return a.Equals(b);
        }

        public static bool operator !=(StringReadOnlyCollection a, StringReadOnlyCollection b) {
            return !( a == b );
        }

        public override void CopyTo(string[] array, int arrayIndex) {
            if (array == null) {
                throw new System.ArgumentNullException("array");
            }
            // An index equal to the array length is allowed, so an empty collection can be copied
            // at the very end.
            if (arrayIndex < 0 || arrayIndex > array.Length) {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            // Example: with an array of length 5, index 3 and Count 3, only 2 slots remain, so
            // this throws before anything is written.
            if (( array.Length - arrayIndex ) < Count) {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            // Count is read once more here, and then each element costs one native GetItem call.
            int count = Count;
            for (int i = 0; i < count; i++) {
                array[arrayIndex + i] = GetItem(i);
            }
        }

        public override IEnumerator<string> GetEnumerator() {
            // Count is captured once when enumeration starts; each item is then fetched lazily as
            // the enumerator advances.
            int count = Count;
            for (int i = 0; i < count; i++) {
                yield return GetItem(i);
            }
        }

        public override string this[int index] {
            get { return GetItem(index); }
        }

        /// <summary>
        /// Presents the items to the debugger as a plain array, and shows an empty array when the
        /// target is null.
        /// </summary>
        internal class DebugView {
            IEnumerable<string> _target;

            public DebugView(IEnumerable<string> t) {
                _target = t;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public string[] Items {
                get {
                    if (_target != null) {
                        return System.Linq.Enumerable.ToArray(_target);
                    }
                    return new string[0];
                }
            }
        }

        /// <summary>
        /// Each import returns an InstanceData status that callers pass to ThrowIfError, and
        /// delivers its real result through the final out parameter.
        /// </summary>
        private class InteropSupport {

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_StringReadOnlyCollection_Construct_(
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_StringReadOnlyCollection_Get_Count(
                IntPtr instance, 
                out int _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_StringReadOnlyCollection_Item_0_int32_tconst_(
                IntPtr instance, 
                int index, 
                out IntPtr _OutResult_);
        }
    } // end of StringReadOnlyCollection class
} // end of MivaNix namespace
