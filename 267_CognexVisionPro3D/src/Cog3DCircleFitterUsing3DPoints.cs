/*
 * Keeps a natively allocated 32-byte circle-fit parameter block alongside a managed
 * Cog3DRobustFitParameters reference, and keeps the two in step through serialization and
 * disposal. On deserialization the constructor allocates and constructs the block, passes it with
 * the SerializationInfo to Module1.dvv, and then calls CreateVPro3DRobustFitParams. On
 * serialization it first calls UpdateNORBELORRobustFitParams and only then writes the block
 * through Module1.dvw. Each shown member checks mIsDisposed first, and disposal frees the block at
 * most once, whether it comes from Dispose or from the finalizer.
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
    public partial class Cog3DCircleFitterUsing3DPoints : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.IDisposable {
    
        /// <summary>
        /// Becomes true in InternalReleaseNative and never goes back to false; after that every
        /// shown member throws ObjectDisposedException, and a repeated release skips the delete.
        /// </summary>
        [NonSerialized()]
        private  bool mIsDisposed;
        [NonSerialized()]
        private  unsafe  cc3DCircleFitParams* mNorbelorPtr;
        /// <summary>
        /// Not serialized; the deserialization constructor sets it to null and leaves it to
        /// CreateVPro3DRobustFitParams.
        /// </summary>
        [NonSerialized()]
        private  Cog3DRobustFitParameters mRobustFitParameters;
    
        internal unsafe  cc3DCircleFitParams* GetNORBELOR() {
            if (mIsDisposed) {
                throw new System.ObjectDisposedException("GetNORBELOR");
            }
            cc3DCircleFitParams* norbelor = mNorbelorPtr;
            if ((norbelor == null)) {
                throw new Cog3DInternalErrorException("Internal error");
            }
            return norbelor;
        }
        
        protected unsafe Cog3DCircleFitterUsing3DPoints(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : 
                base(info, ctxt) {
            mIsDisposed = false;
            mNorbelorPtr = null;
            mRobustFitParameters = null;
            cc3DCircleFitParams* tempNorbelorPtr3;
            // The success3 flag makes the finally block free the raw memory only if Module1.eue
            // throws; when the call returns, ownership passes to mNorbelorPtr instead. If @new
            // returns null, nothing is constructed and later GetNORBELOR calls throw.
            cc3DCircleFitParams* tempNorbelorPtr = ((cc3DCircleFitParams*)(global::Module1.@new(((ulong)(32)))));
            System.Boolean success3 = false;
            try {
                if ((tempNorbelorPtr != null)) {
                    tempNorbelorPtr3 = global::Module1.eue(tempNorbelorPtr);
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
            global::Module1.dvv("cc3DCircleFitParams", mNorbelorPtr, info, ctxt);
            GC.KeepAlive(this);
            // Runs last, after Module1.dvv has been given the restored block, so it sees the block
            // in its deserialized state.
            CreateVPro3DRobustFitParams();
        }

        ~Cog3DCircleFitterUsing3DPoints() {
            this.Dispose(false);
        }

        private  void InternalRelease() {
            InternalReleaseNative();
        }
        
        /// <summary>
        /// The guard makes a second call, for example the finalizer after an explicit Dispose, skip
        /// the delete, so the block is never freed twice. The robust-fit object is only
        /// dereferenced here; its Dispose is not called.
        /// </summary>
        private  unsafe void InternalReleaseNative() {
            if ( ! mIsDisposed) {
                {
                    cc3DCircleFitParams* ___trgt2 = mNorbelorPtr;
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
                // A null value is rejected before assignment, so the stored reference keeps its
                // old value when this throws.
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
            // Called before base.GetObjectData and Module1.dvw, so whatever it writes into the
            // native block is part of what is serialized.
            UpdateNORBELORRobustFitParams();
            base.GetObjectData(info, ctxt);
            global::Module1.dvw("cc3DCircleFitParams", mNorbelorPtr, info, ctxt);
            GC.KeepAlive(this);
        }
        
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool explicitDisposing) {
            // Both branches end in InternalReleaseNative; the flag only decides whether the call
            // goes through InternalRelease.
            if (explicitDisposing) {
                InternalRelease();
            }
            else {
                InternalReleaseNative();
            }
        }
    
        public void Dispose() {
            this.Dispose(true);
            // Once the block is released here the finalizer would only find mIsDisposed set, so
            // finalization is suppressed.
            System.GC.SuppressFinalize(this);
        }
    
    }
}
