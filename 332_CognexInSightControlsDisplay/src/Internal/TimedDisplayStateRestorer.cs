using System;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// A wrapper class around a DisplayStateRestorer to provide timed restoration of
    /// captured display state.
    /// </summary>
    public class TimedDisplayStateRestorer : IDisposable
    {
        #region private member variables

        private Timer mAutoRestoreTimer;
        private DisplayStateRestorer mRestorer;

        #endregion private member variables

        #region private methods

        /// <summary>
        /// The timer is created stopped; nothing restores until StartTimer is called. Construction
        /// is private so every instance holds a state captured through CaptureState.
        /// </summary>
        private TimedDisplayStateRestorer(DisplayStateRestorer restorer)
        {
            mRestorer = restorer;

            mAutoRestoreTimer = new Timer();
            mAutoRestoreTimer.Tick += AutoRestoreTimer_Tick;
        }

        #endregion private methods

        #region public creator methods

        /// <summary>
        /// Capture the current state of the provided display and return an instance of this class
        /// that may be used to invoke the captured display state or start a timer that will
        /// restore the captured state after some period of time has elapsed.
        /// </summary>
        /// <param name="display">The display.</param>
        /// <param name="captureZoom">if set to <c>true</c> [capture zoom].</param>
        /// <param name="captureGrid">if set to <c>true</c> [capture grid].</param>
        /// <returns><see cref="TimedDisplayStateRestorer"/></returns>
        public static TimedDisplayStateRestorer CaptureState(SolmetorInSightDisplay display, bool captureZoom, bool captureGrid)
        {
            // The state is captured now, at creation, so a later restore returns the display to
            // how it was at this call, not when the timer starts.
            var restorer = DisplayStateRestorer.CaptureState(display, captureZoom, captureGrid);
            return new TimedDisplayStateRestorer(restorer);
        }

        #endregion public creator methods

        #region public methods

        /// <summary>
        /// Release the associated timer and preserved display state.
        /// </summary>
        public void Dispose()
        {
            // Dropping the captured state first means a Tick that is already queued finds nothing
            // to restore.
            mRestorer = null;
            if (mAutoRestoreTimer != null)
            {
                // The handler is removed before disposing so the timer no longer holds a reference
                // back to this object.
                mAutoRestoreTimer.Tick -= AutoRestoreTimer_Tick;
                mAutoRestoreTimer.Dispose();
                mAutoRestoreTimer = null;
            }
        }

        /// <summary>
        /// Immediately restore the captured display state.
        /// </summary>
        public void Restore()
        {
            // The captured state is restored at most once; after that both Restore and the timer
            // tick do nothing.
            if (mRestorer != null)
            {
                mRestorer.Restore();
                mRestorer = null;
            }
        }

        /// <summary>
        /// Execute the Restore method after the specified timeSpan has elapsed.
        /// </summary>
        /// <param name="timeSpan">time span to sleep before executing Restore method</param>
        /// <exception cref="ObjectDisposedException"></exception>
        public void StartTimer(TimeSpan timeSpan)
        {
            if (mAutoRestoreTimer == null)
            {
                throw new ObjectDisposedException(nameof(TimedDisplayStateRestorer));
            }

            mAutoRestoreTimer.Stop();
            // Interval is an int of milliseconds and must be positive, so a zero or negative span
            // makes the setter throw and one over about 24.8 days overflows the cast.
            mAutoRestoreTimer.Interval = (int) timeSpan.TotalMilliseconds;
            mAutoRestoreTimer.Start();
        }

        /// <summary>
        /// restart the StartTimer if it has been stopped with specified time span
        /// </summary>
        /// <exception cref="ObjectDisposedException"></exception>
        public void ResetTimer()
        {
            if (mAutoRestoreTimer == null)
            {
                throw new ObjectDisposedException(nameof(TimedDisplayStateRestorer));
            }

            // Stop then Start restarts the countdown from the full interval last set, which delays
            // the restore.
            mAutoRestoreTimer.Stop();
            mAutoRestoreTimer.Start();
        }

        /// <summary>
        /// stop the StartTimer if it is running
        /// </summary>
        /// <exception cref="ObjectDisposedException"></exception>
        public void StopTimer()
        {
            if (mAutoRestoreTimer == null)
            {
                throw new ObjectDisposedException(nameof(TimedDisplayStateRestorer));
            }

            mAutoRestoreTimer.Stop();
        }

        /// <summary>
        /// true if a restore state was saved
        /// </summary>
        public bool HasRestoreState => (mRestorer != null);

        #endregion public methods

        #region private methods

        /// <summary>
        /// The timer is stopped after the first tick, so restoring is a one-shot action rather than
        /// a repeating one.
        /// </summary>
        private void AutoRestoreTimer_Tick(object sender, EventArgs e)
        {
            if (mRestorer != null)
            {
                mRestorer.Restore();
                mRestorer = null;
            }
            if (mAutoRestoreTimer != null)
            {
                mAutoRestoreTimer.Stop();
            }
        }
        #endregion private methods
    }
}
