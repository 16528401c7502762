using System;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.Controls {
    /// <summary>
    /// A timer that will wait a specified amount of time after the last input before firing a TimeoutExpired event.
    /// </summary>
    public class TelvarenIdleTimer : TelvarenComponentBase, IDisposable {
        /// <summary>
        /// Extra milliseconds added to each wait so a check does not run just before the last input
        /// tick reaches the full duration.
        /// </summary>
        private const int IdleTimeoutThreshold = 250;
        private const int MinimumPollingInterval = 50;

        /// <summary>
        /// Initializes a new instance of the TelvarenIdleTimer class with the specified name and duration.
        /// </summary>
        /// <param name="name">The name of this component.</param>
        /// <param name="duration">The duration to set.</param>
        public TelvarenIdleTimer(ITelvarenNamedItem name, TimeSpan duration) : base(name) {
            _idleTimer.Tick += _idleTimer_Tick;
            // Rounded up so a fractional duration never fires early; 1.2 ms becomes 2 ms.
            _duration = (int)Math.Ceiling(duration.TotalMilliseconds);
            RestartIdleTimer();
        }

        /// <summary>
        /// Initializes a new instance of the TelvarenIdleTimer class with the specified duration.
        /// </summary>
        /// <param name="duration">The duration to set.</param>
        public TelvarenIdleTimer(TimeSpan duration) : this(null, duration) { }

        /// <summary>
        /// Initializes a new instance of the TelvarenIdleTimer class with zero duration.
        /// </summary>
        public TelvarenIdleTimer() : this(new TimeSpan(0)) { }

        /// <summary>
        /// Dispose the Components in the TelvarenIdleTimer.
        /// </summary>
        /// <param name="disposing">Whether or not to dispose.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && _idleTimer != null) {
                _idleTimer.Dispose();
                _idleTimer = null;
            }
            base.Dispose(disposing);
        }

        private Timer _idleTimer = new Timer();
        private int _duration;
        private bool waitingForAcceptance;
        
        /// <summary>
        /// Gets or sets the duration of time after the last input before firing a TimeoutExpired event.
        /// </summary>
        public TimeSpan Duration {
            get { return new TimeSpan(0, 0, 0, 0, _duration); }
            set {
                _duration = (int)Math.Ceiling(value.TotalMilliseconds);
                RestartIdleTimer();
            }
        }

        /// <summary>
        /// Occurs when the idle timer has lapsed.  <remarks> This event will not be fired if the user is currently using the keyboard or mouse.</remarks>
        /// </summary>
        public event EventHandler TimeoutExpired;

        /// <summary>
        /// Restarts the IdleTimer for the purpose of reseting the idle time state.
        /// </summary>
        public void RestartIdleTimer() {
            int tempDuration = _duration;
            // A zero or negative duration leaves the timer stopped, so TimeoutExpired never fires
            // until Duration is set above zero.
            if (tempDuration > 0) {
                // Be resilient to TelvarenUserInterfaceMonitor.LastUserInputTick not
                // being updated exactly at the same time as the idle timer expires.
                tempDuration += IdleTimeoutThreshold;
            }
            SetIdleTimer(tempDuration);
            waitingForAcceptance = false;
        }
   
        private void _idleTimer_Tick(object sender, EventArgs e) {
            if (IsDisposed) {
                return;
            }

            if (_idleTimer != null) {
                try {
                    if (_idleTimer.Enabled) {
                        // Stop the timer first so it does not tick again while the handler or the
                        // event subscribers run.
                        _idleTimer.Enabled = false;
                    }

                    // Environment.TickCount wraps around, but the subtraction still gives the
                    // elapsed time across the wrap.
                    int idleTime = Environment.TickCount - TelvarenUserInterfaceMonitor.LastUserInputTick;
                    if (idleTime >= _duration) {
                        // A subscriber that calls RestartIdleTimer clears this flag and sets its
                        // own wait; if it stays set, the timeout is raised again after a short
                        // poll.
                        waitingForAcceptance = true;
                        // No user input received since start of idle timeout interval.
                        if (TimeoutExpired != null) {
                            TimeoutExpired(this, EventArgs.Empty);
                        }

                        if (waitingForAcceptance) {
                            waitingForAcceptance = false;
                            // Try again.
                            SetIdleTimer(MinimumPollingInterval);
                        }
                    }
                    else {
                        // Idle period has not yet expired, so keep checking.
                        SetIdleTimer(Math.Max(0, _duration - idleTime + IdleTimeoutThreshold));
                    }
                }
                catch (Exception ex) {
                    TelvarenApplication.LogCriticalException("_idleTimer_Tick", ex);
                }
            }
        }

        private void SetIdleTimer(int msec) {
            if (_idleTimer == null) {
                return;
            }
            _idleTimer.Enabled = false;
            // Zero or less leaves the timer disabled, since a Windows Forms Timer rejects an
            // interval below 1.
            if (msec > 0) {
                _idleTimer.Interval = msec;
                _idleTimer.Enabled = true;
            }
        }

        #region IDisposable Members
        /// <summary>
        /// Disposes and cleans up resources.
        /// </summary>
        public void Dispose() {
            // Cleans up.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
