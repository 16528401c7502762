/*
 * Wraps a 256-byte native line-fit result block for display, comparison within a tolerance, and
 * serialization. The block comes either from deserialization, where it is constructed with
 * Module1.drb and then handed with the SerializationInfo to Module1.dvx, or from an internal copy
 * of an existing native result. Release calls Module1.etv on the block before deleting it, and
 * then marks the object disposed so that its shown members throw ObjectDisposedException.
 * RealEqual compares the index lists exactly through Module1.dqz, then the residuals and the line
 * within epsilon.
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
    public partial class Cog3DLineFitterUsing3DPointsResult : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.IDisposable {
    
        /// <summary>
        /// Flips to true on the first release; every shown member checks it first.
        /// </summary>
        [NonSerialized()]
        private  bool mIsDisposed;
        [NonSerialized()]
        private  unsafe  cc3DLineFitResult* mNorbelorPtr;
    
        internal unsafe  cc3DLineFitResult* GetNORBELOR() {
            if (mIsDisposed) {
                throw new System.ObjectDisposedException("GetNORBELOR");
            }
            cc3DLineFitResult* norbelor = mNorbelorPtr;
            if ((norbelor == null)) {
                throw new Cog3DInternalErrorException("Internal error");
            }
            return norbelor;
        }
        
        protected unsafe Cog3DLineFitterUsing3DPointsResult(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : 
                base(info, ctxt) {
            mIsDisposed = false;
            mNorbelorPtr = null;
            cc3DLineFitResult* tempNorbelorPtr3;
            // The success3 flag is set only after Module1.drb returns, so the finally block
            // deletes the raw memory exactly when construction throws.
            cc3DLineFitResult* tempNorbelorPtr = ((cc3DLineFitResult*)(global::Module1.@new(((ulong)(256)))));
            System.Boolean success3 = false;
            try {
                if ((tempNorbelorPtr != null)) {
                    tempNorbelorPtr3 = global::Module1.drb(tempNorbelorPtr);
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
            // Runs after construction, so Module1.dvx always gets a constructed block, or null if
            // @new returned null.
            global::Module1.dvx("cc3DLineFitResult", mNorbelorPtr, info, ctxt);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Copies InitialNORBELOR into a new owned 256-byte block; the caller keeps ownership of the
        /// source.
        /// </summary>
        internal unsafe Cog3DLineFitterUsing3DPointsResult(cc3DLineFitResult* InitialNORBELOR) {
            // The result is not tied to InitialNORBELOR's lifetime: the construction goes into
            // this object's own block.
            mIsDisposed = false;
            mNorbelorPtr = null;
            cc3DLineFitResult* tempNorbelorPtr3;
            cc3DLineFitResult* tempNorbelorPtr = ((cc3DLineFitResult*)(global::Module1.@new(((ulong)(256)))));
            System.Boolean success3 = false;
            try {
                if ((tempNorbelorPtr != null)) {
                    tempNorbelorPtr3 = global::Module1.drb(tempNorbelorPtr, InitialNORBELOR);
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

        ~Cog3DLineFitterUsing3DPointsResult() {
            this.Dispose(false);
        }
    
        private  void InternalRelease() {
            InternalReleaseNative();
        }
        
        /// <summary>
        /// Module1.etv is called before delete, and both are skipped when the pointer is null; the
        /// flag check keeps a later finalizer from repeating either call.
        /// </summary>
        private  unsafe void InternalReleaseNative() {
            if ( ! mIsDisposed) {
                {
                    cc3DLineFitResult* ___trgt2;
                    cc3DLineFitResult* ___src2 = mNorbelorPtr;
                    if ((___src2 != null)) {
                        ___trgt2 = ___src2;
                        global::Module1.etv(___trgt2);
                        global::Module1.delete(___trgt2, ((ulong)(256)));
                    }
                    mNorbelorPtr = null;
                }
            }
            mIsDisposed = true;
        }

        /// <summary>
        /// Two newline-terminated lines: "LinePhys3D: " with the line's text, then
        /// "ResidualsPhys3D: " with the residuals' text.
        /// </summary>
        public override string ToString() {
            if (mIsDisposed) {
                throw new System.ObjectDisposedException("ToString");
            }
            Cog3DResiduals rftemp = this.ResidualsPhys3D;
            string result = ("LinePhys3D: " + this.GetLinePhys3D().ToString() + (System.Environment.NewLine + ("ResidualsPhys3D: " + (rftemp.ToString() + System.Environment.NewLine))));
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
        public static bool RealEqual(Cog3DLineFitterUsing3DPointsResult a, Cog3DLineFitterUsing3DPointsResult b, double epsilon) {
            // Null handling: both null gives true, and exactly one null gives false. With both
            // present, a false from Module1.dqz on the inlier and outlier index lists ends the
            // check before any epsilon comparison.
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
                    // The residuals are compared first, and the line is only compared if they
                    // pass; both must be within epsilon for true.
                    if (((Cog3DResiduals.RealEqual(a.ResidualsPhys3D, resid2, epsilon) == true) 
                                && (Cog3DLine.RealEqual(a.GetLinePhys3D(), b.GetLinePhys3D(), epsilon) == true))) {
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
            // The base object data is written before the native block, matching the
            // deserialization constructor, which calls the base constructor first.
            base.GetObjectData(info, ctxt);
            global::Module1.dvy("cc3DLineFitResult", mNorbelorPtr, info, ctxt);
            GC.KeepAlive(this);
        }

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool explicitDisposing) {
            // The finalizer path and the explicit path both free the native block through
            // InternalReleaseNative.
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
