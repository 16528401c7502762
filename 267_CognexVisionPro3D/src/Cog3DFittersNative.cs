namespace Cognex.VisionPro3D {
    using System.Collections.Generic;

    // The fitters' members that read and write their native parameters and results: the robust-fit settings are
    // copied between the managed object and the native parameters; a result's residuals and found flag are read
    // from the native result, its fitted shape and point indices through the engine.

    public partial class Cog3DCircleFitterUsing3DPoints {
        private unsafe void CreateVPro3DRobustFitParams() {
            mRobustFitParameters = Cog3DFitterNative.FromNative(&GetNORBELOR()->RobustFitTechnique, &GetNORBELOR()->DistanceThreshold, &GetNORBELOR()->Assurance, &GetNORBELOR()->WorstCaseProportionOutliers);
        }

        private unsafe void UpdateNORBELORRobustFitParams() {
            Cog3DFitterNative.ToNative(mRobustFitParameters, &GetNORBELOR()->RobustFitTechnique, &GetNORBELOR()->DistanceThreshold, &GetNORBELOR()->Assurance, &GetNORBELOR()->WorstCaseProportionOutliers);
        }
    }

    public partial class Cog3DLineFitterUsing3DPoints {
        private unsafe void CreateVPro3DRobustFitParams() {
            mRobustFitParameters = Cog3DFitterNative.FromNative(&GetNORBELOR()->RobustFitTechnique, &GetNORBELOR()->DistanceThreshold, &GetNORBELOR()->Assurance, &GetNORBELOR()->WorstCaseProportionOutliers);
        }

        private unsafe void UpdateNORBELORRobustFitParams() {
            Cog3DFitterNative.ToNative(mRobustFitParameters, &GetNORBELOR()->RobustFitTechnique, &GetNORBELOR()->DistanceThreshold, &GetNORBELOR()->Assurance, &GetNORBELOR()->WorstCaseProportionOutliers);
        }
    }

    public partial class Cog3DPlaneFitterUsing3DPoints {
        private unsafe void CreateVPro3DRobustFitParams() {
            mRobustFitParameters = Cog3DFitterNative.FromNative(&GetNORBELOR()->RobustFitTechnique, &GetNORBELOR()->DistanceThreshold, &GetNORBELOR()->Assurance, &GetNORBELOR()->WorstCaseProportionOutliers);
        }

        private unsafe void UpdateNORBELORRobustFitParams() {
            Cog3DFitterNative.ToNative(mRobustFitParameters, &GetNORBELOR()->RobustFitTechnique, &GetNORBELOR()->DistanceThreshold, &GetNORBELOR()->Assurance, &GetNORBELOR()->WorstCaseProportionOutliers);
        }
    }

    public partial class Cog3DCircleFitterUsing3DPointsResult {
        public unsafe Cog3DResiduals ResidualsPhys3D {
            get { return new Cog3DResiduals(GetNORBELOR()->ResidualsPhys3DRms, GetNORBELOR()->ResidualsPhys3DMax); }
        }

        public unsafe Cog3DCircle GetCirclePhys3D() { return global::Module1.Engine3DResult<Cog3DCircle>(GetNORBELOR()); }

        public unsafe List<int> GetInlierIndices() { return global::Module1.Engine3DResult<List<int>>(GetNORBELOR()); }

        public unsafe List<int> GetOutlierIndices() { return global::Module1.Engine3DResult<List<int>>(GetNORBELOR()); }
    }

    public partial class Cog3DLineFitterUsing3DPointsResult {
        public unsafe Cog3DResiduals ResidualsPhys3D {
            get { return new Cog3DResiduals(GetNORBELOR()->ResidualsPhys3DRms, GetNORBELOR()->ResidualsPhys3DMax); }
        }

        public unsafe Cog3DLine GetLinePhys3D() { return global::Module1.Engine3DResult<Cog3DLine>(GetNORBELOR()); }

        public unsafe List<int> GetInlierIndices() { return global::Module1.Engine3DResult<List<int>>(GetNORBELOR()); }

        public unsafe List<int> GetOutlierIndices() { return global::Module1.Engine3DResult<List<int>>(GetNORBELOR()); }
    }

    public partial class Cog3DPlaneFitterUsing3DPointsResult {
        public unsafe Cog3DResiduals ResidualsPhys3D {
            get { return new Cog3DResiduals(GetNORBELOR()->ResidualsPhys3DRms, GetNORBELOR()->ResidualsPhys3DMax); }
        }

        public unsafe Cog3DPlane GetPlanePhys3D() { return global::Module1.Engine3DResult<Cog3DPlane>(GetNORBELOR()); }

        public unsafe List<int> GetInlierIndices() { return global::Module1.Engine3DResult<List<int>>(GetNORBELOR()); }

        public unsafe List<int> GetOutlierIndices() { return global::Module1.Engine3DResult<List<int>>(GetNORBELOR()); }
    }

    public partial class Cog3DCylinderFitterUsing2DPointsResult {
        public unsafe bool IsFound {
            get { return GetNORBELOR()->Found != 0; }
        }

        public unsafe Cog3DResiduals ResidualsPhys3D {
            get { return new Cog3DResiduals(GetNORBELOR()->ResidualsPhys3DRms, GetNORBELOR()->ResidualsPhys3DMax); }
        }

        public unsafe Cog3DResiduals ResidualsRaw2D {
            get { return new Cog3DResiduals(GetNORBELOR()->ResidualsRaw2DRms, GetNORBELOR()->ResidualsRaw2DMax); }
        }

        public unsafe Cog3DCylinder GetCylinderPhys3D() { return global::Module1.Engine3DResult<Cog3DCylinder>(GetNORBELOR()); }
    }

    /// <summary>Copies robust-fit settings between the managed object and a fitter's native parameters.</summary>
    internal static unsafe class Cog3DFitterNative {
        internal static Cog3DRobustFitParameters FromNative(int* technique, double* distanceThreshold, double* assurance, double* worstCaseProportionOutliers) {
            Cog3DRobustFitParameters p = new Cog3DRobustFitParameters();
            p.RobustFitTechnique = (Cog3DRobustFitTechniqueConstants)(*technique);
            p.DistanceThreshold = *distanceThreshold;
            p.Assurance = *assurance;
            p.WorstCaseProportionOutliers = *worstCaseProportionOutliers;
            return p;
        }

        internal static void ToNative(Cog3DRobustFitParameters p, int* technique, double* distanceThreshold, double* assurance, double* worstCaseProportionOutliers) {
            if (p == null)
                return;
            *technique = (int)p.RobustFitTechnique;
            *distanceThreshold = p.DistanceThreshold;
            *assurance = p.Assurance;
            *worstCaseProportionOutliers = p.WorstCaseProportionOutliers;
        }
    }
}

namespace Cognex.VisionPro3D {
    // The 2D-point fitters' results and the lens distortion corrector: found flag and residuals are read from the
    // native result, the fitted shape through the engine; the native result is freed once.

    public partial class Cog3DLineFitterUsing2DPointsResult {
        public unsafe bool IsFound {
            get { return GetNORBELOR()->Found != 0; }
        }

        public unsafe Cog3DResiduals ResidualsRaw2D {
            get { return new Cog3DResiduals(GetNORBELOR()->ResidualsRaw2DRms, GetNORBELOR()->ResidualsRaw2DMax); }
        }

        public unsafe Cog3DResiduals ResidualsPhys3D {
            get { return new Cog3DResiduals(GetNORBELOR()->ResidualsPhys3DRms, GetNORBELOR()->ResidualsPhys3DMax); }
        }

        public unsafe Cog3DResiduals MinDeltaResidualsRaw2D {
            get { return new Cog3DResiduals(GetNORBELOR()->MinDeltaResidualsRaw2DRms, GetNORBELOR()->MinDeltaResidualsRaw2DMax); }
        }

        public unsafe Cog3DResiduals MinDeltaResidualsPhys3D {
            get { return new Cog3DResiduals(GetNORBELOR()->MinDeltaResidualsPhys3DRms, GetNORBELOR()->MinDeltaResidualsPhys3DMax); }
        }

        public unsafe Cog3DLineSeg GetLineSegmentPhys3D() { return global::Module1.Engine3DResult<Cog3DLineSeg>(GetNORBELOR()); }

        private unsafe void DisposeStep3() {
            if (!mIsDisposed) {
                if (mNorbelorPtr != null) {
                    global::Module1.delete(mNorbelorPtr);
                }
                mNorbelorPtr = null;
            }
            mIsDisposed = true;
        }
    }

    public partial class Cog3DCircleFitterUsing2DPointsResult {
        public unsafe Cog3DResiduals ResidualsRaw2D {
            get { return new Cog3DResiduals(GetNORBELOR()->ResidualsRaw2DRms, GetNORBELOR()->ResidualsRaw2DMax); }
        }

        public unsafe Cog3DResiduals ResidualsPhys3D {
            get { return new Cog3DResiduals(GetNORBELOR()->ResidualsPhys3DRms, GetNORBELOR()->ResidualsPhys3DMax); }
        }

        public unsafe Cog3DCircle GetCirclePhys3D() { return global::Module1.Engine3DResult<Cog3DCircle>(GetNORBELOR()); }

        private unsafe void DisposeStep3() {
            if (!mIsDisposed) {
                if (mNorbelorPtr != null) {
                    global::Module1.delete(mNorbelorPtr);
                }
                mNorbelorPtr = null;
            }
            mIsDisposed = true;
        }
    }

    public partial class Cog3DLensDistortionCorrector {
        /// <summary>Whether the corrector is trained: it then holds the calibration of the corrected image.</summary>
        public bool IsTrained {
            get { return mRaw2DFromPhys3DUsingCorrectedImage != null; }
        }
    }
}
