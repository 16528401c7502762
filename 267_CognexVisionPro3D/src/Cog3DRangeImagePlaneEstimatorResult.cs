using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

#pragma warning disable 1591

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Result of fitting a plane to a range image: inlier count, RMS of the residuals, the plane,
    /// and its tilt, rotation, normal and offset.
    /// </summary>
    [Serializable()]
    public partial class Cog3DRangeImagePlaneEstimatorResult : CogSerializableObjectBase, IDisposable
    {
        [NonSerialized()]
        private bool mIsDisposed;

        private int mNumInliers;

        private double mResidualsRMS;

        private Cog3DPlane m3DPlane;

        private CogRadian mTilt;

        private CogRadian mRotation;

        private Cog3DVect3 mNormal;

        private double mOffset;



        /// <summary>
        /// Deserialization restores none of the fields here, so they keep their defaults: zero
        /// counts and null plane and angles.
        /// </summary>
        protected Cog3DRangeImagePlaneEstimatorResult(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
        {
            mIsDisposed = false;

        }
        public Cog3DRangeImagePlaneEstimatorResult(Cog3DRangeImagePlaneEstimatorResult other)
        {
            mIsDisposed = false;
            if (other == null)
                throw new ArgumentNullException("other");
            mNumInliers = other.mNumInliers;
            mResidualsRMS = other.mResidualsRMS;
            // Tilt and rotation are taken from the copied plane rather than copied from the
            // source's fields.
            Cog3DPlane localPlane = other.m3DPlane != null ? new Cog3DPlane(other.m3DPlane) : null;
            m3DPlane = localPlane;
            if (localPlane != null)
            {
                mTilt = new CogRadian(localPlane.GetTilt());
                mRotation = new CogRadian(m3DPlane.GetRotation());
            }
            // The normal is assigned directly, not reconstructed.
            mNormal = other.mNormal;
            mOffset = other.mOffset;
        }

        //default
        public Cog3DRangeImagePlaneEstimatorResult()
        {
            mIsDisposed = false;
            mNumInliers = 0;
            mResidualsRMS = 0;
            m3DPlane = null;
            mTilt = null;
            mRotation = null;
            mOffset = 0.0;
        }

        private void Dispose_(bool typed)
        {
            Dispose_();
        }
        private void Dispose_()
        {
            // Only the reference-type fields are cleared; the counts, normal and offset keep their
            // values.
            if (!mIsDisposed)
            {
                m3DPlane = null;
                mRotation = null;
                mTilt = null;
            }
            mIsDisposed = true;
        }
        [CogFilterThreshold(CogFilterThresholdConstants.FilterTargetSize)]
        public double ResidualsRMS
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("ResidualsRMS");
                return mResidualsRMS;
            }
        }


        [CogFilterThreshold(CogFilterThresholdConstants.FilterTargetSize)]
        public int NumberOfPointsUsedInEstimation
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("NumberOfPointsUsedInEstimation");
                return mNumInliers;
            }
        }



        // single-level access
        [CogFilterThreshold(CogFilterThresholdConstants.FilterTargetSize)]
        public Cog3DPlane Plane
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Plane");
                // Returns the stored plane itself, not a copy.
                return m3DPlane;
            }
        }

        //internal 
        internal CogRadian getTilt()
        {
            return mTilt;
        }

        //internal 
        internal CogRadian getRotation()
        {
            return mRotation;
        }

        //internal
        internal double getOffset()
        {
            return mOffset;
        }

        //internal 
        internal Cog3DVect3 getNormal()
        {
            return mNormal;
        }

        #region "IDisposable implementation"
        //
        // Note that all setting of fields to null has be be done for proper code integrity.  Do not remove these settings
        // under the mistaken belief that it is not necessary.
        //
        // Do not change this method unless you intend to modify the
        // dispose pattern.  Do not put cleanup code in here, use Dispose_().
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches run the same cleanup.
            if (disposing)
            {
                this.Dispose_(false);
            }// end if
            else
            {
                this.Dispose_();
            }// end else
        }// end Dispose()

        //This is the Dispose you should use if you have custom
        //code to run.  Do not change this method unless you intend to modify the
        //dispose pattern.
        public void Dispose()
        {
            this.Dispose(true);
            // Tells the runtime not to finalize this object once it has been disposed.
            GC.SuppressFinalize(this);
        }//end Dispose

        #endregion		

    }
}
#pragma warning restore 1591
