/*
 * Exposes the native results of a composite color match as a read-only collection of
 * CompositeColorMatchResult wrappers. It has no public constructor and only wraps a handle it is
 * given. Count, ConfidenceScore, ResultOfBestMatch and each item are fetched from native code on
 * every access, with the status checked before the out value is used. CopyTo, the enumerator, the
 * indexer and the debugger view all go through Count and GetItem, so each element read is one
 * native call. Equality rests on the native address.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Color.Implementation;

namespace MivaNix.Color {
    public sealed class CompositeColorMatchResultSet : ReadOnlyCollectionOfCompositeColorMatchResultPtr, IObject {
        /// <summary>
        /// Declares only read entry points, so the set cannot be altered from managed code.
        /// </summary>
        private static class InteropSupport {
        
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_CompositeColorMatchResultSet_Get_Count(IntPtr instance,out Int32 _OutResult_);
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_CompositeColorMatchResultSet_Get_ConfidenceScore(IntPtr instance,out Double _OutResult_);
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_CompositeColorMatchResultSet_Get_ResultOfBestMatch(IntPtr instance,out InstanceData _OutResult_);
            
            //operator []
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_CompositeColorMatchResultSet_Item_0_int32_tconst_(IntPtr instance,Int32 index,out InstanceData _OutResult_);

        }

        private InteropHandle _interopHandle;
        public override IInteropHandle Handle => this._interopHandle;

        internal CompositeColorMatchResultSet(InteropHandle handle) {

            this._interopHandle = handle;
        }

        //properties
        public override Int32 Count {
            // Not cached, so a loop that tests Count on every pass makes a native call each time.
            get {
                if (this._interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                var result = InteropSupport.MivaNix_Color_CompositeColorMatchResultSet_Get_Count(this.ToHandle(),out var c_result);
                result.ThrowIfError();
                return c_result;
                
            }
        }
        public Double ConfidenceScore {
            get {
                if (this._interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                var result = InteropSupport.MivaNix_Color_CompositeColorMatchResultSet_Get_ConfidenceScore(this.ToHandle(),out var c_result);
                result.ThrowIfError();
                return c_result;
                
            }
        }

        public CompositeColorMatchResult ResultOfBestMatch {
            get{
                if (this._interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }

                var result = InteropSupport.MivaNix_Color_CompositeColorMatchResultSet_Get_ResultOfBestMatch(this.ToHandle(),out var c_result);
                result.ThrowIfError();
                return c_result.GetObject<CompositeColorMatchResult>();
                
            }
        }

        /// <summary>
        /// No bounds check here. The index goes straight to native code, and an error status
        /// becomes an exception through ThrowIfError.
        /// </summary>
        public override CompositeColorMatchResult GetItem(Int32 index) { 
             if (this._interopHandle == null) {
                 throw new ObjectDisposedException("Handle");
             }

             var result = InteropSupport.MivaNix_Color_CompositeColorMatchResultSet_Item_0_int32_tconst_(this.ToHandle(),index,out var c_result);
             result.ThrowIfError();
             return c_result.GetObject<CompositeColorMatchResult>();
        }

        //method(s)
        public override int GetHashCode() {
            if (this.Handle == null) {
                throw new ObjectDisposedException("Handle");
            }
            return this.Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj) {
            if (obj == null) { return false; }
            // Equality holds only for another result set wrapping the same native address.
            if (!(obj is CompositeColorMatchResultSet other)) { return false; }
            return other.GetHashCode() == this.GetHashCode() && object.Equals(other.Handle.Address, this.Handle.Address);
        }

        public static bool operator ==(CompositeColorMatchResultSet a, CompositeColorMatchResultSet b) {
            if ((object)a == null) { return (object)b == null; }
            return a.Equals(b);
        }

        public static bool operator !=(CompositeColorMatchResultSet a, CompositeColorMatchResultSet b) {
            return !(a == b);
        }

        public override void CopyTo(CompositeColorMatchResult[] array, Int32 arrayIndex) {
            if (array == null) { throw new System.ArgumentNullException(nameof(array)); }
            // An arrayIndex equal to array.Length is accepted, which passes the next check only
            // when Count is 0.
            if (arrayIndex < 0 || arrayIndex > array.Length)  {
                 throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
            }
            // Example: with array.Length 10, arrayIndex 7 and Count 4, there are 3 free slots,
            // fewer than 4, so this throws before anything is written.
            if ((array.Length - arrayIndex) < this.Count) {
                throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
            }
            // Count is re-read from native code in every loop test, and each element costs one
            // GetItem call.
            for (var i = 0; i < Count; ++i) {
                 array[arrayIndex + i] = GetItem(i);
            }
        }

        public override IEnumerator<CompositeColorMatchResult> GetEnumerator() {
            // Count is read once, before the loop, and items are fetched one at a time as the
            // caller advances. Because this is an iterator, nothing runs until the first MoveNext.
            var count = this.Count;
            for (var i = 0; i < count; ++i) {
                yield return this.GetItem(i);
            }
        }

        public override CompositeColorMatchResult this[int index] => GetItem(index);

        /// <summary>
        /// Debugger display helper. RootHidden shows the array's elements directly under the object
        /// instead of under an Items node.
        /// </summary>
        internal class DebugView {
            private IEnumerable<CompositeColorMatchResult> _target;

            public DebugView(IEnumerable<CompositeColorMatchResult> t) {
                _target = t;
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public CompositeColorMatchResult[] Items {
                get {
                    if (_target != null) {
                        // ToArray enumerates the whole target, so inspecting the set in the
                        // debugger makes one native call per result.
                        return _target.ToArray();
                    }
                    // A null target shows as an empty list rather than failing.
                    return new CompositeColorMatchResult[0]; ;
                }
            }
        }

    }
}
