/*
 * Exposes a native training result to managed code: the trained classes as strings, the per-image
 * results, a model-health number, type metadata and a text form. Each member checks Handle for
 * null, makes one native call with it, checks the returned status with ThrowIfError, and then
 * converts the out value. Nothing is cached, so each property read repeats the call. ImageResults
 * returns the ClassifyImageResultCollection wrapper, which gives per-image results by position or
 * image ID. Two instances are equal when they wrap the same native address.
 */
namespace MivaNix.MiroDor
{
    using System;
    using Cognex.Rbbt.Interop;
    using global::MivaNix.Meta;

    public sealed class ClassifyTrainResult : ShareableBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// This is the only state; a null value here makes the members below throw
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
        /// Internal construction from an existing native handle, which is stored as given.
        /// </summary>
        internal ClassifyTrainResult(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }
              
        /// <summary>
        /// A collection of all trained classes.
        /// </summary>
        public StringCollection TrainedClasses
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                Cognex.Rbbt.Interop.InstanceData instanceData;
                Cognex.Rbbt.Interop.InstanceData __OutResult_;
                // The call returns instance data rather than a pointer; GetObject wraps it as a
                // StringCollection.
                instanceData = InteropSupport.MivaNix_MiroDor_ClassifyTrainResult_Get_TrainedClasses(
                    Cognex.Rbbt.Interop.Conversion.ToHandle(this),
                    out __OutResult_);
                
                instanceData.ThrowIfError();
                
                return Cognex.Rbbt.Interop.Conversion.GetObject<StringCollection>(__OutResult_);
            }
        }
        /// <summary>
        /// A collection of results produced by classifying each input image.
        /// </summary>
        public ClassifyImageResultCollection ImageResults
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                Cognex.Rbbt.Interop.InstanceData instanceData;
                Cognex.Rbbt.Interop.InstanceData __OutResult_;
                // Each read makes this native call again, so keeping the returned collection
                // avoids repeating it during iteration.
                instanceData = InteropSupport.MivaNix_MiroDor_ClassifyTrainResult_Get_ImageResults(
                    Cognex.Rbbt.Interop.Conversion.ToHandle(this),
                    out __OutResult_);
                
                instanceData.ThrowIfError();
                
                return Cognex.Rbbt.Interop.Conversion.GetObject<ClassifyImageResultCollection>(__OutResult_);
            }
        }
        /// <summary>
        /// Indicator of how "healthy" the trained classifier is.
        /// </summary>
        public Double ModelHealth
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                Cognex.Rbbt.Interop.InstanceData instanceData;
                Double __OutResult_;
                // The Double comes straight back through the out parameter and needs no
                // conversion; its range and meaning are set natively.
                instanceData = InteropSupport.MivaNix_MiroDor_ClassifyTrainResult_Get_ModelHealth(
                    Cognex.Rbbt.Interop.Conversion.ToHandle(this),
                    out __OutResult_);
                
                instanceData.ThrowIfError();
                
                // It is returned only after the status check, so a value from a failed call is
                // never seen.
                return __OutResult_;
            }
        }

        /// <inheritdoc/>
        public override TypeMeta GetTypeMeta()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            
            Cognex.Rbbt.Interop.InstanceData instanceData;
            Cognex.Rbbt.Interop.InstanceData __OutResult_;
            // The metadata is answered by native code instead of by the base class.
            instanceData = InteropSupport.MivaNix_MiroDor_ClassifyTrainResult_GetTypeMeta_const_(
                Cognex.Rbbt.Interop.Conversion.ToHandle(this),
                out __OutResult_);
            
            instanceData.ThrowIfError();
            
            return Cognex.Rbbt.Interop.Conversion.GetObject<TypeMeta>(__OutResult_);
        }

        /// <inheritdoc/>
        public override String ToString()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            
            Cognex.Rbbt.Interop.InstanceData instanceData;
            IntPtr __OutResult_;
            // The text is a raw pointer, converted with Conversion.GetString only after the status
            // check passes.
            instanceData = InteropSupport.MivaNix_MiroDor_ClassifyTrainResult_ToString_(
                Cognex.Rbbt.Interop.Conversion.ToHandle(this),
                out __OutResult_);
            
            instanceData.ThrowIfError();
            
            return Cognex.Rbbt.Interop.Conversion.GetString(__OutResult_);
        }
        
        /// <inheritdoc/>
        public override Int32 GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            
            // The native address is the hash, matching Equals, which compares the same address.
            return Handle.Address.GetHashCode();
        }

        /// <inheritdoc/>
        public override Boolean Equals(Object obj)
        {
            // Null gives false before any handle is read.
            if (obj == null)
            {
                return false;
            }
            
            // The as-cast yields null for any other type, which the next check turns into false.
            ClassifyTrainResult other = obj as ClassifyTrainResult;
            if (Object.ReferenceEquals(other, null))
            {
                return false;
            }
            
            // Unlike the type checks above, a null handle on either side is an error here, so
            // comparing with a wrapper whose handle is null throws ObjectDisposedException instead
            // of returning false.
            if (Handle == null || other.Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            
            // Equality holds when both wrappers refer to the same native address.
            return Handle.Address.Equals(other.Handle.Address);
        }

        /// <inheritdoc/>
        public static Boolean operator ==(ClassifyTrainResult a, ClassifyTrainResult b)
        {
            // Two nulls are equal; a null left side with a non-null right side is not, and a
            // non-null left side leaves the decision to Equals.
            if (Object.ReferenceEquals(a, null))
            {
                return Object.ReferenceEquals(b, null);
            }
            
            return a.Equals(b);
        }
        
        /// <inheritdoc/>
        public static Boolean operator !=(ClassifyTrainResult a, ClassifyTrainResult b)
        {
            return !(a == b);
        }

        #region InteropSupport

        private class InteropSupport
        {
            /// <summary>
            /// Native entry points; each returns instance data with the call's status and passes
            /// its value through an out parameter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTrainResult_Get_TrainedClasses")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTrainResult_Get_TrainedClasses(
                IntPtr instance,
                out Cognex.Rbbt.Interop.InstanceData __OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTrainResult_Get_ImageResults")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTrainResult_Get_ImageResults(
                IntPtr instance,
                out Cognex.Rbbt.Interop.InstanceData __OutResult_);

            /// <summary>
            /// ModelHealth's value is marshalled as a plain double.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTrainResult_Get_ModelHealth")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTrainResult_Get_ModelHealth(
                IntPtr instance,
                out Double __OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTrainResult_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTrainResult_GetTypeMeta_const_(
                IntPtr instance,
                out Cognex.Rbbt.Interop.InstanceData __OutResult_);

            /// <summary>
            /// The string result is declared as IntPtr and converted in ToString.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTrainResult_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTrainResult_ToString_(
                IntPtr instance,
                out IntPtr __OutResult_);
        }

        #endregion
    }
}
