/*
 * Gives access to the calibration method control of image setup.
 */
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public interface ISetupImageAccessControl
    {
        CalibrationMethodControl CalibrationMethodControl { get; set; }
    }
}
