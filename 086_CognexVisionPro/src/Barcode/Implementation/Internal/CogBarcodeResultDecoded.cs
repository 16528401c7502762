/*
 * Wraps a native barcode decoding-result interface pointer in a serializable managed object. Every
 * access to that pointer goes through _com, which, like serialization, throws
 * ObjectDisposedException once the object is marked disposed. Both disposal paths suppress
 * finalization and then call Dispose, passing true or false.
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
    /// <para>An object with the information generated from the decoding of a <see cref="T:Cognex.VisionPro.ICogBarcodeCandidate" /> object.</para>
    /// </summary>
    [Serializable]
    public partial class CogBarcodeResultDecoded : Cognex.VisionPro.Implementation.CogSerializableObjectBase, Cognex.VisionPro.Barcode.Implementation.Internal.ICogBarcodeResultDecoded, System.Runtime.Serialization.IDeserializationCallback, System.IDisposable
    {
        [CogDocNone][NonSerialized]
        unsafe private global::ICogBarcodeResultDecoded* __ifc;
        [CogDocNone]
        private bool __disposed;
        [CogDocNone]
        private object __owner;

        protected CogBarcodeResultDecoded (SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        protected override void GetObjectData (SerializationInfo info, StreamingContext ctxt)
        {
            // Refuses to serialize a disposed wrapper rather than write out state whose native
            // side may be gone.
            if (__disposed)
                throw new ObjectDisposedException("BarcodeResultDecoded");
            base.GetObjectData(info, ctxt);
        }

        void IDisposable.Dispose ()
        {
            // Finalization is suppressed before cleanup so the finalizer cannot repeat the release
            // done here.
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        [CogDocNone]
        unsafe private global::ICogBarcodeResultDecoded* _com ()
        {
            // Guard for native access: callers get an exception instead of a pointer that may
            // refer to released memory.
            if (__disposed)
                throw new ObjectDisposedException("BarcodeResultDecoded");
            return __ifc;
        }

        public void ForceFinalize ()
        {
            // Passes false, the value the standard dispose pattern uses from a finalizer, while
            // still keeping the real finalizer from running.
            GC.SuppressFinalize(this);
            Dispose(false);
        }
    }
}
