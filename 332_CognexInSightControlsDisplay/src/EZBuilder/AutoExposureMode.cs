/*
 * Auto-exposure modes: disabled, continuous adjustment, or a single adjustment.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public enum AutoExposureMode
    {
        Disabled,
        Continuous,
        SingleShot,
    }
}
