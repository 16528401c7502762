/*
 * Base contract for the grid-calibration dialog and print views: raise a closed notification, then
 * dispose.
 */
namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    public interface ICalibrateGridCommonView
    {
        void RaiseClosed();
        void Dispose();
    }
}
