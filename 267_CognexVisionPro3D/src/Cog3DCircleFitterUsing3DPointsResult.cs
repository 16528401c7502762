/*
 * Holds an 824-byte native circle-fit result block and exposes it for display, tolerance
 * comparison and serialization. An instance is built either by deserialization, where the block is
 * constructed by Module1.dra and then filled by Module1.dvt, or internally from an existing native
 * result that dra copies. Unlike the fitter classes, release calls Module1.eul on the block before
 * deleting it. Every shown member except RealEqual, which reads both results through their
 * accessors, throws ObjectDisposedException once the object is disposed.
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
    public partial class Cog3DCircleFitterUsing3DPointsResult : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.IDisposable {
    
        [NonSerialized()]
        private  bool mIsDisposed;
        [NonSerialized()]
        private  unsafe  cc3DCircleFitResult* mNorbelorPtr;
    
        /// <summary>
        /// Returns the block only while it is live and non-null. A null here means allocation
        /// returned null in a constructor, and it is raised as Cog3DInternalErrorException.
        /// </summary>
        internal unsafe  cc3DCircleFitResult* GetNORBELOR() {
            if (mIsDisposed) {
                throw new System.ObjectDisposedException("GetNORBELOR");
            }
            cc3DCircleFitResult* norbelor = mNorbelorPtr;
            if ((norbelor == null)) {
                throw new Cog3DInternalErrorException("Internal error");
            }
            return norbelor;
        }
        
        protected unsafe Cog3DCircleFitterUsing3DPointsResult(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : 
                base(info, ctxt) {
            mIsDisposed = false;
            mNorbelorPtr = null;
            cc3DCircleFitResult* tempNorbelorPtr3;
            // If Module1.dra throws, success3 stays false and the finally block deletes the raw
            // allocation, so no memory is lost and mNorbelorPtr stays null.
            cc3DCircleFitResult* tempNorbelorPtr = ((cc3DCircleFitResult*)(global::Module1.@new(((ulong)(824)))));
            System.Boolean success3 = false;
            try {
                if ((tempNorbelorPtr != null)) {
                    tempNorbelorPtr3 = global::Module1.dra(tempNorbelorPtr);
                    success3 = true;
                }
                else {
                    tempNorbelorPtr3 = null;
                    success3 = true;
                }
            }
            finally {
                if ((success3 == false)) {
                    global::Module1.delete(tempNorbelorPtr, ((ulong)(824)));
                }
            }
            mNorbelorPtr = tempNorbelorPtr3;
            // The block must be constructed by dra before Module1.dvt receives it with the
            // SerializationInfo; GC.KeepAlive then keeps this object reachable until that native
            // call has returned.
            global::Module1.dvt("cc3DCircleFitResult", mNorbelorPtr, info, ctxt);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Builds a result for internal callers from a native result pointer, using the same
        /// allocate, construct, and free-on-throw pattern as the deserialization constructor.
        /// </summary>
        internal unsafe Cog3DCircleFitterUsing3DPointsResult(cc3DCircleFitResult* InitialNORBELOR) {
            mIsDisposed = false;
            mNorbelorPtr = null;
            cc3DCircleFitResult* tempNorbelorPtr3;
            cc3DCircleFitResult* tempNorbelorPtr = ((cc3DCircleFitResult*)(global::Module1.@new(((ulong)(824)))));
            System.Boolean success3 = false;
            try {
                if ((tempNorbelorPtr != null)) {
                    // Copy-constructs from InitialNORBELOR into memory this object owns, so the caller
                    // still owns InitialNORBELOR and may free it.
                    tempNorbelorPtr3 = global::Module1.dra(tempNorbelorPtr, InitialNORBELOR);
                    success3 = true;
                }
                else {
                    tempNorbelorPtr3 = null;
                    success3 = true;
                }
            }
            finally {
                if ((success3 == false)) {
                    global::Module1.delete(tempNorbelorPtr, ((ulong)(824)));
                }
            }
            mNorbelorPtr = tempNorbelorPtr3;
        }

        ~Cog3DCircleFitterUsing3DPointsResult() {
            this.Dispose(false);
        }
    
        private  void InternalRelease() {
            InternalReleaseNative();
        }
        
        /// <summary>
        /// Calls Module1.eul on the block and then deletes its 824 bytes, in that order and only
        /// once; a null pointer skips both calls, and mIsDisposed is set either way.
        /// </summary>
        private  unsafe void InternalReleaseNative() {
            if ( ! mIsDisposed) {
                {
                    cc3DCircleFitResult* ___trgt2;
                    cc3DCircleFitResult* ___src2 = mNorbelorPtr;
                    if ((___src2 != null)) {
                        ___trgt2 = ___src2;
                        global::Module1.eul(___trgt2);
                        global::Module1.delete(___trgt2, ((ulong)(824)));
                    }
                    mNorbelorPtr = null;
                }
            }
            mIsDisposed = true;
        }

        /// <summary>
        /// Gives two lines, each ending in a newline: "CirclePhys3D: " plus the circle's text, then
        /// "ResidualsPhys3D: " plus the residuals' text.
        /// </summary>
        public override string ToString() {
            if (mIsDisposed) {
                throw new System.ObjectDisposedException("ToString");
            }
            Cog3DResiduals rftemp = this.ResidualsPhys3D;
            string result = ("CirclePhys3D: " + this.GetCirclePhys3D().ToString() + (System.Environment.NewLine + ("ResidualsPhys3D: " + (rftemp.ToString() + System.Environment.NewLine))));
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
        public static bool RealEqual(Cog3DCircleFitterUsing3DPointsResult a, Cog3DCircleFitterUsing3DPointsResult b, double epsilon) {
            // Two nulls count as equal; exactly one null falls through to false. For two live
            // results, the inlier and outlier index lists of both go to Module1.dqz first, and a
            // false there returns false before any tolerance check.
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
                    // Both the residuals and the circle must be within epsilon; the && skips the
                    // circle comparison once the residuals fail.
                    if (((Cog3DResiduals.RealEqual(a.ResidualsPhys3D, resid2, epsilon) == true) 
                                && (Cog3DCircle.RealEqual(a.GetCirclePhys3D(), b.GetCirclePhys3D(), epsilon) == true))) {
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
            // The base data is written first and the native block second, so the deserialization
            // constructor can call base(info, ctxt) before Module1.dvt reads the block.
            base.GetObjectData(info, ctxt);
            global::Module1.dvu("cc3DCircleFitResult", mNorbelorPtr, info, ctxt);
            GC.KeepAlive(this);
        }

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool explicitDisposing) {
            // Both paths end in InternalReleaseNative, so the finalizer also releases the native
            // block.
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
