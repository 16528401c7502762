/*
 * Wraps a native collection of per-image classification results so it behaves as a read-only
 * indexed collection in managed code. Each member that reaches native code first checks Handle for
 * null and throws ObjectDisposedException. It then calls an imported entry point with the handle
 * and checks the returned status with ThrowIfError before converting the out value. Count and
 * GetItem are the primitives; CopyTo, the enumerator, the indexer and the debugger view are built
 * on them, so each element read is its own native call. Equality and hashing follow the native
 * address, not the contents.
 */
namespace MivaNix.MiroDor
{
    using System;
    using Cognex.Rbbt.Interop;
    using CollectionOfClassifyImageResultPtr = MivaNix.MiroDor.Implementation.CollectionOfClassifyImageResultPtr;

    public sealed class ClassifyImageResultCollection : CollectionOfClassifyImageResultPtr, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// The handle given at construction is the only state this wrapper keeps, and each native
        /// call passes it back through Conversion.ToHandle.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        /// <summary>
        /// Get the interop handle for this object.
        /// </summary>
        /// <returns>The interop handle for this <see cref="IObject"/>.</returns>
        public override IInteropHandle Handle
        {
            get { return _interopHandle; }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly that already holds a native handle creates
        /// these; the handle is stored without a null check.
        /// </summary>
        internal ClassifyImageResultCollection(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }
        
        /// <inheritdoc/>
        public override Int32 Count
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                Cognex.Rbbt.Interop.InstanceData instanceData;
                Int32 __OutResult_;
                instanceData = InteropSupport.MivaNix_MiroDor_ClassifyImageResultCollection_Get_Count(
                    Cognex.Rbbt.Interop.Conversion.ToHandle(this),
                    out __OutResult_);
                
                // The status is checked before the out value is returned, so a count from a failed
                // call never reaches the caller.
                instanceData.ThrowIfError();
                
                return __OutResult_;
            }
        }
            
        /// <inheritdoc/>
        public override ClassifyImageResult GetItem(Int32 index)
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            
            Cognex.Rbbt.Interop.InstanceData instanceData;
            Cognex.Rbbt.Interop.InstanceData __OutResult_;
            // The index is forwarded with no managed range check; an out-of-range index is left to
            // the native side to report through the status checked next.
            instanceData = InteropSupport.MivaNix_MiroDor_ClassifyImageResultCollection_Item_0_int32_tconst_(
                Cognex.Rbbt.Interop.Conversion.ToHandle(this),
                index,
                out __OutResult_);
            
            instanceData.ThrowIfError();
            
            // The out value is instance data rather than a raw pointer; GetObject builds the
            // managed ClassifyImageResult from it.
            return Cognex.Rbbt.Interop.Conversion.GetObject<ClassifyImageResult>(__OutResult_);
        }
        
        /// <summary>
        /// Get the image result corresponding to the image ID.
        /// </summary>
        /// <param name="imageId">The image ID.</param>
        /// <returns>The image result.</returns>
        public ClassifyImageResult GetImageResult(String imageId)
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            
            Cognex.Rbbt.Interop.InstanceData instanceData;
            Cognex.Rbbt.Interop.InstanceData __OutResult_;
            // The ID is marshalled as a null-terminated UTF-8 string, per the LPUTF8Str attribute
            // below, and is matched on the native side.
            instanceData = InteropSupport.MivaNix_MiroDor_ClassifyImageResultCollection_GetImageResult_0_const_std_string_ref_const_(
                Cognex.Rbbt.Interop.Conversion.ToHandle(this),
                imageId,
                out __OutResult_);
            
            instanceData.ThrowIfError();
            
            return Cognex.Rbbt.Interop.Conversion.GetObject<ClassifyImageResult>(__OutResult_);
        }
        
        /// <inheritdoc/>
        public override Int32 GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            
            // Hashing the native address keeps hash codes consistent with Equals, so two wrappers
            // around one native collection hash alike.
            return Handle.Address.GetHashCode();
        }

        /// <inheritdoc/>
        public override Boolean Equals(Object obj)
        {
            // A null argument fails this type pattern as well, so Equals(null) returns false. The
            // GetHashCode calls that follow throw ObjectDisposedException if either wrapper has a
            // null handle.
            if (!(obj is ClassifyImageResultCollection other))
            {
                return false;
            }
            
            // Equality compares native addresses, so only a ClassifyImageResultCollection at
            // this address counts as equal.
            return (Boolean)(other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
        }

        /// <inheritdoc/>
        public static Boolean operator ==(ClassifyImageResultCollection a, ClassifyImageResultCollection b)
        {
            // Two null references compare equal; a null left side against a non-null right side is
            // unequal without calling Equals.
            if (Object.ReferenceEquals(a, null))
            {
                return Object.ReferenceEquals(b, null);
            }
            
            return a.Equals(b);
        }
        
        /// <inheritdoc/>
        public static Boolean operator !=(ClassifyImageResultCollection a, ClassifyImageResultCollection b)
        {
            return !(a == b);
        }
        
        /// <inheritdoc/>
        public override void CopyTo(ClassifyImageResult[] array, Int32 arrayIndex)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }
            
            // arrayIndex may equal array.Length, which passes the next check only when Count is 0.
            if ((arrayIndex < 0) || (arrayIndex > array.Length))
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            
            // Example: array length 5 and arrayIndex 2 leave 3 slots, so Count 3 fills slots 2 to
            // 4 while Count 4 throws. Count is a native call, read here and again for the loop
            // bound.
            if (array.Length - arrayIndex < Count)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            
            for (Int32 i = 0, iEnd = Count; i < iEnd; ++i)
            {
                array[arrayIndex + i] = GetItem(i);
            }
        }        
        
        /// <inheritdoc/>
        public override System.Collections.Generic.IEnumerator<ClassifyImageResult> GetEnumerator()
        {
            // As an iterator, this body runs only at the first MoveNext, so the null-handle check
            // and the single Count read that fixes the loop bound happen then.
            for (Int32 i = 0, iEnd = Count; i < iEnd; ++i)
            {
                yield return GetItem(i);
            }
        }
        
        /// <inheritdoc/>
        public override ClassifyImageResult this[Int32 index]
        {
            get
            {
                return GetItem(index);
            }
        }
  
        #region DebugView

        internal class DebugView
        {
            private System.Collections.Generic.IEnumerable<ClassifyImageResult> _target;

            public DebugView(System.Collections.Generic.IEnumerable<ClassifyImageResult> t)
            {
                _target = t;
            }
            
            /// <summary>
            /// RootHidden makes the debugger list the array elements directly instead of under an
            /// Items node.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public ClassifyImageResult[] Items
            {
                get
                {
                    if (_target != null)
                    {
                        // ToArray enumerates the target; for this collection that means one Count
                        // call and one native GetItem call per element.
                        return System.Linq.Enumerable.ToArray(_target);
                    }
                    else
                    {
                        return new ClassifyImageResult[] { };
                    }
                }
            }
        }

        #endregion

        #region InteropSupport

        /// <summary>
        /// Native entry points; each returns instance data carrying the call's status and delivers
        /// its value through an out parameter.
        /// </summary>
        private class InteropSupport
        {
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyImageResultCollection_Get_Count")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyImageResultCollection_Get_Count(
                IntPtr instance,
                out Int32 __OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyImageResultCollection_Item_0_int32_tconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyImageResultCollection_Item_0_int32_tconst_(
                IntPtr instance,
                Int32 index,
                out Cognex.Rbbt.Interop.InstanceData __OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyImageResultCollection_GetImageResult_0_const_std_string_ref_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyImageResultCollection_GetImageResult_0_const_std_string_ref_const_(
                IntPtr instance,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] String imageId,
                out Cognex.Rbbt.Interop.InstanceData __OutResult_);
        }

        #endregion
    }
}
