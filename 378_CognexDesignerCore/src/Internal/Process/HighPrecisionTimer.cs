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

        private EventHandler<EventArgs> timerTick;

        public event EventHandler Tick;

        /// <summary>The same ticks as <see cref="Tick"/>, for the callers that see the timer as an <see cref="ITimer"/>.</summary>
        event EventHandler<EventArgs> ITimer.Tick
        {
            add { timerTick += value; }
            remove { timerTick -= value; }
        }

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

        /// <summary>The same as <see cref="Period"/>.</summary>
        public int Interval
        {
            get { return Period; }
            set { Period = value; }
        }

        public bool IsRunning
        {
            get
            {
                lock (sync)
                {
                    return timer != null;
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
                timerTick?.Invoke(this, EventArgs.Empty);
            }
            finally
            {
                Volatile.Write(ref running, 0);
            }
        }
    }
}
