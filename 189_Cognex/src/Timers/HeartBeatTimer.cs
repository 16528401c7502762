using System;
using Cognex.Designer.Core.Internal.Process;

namespace Timers
{
    /// <summary>
    /// The designer's heart-beat timer (made by HeartBeat.HeartBeatProvider): a thread-pool timer whose
    /// Interval is in milliseconds; each elapsed interval raises Tick while the timer runs.
    /// </summary>
    internal class HeartBeatTimer : System.Timers.Timer, ITimer
    {
        public HeartBeatTimer()
        {
            this.Elapsed += (sender, e) => this.Tick?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<EventArgs> Tick;

        int ITimer.Interval
        {
            get { return (int)this.Interval; }
            set { this.Interval = value; }
        }

        public bool IsRunning
        {
            get { return this.Enabled; }
        }
    }
}
