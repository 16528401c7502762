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
            get { return FromNORBELORPelRect(&GetNORBELOR()->CalibRoiRaw2D); }
        }

        /// <summary>Maps a physical 3D point into the raw 2D image.</summary>
        public unsafe Cog3DVect2 MapPointFromPhys3DToRaw2D(Cog3DVect3 pointPhys3D) {
            return global::Module1.Engine3DResult<Cog3DVect2>(GetNORBELOR());
        }
    }
}
