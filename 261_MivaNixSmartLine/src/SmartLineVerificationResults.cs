namespace MivaNix.SmartLine
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt.Interop;
    
    /// <summary>
    /// Collection of SmartLineVerificationResults
    /// </summary>
    public sealed class SmartLineVerificationResults : global::MivaNix.SmartLine.Implementation.ReadOnlyCollectionOfSmartLineVerificationResultPtr, global::Cognex.Rbbt.IObject
    {
        /// <summary>
        /// The native collection behind this wrapper. There is no public constructor, so instances
        /// come only from an existing handle.
        /// </summary>
        private global::Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        
        /// <summary>
        /// The interop handle for this instance
        /// </summary>
        public override IInteropHandle Handle
        {
            get
            {
                // Returns the field as it is, possibly null. Members needing a live collection
                // check the field directly.
                return _interopHandle;
            }
        }
        
        /// <summary>
        /// Creates a SmartLineVerificationResults from an existing unmanaged pointer.
        /// </summary>
        /// <param name="handle">Pointer to an existing unmanaged  dll.cv.SmartLineVerificationResults instance. </param>
        /// <permission cref="System.Security.PermissionSet">
        /// Internally accessed.
        /// </permission>
        internal SmartLineVerificationResults(InteropHandle handle)
        {
            // This makes no native call and does no validation. A null handle makes the checked
            // members throw ObjectDisposedException.
            _interopHandle = handle;
        }
        
        /// <summary>
        /// Gets the count of results.
        /// </summary>
        /// <value>
        /// Count.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// Instance is disposed
        /// </exception>
        /// <exception cref="Cognex.Rbbt.Interop.Exceptions.OperationFailedException">
        /// Getting operation could not be completed.  This exception will not
        /// typically be thrown.
        /// </exception>
        /// <permission cref="System.Security.PermissionSet">
        /// Demands unrestricted
        /// </permission>
        public override int Count
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                
                // Count is fetched from native on every access. Loops that need it more than once
                // should read it into a local.
                InteropSupport.MivaNix_SmartLine_SmartLineVerificationResults_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int _OutResult_).ThrowIfError();
                return _OutResult_;
            }
        }
        
        /// <summary>
        /// Gets an instance of SmartLineVerificationResult from this collection.
        /// </summary>
        /// <param name="index">Index of the element in the collectionint32_t</param>
        /// <returns>SmartLineVerificationResults element within this collectionSmartLineVerificationResults</returns>
        /// <exception cref="System.ObjectDisposedException">
        /// Instance is disposed
        /// </exception>
        /// <exception cref="Cognex.Rbbt.Interop.Exceptions.OperationFailedException">
        /// Getting operation could not be completed.  This exception will not
        /// typically be thrown.
        /// </exception>
        /// <permission cref="System.Security.PermissionSet">
        /// Demands unrestricted
        /// </permission>
        public override MivaNix.SmartLine.SmartLineVerificationResult GetItem(int index)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            
            // There is no managed bounds check. The index goes to native as is, and any rejection
            // surfaces through ThrowIfError.
            InteropSupport.MivaNix_SmartLine_SmartLineVerificationResults_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_).ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.SmartLine.SmartLineVerificationResult>(_OutResult_);
        }
        
        /// <summary>
        /// Returns the string representation of this object.
        /// </summary>
        /// <returns> The object as a string.</returns>
        /// <exception cref="System.ObjectDisposedException">
        /// Instance is disposed.
        /// </exception>
        /// <exception cref="Cognex.Rbbt.Interop.Exceptions.OperationFailedException">
        /// Operation could not be completed.
        /// </exception>
        /// <permission cref="System.Security.PermissionSet">
        /// Demands unrestricted.
        /// </permission>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            
            InteropSupport.MivaNix_SmartLine_SmartLineVerificationResults_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr _OutResult_).ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        
        /// <summary>
        /// Returns hash code
        /// </summary>
        /// <returns> hash code</returns>
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            return Handle.Address.GetHashCode();
        }
        
        /// <summary>
        /// Equality generic.
        /// </summary>
        /// <param name="obj">reference object</param >
        /// <returns> equality comparison</returns>
        /// <permission cref="System.Security.PermissionSet">
        /// Demands unrestricted
        /// </permission>
        public override bool Equals(object obj)
        {
            SmartLineVerificationResults other = obj as SmartLineVerificationResults;
            if ((object)other == null)
            {
                return false;
            }
            return other.GetHashCode() == GetHashCode() && Handle.Address.Equals(other.Handle.Address);
        }
        
        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="a">left object</param>
        /// <param name="b">right object</param>
        /// <returns> equality comparison</returns>
        /// <permission cref="System.Security.PermissionSet">
        /// Demands unrestricted
        /// </permission>
        public static bool operator ==(SmartLineVerificationResults a, SmartLineVerificationResults b) 
        { 
            if ((object)a == null)
            {
                return (object)b == null;
            }
            
            return a.Equals(b);
        }
        
        /// <summary>
        /// Inequality operator.
        /// </summary>
        /// <param name="a">left object</param>
        /// <param name="b">right object</param>
        /// <returns> inequality comparison</returns>
        /// <permission cref="System.Security.PermissionSet">
        /// Demands unrestricted
        /// </permission>
        public static bool operator !=(SmartLineVerificationResults a, SmartLineVerificationResults b) 
        { 
            return (!(a==b));
        }
        
        /// <summary>
        /// Copies the entire collection to an array.
        /// </summary>
        /// <param name="array">
        /// The Array of SmartLineVerificationResult to copy the collection elements to.
        /// </param>
        /// <param name="arrayIndex">
        /// The position in the target array from which to start copying
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// System.ArgumentNullException is thrown if array is null.
        /// </exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// System.ArgumentOutOfRangeException is thrown if arrayIndex specifies a position that
        /// is outside the target array, or if the region from arrayIndex
        /// to the end of array is too small to contain the collection contents.
        /// </exception>
        /// <exception cref="System.ObjectDisposedException">
        /// object already disposed.
        /// </exception>
        /// <permission cref="System.Security.PermissionSet">
        /// Demands unrestricted.
        /// </permission>
        public override void CopyTo(MivaNix.SmartLine.SmartLineVerificationResult[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }
            
            // An arrayIndex equal to array.Length is allowed, so an empty collection can be copied
            // to the end of an array.
            if ((arrayIndex < 0) || (arrayIndex > array.Length))
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            
            // With an array of length 10 and a Count of 3, start positions 0 through 7 pass.
            // Position 8 leaves only 2 slots and is rejected.
            if ((array.Length - arrayIndex) < Count)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            
            int count = Count;
            // Each element is fetched by a separate native call through GetItem.
            for(int i=0; i< count; i++)
            {
                array[arrayIndex + i] = GetItem(i);
            }
        }  
        
        /// <summary>
        /// Implementation of IEnumerable GetEnumerator
        /// </summary>
        /// <returns></returns>
        public override System.Collections.Generic.IEnumerator<MivaNix.SmartLine.SmartLineVerificationResult> GetEnumerator()
        {
            // As an iterator, this body runs on the first MoveNext, not when GetEnumerator is
            // called. The Count read and the disposal check in GetItem happen only then.
            int count = Count;
            for(int i=0; i<count; i++)
            {
                yield return GetItem(i);
            }    
        }
        
        /// <summary>
        /// Gets an instance of SmartLineVerificationResult at the specified indexed location from this collection.
        /// </summary>
        /// <param name="index">Specifies the indexed location in the collection.</param>
        /// <returns>SmartLineVerificationResult which matches the criteria of the indexer.</returns>
        public override MivaNix.SmartLine.SmartLineVerificationResult this[int index]
        {
            get
            {
                // Indexing goes through GetItem, so it has the same disposal check and the same
                // native handling of bad indexes.
                return GetItem(index);
            }
        }
        
        #region Debug View
        
        /// <summary>
        /// A debugger display helper over the collection. RootHidden on Items shows the elements
        /// directly instead of under an Items node.
        /// </summary>
        internal class DebugView
        {
            private System.Collections.Generic.IEnumerable<MivaNix.SmartLine.SmartLineVerificationResult> _target;
            
            public DebugView(IEnumerable<MivaNix.SmartLine.SmartLineVerificationResult> t)
            {
                _target = t;
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public MivaNix.SmartLine.SmartLineVerificationResult[] Items
            {
                get
                {
                    if (_target == null)
                    {
                        // A null target shows as an empty list rather than as an error in the
                        // debugger.
                        return new SmartLineVerificationResult[0];
                    }
                    else
                    {
                        // ToArray enumerates the whole collection, making one native call per
                        // element each time the debugger evaluates it.
                        return _target.ToArray();
                    }
                }
            }
        }
        #endregion
        
        #region Interop Support
        
        /// <summary>
        /// Each entry point returns a status checked by ThrowIfError. The EntryPoint strings must
        /// match the native exports exactly, or the first call throws EntryPointNotFoundException.
        /// </summary>
        private class InteropSupport
        {
            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint="MivaNix_SmartLine_SmartLineVerificationResults_Get_Count")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineVerificationResults_Get_Count(IntPtr instance, out int _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint="MivaNix_SmartLine_SmartLineVerificationResults_Item_0_int32_tconst_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineVerificationResults_Item_0_int32_tconst_(IntPtr instance, int index, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint="MivaNix_SmartLine_SmartLineVerificationResults_ToString_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineVerificationResults_ToString_(IntPtr instance, out IntPtr _OutResult_);
        }
        #endregion
    }
}
