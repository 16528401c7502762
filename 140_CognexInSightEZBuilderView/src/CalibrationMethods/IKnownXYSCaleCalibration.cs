/*
 * Settings for a calibration with known horizontal and vertical scales, plus its units and the
 * classic orientation flag.
 */
using Cognex.InSight.Controls.Display.Internal;
using DisplayEasyBldr = Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    public interface IKnownXYSCaleCalibration
    {
        bool ClassicOrientation { get; set; }
        DisplayEasyBldr.CalibrationUnits Units { get; set; }
        double HorizontalScale { get; set; }
        double VerticalScale { get; set; }
    }
}
