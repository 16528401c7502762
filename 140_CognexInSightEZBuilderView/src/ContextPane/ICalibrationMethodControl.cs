/*
 * Active and dirty flags shared by calibration method controls.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public interface ICalibrationMethodControl
    {
        bool Active { get; set; }
        bool Dirty { get; set; }
    }
}
