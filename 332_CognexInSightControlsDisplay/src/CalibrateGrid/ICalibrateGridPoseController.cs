/*
 * Callbacks the pose step view invokes on its controller when pose coordinates or the feature
 * count change, when an image is acquired or opened, or when the origin and axis features are
 * picked.
 */
namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    public interface ICalibrateGridPoseController
    {
		void PoseXChanged();
		void PoseYChanged();
		void PoseAngleChanged();
		void FeatureCountChanged();
		void CheckPoseStatus();
		void ManualTrigger();
        void LiveMode();
        void OpenImage();
        void AdjustRegion();
        void SetOriginFeature(int index);
        void SetXAxisFeature(int index);
        void SetYAxisFeature(int index);
    }
}
