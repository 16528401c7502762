using System;
using System.Threading;

namespace Cognex.Designer.Core.Internal.Process
{
    /// <summary>
    /// A periodic timer: between <see cref="Start"/> and <see cref="Stop"/> it raises <see cref="Tick"/>
    /// every <see cref="Period"/> milliseconds on a thread-pool thread; a tick that is still running
    /// when the next one is due makes that one skip.
    /// </summary>
    public class HighPrecisionTimer : ITimer
    {
        private readonly object sync = new object();
        private Timer timer;
        private int running;
        private int period = 1;

        public event EventHandler Tick;

        /// <summary>
        /// The interval between ticks in milliseconds (at least 1); a change applies at once to a running timer.
        /// </summary>
        public int Period
        {
            get { return period; }
            set
            {
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }

                lock (sync)
                {
                    period = value;
                    timer?.Change(value, value);
                }
            }
        }

        public void Start()
        {
            lock (sync)
            {
                if (timer == null)
                {
                    timer = new Timer(OnElapsed, null, period, period);
                }
            }
        }

        public void Stop()
        {
            lock (sync)
            {
                timer?.Dispose();
                timer = null;
            }
        }

        private void OnElapsed(object state)
        {
            if (Interlocked.CompareExchange(ref running, 1, 0) != 0)
            {
                return;
            }

            try
            {
                Tick?.Invoke(this, EventArgs.Empty);
            }
            finally
            {
                Volatile.Write(ref running, 0);
            }
        }
    }
}
