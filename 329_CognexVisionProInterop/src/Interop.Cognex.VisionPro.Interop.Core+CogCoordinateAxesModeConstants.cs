/*
 * Display modes for coordinate axes: mathematical, screen or scale.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogCoordinateAxesModeConstants
    {
        cogCoordinateAxesModeMathematical = 0,
        cogCoordinateAxesModeScreen = 1,
        cogCoordinateAxesModeScale = 2,
    }
}
