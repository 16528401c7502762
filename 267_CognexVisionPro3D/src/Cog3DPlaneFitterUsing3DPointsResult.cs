/*
 * Holds a 256-byte native plane-fit result block and offers a text dump, a comparison within a
 * tolerance, and serialization over it. Deserialization constructs the block with Module1.drc and
 * then passes it to Module1.dwb; the internal constructor instead fills a new block of its own
 * from an existing native result. Release calls Module1.eud and then deletes the block, once only.
 * Unlike the circle and line results, ToString also lists the outlier indices.
 */
namespace Cognex.VisionPro3D {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Runtime.ExceptionServices;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Internal;
    using Cognex.VisionPro.Implementation.Internal;

    [Serializable()]
    public partial class Cog3DPlaneFitterUsing3DPointsResult : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.IDisposable {
    
        /// <summary>
        /// Set by the first release; the shown members test it before touching the block.
        /// </summary>
        [NonSerialized()]
        private  bool mIsDisposed;
        /// <summary>
        /// 256-byte owned block; allocation, the free-on-throw path and the release all use that
        /// size.
        /// </summary>
        [NonSerialized()]
        private  unsafe  cc3DPlaneFitResult* mNorbelorPtr;
    
        internal unsafe  cc3DPlaneFitResult* GetNORBELOR() {
            if (mIsDisposed) {
                throw new System.ObjectDisposedException("GetNORBELOR");
            }
            cc3DPlaneFitResult* norbelor = mNorbelorPtr;
            if ((norbelor == null)) {
                throw new Cog3DInternalErrorException("Internal error");
            }
            return norbelor;
        }
        
        protected unsafe Cog3DPlaneFitterUsing3DPointsResult(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : 
                base(info, ctxt) {
            mIsDisposed = false;
            mNorbelorPtr = null;
            cc3DPlaneFitResult* tempNorbelorPtr3;
            // If Module1.drc throws, the finally block deletes the raw allocation because success3
            // was never set; otherwise the constructed block is stored in mNorbelorPtr.
            cc3DPlaneFitResult* tempNorbelorPtr = ((cc3DPlaneFitResult*)(global::Module1.@new(((ulong)(256)))));
            System.Boolean success3 = false;
            try {
                if ((tempNorbelorPtr != null)) {
                    tempNorbelorPtr3 = global::Module1.drc(tempNorbelorPtr);
                    success3 = true;
                }
                else {
                    tempNorbelorPtr3 = null;
                    success3 = true;
                }
            }
            finally {
                if ((success3 == false)) {
                    global::Module1.delete(tempNorbelorPtr, ((ulong)(256)));
                }
            }
            mNorbelorPtr = tempNorbelorPtr3;
            // Module1.dwb receives the block only after drc has constructed it.
            global::Module1.dwb("cc3DPlaneFitResult", mNorbelorPtr, info, ctxt);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Built for internal callers from a native result pointer. The allocate, construct, and
        /// free-on-throw steps are the same as in the deserialization constructor.
        /// </summary>
        internal unsafe Cog3DPlaneFitterUsing3DPointsResult(cc3DPlaneFitResult* InitialNORBELOR) {
            mIsDisposed = false;
            mNorbelorPtr = null;
            cc3DPlaneFitResult* tempNorbelorPtr3;
            cc3DPlaneFitResult* tempNorbelorPtr = ((cc3DPlaneFitResult*)(global::Module1.@new(((ulong)(256)))));
            System.Boolean success3 = false;
            try {
                if ((tempNorbelorPtr != null)) {
                    // The result is a copy of InitialNORBELOR in memory this object owns and releases
                    // itself.
                    tempNorbelorPtr3 = global::Module1.drc(tempNorbelorPtr, InitialNORBELOR);
                    success3 = true;
                }
                else {
                    tempNorbelorPtr3 = null;
                    success3 = true;
                }
            }
            finally {
                if ((success3 == false)) {
                    global::Module1.delete(tempNorbelorPtr, ((ulong)(256)));
                }
            }
            mNorbelorPtr = tempNorbelorPtr3;
        }

        ~Cog3DPlaneFitterUsing3DPointsResult() {
            this.Dispose(false);
        }
    
        private  void InternalRelease() {
            InternalReleaseNative();
        }
        
        /// <summary>
        /// Module1.eud runs before the 256 bytes are deleted; a null pointer skips both. The flag
        /// check means a finalizer that runs after Dispose frees nothing again.
        /// </summary>
        private  unsafe void InternalReleaseNative() {
            if ( ! mIsDisposed) {
                {
                    cc3DPlaneFitResult* ___trgt2;
                    cc3DPlaneFitResult* ___src2 = mNorbelorPtr;
                    if ((___src2 != null)) {
                        ___trgt2 = ___src2;
                        global::Module1.eud(___trgt2);
                        global::Module1.delete(___trgt2, ((ulong)(256)));
                    }
                    mNorbelorPtr = null;
                }
            }
            mIsDisposed = true;
        }

        /// <summary>
        /// Three newline-terminated lines. The outlier line joins each index with a leading space
        /// after the label, so outliers [3, 7] give "OutlierIndices:  3 7", and a null or empty
        /// list gives just the label.
        /// </summary>
        public override string ToString() {
            if (mIsDisposed) {
                throw new System.ObjectDisposedException("ToString");
            }
            Cog3DResiduals rftemp = this.ResidualsPhys3D;
            string result = ("PlanePhys3D: " + this.GetPlanePhys3D().ToString() + (System.Environment.NewLine + ("ResidualsPhys3D: " + (rftemp.ToString() + System.Environment.NewLine))));
            System.Collections.Generic.List<System.Int32> lrtemp = this.GetOutlierIndices();
            result += ("OutlierIndices: ");
            if ((lrtemp != null)) {
                for (System.Int32 ltempk = 0; (ltempk < lrtemp.Count); ltempk = ((int)(ltempk + 1))) {
                    System.Int32 vtemp = lrtemp[ltempk];
                    result += (" " + vtemp.ToString());
                }
            }
            result += System.Environment.NewLine;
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
        public static bool RealEqual(Cog3DPlaneFitterUsing3DPointsResult a, Cog3DPlaneFitterUsing3DPointsResult b, double epsilon) {
            // Two nulls are equal, and one null against a live result is not. With both present,
            // Module1.dqz is called first on the inlier and outlier index lists, and a false from
            // it returns false before any epsilon check.
            if ((a == null)) {
                if ((b == null)) {
                    return true;
                }
            }
            else {
                if ((b != null)) {
                    Boolean r3;
                    System.Collections.Generic.List<System.Int32> inaind1temp = a.GetInlierIndices();
                    System.Collections.Generic.List<System.Int32> inaind2temp = b.GetInlierIndices();
                    System.Collections.Generic.List<System.Int32> outaind1temp = a.GetOutlierIndices();
                    System.Collections.Generic.List<System.Int32> outaind2temp = b.GetOutlierIndices();
                    if ((global::Module1.dqz(inaind1temp, inaind2temp, outaind1temp, outaind2temp) == false)) {
                        return false;
                    }
                    Cog3DResiduals resid2 = b.ResidualsPhys3D;
                    // The residuals must match within epsilon before the planes are compared; both
                    // must pass for the result to be true.
                    if (((Cog3DResiduals.RealEqual(a.ResidualsPhys3D, resid2, epsilon) == true) 
                                && (Cog3DPlane.RealEqual(a.GetPlanePhys3D(), b.GetPlanePhys3D(), epsilon) == true))) {
                        r3 = true;
                    }
                    else {
                        r3 = false;
                    }
                    if (r3) {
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
            // The base data is written before the native block, the same order the deserialization
            // constructor reads them in.
            base.GetObjectData(info, ctxt);
            global::Module1.dwc("cc3DPlaneFitResult", mNorbelorPtr, info, ctxt);
            GC.KeepAlive(this);
        }

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool explicitDisposing) {
            // Either path frees the native block through InternalReleaseNative.
            if (explicitDisposing) {
                InternalRelease();
            }
            else {
                InternalReleaseNative();
            }
        }
    
        public void Dispose() {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
