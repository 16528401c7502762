using System;
using System.Threading;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Intellect.Internal
{
    /// <summary>
    /// Provides a background thread that invokes a timer callback 
    /// at a regular interval.
    /// </summary>
    internal class TelvarenIntellectTimer : IDisposable
    {
        public TelvarenIntellectTimer()
        {
        }

        public TelvarenIntellectTimer(ThreadPriority priority)
        {
            _priority = priority;
        }

        /// <summary>
        /// Starts a background timer thread executing <paramref name="timerCallback"/> at the given
        /// <paramref name="interval"/> (in milliseconds).  The timer will wait for <paramref name="delay"/> 
        /// milliseconds before making the first invocation of <paramref name="timerCallback"/>.
        /// </summary>
        /// <remarks>
        /// The <paramref name="interval"/> is measured from the end of one callback to the
        /// start of the next.  An interval of zero makes a single call.
        /// </remarks>
        /// <param name="timerCallback">The method to be executed each time the timer expires.</param>
        /// <param name="delay">The number of milliseconds to wait to before making the
        /// first invocation of <paramref name="timerCallback"/>.</param>
        /// <param name="interval">The time in milliseconds between calls to <paramref name="timerCallback"/>.</param>
        public void Start(TimerCallback timerCallback, ushort delay, ushort interval)
        {
            // Throws after disposal because the thread and event are no longer usable.
            ThrowIfDisposed();
            if (timerCallback == null)
                throw new ArgumentNullException("timerCallback");
            // Stop is called first so the thread parks before the new callback, delay and interval
            // are installed.
            Stop();
            _timerTick = timerCallback;
            _delay = delay;
            _interval = interval;
            _state = TimerState.Starting;
            // The thread is created once, and again only if it has ended. Later starts reuse it by
            // signalling the event it is parked on.
            if (_timerThread == null || !_timerThread.IsAlive)
            {
                _timerThread = new Thread(new ThreadStart(TimerThread));
                _timerThread.IsBackground = true; // so that the thread won't hold the app up
                _timerThread.Priority = _priority;
                // The thread takes the callback's method name, which makes it identifiable in the
                // debugger.
                _timerThread.Name = GetThreadName(timerCallback);
                _timerThread.Start();
            }
            else
            {
                // If the thread exists, the timer was turned off.  We are going to set the
                // event to restart the timer.
                _waitEvent.Set();
            }
        }

        /// <summary>
        /// Stops making calls to the timer callback.
        /// </summary>
        public void Stop()
        {
            ThrowIfDisposed();
            lock (_syncStateChange)
            {
                _state = TimerState.Stopped;
                _waitEvent.Reset();
            }
        }

        private void ThrowIfDisposed()
        {
            if (_state == TimerState.Disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }

        private static string GetThreadName(TimerCallback callback)
        {
            return callback.Method.Name;
        }

        private bool ThreadStarted
        {
            get { return _timerThread != null && _timerThread.ThreadState != ThreadState.Unstarted; }
        }

        /// <summary>
        /// Represents the main loop of the timer thread.  
        /// </summary>
        private void TimerThread()
        {
            // Eat all exceptions on the timer thread because we have nobody above
            // to be responsible for us.
            try
            {
                while (_state != TimerState.Disposed)
                {
                    lock (_syncStateChange)
                    {
                        // flip us to the running state.
                        if (_state == TimerState.Starting)
                        {
                            _state = TimerState.Running;
                            // The event is reset here so the Set from Start does not cut the first
                            // delay short.
                            _waitEvent.Reset();
                        }
                    }
                    if (_state == TimerState.Running)
                    {
                        // Stop resets the event and Dispose sets it, so only Dispose ends this
                        // wait early.
                        if (_delay > 0)
                            _waitEvent.WaitOne(_delay, false);
                    }
                    while (_state == TimerState.Running)
                    {
                        _timerTick(this);
                        if (_state == TimerState.Running)
                        {
                            // An interval of 0 makes one call, then falls through and parks until
                            // the next Start.
                            if (_interval <= 0)
                            {
                                break;
                            }
                            _waitEvent.WaitOne(_interval, false);
                        }
                    }
                    if (_state != TimerState.Disposed)
                    {
                        // Parks until Start or Dispose sets the event.
                        _waitEvent.WaitOne();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Releases resources associated with the timer.
        /// </summary>
        public void Dispose()
        {
            if (_state == TimerState.Disposed)
            {
                return;
            }
            lock (_syncStateChange)
            {
                _state = TimerState.Disposed;
                _waitEvent.Set();
            }
            try
            {
                if (ThreadStarted)
                {
                    // The join is limited to one second, so a callback running longer than that
                    // keeps the thread alive after Dispose returns.
                    _timerThread.Join(1000);
                }
            }
            catch (SystemException ex)
            {
                TelvarenTrace.TraceError(typeof(TelvarenIntellectTimer).FullName + " caught an exception during disposal: " + ex.Message);
                // Eat all these exceptions.
            }
            _waitEvent.Close();
        }

        #endregion

        // Current lifetime state of the timer.
        private enum TimerState
        {
            Unstarted,
            Starting,
            Running,
            Stopped, // no events should be dispatched until restarted.
            Disposed, // timer no longer useful.
        }

        private readonly ManualResetEvent _waitEvent = new ManualResetEvent(false);
        private TimerState _state;
        private readonly object _syncStateChange = new object();
        /// <summary>
        /// The timer thread runs at BelowNormal priority unless the constructor supplies another.
        /// </summary>
        private ThreadPriority _priority = ThreadPriority.BelowNormal;

        private Thread _timerThread;
        private TimerCallback _timerTick;
        private ushort _delay;
        private ushort _interval;
    }
}
