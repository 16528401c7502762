using System;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Encapsulates the parameters issued during features extraction event 
    /// </summary>
    [Serializable()]
    public class Cog3DFeaturesExtractedEventArgs : EventArgs, IDisposable
    {
        /// <summary>
        /// After deserialization the object is usable, because this flag is not written out and
        /// starts as false.
        /// </summary>
        [NonSerialized]
        private bool mIsDisposed;

        private int mPoseIndex;
        private int mCamIndex;
        private bool mCancelRequested;
        /// <summary>
        /// This holds a reference to the caller's collection, not a copy. A handler that edits
        /// Features changes the caller's data.
        /// </summary>
        private Cog3DCrspFeaturesCollection mFeatures;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="platePoseIndex">index of plate rendered pose </param>
        /// <param name="camIndex">index of camera that images the rendered pose</param>
        /// <param name="features">3D-2D feature collection</param>
        public Cog3DFeaturesExtractedEventArgs(int platePoseIndex, int camIndex, Cog3DCrspFeaturesCollection features)
        {
            mIsDisposed = false;

            mPoseIndex = platePoseIndex;
            mCamIndex = camIndex;
            mCancelRequested = false;
            // features is not checked, so Features may return null.
            mFeatures = features;
        }

        private void DisposeManagedResources()
        {
            ReleaseResources();
        }

        private void ReleaseResources()
        {
            if (!this.mIsDisposed)
            {
                // Only the reference is dropped. The feature collection is not disposed, so its
                // owner stays responsible for it.
                mFeatures = null;
            }
            mIsDisposed = true;
        }

        /// <summary>
        /// Gets the index of plate rendered pose 
        /// </summary>
        public int PoseIndex
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("PoseIndex");
                }

                return mPoseIndex;
            }
        }

        /// <summary>
        /// Gets the index of camera that images the rendered pose 
        /// </summary>
        public int CameraIndex
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CameraIndex");
                }

                return mCamIndex;
            }
        }

        /// <summary>
        /// Gets corresponding features (3D-2D)
        /// </summary>
        public global::Cognex.VisionPro3D.Cog3DCrspFeaturesCollection Features
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Features");
                }

                return mFeatures;
            }
        }

        /// <summary>
        /// Returns true if cancel requested 
        /// </summary>
        public global::System.Boolean CancelRequested
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CancelRequested");
                }

                return mCancelRequested;
            }
        }

        /// <summary>
        /// Requests cancelling of training process
        /// </summary>
        public void RequestCancel()
        {
            // After Dispose, a handler can no longer request cancellation. Call this before the
            // args are disposed.
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("RequestCancel");
            }

            // Once set, the flag is never cleared by this class. Later handlers reading the same
            // args see the cancel request.
            mCancelRequested = true;
        }
        
        /// <summary>
        /// Frees resources used by a Cog3DFeaturesExtractedEventArgs object
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
            }
            else
            {
                ReleaseResources();
            }
        }

        /// <summary>
        /// Frees resources used by a Cog3DFeaturesExtractedEventArgs object
        /// </summary>
        public void Dispose()
        {
            // Calling this more than once is allowed. After it, every member throws
            // ObjectDisposedException.
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }
}
