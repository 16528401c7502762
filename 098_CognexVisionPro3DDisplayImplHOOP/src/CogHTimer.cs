/*
 * Offers start and stop calls keyed by name; StopTimer returns -1 as its elapsed value.
 */
namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
    static class CogHTimer
    {
        internal static void StartTimer(string name, bool log = false)
        {
        }

        internal static double StopTimer(string name, bool log = false)
        {
            double elapsed = -1d;
            return elapsed;
        }
    }
}
