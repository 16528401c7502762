/*
 * Manages a 32-byte native plane-fit parameter block together with a managed
 * Cog3DRobustFitParameters reference that is not serialized. The deserialization constructor
 * allocates the block, constructs it with Module1.etw, restores it through Module1.dwd, and then
 * calls CreateVPro3DRobustFitParams. GetObjectData runs UpdateNORBELORRobustFitParams before
 * Module1.dwe writes the block. The setter and GetObjectData check mIsDisposed, and the first
 * release deletes the block and clears the reference.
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
    public partial class Cog3DPlaneFitterUsing3DPoints : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.IDisposable {
    
        /// <summary>
        /// Once true it stays true; it guards every shown member and keeps the delete from running
        /// twice.
        /// </summary>
        [NonSerialized()]
        private  bool mIsDisposed;
        /// <summary>
        /// Owned native block, 32 bytes both when allocated and when deleted.
        /// </summary>
        [NonSerialized()]
        private  unsafe  cc3DPlaneFitParams* mNorbelorPtr;
        /// <summary>
        /// Not part of the serialized data; after deserialization it is null until
        /// CreateVPro3DRobustFitParams runs.
        /// </summary>
        [NonSerialized()]
        private  Cog3DRobustFitParameters mRobustFitParameters;
    
        internal unsafe  cc3DPlaneFitParams* GetNORBELOR() {
            if (mIsDisposed) {
                throw new System.ObjectDisposedException("GetNORBELOR");
            }
            cc3DPlaneFitParams* norbelor = mNorbelorPtr;
            if ((norbelor == null)) {
                throw new Cog3DInternalErrorException("Internal error");
            }
            return norbelor;
        }
        
        protected unsafe Cog3DPlaneFitterUsing3DPoints(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : 
                base(info, ctxt) {
            mIsDisposed = false;
            mNorbelorPtr = null;
            mRobustFitParameters = null;
            cc3DPlaneFitParams* tempNorbelorPtr3;
            // Memory from @new is freed in the finally block only when Module1.etw throws; after a
            // normal return it belongs to mNorbelorPtr, and a null allocation is stored as null.
            cc3DPlaneFitParams* tempNorbelorPtr = ((cc3DPlaneFitParams*)(global::Module1.@new(((ulong)(32)))));
            System.Boolean success3 = false;
            try {
                if ((tempNorbelorPtr != null)) {
                    tempNorbelorPtr3 = global::Module1.etw(tempNorbelorPtr);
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
            global::Module1.dwd("cc3DPlaneFitParams", mNorbelorPtr, info, ctxt);
            GC.KeepAlive(this);
            // Ordered after Module1.dwd, so the restored native block exists when this call runs.
            CreateVPro3DRobustFitParams();
        }

        ~Cog3DPlaneFitterUsing3DPoints() {
            this.Dispose(false);
        }

        private  void InternalRelease() {
            InternalReleaseNative();
        }
        
        /// <summary>
        /// On the first call it deletes the block and drops the robust-fit reference without
        /// disposing that object; on later calls only the flag is set.
        /// </summary>
        private  unsafe void InternalReleaseNative() {
            if ( ! mIsDisposed) {
                {
                    cc3DPlaneFitParams* ___trgt2 = mNorbelorPtr;
                    if ((___trgt2 != null)) {
                        global::Module1.delete(___trgt2, ((ulong)(32)));
                    }
                    mNorbelorPtr = null;
                }
                if ((mRobustFitParameters != null)) {
                    mRobustFitParameters = null;
                }
            }
            mIsDisposed = true;
        }
        
        public Cog3DRobustFitParameters RobustFitParameters {
            set {
                if (mIsDisposed) {
                    throw new System.ObjectDisposedException("RobustFitParameters");
                }
                // Checked before the assignment, so a null argument leaves the stored parameters
                // unchanged.
                if ((value == null)) {
                    throw new System.ArgumentNullException("robustFitParameters");
                }
                mRobustFitParameters = value;
                UpdateNORBELORRobustFitParams();
            }
        }

        protected override unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) {
            if (mIsDisposed) {
                throw new System.ObjectDisposedException("GetObjectData");
            }
            // Runs ahead of base.GetObjectData and Module1.dwe, so any values it puts into the
            // native block are serialized with it.
            UpdateNORBELORRobustFitParams();
            base.GetObjectData(info, ctxt);
            global::Module1.dwe("cc3DPlaneFitParams", mNorbelorPtr, info, ctxt);
            GC.KeepAlive(this);
        }
        
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool explicitDisposing) {
            // Both branches reach InternalReleaseNative, so the finalizer also frees the block.
            if (explicitDisposing) {
                InternalRelease();
            }
            else {
                InternalReleaseNative();
            }
        }
    
        public void Dispose() {
            this.Dispose(true);
            // After this explicit release the finalizer would find nothing to free, so it is
            // suppressed.
            System.GC.SuppressFinalize(this);
        }
    }
}
