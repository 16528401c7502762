/*
 * Exposes one native classification result to managed code: the downsampled input image, the
 * per-class results as a collection, type metadata and a text form. Each getter checks Handle for
 * null and calls one native entry point with the handle. It checks the returned status with
 * ThrowIfError and only then converts the out value, so every property read is a fresh native
 * call. Equality and hashing follow the native address rather than the contents.
 */
namespace MivaNix.MiroDor
{
    using System;
    using Cognex.Rbbt.Interop;
    using global::MivaNix.Meta;

    /// <summary>
    /// Result of classifying an image with a trained classifier.
    /// </summary>
    public sealed class ClassifyResult : ShareableBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// This is the only state held; each native-backed member checks it for null and throws
        /// ObjectDisposedException before calling out.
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
        /// Internal, so instances are made inside this assembly from an existing native handle,
        /// which is stored without validation.
        /// </summary>
        internal ClassifyResult(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }
              
        /// <summary>
        /// The image after downsampling.
        /// </summary>
        public IImage SampledInputImage
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                Cognex.Rbbt.Interop.InstanceData instanceData;
                Cognex.Rbbt.Interop.InstanceData __OutResult_;
                // The result is instance data; GetObject resolves it to an IImage, so the concrete
                // image type comes from the conversion layer, not from this class.
                instanceData = InteropSupport.MivaNix_MiroDor_ClassifyResult_Get_SampledInputImage(
                    Cognex.Rbbt.Interop.Conversion.ToHandle(this),
                    out __OutResult_);
                
                instanceData.ThrowIfError();
                
                return Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(__OutResult_);
            }
        }
        /// <summary>
        /// A collection of results indicating which class received which scores.
        /// </summary>
        public ClassifyClassResultCollection ClassResults
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                Cognex.Rbbt.Interop.InstanceData instanceData;
                Cognex.Rbbt.Interop.InstanceData __OutResult_;
                // Each read of ClassResults repeats this native call, so keeping the returned
                // collection avoids the extra calls.
                instanceData = InteropSupport.MivaNix_MiroDor_ClassifyResult_Get_ClassResults(
                    Cognex.Rbbt.Interop.Conversion.ToHandle(this),
                    out __OutResult_);
                
                instanceData.ThrowIfError();
                
                return Cognex.Rbbt.Interop.Conversion.GetObject<ClassifyClassResultCollection>(__OutResult_);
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
            // The metadata is fetched from native code instead of coming from the base class.
            instanceData = InteropSupport.MivaNix_MiroDor_ClassifyResult_GetTypeMeta_const_(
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
            // The text arrives as a raw pointer and is converted only after the status check, so a
            // pointer from a failed call is never read.
            instanceData = InteropSupport.MivaNix_MiroDor_ClassifyResult_ToString_(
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
            
            // The native address is the hash so that it agrees with Equals; a null handle throws
            // here, and therefore in Equals too.
            return Handle.Address.GetHashCode();
        }

        /// <inheritdoc/>
        public override Boolean Equals(Object obj)
        {
            // Null, and after the as-cast below any other type, return false before any handle is
            // touched.
            if (obj == null)
            {
                return false;
            }
            
            ClassifyResult other = obj as ClassifyResult;
            if (Object.ReferenceEquals(other, null))
            {
                return false;
            }
            
            // Equal only for another ClassifyResult that wraps the same native address.
            return (Boolean)(other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
        }

        /// <inheritdoc/>
        public static Boolean operator ==(ClassifyResult a, ClassifyResult b)
        {
            // A null left side equals only a null right side; otherwise Equals decides, and it
            // returns false for null.
            if (Object.ReferenceEquals(a, null))
            {
                return Object.ReferenceEquals(b, null);
            }
            
            return a.Equals(b);
        }
        
        /// <inheritdoc/>
        public static Boolean operator !=(ClassifyResult a, ClassifyResult b)
        {
            return !(a == b);
        }

        #region InteropSupport

        private class InteropSupport
        {
            /// <summary>
            /// Native entry points; each returns instance data that carries the status, with the
            /// value in an out parameter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyResult_Get_SampledInputImage")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyResult_Get_SampledInputImage(
                IntPtr instance,
                out Cognex.Rbbt.Interop.InstanceData __OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyResult_Get_ClassResults")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyResult_Get_ClassResults(
                IntPtr instance,
                out Cognex.Rbbt.Interop.InstanceData __OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyResult_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyResult_GetTypeMeta_const_(
                IntPtr instance,
                out Cognex.Rbbt.Interop.InstanceData __OutResult_);

            /// <summary>
            /// The result is a raw IntPtr, not instance data; ToString converts it with
            /// Conversion.GetString.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyResult_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyResult_ToString_(
                IntPtr instance,
                out IntPtr __OutResult_);
        }

        #endregion
    }
}
