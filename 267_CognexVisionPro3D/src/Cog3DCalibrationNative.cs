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

namespace Cognex.VisionPro3D {
    using System.Drawing;

    // The camera calibration's and its intrinsics' members that read the native calibration: its region of the
    // raw image is held in the native object; the intrinsic parameters and the mapping of points are the engine's.

    public partial class Cog3DCameraCalibrationIntrinsics {
        internal static string GetDistortionModelNameString(Cog3DCameraCalibrationDistortionModelConstants distortionModel) {
            switch (distortionModel) {
                case Cog3DCameraCalibrationDistortionModelConstants.eSineTanLawProjection:
                    return "eSineTanLawProjection";
                case Cog3DCameraCalibrationDistortionModelConstants.eNoDistortion:
                    return "eNoDistortion";
                case Cog3DCameraCalibrationDistortionModelConstants.e3ParamRadial:
                    return "e3ParamRadial";
                case Cog3DCameraCalibrationDistortionModelConstants.eTelecentric:
                    return "eTelecentric";
            }
            return "Not valid distortion model";
        }

        /// <summary>The lens distortion model of the calibration.</summary>
        public unsafe Cog3DCameraCalibrationDistortionModelConstants DistortionModel {
            get { return global::Module1.Engine3DResult<Cog3DCameraCalibrationDistortionModelConstants>(GetNORBELOR()); }
        }

        /// <summary>The scale from camera 2D to raw 2D.</summary>
        public unsafe Cog3DVect2 Scale {
            get { return global::Module1.Engine3DResult<Cog3DVect2>(GetNORBELOR()); }
        }

        /// <summary>The translation from camera 2D to raw 2D.</summary>
        public unsafe Cog3DVect2 Translation {
            get { return global::Module1.Engine3DResult<Cog3DVect2>(GetNORBELOR()); }
        }

        /// <summary>The skew from camera 2D to raw 2D.</summary>
        public unsafe double Skew {
            get { return global::Module1.Engine3DResult<double>(GetNORBELOR()); }
        }

        /// <summary>The distortion coefficients.</summary>
        public unsafe Cog3DScalarCollection GetKc() {
            return global::Module1.Engine3DResult<Cog3DScalarCollection>(GetNORBELOR());
        }
    }

    public partial class Cog3DCameraCalibration {
        /// <summary>The region of the raw image that the camera was calibrated in.</summary>
        public unsafe Rectangle CalibRoiRaw2D {
            get { return FromNORBELORPelRect((ccPelRect*)&GetNORBELOR()->CalibRoiRaw2D); }
        }

        /// <summary>Maps a physical 3D point into the raw 2D image.</summary>
        public unsafe Cog3DVect2 MapPointFromPhys3DToRaw2D(Cog3DVect3 pointPhys3D) {
            return global::Module1.Engine3DResult<Cog3DVect2>(GetNORBELOR());
        }
    }
}

namespace Cognex.VisionPro3D {
    using System;
    using System.Collections.Generic;

    // The hand-eye result's native flag and release, the pose estimator's and shape projector's engine work.

    public partial class Cog3DHandEyeCalibrationResult {
        /// <summary>Whether the calibrated camera moves with the hand (else it is stationary).</summary>
        public unsafe bool IsCameraMoving {
            get { return GetNORBELOR()->IsCameraMoving != 0; }
        }

        /// <summary>Frees the native result once.</summary>
        private unsafe void ReleaseUnmanaged() {
            if (!mIsDisposed) {
                cc3DHandEyeCalibrationResult* ptr = mNorbelorPtr;
                if (ptr != null) {
                    global::Module1.delete(ptr);
                }
                mNorbelorPtr = null;
            }
            mIsDisposed = true;
        }
    }

    public partial class Cog3DPoseEstimatorUsingCrsp2D3Ds {
        /// <summary>Estimates the part's pose from the unified correspondences: the engine's work.</summary>
        private string Execute(List<Cog3DCameraCalibration> raw2DFromPhys3Ds, List<Cog3DCrsp2D3D> crsp2D3DsUnified, int partInstanceIndex, Cog3DRobustPoseEstimationParametersSimple allParams, Cog3DRobustPoseEstimationParametersSimple robustParams, out List<Cog3DPoseEstimatorUsing2DPointsResult> poseResults, out List<int> indicesOfCrsp2D3DOutliers) {
            if (raw2DFromPhys3Ds == null) {
                throw new ArgumentNullException("raw2DFromPhys3Ds");
            }
            if (crsp2D3DsUnified == null) {
                throw new ArgumentNullException("crsp2D3DsUnified");
            }
            poseResults = null;
            indicesOfCrsp2D3DOutliers = null;
            global::Module1.Engine3DCompute("Pose estimation");
            return null;
        }
    }

    public partial class Cog3DShapeProjector {
        /// <summary>Projects one shape into the raw image as graphics: the engine's work.</summary>
        public void Execute(ICog3DShape shapeShape3D, Cog3DTransformRigid phys3DFromShape3D, Cog3DCameraCalibration raw2DFromPhys3D, Cognex.VisionPro.CogGraphicCollection graphicCollection) {
            if (shapeShape3D == null) {
                throw new ArgumentNullException("shapeShape3D");
            }
            if (raw2DFromPhys3D == null) {
                throw new ArgumentNullException("raw2DFromPhys3D");
            }
            if (graphicCollection == null) {
                throw new ArgumentNullException("graphicCollection");
            }
            global::Module1.Engine3DCompute("Shape projection");
        }

        /// <summary>Frees both native blocks once.</summary>
        private unsafe void ReleaseResources() {
            if (!mIsDisposed) {
                if (mNorbelorProjectParams != null) {
                    global::Module1.delete(mNorbelorProjectParams);
                }
                if (mNorbelorGraphicProps != null) {
                    global::Module1.delete(mNorbelorGraphicProps);
                }
                mNorbelorProjectParams = null;
                mNorbelorGraphicProps = null;
            }
            mIsDisposed = true;
        }
    }
}

namespace Cognex.VisionPro3D {
    using System.Collections.Generic;

    // The camera calibration result's members that read the native result: the counts and overall residuals are
    // held in it; the per-camera and per-pose results are the engine's.

    public partial class Cog3DCameraCalibrationResult {
        /// <summary>The number of calibrated cameras.</summary>
        public unsafe int NumCameras {
            get { return GetNORBELOR()->NumCameras; }
        }

        /// <summary>The number of calibration plate poses.</summary>
        public unsafe int NumCalPlatePoses {
            get { return GetNORBELOR()->NumCalPlatePoses; }
        }

        /// <summary>The residuals in the raw 2D images over all cameras and poses.</summary>
        public unsafe Cog3DResiduals OverallResidualsRaw2D {
            get { return new Cog3DResiduals(GetNORBELOR()->OverallResidualsRaw2DRms, GetNORBELOR()->OverallResidualsRaw2DMax); }
        }

        /// <summary>The residuals in physical 3D space over all cameras and poses.</summary>
        public unsafe Cog3DResiduals OverallResidualsPhys3D {
            get { return new Cog3DResiduals(GetNORBELOR()->OverallResidualsPhys3DRms, GetNORBELOR()->OverallResidualsPhys3DMax); }
        }

        /// <summary>The share of the camera's image covered by features.</summary>
        public unsafe double get_FeatureCoverageOfCamera(int cameraIndex) {
            return global::Module1.Engine3DResult<double>(GetNORBELOR());
        }

        /// <summary>The number of correspondences of a plate pose in a camera.</summary>
        public unsafe int get_NumCorrespondences(int platePoseIndex, int cameraIndex) {
            return global::Module1.Engine3DResult<int>(GetNORBELOR());
        }

        /// <summary>The feature coverage of a plate pose in a camera.</summary>
        public unsafe double this[int platePoseIndex, int cameraIndex] {
            get { return global::Module1.Engine3DResult<double>(GetNORBELOR()); }
        }

        /// <summary>The raw 2D residuals of a plate pose in a camera.</summary>
        public unsafe Cog3DResiduals get_ResidualsRaw2D(int platePoseIndex, int cameraIndex) {
            return global::Module1.Engine3DResult<Cog3DResiduals>(GetNORBELOR());
        }

        /// <summary>Builds the wrapper lists of the per-camera and per-pose results; a result with cameras or
        /// poses holds them only in the engine.</summary>
        private unsafe void CreateCog3DObjects() {
            mCalPlate3DFromCamera3Ds = new List<List<Cog3DTransformRigid>>();
            mCamera3DFromPhys3Ds = new List<Cog3DTransformRigid>();
            mPhys3DFromCalPlate3Ds = new List<Cog3DTransformRigid>();
            mRaw2DFromCamera2Ds = new List<Cog3DCameraCalibrationIntrinsics>();
            mRaw2DFromPhys3Ds = new List<Cog3DCameraCalibration>();
            if (NumCameras > 0 || NumCalPlatePoses > 0) {
                global::Module1.Engine3DResult<object>(GetNORBELOR());
            }
        }
    }
}

namespace Cognex.VisionPro3D {
    using System;

    public partial class Cog3DCameraCalibrationValidationResult {
        /// <summary>A copy of another validation result, with its own native result.</summary>
        internal unsafe Cog3DCameraCalibrationValidationResult(Cog3DCameraCalibrationValidationResult other) {
            if ((object)other == null) {
                throw new ArgumentNullException("other");
            }
            cc3DValidateCameraCalibResult* ptr = (cc3DValidateCameraCalibResult*)global::Module1.@new((ulong)sizeof(cc3DValidateCameraCalibResult));
            mNorbelorPtr = global::Module1.NewValidateCameraCalibResult(ptr, other.GetNORBELOR());
            CreateCameraCalibResult();
        }
    }
}
