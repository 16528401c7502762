namespace Cognex.VisionPro3D {
    using System;
    using Cognex.VisionPro;

    // The members of the pose estimation's and hand-eye calibrator's settings that read and write their native
    // parameters, and the release of those parameters.

    public partial class Cog3DRobustPoseEstimationParametersSimple {
        /// <summary>The fewest model features, seen from at least two cameras, that a pose needs.</summary>
        public unsafe int MinNumOfFeaturesModel3DFromAtLeast2Cameras {
            get { return GetNORBELOR()->MinNumOfFeaturesModel3DFromAtLeast2Cameras; }
            set { GetNORBELOR()->MinNumOfFeaturesModel3DFromAtLeast2Cameras = value; }
        }

        /// <summary>The fewest model features that a pose needs.</summary>
        public unsafe int MinNumOfFeaturesModel3D {
            get { return GetNORBELOR()->MinNumOfFeaturesModel3D; }
            set { GetNORBELOR()->MinNumOfFeaturesModel3D = value; }
        }

        /// <summary>The greatest RMS of the physical 3D residuals that a pose may have.</summary>
        public unsafe double ResidualsPhys3DRmsThreshold {
            get { return GetNORBELOR()->ResidualsPhys3DRmsThreshold; }
            set { GetNORBELOR()->ResidualsPhys3DRmsThreshold = value; }
        }

        /// <summary>The greatest maximum of the physical 3D residuals that a pose may have.</summary>
        public unsafe double ResidualsPhys3DMaxThreshold {
            get { return GetNORBELOR()->ResidualsPhys3DMaxThreshold; }
            set { GetNORBELOR()->ResidualsPhys3DMaxThreshold = value; }
        }
    }

    public partial class Cog3DHandEyeCalibrator {
        /// <summary>Pushes the plate rectangle for computing residuals into the native run parameters.</summary>
        private unsafe void UpdateNORBELORRunParams() {
            ToNORBELORRectangle(&GetNORBELOR()->PlateRectangleForResidualComputing, mPlateRectangleForResidualComputing);
        }

        /// <summary>Frees the native run parameters once.</summary>
        private unsafe void ReleaseResources() {
            if (!mIsDisposed) {
                cc3DHandEyeCalibrationRunParams* ptr = mNorbelorPtr;
                if (ptr != null) {
                    global::Module1.delete(ptr);
                }
                mNorbelorPtr = null;
            }
            mIsDisposed = true;
        }
    }
}
