/*
 * Contract for the pose step view. Initialize hands it the controller that receives its edits. The
 * controller then drives the pose coordinates and their restrictions, the origin and axis feature
 * indices, and region and selection enablement. It also shows or hides the found-feature results
 * together with a message.
 */
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
	public interface ICalibrateGridPoseView : ICalibrateGridControlView
	{
		void Initialize(ICalibrateGridPoseController controller);
		bool AdjustRegionEnabled { get; set; }
		bool AxisSelectionEnabled { get; set; }
		bool OriginSelectionEnabled { get; set; }
		bool XAxisSelectionEnabled { get; set; }
		bool YAxisSelectionEnabled { get; set; }
		double PoseX { get; set; }
		double PoseY { get; set; }
		double PoseAngle { get; set; }
		int OriginIndex { get; set; }
		int XAxisIndex { get; set; }
		int YAxisIndex { get; set; }
        string ManualAcquireText { get; set; }
        void SetLocationRestrictions(bool x, bool y, bool angle);
		void ShowResults(object features, string message, bool enableRegion, bool enablePoseCoordinates);
		void HideResults();
		void ShowAxes(int originIndex, int xAxisIndex, int yAxisIndex);
		SolmetorGraphic FeatureRegion {get; set;}
		int FeatureCount { set; }
	}
}
