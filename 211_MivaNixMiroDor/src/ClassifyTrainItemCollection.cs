/*
 * Presents the native set of training items as a read-only managed collection that can be counted,
 * indexed, enumerated, copied into an array or searched by image ID. Positional access rests on
 * Count and GetItem. The indexer, CopyTo, the enumerator and the debugger view all go through
 * them, so each element costs one native call. Each native-backed member refuses a null Handle
 * with ObjectDisposedException and checks the call's status with ThrowIfError before using the
 * result. Two instances are equal when they wrap the same native address.
 */
namespace MivaNix.MiroDor
{
    using System;
    using Cognex.Rbbt.Interop;
    using CollectionOfClassifyTrainItemPtr = MivaNix.MiroDor.Implementation.CollectionOfClassifyTrainItemPtr;

    public sealed class ClassifyTrainItemCollection : CollectionOfClassifyTrainItemPtr, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// This is the sole state of the wrapper; null here makes every native-backed member throw
        /// ObjectDisposedException.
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
        /// The caller's handle is stored without validation; a null one only shows up later, when a
        /// member checks Handle.
        /// </summary>
        internal ClassifyTrainItemCollection(Cognex.Rbbt.Interop.InteropHandle handle)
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
                // The returned instance data carries the status; the count itself arrives through
                // the out parameter.
                instanceData = InteropSupport.MivaNix_MiroDor_ClassifyTrainItemCollection_Get_Count(
                    Cognex.Rbbt.Interop.Conversion.ToHandle(this),
                    out __OutResult_);
                
                instanceData.ThrowIfError();
                
                return __OutResult_;
            }
        }
            
        /// <inheritdoc/>
        public override ClassifyTrainItem GetItem(Int32 index)
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            
            Cognex.Rbbt.Interop.InstanceData instanceData;
            Cognex.Rbbt.Interop.InstanceData __OutResult_;
            // No range check is made here; the native side receives the index unchanged, and any
            // failure surfaces at ThrowIfError.
            instanceData = InteropSupport.MivaNix_MiroDor_ClassifyTrainItemCollection_Item_0_int32_tconst_(
                Cognex.Rbbt.Interop.Conversion.ToHandle(this),
                index,
                out __OutResult_);
            
            instanceData.ThrowIfError();
            
            return Cognex.Rbbt.Interop.Conversion.GetObject<ClassifyTrainItem>(__OutResult_);
        }
        
        /// <summary>
        /// Get the TrainItem corresponding to the image ID.
        /// </summary>
        /// <param name="imageId">The image ID.</param>
        /// <exception cref="InvalidOperationException">
        /// Thrown if an image with the given ID was not added to :MiroDor:`ClassifyTrainer`.
        /// </exception>
        /// <returns>The train item.</returns>
        public ClassifyTrainItem GetTrainItem(String imageId)
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            
            Cognex.Rbbt.Interop.InstanceData instanceData;
            Cognex.Rbbt.Interop.InstanceData __OutResult_;
            // No managed check is made for an unknown or null ID. The string goes to native code
            // as UTF-8, and whatever the call reports is raised at the ThrowIfError that follows.
            instanceData = InteropSupport.MivaNix_MiroDor_ClassifyTrainItemCollection_GetTrainItem_0_const_std_string_ref_const_(
                Cognex.Rbbt.Interop.Conversion.ToHandle(this),
                imageId,
                out __OutResult_);
            
            instanceData.ThrowIfError();
            
            return Cognex.Rbbt.Interop.Conversion.GetObject<ClassifyTrainItem>(__OutResult_);
        }
        
        /// <inheritdoc/>
        public override Int32 GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            
            // The hash uses the native address so that wrappers Equals treats as equal also share
            // a hash code.
            return Handle.Address.GetHashCode();
        }

        /// <inheritdoc/>
        public override Boolean Equals(Object obj)
        {
            // The pattern test rejects null and every other type before any handle is read. After
            // it, GetHashCode on either side throws ObjectDisposedException when that side's
            // handle is null.
            if (!(obj is ClassifyTrainItemCollection other))
            {
                return false;
            }
            
            // Equality rests on type and native address, not on contents.
            return (Boolean)(other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
        }

        /// <inheritdoc/>
        public static Boolean operator ==(ClassifyTrainItemCollection a, ClassifyTrainItemCollection b)
        {
            // Only null equals null here; a non-null left side hands the decision to Equals, which
            // returns false for a null right side.
            if (Object.ReferenceEquals(a, null))
            {
                return Object.ReferenceEquals(b, null);
            }
            
            return a.Equals(b);
        }
        
        /// <inheritdoc/>
        public static Boolean operator !=(ClassifyTrainItemCollection a, ClassifyTrainItemCollection b)
        {
            return !(a == b);
        }
        
        /// <inheritdoc/>
        public override void CopyTo(ClassifyTrainItem[] array, Int32 arrayIndex)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }
            
            // Range example: for an array of length 4, arrayIndex 0 through 4 pass, and 4 works
            // only when the collection is empty.
            if ((arrayIndex < 0) || (arrayIndex > array.Length))
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            
            // Free space is array.Length minus arrayIndex; with length 4, arrayIndex 1 and Count
            // 3, the copy fills slots 1 to 3, and Count 4 throws.
            if (array.Length - arrayIndex < Count)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            
            // Count is fetched natively again for the loop bound, a second call after the check
            // above.
            for (Int32 i = 0, iEnd = Count; i < iEnd; ++i)
            {
                array[arrayIndex + i] = GetItem(i);
            }
        }        
        
        /// <inheritdoc/>
        public override System.Collections.Generic.IEnumerator<ClassifyTrainItem> GetEnumerator()
        {
            // The loop bound comes from one Count call, made when enumeration first advances
            // rather than when GetEnumerator returns.
            for (Int32 i = 0, iEnd = Count; i < iEnd; ++i)
            {
                yield return GetItem(i);
            }
        }
        
        /// <inheritdoc/>
        public override ClassifyTrainItem this[Int32 index]
        {
            get
            {
                return GetItem(index);
            }
        }
  
        #region DebugView

        /// <summary>
        /// Debugger-facing view that snapshots any sequence of train items into an array.
        /// </summary>
        internal class DebugView
        {
            private System.Collections.Generic.IEnumerable<ClassifyTrainItem> _target;

            public DebugView(System.Collections.Generic.IEnumerable<ClassifyTrainItem> t)
            {
                _target = t;
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public ClassifyTrainItem[] Items
            {
                get
                {
                    if (_target != null)
                    {
                        // Building the array runs the full enumeration, so viewing this in a
                        // debugger makes one native call per item plus one for Count.
                        return System.Linq.Enumerable.ToArray(_target);
                    }
                    else
                    {
                        // A null target shows as an empty array instead of failing.
                        return new ClassifyTrainItem[] { };
                    }
                }
            }
        }

        #endregion

        #region InteropSupport

        /// <summary>
        /// P/Invoke declarations used above; the image ID parameter is marshalled as a UTF-8 string
        /// through LPUTF8Str.
        /// </summary>
        private class InteropSupport
        {
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTrainItemCollection_Get_Count")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTrainItemCollection_Get_Count(
                IntPtr instance,
                out Int32 __OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTrainItemCollection_Item_0_int32_tconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTrainItemCollection_Item_0_int32_tconst_(
                IntPtr instance,
                Int32 index,
                out Cognex.Rbbt.Interop.InstanceData __OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTrainItemCollection_GetTrainItem_0_const_std_string_ref_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTrainItemCollection_GetTrainItem_0_const_std_string_ref_const_(
                IntPtr instance,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] String imageId,
                out Cognex.Rbbt.Interop.InstanceData __OutResult_);
        }

        #endregion
    }
}
