/*
 * Filter that decides, for each browse name, whether a calibration manager entry is visible.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public interface ICalibrationManagerFilter
    {
        bool IsVisible(string browseName);
    }
}
