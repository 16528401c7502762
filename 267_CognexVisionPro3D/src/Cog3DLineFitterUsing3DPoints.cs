/*
 * Pairs an owned 32-byte native line-fit parameter block with a managed Cog3DRobustFitParameters
 * reference. Deserialization allocates the block, constructs it with Module1.eto, restores it
 * through Module1.dvz, and only then calls CreateVPro3DRobustFitParams. Serialization calls
 * UpdateNORBELORRobustFitParams before Module1.dwa writes the block. Disposal, whether explicit or
 * from the finalizer, deletes the block once, drops the robust-fit reference, and marks the object
 * so that later calls throw ObjectDisposedException.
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
    public partial class Cog3DLineFitterUsing3DPoints : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.IDisposable {
    
        /// <summary>
        /// Set on the first release and checked by every shown member; it is what makes a second
        /// release free nothing.
        /// </summary>
        [NonSerialized()]
        private  bool mIsDisposed;
        /// <summary>
        /// 32-byte native block owned here; allocation and delete must agree on that size.
        /// </summary>
        [NonSerialized()]
        private  unsafe  cc3DLineFitParams* mNorbelorPtr;
        /// <summary>
        /// Marked non-serialized, so it is not written with the object; after deserialization it is
        /// null until CreateVPro3DRobustFitParams runs.
        /// </summary>
        [NonSerialized()]
        private  Cog3DRobustFitParameters mRobustFitParameters;
    
        internal unsafe  cc3DLineFitParams* GetNORBELOR() {
            if (mIsDisposed) {
                throw new System.ObjectDisposedException("GetNORBELOR");
            }
            cc3DLineFitParams* norbelor = mNorbelorPtr;
            if ((norbelor == null)) {
                throw new Cog3DInternalErrorException("Internal error");
            }
            return norbelor;
        }
        
        protected unsafe Cog3DLineFitterUsing3DPoints(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : 
                base(info, ctxt) {
            mIsDisposed = false;
            mNorbelorPtr = null;
            mRobustFitParameters = null;
            cc3DLineFitParams* tempNorbelorPtr3;
            // When Module1.eto throws, success3 is still false and the finally block deletes the
            // raw 32 bytes. On a normal return the pointer moves to mNorbelorPtr, and a null from
            // @new is stored as null.
            cc3DLineFitParams* tempNorbelorPtr = ((cc3DLineFitParams*)(global::Module1.@new(((ulong)(32)))));
            System.Boolean success3 = false;
            try {
                if ((tempNorbelorPtr != null)) {
                    tempNorbelorPtr3 = global::Module1.eto(tempNorbelorPtr);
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
            global::Module1.dvz("cc3DLineFitParams", mNorbelorPtr, info, ctxt);
            GC.KeepAlive(this);
            // Comes after Module1.dvz, so it works on the restored native block rather than an
            // empty one.
            CreateVPro3DRobustFitParams();
        }

        ~Cog3DLineFitterUsing3DPoints() {
            this.Dispose(false);
        }

        private  void InternalRelease() {
            InternalReleaseNative();
        }
        
        /// <summary>
        /// Deletes the block only on the first call; later calls, such as the finalizer after
        /// Dispose, just set the flag again. The robust-fit object is released by dropping the
        /// reference only.
        /// </summary>
        private  unsafe void InternalReleaseNative() {
            if ( ! mIsDisposed) {
                {
                    cc3DLineFitParams* ___trgt2 = mNorbelorPtr;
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
                // Null is rejected before the field changes, so a failed set leaves the previous
                // parameters in place.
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
            // Called first so that the native block Module1.dwa writes includes whatever this
            // method stores in it.
            UpdateNORBELORRobustFitParams();
            base.GetObjectData(info, ctxt);
            global::Module1.dwa("cc3DLineFitParams", mNorbelorPtr, info, ctxt);
            GC.KeepAlive(this);
        }
        
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool explicitDisposing) {
            // Both branches reach InternalReleaseNative, so the native memory is freed on either
            // path.
            if (explicitDisposing) {
                InternalRelease();
            }
            else {
                InternalReleaseNative();
            }
        }
    
        public void Dispose() {
            this.Dispose(true);
            // No finalization is needed after the explicit release, so SuppressFinalize is called
            // right after it.
            System.GC.SuppressFinalize(this);
        }
    }
}
