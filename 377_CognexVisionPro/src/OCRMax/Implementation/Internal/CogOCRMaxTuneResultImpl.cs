/*
 * Owns a native auto-tune result through pCvtRef, which the constructors fill through CvtConstruct
 * from a native result or through CvtCopy from another wrapper. Dispose releases the result
 * through CvtDestruct and suppresses finalization, and the pointer itself is not serialized.
 */
namespace Cognex.VisionPro.OCRMax.Implementation.Internal
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security.Permissions;
    using System.Xml.Serialization;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Exceptions;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Resources;
    using Cognex.VisionPro.OCRMax.Implementation.Resources;

    [Serializable]
    public partial class CogOCRMaxTuneResultImpl : CogSerializableChangedEventBase, IDisposable
    {
        [NonSerialized]
        private bool isDisposed_;
        [NonSerialized]
        private unsafe coctn_autoTuneResult* pCvtRef;
        
        public unsafe CogOCRMaxTuneResultImpl(CogOCRMaxTuneResultImpl other)
        {
            this.CvtCopy(other.pCvtRef);
        }

        public unsafe CogOCRMaxTuneResultImpl(coctn_autoTuneResult* cvtReference)
        {
            this.CvtConstruct(cvtReference);
        }
        
        private CogOCRMaxTuneResultImpl()
        {
        }
        
        /// <summary>
        /// Runs the native destructor, frees the memory and nulls the pointer, so any later call
        /// finds null and does nothing.
        /// </summary>
        private unsafe void CvtDestruct()
        {
            if (this.pCvtRef != null)
            {
                Module1.coctn_autoTuneResult_destruct(this.pCvtRef);
                Module1.delete((void*) this.pCvtRef, 0x288UL);
                this.pCvtRef = null;
            }
        }
       
        private void DisposeManaged()
        {
            this.ReleaseNative();
            this.isDisposed_ = true;
        }

        private void ReleaseNative()
        {
            this.CvtDestruct();
        }

        /// <summary>
        /// Hands out the raw pointer while this object keeps ownership. The pointer is freed on
        /// disposal, so callers must not use it after Dispose.
        /// </summary>
        public unsafe coctn_autoTuneResult* GetCvtRef()
        {
            return this.pCvtRef;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both paths free the native result; only the disposing path also marks the object as
            // disposed.
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.ReleaseNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
