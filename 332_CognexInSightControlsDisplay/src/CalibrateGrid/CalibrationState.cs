/*
 * Names four calibration views, numbered 0 through 3 in declared order.
 */
namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    public enum CalibrationState
    { 
        SetupView = 0,
        PoseView,
        ResultsView,
        PrintView
    }
}
