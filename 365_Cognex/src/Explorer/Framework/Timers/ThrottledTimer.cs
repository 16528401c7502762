using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Cognex.Common;

namespace Cognex.Explorer.Framework.Timers
{
    /// <summary>
    /// Throttled timer maintains the following invariant:
    ///  - when triggered at time t, return time of last trigger event >= t - interval
    /// Important: Instances must be disposed, or they will not be GC'd!
    /// </summary>
    public sealed class ThrottledTimer : Component
    {
        /// <summary>
        /// Windows Forms Timer.Interval is an int of milliseconds and rejects values below 1, so
        /// every wait is clamped into this range.
        /// </summary>
        private const double IntervalMin = 1.0;
        private const double IntervalMax = int.MaxValue;

        public event EventHandler Triggered;

        private readonly TimeSpan mInterval;
        private readonly Stopwatch mTimeSinceLastRequest;
        /// <summary>
        /// Set when Trigger is called while disabled; any number of such calls collapse into a
        /// single trigger when IsEnabled turns true again.
        /// </summary>
        private bool mIsRequestWaiting;
        private Timer mTimer;
        private bool mIsEnabled;
        /// <summary>
        /// False until the first event is raised. The stopwatch has not run yet, so without this
        /// flag the first request would wait a full interval.
        /// </summary>
        private bool mHasExecutedOnce;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container">Container to add timer to.</param>
        /// <param name="interval">TimeSpan to wait before re-triggering timer.</param>
        /// <param name="action">
        /// Event handler to subscribe to the Triggered event.  This is equivalent to calling
        /// `timer.Triggered += action` after constructing an instance.
        /// </param>
        public ThrottledTimer(IContainer container, TimeSpan interval, EventHandler action)
            : this(container, interval)
        {
            Triggered += action;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container">Container to add timer to.</param>
        /// <param name="interval">TimeSpan to wait before re-triggering timer.</param>
        public ThrottledTimer(IContainer container, TimeSpan interval)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }
            mInterval = interval;

            // Registering with the container lets the container's disposal dispose this instance
            // and its Timer.
            container.Add(this);
            mTimer = new Timer(container);
            mTimer.Tick += HandleTimerElapsed;

            mTimeSinceLastRequest = new Stopwatch();

            // mIsEnabled starts false, so this runs the setter; nothing is pending, so no event
            // fires here.
            IsEnabled = true;
            mIsRequestWaiting = false;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                mTimer.Dispose();
                mTimer = null;
            }
        }

        /// <summary>
        /// Enable or Disable ThrottledTimer.  On ThrottledTimer.IsEnabled = true, if a Trigger
        /// request was received while disabled, trigger immediately.  Useful if the component
        /// the ThrottledTimer is driving updates is not visible.
        /// </summary>
        public bool IsEnabled
        {
            get { return mIsEnabled; }
            set
            {
                if (value == mIsEnabled)
                {
                    return;
                }

                mIsEnabled = value;

                if (!mIsEnabled)
                {
                    if (mTimer.Enabled)
                    {
                        mIsRequestWaiting = true;
                    }
                    StopTimer();
                    return;
                }

                if (mIsRequestWaiting)
                {
                    mIsRequestWaiting = false;
                    Trigger();
                }
            }
        }

        /// <summary>
        /// Requests ThrottledTimer send the Triggered event.
        /// </summary>
        public void Trigger()
        {
            if (mTimer == null)
            {
                return;
            }

            if (!IsEnabled)
            {
                mIsRequestWaiting = true;
                return;
            }

            // A tick is already scheduled and will raise the event, so this request is absorbed
            // into it.
            if (mTimer.Enabled)
            {
                return;
            }

            TriggerNowOrScheduleTriggerForFuture();
        }

        private void TriggerNowOrScheduleTriggerForFuture()
        {
            // Example: interval 200 ms and last event 50 ms ago gives 150 ms to wait; 250 ms ago
            // gives -50 ms and fires at once.
            TimeSpan timeToNextTrigger = mInterval - mTimeSinceLastRequest.Elapsed;
            bool tooSoonToSend = timeToNextTrigger.Ticks > 0;
            bool delayTriggering = !mHasExecutedOnce;

            if (delayTriggering)
            {
                // Trigger immediately on the first request.
                OnTriggered();
            }
            else if (tooSoonToSend)
            {
                // Throttle frequent requests.
                StartTimer(timeToNextTrigger);
            }
            else
            {
                // Trigger immediately when enough time has passed since last request.
                OnTriggered();
            }
        }

        private void OnTriggered()
        {
            mHasExecutedOnce = true;
            // Stopping and restarting before the handler runs means a Trigger made inside the
            // handler is scheduled, not dropped. The interval counts from the start of the
            // handler.
            StopTimer();
            mTimeSinceLastRequest.Reset();
            mTimeSinceLastRequest.Start();

            // Local copy so an unsubscribe between the check and the call cannot leave a null
            // delegate.
            EventHandler handler = Triggered;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void StartTimer(TimeSpan timeToNextTrigger)
        {
            if (mTimer.Enabled)
            {
                return;
            }

            // mTimer.Interval only accepts ints, so the clamped value is truncated.
            double interval = MathUtils.Clamp(timeToNextTrigger.TotalMilliseconds, IntervalMin, IntervalMax);
            // Example: 149.7 ms becomes 149, and 0.4 ms is raised to 1.
            mTimer.Interval = (int)interval;

            mTimer.Start();
        }

        private void StopTimer()
        {
            mTimer.Stop();
        }

        private void HandleTimerElapsed(object owner, EventArgs eventArgs)
        {
            // The tick raises the event without rechecking elapsed time; the scheduled delay
            // already covered the interval.
            OnTriggered();
        }
    }
}
