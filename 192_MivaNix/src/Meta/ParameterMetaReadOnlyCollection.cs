/*
 * ParameterMetaReadOnlyCollection wraps a native read-only list of parameter descriptions, either
 * built by a native constructor call or adopted from an existing handle. Count and GetItem are the
 * only members that read contents through native code, and CopyTo, the enumerator and the indexer
 * are all built on those two, so each item access costs one native call. Equality and hashing
 * compare native handle addresses. A nested DebugView turns any enumerable of ParameterMeta into
 * an array for display.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
namespace MivaNix.Meta
{
    using Implementation;

    /// <summary>
    /// Provides a more specialized readonly collection class for ParameterMeta instances.
    /// </summary>
    public sealed class ParameterMetaReadOnlyCollection : ReadOnlyCollectionOfParameterMetaPtr, IObject
    {
        /// <summary>
        /// The wrapped native handle; members that read contents treat a null value as disposed and
        /// throw ObjectDisposedException.
        /// </summary>
        private InteropHandle _interopHandle;
        /// <summary>
        /// Gets a handle to the FFI object.
        /// </summary>
        public override IInteropHandle Handle { get { return _interopHandle; } }
        /// <summary>
        /// Creates a new ParameterMetaReadOnlyCollection.
        /// </summary>
        public ParameterMetaReadOnlyCollection()
        {
            InstanceData _instanceData_;
            InstanceData _result;
            // The native side constructs the collection and returns its instance data through the
            // out parameter.
            _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMetaReadOnlyCollection_Construct_( out _result );
            _instanceData_.ThrowIfError();

            // The handle is created only after ThrowIfError passes, so a failed construction
            // throws and leaves no handle behind.
            _interopHandle = new InteropHandle(_result);
        }
        /// <summary>
        /// Adopts an existing handle without a native call, which lets code in this assembly wrap a
        /// collection that was created elsewhere.
        /// </summary>
        internal ParameterMetaReadOnlyCollection(InteropHandle handle)
        {
            _interopHandle = handle;
        }
        /// <summary>
        /// Gets the number of items in the ParameterMetaReadOnlyCollection
        /// </summary>
        public override int Count {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                InstanceData _instanceData_;
                int  _result;
                // Count is fetched from native code on every read and never cached.
                _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMetaReadOnlyCollection_Get_Count( Conversion.ToHandle(this), out _result );
                _instanceData_.ThrowIfError();
                
                return  _result;
            }
            
        }
        /// <summary>
        /// Gets a ParameterMeta instance at a given index in the read only collection.
        /// </summary>
        public override ParameterMeta GetItem(int index)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");

            InstanceData _instanceData_;
            InstanceData _result;
            // The index is passed through to native code without a managed range check.
            _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMetaReadOnlyCollection_Item_0_int32_tconst_( Conversion.ToHandle(this),  index, out _result);
            _instanceData_.ThrowIfError();
            
            return Conversion.GetObject<ParameterMeta>( _result );
        }
        /// <summary>
        /// Converts it into a string
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");

            InstanceData _instanceData_;
            IntPtr _result;
            _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMetaReadOnlyCollection_ToString_( Conversion.ToHandle(this), out _result );
            _instanceData_.ThrowIfError();
            
            return Conversion.GetString(_result);
        }
        /// <summary>
        /// Computes the hash code for the instance.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Determines whether this instace and another have the same value.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null argument or an object of another type makes the as cast yield null, so false
            // is returned before any handle is touched.
            ParameterMetaReadOnlyCollection other = obj as ParameterMetaReadOnlyCollection;
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (Handle == null || other.Handle == null) throw new ObjectDisposedException("Handle");
            // Equality compares native handle addresses only, so it does not compare contents item by item.
            return Handle.Address.Equals(other.Handle.Address);
        }
        /// <summary>
        /// Determines whether the first instance has the same value as the second
        /// </summary>
        public static bool operator ==(ParameterMetaReadOnlyCollection a, ParameterMetaReadOnlyCollection b)
        {
            if (object.ReferenceEquals(a, null))
            {
                return object.ReferenceEquals(b, null);
            }
            else
            {
                return a.Equals(b);
            }
        }
        /// <summary>
        /// Determines whether the first instance has a different value than the second
        /// </summary>
        public static bool operator !=(ParameterMetaReadOnlyCollection a, ParameterMetaReadOnlyCollection b)
        {
            return !(a == b);
        }
#pragma warning disable 1591

        public override void CopyTo(ParameterMeta[] array, int arrayIndex)
        {
            if (array == null)
                throw new System.ArgumentNullException("array");
            // An arrayIndex equal to array.Length is accepted: with Length 3, arrayIndex 3 and
            // Count 0, both checks pass and nothing is copied.
            if ((arrayIndex < 0) || (arrayIndex > array.Length))
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            // With Length 5 and arrayIndex 2, three slots remain, so a Count of 4 throws, while a
            // Count of 3 fills indices 2 through 4.
            if (array.Length - arrayIndex < this.Count)
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            for (int I = this.Count, i = 0; i < I; i++)
            {
                array[arrayIndex + i] = this.GetItem(i);
            }
        }

        /// <summary>
        /// As an iterator, this body runs only on the first MoveNext, so the count is captured and
        /// any disposed check happens then, not when GetEnumerator is called; each item is then
        /// fetched lazily.
        /// </summary>
        public override IEnumerator<ParameterMeta> GetEnumerator()
        {
            for (int count = Count, i = 0; i < count; i++)
            {
                yield return GetItem(i);
            }
            
        }

        /// <summary>
        /// The indexer simply delegates to GetItem, so it has the same disposed check and passes
        /// the index through unchanged.
        /// </summary>
        public override ParameterMeta this[int index] { get { return GetItem(index); } }
#pragma warning restore 1591

        #region DebugView
        /// <summary>
        /// Holds an enumerable of ParameterMeta and exposes its elements as an array for display.
        /// </summary>
        internal class DebugView
        {
            IEnumerable<ParameterMeta> _target;
            public DebugView(IEnumerable<ParameterMeta> t)
            {
                _target = t;
            }
            /// <summary>
            /// RootHidden makes a debugger show the array elements directly instead of under an
            /// Items node.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public ParameterMeta[] Items 
            {
                get 
                {
                    // A null target gives an empty array instead of throwing.
                    if (_target != null)
                    {
                        // ToArray enumerates the target in full; for this collection, that means
                        // one native call per item.
                        return _target.ToArray();
                    }
                    return new ParameterMeta[0];
                }
            }
        }
        #endregion DebugView
        /// <summary>
        /// P/Invoke declarations for the constructor, Count, item lookup and ToString; each returns
        /// an InstanceData status and writes its value through an out parameter.
        /// </summary>
        private class InteropSupport
        {
            // Construct
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaReadOnlyCollection_Construct_( out InstanceData _OutResult_ );

            // Count
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaReadOnlyCollection_Get_Count( IntPtr instance, out Int32 _OutResult_ );
            // Item
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaReadOnlyCollection_Item_0_int32_tconst_( IntPtr instance, Int32 index, out InstanceData _OutResult_);
            // ToString
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMetaReadOnlyCollection_ToString_( IntPtr instance, out IntPtr _OutResult_ );
        }
    }
}
