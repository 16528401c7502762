/*
 * Owns a pointer to a natively allocated result and carries its state through .NET serialization.
 * Each constructor allocates a block through Module1.@new and initializes it with a further
 * Module1 call. GetObjectData writes the native state under one SerializationInfo key, and the
 * deserialization constructor reads it back from that key. Disposal goes Dispose → Dispose(bool) →
 * OnDispose → OnFinalize.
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
    public partial class CogMotionStageValidationFailedMetricResult : Cognex.VisionPro.Implementation.CogSerializableObjectBase, IDisposable
    {
        #region Private member variables

        /// <summary>
        /// NonSerialized, so a deserialized instance starts out not disposed. GetObjectData throws
        /// once this is true.
        /// </summary>
        [NonSerialized]
        private bool mIsDisposed = false;

        /// <summary>
        /// A raw address is not written to the serialization stream. GetObjectData writes the
        /// pointed-to state instead, and the deserialization constructor allocates a fresh block to
        /// receive it.
        /// </summary>
        [NonSerialized]
        private unsafe ccMotionStageValidationFailedMetricResult* mNorbelorResult = null;

        #endregion Private member variables

        #region Constructors

        unsafe CogMotionStageValidationFailedMetricResult()
        {
            mNorbelorResult = (ccMotionStageValidationFailedMetricResult*)Module1.@new(40UL);
            try
            {
                mNorbelorResult = (mNorbelorResult != null) ? Module1.bnz(mNorbelorResult) : null;
            }
            catch
            {
                Module1.delete(mNorbelorResult, 40UL);
                throw;
            }
        }
        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        /// <param name="Info">Holds state information for deserialization.</param>
        /// <param name="Ctxt">Contains information about the context of the deserialization.</param>
        protected unsafe CogMotionStageValidationFailedMetricResult(SerializationInfo Info, StreamingContext Ctxt)
            : base(Info, Ctxt)
        {
            this.mIsDisposed = false;
            this.mNorbelorResult = null;
            ccMotionStageValidationFailedMetricResult* pResult = (ccMotionStageValidationFailedMetricResult*)Module1.@new(40UL);
            try
            {
                pResult = (pResult != null) ? Module1.bnz(pResult) : null;
            }
            catch
            {
                Module1.delete(pResult, 40UL);
                throw;
            }
            this.mNorbelorResult = pResult;
            // This null check runs before Module1.aub writes into the block, and reports a failed
            // allocation as OutOfMemoryException.
            if (this.mNorbelorResult == null)
            {
                throw new OutOfMemoryException();
            }
            // Native state is restored from the "mNorbelorResult" entry written by GetObjectData. The
            // key names must match.
            Module1.aub("mNorbelorResult", this.mNorbelorResult, Info, Ctxt);
            // GC.KeepAlive keeps this instance reachable until the call that uses its pointer has
            // returned.
            GC.KeepAlive(this);
        }
        #endregion Constructors

        #region Methods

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
        /// Has no managed resources of its own to release, so it simply forwards to OnFinalize.
        /// </summary>
        private unsafe void OnDispose()
        {

            // Has no finalizer, call OnFinalize() to clean-up unmanaged resources
            OnFinalize();
        }

        /// <summary>
        /// Writes the native state under "mNorbelorResult". Serializing a disposed instance throws.
        /// </summary>
        protected override unsafe void GetObjectData(SerializationInfo Info, StreamingContext Ctxt)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("GetObjectData");
            }
            base.GetObjectData(Info, Ctxt);
            // Base data is written first, then the native state under the key the deserialization
            // constructor reads.
            Module1.auc("mNorbelorResult", mNorbelorResult, Info, Ctxt);
            GC.KeepAlive(this);
        }
        #endregion Methods
    }
}
