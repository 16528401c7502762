/*
 * Checkerboard feature extractor that owns an unmanaged ccCalib2VertexFeatureParams block, hands
 * it out through two pointer accessors, and frees it once on disposal. It reports itself
 * thread-safe, so the base grid Execute may run several workers on it at once.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.CalibFix;

namespace Cognex.VisionPro.CalibFix {
    /// <summary>
    ///     Calibration Fixture Feature Extractor using Planar Checkerboard Fixture.
    ///     This Feature Extractor is capable of extracting features from images of a planar calibration target whose features
    ///     consist of a planar checkerboard.
    /// 
    /// </summary>
    [Serializable()]
    public partial class CogCalibFeatureExtractorCheckerboard : CogCalibFeatureExtractorBase, IDisposable {

        [NonSerialized()]
        private bool mIsDisposed;

        /// <summary>
        /// Not serialized, so a deserialized instance starts with a null pointer, and both
        /// accessors throw CogInternalErrorException until it is set.
        /// </summary>
        [NonSerialized()]
        private unsafe ccCalib2VertexFeatureParams* mNorbelorPtr;
        
        private const long Sf0 = 1;
        
        /// <summary>
        /// Distinct powers of two, so any set of them can be combined by bitwise OR; SfNextSf is
        /// the next free bit after these.
        /// </summary>
        public const long SfPhysGridPitchX = 1;
        
        public const long SfPhysGridPitchY = 2;
        
        public const long SfOriginX = 4;
        
        public const long SfOriginY = 8;
        
        public const long SfLabelMode = 16;
        
        public const long SfAlgorithm = 32;
        
        public const long SfPrecisionThreshold = 64;
        
        public const long SfNeedBothCheckers = 128;
        
        public const long SfUniformLighting = 256;
        
        public const long SfCheckerAngleMin = 512;
        
        public const long SfCheckerAngleMax = 1024;
        
        public const long SfCheckersCoverFOV = 2048;
        
        public const long SfDataMatrixTimeoutSeconds = 4096;
        
        protected const long SfNextSf = 8192;
        
        /// <summary>
        /// Throws ObjectDisposedException after disposal and CogInternalErrorException when no
        /// block is held; otherwise returns the pointer as it is.
        /// </summary>
        internal unsafe ccCalib2VertexFeatureParams* GetNORBELOR() {
            if ((this.mIsDisposed == true)) {
                throw new System.ObjectDisposedException("GetNORBELOR");
            }
            ccCalib2VertexFeatureParams* retVal;
            retVal = this.mNorbelorPtr;
            if ((retVal == null)) {
                throw new CogInternalErrorException("Internal error");
            }
            return retVal;
        }
        
        /// <summary>
        /// Returns the same pointer under the same checks as GetNORBELOR.
        /// </summary>
        internal unsafe ccCalib2VertexFeatureParams* GetNORBELORMutable() {
            if ((this.mIsDisposed == true)) {
                throw new System.ObjectDisposedException("GetNORBELOR");
            }
            ccCalib2VertexFeatureParams* retVal;
            retVal = this.mNorbelorPtr;
            if ((retVal == null)) {
                throw new CogInternalErrorException("Internal error");
            }
            return retVal;
        }
        
        public override bool IsThreadSafe {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return true;
            }
        }
        
        private void DisposeManaged() {
            this.ReleaseNative();
        }
        
        /// <summary>
        /// Frees the block through Module1.delete only on the first call; later calls just keep the
        /// disposed flag set. Once that flag is set, both accessors throw.
        /// </summary>
        private unsafe void ReleaseNative() {
            if ((this.mIsDisposed != true)) {
                if ((this.mNorbelorPtr != null)) {
                    Module1.delete((void*)this.mNorbelorPtr, 112UL);
                }
                this.mNorbelorPtr = null;
            }
            this.mIsDisposed = true;
        }

        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if ((disposing == true)) {
                this.DisposeManaged();
            }
            else {
                this.ReleaseNative();
            }
        }
        
        /// <summary>
        /// Sealed, so derived types change disposal only through Dispose(bool); finalization is
        /// suppressed because the native block has already been freed.
        /// </summary>
        public sealed override void Dispose() {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
