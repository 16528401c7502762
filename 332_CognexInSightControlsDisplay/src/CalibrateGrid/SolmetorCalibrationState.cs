/*
 * The four screens of the grid calibration flow: setup, pose, results and print.
 */
namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    public enum SolmetorCalibrationState
    {
        SetupView,
        PoseView,
        ResultsView,
        PrintView,
    }
}
