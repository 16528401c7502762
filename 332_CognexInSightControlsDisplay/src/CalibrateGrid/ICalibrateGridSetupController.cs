/*
 * Callbacks the setup step view invokes when grid, pose-location, lens-distortion, pose-count or
 * notes settings change, or when printing is requested.
 */
namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    public interface ICalibrateGridSetupController
    {
		void GridSpacingChanged();
		void GridUnitIndexChanged();
		void GridTypeChanged();
		void PoseLocationModeChanged();
		void LensDistortionModelChanged();
        void NumberOfPosesChanged();
        void NotesChanged();
        void PrintGrid();
    }
}
