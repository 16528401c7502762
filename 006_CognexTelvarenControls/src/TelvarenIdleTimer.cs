using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using System.Windows.Forms;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    ///   Handles the management of a countdown idle timer.
    /// </summary>
    /// <remarks>
    /// <para>This class uses a <see cref="T:System.Windows.Forms.Timer"/> to measure user inactivity.</para>
    /// </remarks>
    public class TelvarenIdleTimer : TelvarenComponentBase, IDisposable
    {
        /// <summary>
        ///   Initializes a newly created <see cref="T:Cognex.Telvaren.Controls.TelvarenIdleTimer"/> object.
        /// </summary>
        /// <param name="name">An <see cref="T:Cognex.Telvaren.ComponentModel.ITelvarenNamedItem"/> containing the name of the component.</param>
        /// <param name="duration">
        ///   A <see cref="T:System.TimeSpan"/> object indicating the number of milliseconds until the idle timeout expires.
        /// </param>
        public TelvarenIdleTimer(ITelvarenNamedItem name, TimeSpan duration)
            : base(name)
        {
            // Subscribe before RestartIdleTimer can start the timer.
            _idleTimer.Tick += _idleTimer_Tick;

            // Rounds up to whole milliseconds, so 1.2 ms becomes 2. The cast overflows for
            // durations above Int32.MaxValue milliseconds.
            _duration = (int)Math.Ceiling(duration.TotalMilliseconds);
            RestartIdleTimer();
        }

        /// <summary>
        ///   Initializes a newly created <see cref="T:Cognex.Telvaren.Controls.TelvarenIdleTimer"/> object.
        /// </summary>
        /// <param name="duration">
        ///  A <see cref="T:System.TimeSpan"/> object indicating the number of milliseconds until the idle timeout expires.
        /// </param>
        public TelvarenIdleTimer(TimeSpan duration)
            : this(null, duration)
        {
        }

        /// <summary>
        ///   Initializes a newly created <see cref="T:Cognex.Telvaren.Controls.TelvarenIdleTimer"/> object.
        /// </summary>
        public TelvarenIdleTimer()
            : this(new TimeSpan(0))
        {
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="TelvarenIdleTimer" />, 
        /// and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// This method is called by public <see cref="Dispose()"/>. When the parameter is <b>true</b>
        /// this method releases all resources held by any managed objects that 
        /// this <see cref="TelvarenIdleTimer" /> references. 
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_idleTimer != null)
                {
                    _idleTimer.Dispose();
                    // Clearing the field makes later ticks and SetIdleTimer calls return early.
                    _idleTimer = null;
                }
            }

            base.Dispose(disposing);
        }

        private int _duration;

        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        /// <value>The duration of the timer as a <see cref="System.TimeSpan"/>.</value>
        /// <remarks>
        ///   Setting the value restarts the idle timer; a value of zero or less stops it.
        /// </remarks>
        public TimeSpan Duration
        {
            // Returns the rounded millisecond value, not the exact TimeSpan that was set.
            get { return new TimeSpan(0, 0, 0, 0, _duration); }
            set
            {
                // Round duration up to nearest millisecond
                _duration = (int)Math.Ceiling(value.TotalMilliseconds);
                RestartIdleTimer();
            }
        }

        /// <summary>
        ///   Occurs when the idle time expires.
        /// </summary>
        public event EventHandler TimeoutExpired;

        /// <summary>
        ///   Restarts the idle timer if the duration is positive; otherwise stops it.
        /// </summary>
        public void RestartIdleTimer()
        {
            int interval = this._duration;
            // For example, a 5000 ms duration arms the timer for 5250 ms. A duration of zero or
            // less leaves it stopped.
            if (interval > 0)
                interval += 250; // Adding 250 milliseconds ensures that we do not restart idle timers before they elapse.

            SetIdleTimer(interval);

            // The timeout has been acknowledged, so no fast timeout is needed
            _waitingForAcceptance = false;
        }

        private bool _waitingForAcceptance;


        private void _idleTimer_Tick(object sender, EventArgs e)
        {
            if (this.IsDisposed || _idleTimer == null)
                return;

            try
            {
                // Stop the timer first so a slow handler cannot cause another tick; each branch
                // below re-arms it.
                _idleTimer.Enabled = false;

                // How long has the device been idle?
                int msSinceInput = Environment.TickCount - TelvarenUserInterfaceMonitor.LastUserInputTick;

                // The countdown starts from the last user input, not from when the timer was
                // armed. If input arrived meanwhile, the else branch re-arms for the remaining
                // time plus 250 ms. For example, with a 30000 ms duration and 10000 ms idle, it
                // re-arms for 20250 ms.
                if (msSinceInput >= _duration)
                {
                    // This is set before listeners run, so a handler that calls RestartIdleTimer
                    // clears it. If it is still set afterwards, a 50 ms recheck follows, and the
                    // event keeps firing about every 50 ms until input arrives or the timer is
                    // restarted.
                    _waitingForAcceptance = true;

                    // Notify listeners
                    if (TimeoutExpired != null)
                        TimeoutExpired(this, EventArgs.Empty);

                    // Schedule a fast idle timeout if nobody called RestartIdleTimer to rearm
                    if (_waitingForAcceptance == true)
                    {
                        _waitingForAcceptance = false;
                        SetIdleTimer(50);
                    }
                }
                else
                    SetIdleTimer(Math.Max(0, _duration - msSinceInput + 250));
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("_idleTimer_Tick", ex);
            }
        }

        /// <summary>
        ///   Sets the idle timer delay.
        /// </summary>
        /// <param name="msec">The number of milliseconds before the timer ticks.</param>
        private void SetIdleTimer(int msec)
        {
            if (_idleTimer == null)
                return;

            _idleTimer.Enabled = false;
            // A Windows Forms Timer interval must be positive, so zero or less just leaves the
            // timer stopped.
            if (msec > 0)
            {
                _idleTimer.Interval = msec;
                _idleTimer.Enabled = true;
            }
        }

        Timer _idleTimer = new Timer();

        #region IDisposable Members


        /// <summary>
        /// Disposes this instance.
        /// <note type="caller">
        /// Dispose does not free the object from memory. When the last reference
        /// to the object goes out of scope, the garbage collector will
        /// reclaim the memory used by the object. This method, or <see cref="TelvarenComponentBase.Dispose(Boolean)"/>, is called
        /// to free object state.
        /// </note>
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        #endregion
    }
}
