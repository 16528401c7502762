/*
 * Owns a pointer to a natively allocated result of 144 bytes and can duplicate one from an
 * existing native result or from another instance. Every allocation through Module1.@new is
 * followed by an initializing Module1.ato call. If that call throws, the block is deleted with the
 * same size and the exception is rethrown. GetObjectData and the deserialization constructor move
 * the native state through SerializationInfo under one key.
 */
#pragma warning disable 0618
namespace Cognex.VisionPro.CalibFix
{
    #region Using directives

    using global::System;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Runtime.InteropServices;
    using global::System.ComponentModel;
    using global::System.Drawing.Design;
    using global::System.Security.Permissions;
    using global::System.Runtime.Serialization;
    using global::System.Globalization;
    using global::System.Threading;

    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Resources;
    using Cognex.VisionPro.Exceptions;

    #endregion

    [SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible")]
    [Serializable]
    public partial class CogMotionStageValidationMetricResult : Cognex.VisionPro.Implementation.CogSerializableObjectBase, IDisposable
    {
        #region Private member variables

        /// <summary>
        /// NonSerialized, so a deserialized instance starts out not disposed. GetObjectData throws
        /// once this is true.
        /// </summary>
        [NonSerialized]
        private bool mIsDisposed = false;

        /// <summary>
        /// Only the pointed-to state is serialized, through GetObjectData, never the address
        /// itself.
        /// </summary>
        [NonSerialized]
        private unsafe ccMotionStageValidationMetricResult* mNorbelorResult = null;

        #endregion Private member variables
        #region Constructors
        /// <summary>
        /// Rejects the source pointer with ArgumentException when Module1.bhy returns false, before
        /// anything is allocated. Otherwise a new 144-byte block is initialized from the source
        /// with the two-argument ato.
        /// </summary>
        internal unsafe CogMotionStageValidationMetricResult(ccMotionStageValidationMetricResult* norbelorResult)
        {
            if (!Module1.bhy(norbelorResult))
            {
                throw new ArgumentException("norbelorResult");
            }

            mNorbelorResult = (ccMotionStageValidationMetricResult*)Module1.@new(144UL);
            try
            {
                mNorbelorResult = (mNorbelorResult != null) ? Module1.ato(mNorbelorResult, norbelorResult) : null;
            }
            catch
            {
                Module1.delete(mNorbelorResult, 144UL);
                throw;
            }
        }
        unsafe CogMotionStageValidationMetricResult()
        {
            mNorbelorResult = (ccMotionStageValidationMetricResult*)Module1.@new(144UL);
            try
            {
                mNorbelorResult = (mNorbelorResult != null) ? Module1.ato(mNorbelorResult) : null;
            }
            catch
            {
                Module1.delete(mNorbelorResult, 144UL);
                throw;
            }
        }
        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        /// <param name="Info">Holds state information for deserialization.</param>
        /// <param name="Ctxt">Contains information about the context of the deserialization.</param>
        protected unsafe CogMotionStageValidationMetricResult(SerializationInfo Info, StreamingContext Ctxt)
            : base(Info, Ctxt)
        {
            this.mIsDisposed = false;
            this.mNorbelorResult = null;
            ccMotionStageValidationMetricResult* pResult = (ccMotionStageValidationMetricResult*)Module1.@new(144UL);
            try
            {
                pResult = (pResult != null) ? Module1.ato(pResult) : null;
            }
            catch
            {
                Module1.delete(pResult, 144UL);
                throw;
            }
            this.mNorbelorResult = pResult;
            // Unlike the other constructors, a null allocation here raises OutOfMemoryException,
            // before Module1.aud writes into the block.
            if (this.mNorbelorResult == null)
            {
                throw new OutOfMemoryException();
            }
            // Restores native state from the "mNorbelorResult" entry written by GetObjectData. The key
            // names must match.
            Module1.aud("mNorbelorResult", this.mNorbelorResult, Info, Ctxt);
            GC.KeepAlive(this);
        }
        #endregion Constructors
        #region Methods

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">The object to copy from.</param>
        public unsafe CogMotionStageValidationMetricResult(CogMotionStageValidationMetricResult other)
        {
            mIsDisposed = false;
            mNorbelorResult = null;
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            else
            {
                // When other holds no native result, no block is allocated and this copy's pointer
                // also stays null. A null from @new is likewise stored without an exception.
                if (other.mNorbelorResult != null)
                {
                    ccMotionStageValidationMetricResult* pResult = (ccMotionStageValidationMetricResult*)Module1.@new(144UL);
                    try
                    {
                        pResult = (pResult != null) ? Module1.ato(pResult, other.mNorbelorResult) : null;
                    }
                    catch
                    {
                        Module1.delete(pResult, 144UL);
                        throw;
                    }
                    mNorbelorResult = pResult;
                }
                // Keeps other reachable until its native pointer has been read and copied.
                GC.KeepAlive(other);
            }
        }
        /// <summary>
        /// A disposing call goes through OnDispose; the finalizer path calls OnFinalize directly.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            // Do not re-create Dispose clean-up code here.
            // Calling GC.SuppressFinalize(this) will suppress the finalizer
            // from being called by the garbage collector.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Has no managed state to release first, so it simply forwards to OnFinalize.
        /// </summary>
        private unsafe void OnDispose()
        {
            // Has no finalizer, call OnFinalize() to clean-up unmanaged resources
            OnFinalize();
        }

        /// <summary>
        /// Writes the native state under "mNorbelorResult", which the deserialization constructor reads
        /// back. Serializing a disposed instance throws.
        /// </summary>
        protected override unsafe void GetObjectData(SerializationInfo Info, StreamingContext Ctxt)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("GetObjectData");
            }
            base.GetObjectData(Info, Ctxt);
            // Written after the base class data, under the key that the deserialization
            // constructor passes to Module1.aud.
            Module1.aue("mNorbelorResult", mNorbelorResult, Info, Ctxt);
            GC.KeepAlive(this);
        }
        #endregion Methods
    }
}
