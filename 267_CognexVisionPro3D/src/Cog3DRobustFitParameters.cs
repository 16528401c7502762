/*
 * Wraps an owned 32-byte native robust-fit parameter block and offers bit-flag constants, a text
 * dump, comparison within a tolerance, and serialization. The public constructor constructs the
 * block with Module1.eti and then calls Module1.etn with NUMBER_OF_OUTLIERS. The deserialization
 * constructor constructs the block the same way but passes it to Module1.dvr instead. The fitter
 * classes hold references to instances of this type, and releasing a fitter does not dispose them.
 * Dispose from the user or the finalizer deletes the block once, after which the shown members
 * throw ObjectDisposedException.
 */
namespace Cognex.VisionPro3D {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Runtime.ExceptionServices;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Internal;
    using Cognex.VisionPro.Implementation.Internal;

    [Serializable]
    public partial class Cog3DRobustFitParameters : Cognex.VisionPro.Implementation.CogSerializableChangedEventBase, System.IDisposable {
    
        /// <summary>
        /// Set on the first release; a set flag makes the delete a no-op and makes the shown
        /// members throw.
        /// </summary>
        [NonSerialized()]
        private  bool mIsDisposed;
        [NonSerialized()]
        private  unsafe  ccRobustFitParams* mNorbelorPtr;
        /// <summary>
        /// Private and equal to SfRobustFitTechnique, the lowest bit of the flag sequence.
        /// </summary>
        private const long  Sf0 = 1L;
        /// <summary>
        /// Each flag is a distinct power of two, so several can be combined with |:
        /// SfDistanceThreshold | SfAssurance is 2 + 4 = 6.
        /// </summary>
        public const long  SfRobustFitTechnique = 1L;
        public const long  SfDistanceThreshold = 2L;
        public const long  SfAssurance = 4L;
        public const long  SfWorstCaseProportionOutliers = 8L;
        public const long  SfWorstCaseProportionOutliersMode = 16L;
        /// <summary>
        /// The first bit after the five public flags (1 through 16); it is protected, so derived
        /// types can give their own flags values from 32 upward without clashing.
        /// </summary>
        protected const long  SfNextSf = 32L;
    
        internal unsafe  ccRobustFitParams* GetNORBELOR() {
            if (mIsDisposed) {
                throw new System.ObjectDisposedException("GetNORBELOR");
            }
            ccRobustFitParams* norbelor = mNorbelorPtr;
            if ((norbelor == null)) {
                throw new Cog3DInternalErrorException("Internal error");
            }
            return norbelor;
        }
        
        protected unsafe Cog3DRobustFitParameters(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : 
                base(info, ctxt) {
            mIsDisposed = false;
            mNorbelorPtr = null;
            ccRobustFitParams* tempNorbelorPtr3;
            // success3 is set only after Module1.eti returns, so the finally block deletes the raw
            // memory exactly when construction throws.
            ccRobustFitParams* tempNorbelorPtr = ((ccRobustFitParams*)(global::Module1.@new(((ulong)(32)))));
            System.Boolean success3 = false;
            try {
                if ((tempNorbelorPtr != null)) {
                    tempNorbelorPtr3 = global::Module1.eti(tempNorbelorPtr);
                    success3 = true;
                }
                else {
                    tempNorbelorPtr3 = null;
                    success3 = true;
                }
            }
            finally {
                if ((success3 == false)) {
                    global::Module1.delete(tempNorbelorPtr, ((ulong)(32)));
                }
            }
            mNorbelorPtr = tempNorbelorPtr3;
            global::Module1.dvr("ccRobustFitParams", mNorbelorPtr, info, ctxt);
            // Keeps this object alive until the native call returns, so the finalizer cannot free
            // mNorbelorPtr while it is still in use.
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Takes the same allocate, construct, and free-on-throw steps as the deserialization
        /// constructor, then passes NUMBER_OF_OUTLIERS to Module1.etn. That call is the one step
        /// the deserialization path leaves out.
        /// </summary>
        public unsafe Cog3DRobustFitParameters() {
            mIsDisposed = false;
            mNorbelorPtr = null;
            ccRobustFitParams* tempNorbelorPtr3;
            ccRobustFitParams* tempNorbelorPtr = ((ccRobustFitParams*)(global::Module1.@new(((ulong)(32)))));
            System.Boolean success3 = false;
            try {
                if ((tempNorbelorPtr != null)) {
                    tempNorbelorPtr3 = global::Module1.eti(tempNorbelorPtr);
                    success3 = true;
                }
                else {
                    tempNorbelorPtr3 = null;
                    success3 = true;
                }
            }
            finally {
                if ((success3 == false)) {
                    global::Module1.delete(tempNorbelorPtr, ((ulong)(32)));
                }
            }
            mNorbelorPtr = tempNorbelorPtr3;
            // Runs on the stored pointer, so it is called even when @new returned null and
            // mNorbelorPtr is null.
            global::Module1.etn(mNorbelorPtr, ccRobustFitDefs.WorstCaseProportionOutliersMode.NUMBER_OF_OUTLIERS);
            GC.KeepAlive(this);
        }

        ~Cog3DRobustFitParameters() {
            this.Dispose(false);
        }
    
        private  void InternalRelease() {
            InternalReleaseNative();
        }
        
        /// <summary>
        /// Deletes the block on the first call only; a null pointer or a repeated call just sets
        /// the flag.
        /// </summary>
        private  unsafe void InternalReleaseNative() {
            if ( ! mIsDisposed) {
                {
                    ccRobustFitParams* ___trgt2 = mNorbelorPtr;
                    if ((___trgt2 != null)) {
                        global::Module1.delete(___trgt2, ((ulong)(32)));
                    }
                    mNorbelorPtr = null;
                }
            }
            mIsDisposed = true;
        }
        
        public override System.String ToString() {
            if (mIsDisposed) {
                throw new System.ObjectDisposedException("ToString");
            }
            // The text for the technique and the mode comes from Module1.dqv and dqy, and the
            // numeric values come from their ToString. Unlike the result classes, the last line
            // has no trailing newline.
            System.String result = ("RobustFitTechnique : " 
                        + (global::Module1.dqv(this.RobustFitTechnique) + (System.Environment.NewLine 
                        + ("Assurance : " 
                        + (this.Assurance.ToString() + (System.Environment.NewLine 
                        + ("DistanceThreshold  : " 
                        + (this.DistanceThreshold.ToString() + (System.Environment.NewLine 
                        + ("WorstCaseProportionOutliers:" 
                        + (this.WorstCaseProportionOutliers.ToString() + (System.Environment.NewLine 
                        + ("WorstCaseProportionOutliersMode:" 
                        + global::Module1.dqy(this.WorstCaseProportionOutliersMode))))))))))))));
            return result;
        }
        
        /// <summary>
        /// Verifies that all of the values of the fields in two
        /// instances of this type are within specified epsilon
        /// of one another.
        /// </summary>
        /// <param name="epsilon">
        /// The amount to tolerate between field values.
        /// </param>
        public static bool RealEqual(Cog3DRobustFitParameters a, Cog3DRobustFitParameters b, double epsilon) {
            // Two nulls are equal, and exactly one null gives false. The technique and the mode
            // must match exactly, while Assurance, DistanceThreshold and
            // WorstCaseProportionOutliers may differ by up to epsilon inclusive. With epsilon
            // 0.01, Assurance values of 0.99 and 0.995 differ by 0.005 and pass.
            if ((a == null)) {
                if ((b == null)) {
                    return true;
                }
            }
            else {
                if ((b != null)) {
                    Boolean r2;
                    if ((((a.RobustFitTechnique == b.RobustFitTechnique) 
                                && ((Math.Abs((double)(a.Assurance - b.Assurance)) <= epsilon) 
                                && ((Math.Abs((double)(a.DistanceThreshold - b.DistanceThreshold)) <= epsilon) 
                                && ((Math.Abs((double)(a.WorstCaseProportionOutliers - b.WorstCaseProportionOutliers)) <= epsilon) 
                                && (a.WorstCaseProportionOutliersMode == b.WorstCaseProportionOutliersMode))))) == true)) {
                        r2 = true;
                    }
                    else {
                        r2 = false;
                    }
                    if (r2) {
                        return true;
                    }
                }
            }
            return false;
        }
        
        protected override unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) {
            if (mIsDisposed) {
                throw new System.ObjectDisposedException("GetObjectData");
            }
            // The base data is written before the native block, matching the deserialization
            // constructor, where base(info, ctxt) runs before Module1.dvr.
            base.GetObjectData(info, ctxt);
            global::Module1.dvs("ccRobustFitParams", mNorbelorPtr, info, ctxt);
            GC.KeepAlive(this);
        }

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool explicitDisposing) {
            // Both branches reach InternalReleaseNative, so a finalized instance frees its block
            // too.
            if (explicitDisposing) {
                InternalRelease();
            }
            else {
                InternalReleaseNative();
            }
        }
    
        /// <summary>
        /// Sealed, so derived types cannot change this sequence of an explicit release followed by
        /// suppressing the finalizer.
        /// </summary>
        public sealed override void Dispose() {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    
    }
}
