using System;
using System.Timers;

namespace Cognex.Dependency.Implementation
{
    /// <summary>
    /// ITimer over a System.Timers.Timer (the process hosts of parts 430 and 431 watch their parent with it); Tick is
    /// raised on each Elapsed, on a thread-pool thread.
    /// </summary>
    public class TimerImpl : ITimer
    {
        private readonly Timer timer;

        public TimerImpl(Timer timer)
        {
            this.timer = timer;
            this.timer.Elapsed += (sender, e) => Tick?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<EventArgs> Tick;

        public TimeSpan Interval
        {
            get { return TimeSpan.FromMilliseconds(timer.Interval); }
            set { timer.Interval = value.TotalMilliseconds; }
        }

        public void Start()
        {
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
        }
    }
}
