/*
 * Accepts named time samples through AddTime, which keeps nothing.
 */
namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
    static class CogStats
    {
        internal static void AddTime(string name, double time)
        {
        }
    }
}
