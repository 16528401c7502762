/*
 * Contract for the grid print view: it holds grid spacing, type and unit, and reports confirmation
 * to the controller passed to Initialize.
 */
using System.ComponentModel;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface ICalibrateGridPrintView : ICalibrateGridCommonView
    {
        double GridSpacing { get; set; }
        SolmetorCalibrateGridType GridType { get; set; }
        SolmetorCalibrateGridUnit GridUnit { get; set; }
        void Initialize(ICalibrateGridPrintViewController controller);
    }
}
