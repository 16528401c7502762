/*
 * Supplies timers to the designer process: CreateHeartBeat builds a HeartBeatTimer, sets its
 * interval, starts it only when asked and returns it as an ITimer.
 */
namespace HeartBeat
{
  internal class HeartBeatProvider : Cognex.Designer.Core.Internal.Process.IHeartBeatProvider
  {
    public HeartBeatProvider()
    {
    }

    public global::Cognex.Designer.Core.Internal.Process.ITimer CreateHeartBeat(double interval, bool start)
    {
      global::Timers.HeartBeatTimer timer = new global::Timers.HeartBeatTimer();
      // The interval is assigned before any Start call.
      global::HeartBeat.HeartBeatProvider.SetInterval(timer, interval);
      if (start)
        global::HeartBeat.HeartBeatProvider.StartTimer(timer);
      return timer;
    }

    /// <summary>
    /// Both helpers cast directly, so a non-null object of another type throws
    /// InvalidCastException.
    /// </summary>
    internal static void SetInterval(object timer, double interval)
    {
      ((global::Timers.HeartBeatTimer)timer).Interval = interval;
    }

    internal static void StartTimer(object timer)
    {
      ((global::Timers.HeartBeatTimer)timer).Start();
    }
  }
}
