/*
 * Read-type match that adds pose data: aspect ratio, orientation, scale, shear, a linear 2D pose
 * transform and a contour of node points. It builds on CogDLRuntimeReadMatchBase, whose
 * constructors fill the feature, score and string fields before these. Clone goes through the copy
 * constructor, which rebuilds the contour and the transform through their constructors instead of
 * reusing the source's references.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using ViDi2;
using ViDi2.VisionPro;

namespace Cognex.VisionPro.DLRuntime
{
    [Serializable]
	public class CogDLRuntimeNodeMatch : CogDLRuntimeReadMatchBase, ICloneable
    {
        private double mAspectRatio;
        private CogDLRuntimeContour mNodePoints;
        private double mOrientation;
        private CogTransform2DLinear mPose;
        private double mScale;
        private double mShear;

        public CogDLRuntimeNodeMatch(CogDLRuntimeNodeMatch other) : base(other)
		{
			if (other == null) throw new ArgumentNullException("other");
			mAspectRatio = other.mAspectRatio;
            mNodePoints = (other.mNodePoints == null) ? null : new CogDLRuntimeContour(other.mNodePoints);
            mOrientation = other.mOrientation;
            mPose = (other.mPose == null) ? null : new CogTransform2DLinear(other.mPose);
            mScale = other.mScale;
            mShear = other.mShear;
        }

        protected CogDLRuntimeNodeMatch(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}

		public object Clone()
		{
			return new CogDLRuntimeNodeMatch(this);
		}


        public double AspectRatio
		{
			get { return mAspectRatio; }
		}

		public CogDLRuntimeContour NodePoints
		{
			get { return mNodePoints; }
		}

		public double Orientation
		{
			get { return mOrientation; }
		}

		public CogTransform2DLinear Pose
		{
			get { return mPose; }
		}

		public double Scale
		{
			get { return mScale; }
		}

		public double Shear
		{
			get { return mShear; }
        }

        internal CogDLRuntimeNodeMatch(ViDi2.INodeModelMatch vnmm)
           : base(vnmm)
        {
            if (vnmm == null)
                throw new ArgumentNullException("vnmm");

            mAspectRatio = vnmm.AspectRatio;
            // NodePoints may be null on the source and stays null.
            mNodePoints = vnmm.NodePoints == null ? null : new CogDLRuntimeContour(vnmm.NodePoints);
            mOrientation = vnmm.Orientation;
            // Pose is converted with ToLinear2DTransform on the source pose and, unlike
            // NodePoints, is not null-checked first.
            mPose = vnmm.Pose.ToLinear2DTransform();
            mScale = vnmm.Scale;
            mShear = vnmm.Shear;
        }

        /// <summary>
        /// The defaults form a neutral pose (scale and aspect ratio 1.0, orientation and shear
        /// 0.0), but Pose itself stays null.
        /// </summary>
        internal CogDLRuntimeNodeMatch()
        {
            mAspectRatio = 1.0;
            mNodePoints = null;
            mOrientation = 0.0;
            mPose = null;
            mScale = 1.0;
            mShear = 0.0;
        }
    }
}
