
namespace Cognex.Designer.Core.Internal.Process
{
    /// <summary>
    /// The monotonic clock of the runtime, counted from the first use: ticks of 100 ns (10 a
    /// millisecond) and milliseconds.
    /// </summary>
    public static class SystemClock
    {
        private static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

        public static long Ticks => GetSystemTicks();

        public static long GetSystemTicks()
        {
            return clock.Elapsed.Ticks;
        }

        public static double GetSystemMilliseconds()
        {
            return clock.Elapsed.TotalMilliseconds;
        }
    }
}
