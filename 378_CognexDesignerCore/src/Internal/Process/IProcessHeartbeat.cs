/*
 * Holds timer period limits and the one-shot or periodic timer mode.
 */
namespace Cognex.Designer.Core.Internal.Process
{
    public struct TimerCaps
    {
        public int PeriodMin;
        public int PeriodMax;
    }

    public enum TimerMode
    {
        OneShot,
        Periodic
    }
}
