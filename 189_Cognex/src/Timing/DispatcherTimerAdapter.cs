using System;
using System.Reflection;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Properties;
using NLog;

namespace Timing
{
    /// <summary>
    /// Timer that runs at specific intervals. May not necessarily fire at perfect interval because 
    /// when the clock is fired depends on the dispatcher and its queue, which may have other items in its queue and 
    /// it will only fire this event when it encounters this event.
    /// Tick callback will happen in the thread in which the timer was created.    
    /// </summary>
    internal class DispatcherTimerAdapter : ITimer
    {
        private DispatcherTimer _dispatcherTimer;

        private static readonly Logger logger = SystemLog.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.FullName);

        /// <summary>
        /// Initializes a new instance of the <see cref="DispatcherTimerAdapter"/> class.
        /// </summary>
        public DispatcherTimerAdapter()
        {
            // DispatcherTimer binds to the dispatcher of the constructing thread, so the adapter
            // must be created on the thread that should receive ticks.
            DispatcherTimer = new DispatcherTimer();
        }

        /// <summary>
        /// Raised when the timer is fired. Callback will always run on the dispatcher thread in which the 
        /// timer was created on.
        /// </summary>
        public event EventHandler<EventArgs> Tick;

        /// <summary>
        /// Gets or sets a value indicating whether the timer is running.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is running; otherwise, <c>false</c>.
        /// </value>
        public bool IsRunning
        {
            get { return _dispatcherTimer.IsEnabled; }
            // Setting true starts the timer and false stops it, the same as Start and Stop.
            set { _dispatcherTimer.IsEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the interval in milliseconds that this timer will fire.
        /// </summary>
        /// <value>
        /// The interval.
        /// </value>
        public int Interval
        {
            get { return (int)_dispatcherTimer.Interval.TotalMilliseconds; }
            // Fractional milliseconds are kept, for example 16.7 becomes a 16.7 ms TimeSpan. A
            // negative value is rejected by DispatcherTimer.
            set { _dispatcherTimer.Interval = TimeSpan.FromMilliseconds(value); }
        }

        /// <summary>
        /// Starts the timer.
        /// </summary>
        public void Start()
        {
            _dispatcherTimer.Start();
        }

        /// <summary>
        /// Stops the timer.
        /// </summary>
        public void Stop()
        {
            _dispatcherTimer.Stop();
        }

        /// <summary>
        /// Gets or sets the dispatcher timer.
        /// </summary>
        /// <value>
        /// The dispatcher timer.
        /// </value>
        private DispatcherTimer DispatcherTimer
        {
            get
            {
                return _dispatcherTimer;
            }

            set
            {
                // Assigning the same instance again is ignored, so the handler is never attached
                // twice and a tick never raises Tick twice.
                if (_dispatcherTimer != value)
                {
                    if (_dispatcherTimer != null)
                    {
                        // Detach from the old timer before replacing it; otherwise a replaced
                        // timer that is still enabled would keep raising Tick through this
                        // adapter.
                        _dispatcherTimer.Tick -= OnDispatcherTimerTick;
                    }

                    _dispatcherTimer = value;

                    if (_dispatcherTimer != null)
                    {
                        _dispatcherTimer.Tick += OnDispatcherTimerTick;
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for the dispatcher timer
        /// </summary>
        private void OnDispatcherTimerTick(object sender, EventArgs e)
        {
            // Just pass this event through
            try
            {
                if (Tick != null)
                {
                    // Every listener runs inside this one try block, so an exception from one
                    // listener skips any listeners still in the invocation list for this tick. The
                    // timer itself keeps running.
                    Tick(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                // Logging instead of rethrowing keeps a listener's exception from escaping to the
                // dispatcher, where it would otherwise surface as an unhandled dispatcher
                // exception.
                logger.ErrorException(Resources.TimerEventUnhandledException, ex);
            }
        }
    }
}
