using System;
using System.Threading;

using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Intellect.Internal
{
	/// <summary>
	/// Runs a callback on a single dedicated background thread that is reused across Start/Stop
	/// cycles and exits only on Dispose.
	/// </summary>
	internal class TelvarenIntellectTimer
		: IDisposable
	{
		/// <summary>
		/// Creates a new <c>TelvarenIntellectTimer</c> instance that does not have an assigned
		/// <see cref="TimerCallback"/> and has not been started.
		/// </summary>
		public TelvarenIntellectTimer()
		{
		}

		/// <summary>
		/// Creates a new <c>TelvarenIntellectTimer</c> instance that uses the specified
		/// <see cref="ThreadPriority"/>, does not have an assigned
		/// <see cref="TimerCallback"/> and has not been started.
		/// </summary>
		public TelvarenIntellectTimer(ThreadPriority priority)
		{
			_priority = priority;
		}

		/// <summary>
		/// Starts this timer.
		/// </summary>
		/// <param name="timerCallback">
		/// A <see cref="TimerCallback"/> (<see cref="System.Threading"/>) to invoke when
		/// the timer fires.
		/// </param>
		/// <param name="delay">
		/// Number of milliseconds to wait before the callback is invoked the first time.
		/// <p>
		/// If this value is zero, the timer callback gets invoked immediately.
		/// </p>
		/// </param>
		/// <param name="interval">
		/// Number of milliseconds to wait between callback invocations. If this value is
		/// zero, the timer will only fire once.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// Thrown if <paramref name="timerCallback"/> is <c>null</c>.
		/// </exception>
		/// <exception cref="ObjectDisposedException">
		/// Thrown if this timer has been disposed.
		/// </exception>
		public void Start(TimerCallback timerCallback, ushort delay, ushort interval)
		{
			ThrowIfDisposed();
			if (null == timerCallback)
				throw new ArgumentNullException("timerCallback");

			// Stop resets the event first, so a thread blocked in a delay or interval wait does
			// not wake early on a stale signal.
			Stop();

			// These fields are written before the state changes to Starting, so the thread reads
			// the new callback and times once it sees Starting.
			_timerTick = timerCallback;
			_delay     = delay;
			_interval  = interval;

			_state = TimerState.Starting;

			// Start the thread.
			if ((null == _timerThread) || !_timerThread.IsAlive)
			{
				// The thread is created on the first Start, or again if it has exited; later
				// Starts wake the existing thread through the event.
				_timerThread            = new Thread(TimerThread);
				_timerThread.IsBackground  = true;
				_timerThread.Priority      = _priority;
				_timerThread.Name         = GetThreadName(timerCallback);

				_timerThread.Start();
			}

			// Not the first time, just set the event.
			else
			{
				// Wakes the thread from its idle wait; it then sees Starting and begins the new
				// delay.
				_waitEvent.Set();
			}
		}

		/// <summary>
		/// Stops this timer.
		/// </summary>
		/// <exception cref="ObjectDisposedException">
		/// Thrown if this timer has been disposed.
		/// </exception>
		public void Stop()
		{
			ThrowIfDisposed();

			lock (_syncStateChange)
			{
				_state = TimerState.Stopped;
				// Resetting under the lock keeps a later Set from Start or Dispose from being lost
				// between the state change and the reset.
				_waitEvent.Reset();
			}
		}

		private enum TimerState
		{
			Unstarted,
			Starting,
			Running,
			Stopped,
			Disposed,
		}

		/// <summary>
		/// Throws an <see cref="ObjectDisposedException"/> if this object has been disposed.
		/// </summary>
		private void ThrowIfDisposed()
		{
			if (_state == TimerState.Disposed)
				throw new ObjectDisposedException(GetType().FullName);
		}

		/// <summary>
		/// Returns the thread name for a <see cref="TimerCallback"/>.
		/// </summary>
		/// <param name="callback">
		/// A <see cref="TimerCallback"/> for which to generate a name.
		/// </param>
		/// <returns>
		/// The generated name.
		/// </returns>
		private static string GetThreadName(TimerCallback callback)
		{
			return callback.ToString();
		}

		/// <summary>
		/// Returns a value indicating whether the timer thread has been started.
		/// </summary>
		/// <value><c>true</c> if the thread has been started; otherwise, <c>false</c>.</value>
		private bool ThreadStarted
		{
			get
			{
				return (null != _timerThread);
			}
		}

		/// <summary>
		/// Runs inside of the Timer Queue Thread's context.
		/// </summary>
		private void TimerThread()
		{
			try
			{
				// Each pass handles one Start: optional delay, repeated calls, then an idle wait
				// for the next Start or for Dispose.
				while (TimerState.Disposed != _state)
				{
					// Change state if required.
					lock (_syncStateChange)
					{
						if (TimerState.Starting == _state)
						{
							// The reset clears the Set from Start, so the delay wait below runs
							// its full length unless Stop or Dispose signals.
							_state = TimerState.Running;
							_waitEvent.Reset();
						}
					}

					// Wait for start delay if we are running.
					if ((TimerState.Running == _state) && (0 < _delay))
					{
						// If the WaitOne call times out, the reset event is not reset.
						_waitEvent.WaitOne(_delay, false);
					}

					// Run until Stop is called or the interval is zero.
					while (TimerState.Running == _state)
					{
						// Invoke the callback.
						_timerTick(this);

						// Decide whether to telegraph this timer callback.
						if ((TimerState.Running == _state) && (0 < _interval))
						{
							// If the WaitOne call times out, the reset event is not
							// reset.
							_waitEvent.WaitOne(_interval, false);
						}
						else
						{
							// Finish.
							break;
						}
					}

					// If not disposed, we wait until the next
					// delay/interval is started.
					if (TimerState.Disposed != _state)
					{
						// Block until the next start delay is requested.
						_waitEvent.WaitOne();
					}
				}
			}
			catch (Exception exception)
			{
				TelvarenTrace.TraceError(
					"Cognex.Telvaren.Intellect.Internal.TelvarenIntellectTimer caught an exception in the timer thread: " +
					exception.Message
					);
			}
		}

		#region IDisposable Members
		/// <summary>
		/// Sets the event under the lock so the thread leaves any wait, then joins for at most one
		/// second; the thread is a background thread, so it does not keep the process alive if it
		/// overruns.
		/// </summary>
		public void Dispose()
		{
			// Already disposed?
			if (TimerState.Disposed == _state)
				return;

			// Let the thread know things are over.
			lock (_syncStateChange)
			{
				_state = TimerState.Disposed;
				_waitEvent.Set();
			}

			// Wait for the thread to die.
			try
			{
				// Join is skipped when Start was never called, because no thread exists.
				if (!ThreadStarted || _timerThread.Join(1000))
					_waitEvent.Close();
			}
			catch (SystemException sysException)
			{
				TelvarenTrace.TraceError(
					"Cognex.Telvaren.Intellect.Internal.TelvarenIntellectTimer caught an exception during disposal: " +
					sysException.Message
					);
			}
		}
		#endregion

		/// <summary>
		/// Timer thread.
		/// </summary>
		private Thread _timerThread;

		/// <summary>
		/// Current state of the timer.
		/// </summary>
		private TimerState _state = TimerState.Unstarted;

		/// <summary>
		/// Timer callback.
		/// </summary>
		private TimerCallback _timerTick;

		/// <summary>
		/// Event we are signalled on during Start/Stop.
		/// </summary>
		private ManualResetEvent _waitEvent = new ManualResetEvent(false);

		/// <summary>
		/// Start delay after Start() is called.
		/// </summary>
		private ushort _delay;

		/// <summary>
		/// Interval between timer calls after the start delay.
		/// </summary>
		private ushort _interval;

		/// <summary>
		/// Lock-object synchronizing timer state changes.
		/// </summary>
		private object _syncStateChange = new object();

		/// <summary>
		/// Priority for this thread.
		/// </summary>
		private ThreadPriority _priority = ThreadPriority.BelowNormal;
	}
}
