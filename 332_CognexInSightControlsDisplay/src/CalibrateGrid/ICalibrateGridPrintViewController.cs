/*
 * Controller callback that the print view invokes when the user confirms with OK.
 */
namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    public interface ICalibrateGridPrintViewController
    {
        void Ok();
    }
}
