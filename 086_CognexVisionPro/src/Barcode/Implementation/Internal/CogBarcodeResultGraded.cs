/*
 * Serializable managed wrapper around a native barcode grading-result interface pointer, reached
 * only through _com. Once disposed, both that accessor and serialization throw
 * ObjectDisposedException. The two disposal entry points suppress finalization and then call
 * Dispose, passing true or false.
 */
#pragma warning restore CS1587

using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System.Security;
using System.Runtime.Serialization;
using System.Runtime;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ConstrainedExecution;
using Cognex.VisionPro.Implementation.Internal;
#pragma warning disable CS1591
namespace Cognex.VisionPro.Barcode.Implementation.Internal
{
    /// <summary>
    /// <para>An object with the information generated from the verification of an already decoded barcode.</para>
    /// </summary>
    [Serializable]
    public partial class CogBarcodeResultGraded : Cognex.VisionPro.Implementation.CogSerializableObjectBase, Cognex.VisionPro.Barcode.Implementation.Internal.ICogBarcodeResultGraded, System.Runtime.Serialization.IDeserializationCallback, System.IDisposable
    {
        [CogDocNone][NonSerialized]
        unsafe private global::ICogBarcodeResultGraded* __ifc;
        [CogDocNone]
        private bool __disposed;
        [CogDocNone]
        private object __owner;

        protected CogBarcodeResultGraded (SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        protected override void GetObjectData (SerializationInfo info, StreamingContext ctxt)
        {
            // Serialization is rejected after disposal so no stream is built from a wrapper whose
            // native object may be released.
            if (__disposed)
                throw new ObjectDisposedException("BarcodeResultGraded");
            base.GetObjectData(info, ctxt);
        }

        void IDisposable.Dispose ()
        {
            // Suppressing first means the finalizer will not attempt a second cleanup after this
            // explicit one.
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        [CogDocNone]
        unsafe private global::ICogBarcodeResultGraded* _com ()
        {
            // Every native use passes this check, turning use-after-dispose into an exception
            // instead of a stale pointer.
            if (__disposed)
                throw new ObjectDisposedException("BarcodeResultGraded");
            return __ifc;
        }

        public void ForceFinalize ()
        {
            // Explicit cleanup using the finalizer-style false argument, with the actual finalizer
            // suppressed.
            GC.SuppressFinalize(this);
            Dispose(false);
        }
    }
}
