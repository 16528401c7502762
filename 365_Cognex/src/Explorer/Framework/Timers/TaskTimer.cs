namespace Cognex.Explorer.Framework.Timers
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Threading;
	using System.Threading.Tasks;

	#region TaskTimer

	/// <summary>
	/// Implements a task-based timer.  This is a timer that performs an action at only
	/// the intervals requested.  <see cref="Tick"/> will not be raised if the time to execute
	/// <see cref="Tick"/> was longer than the configured interval.
	/// </summary>
	public sealed class TaskTimer
	{
		#region Constructor / Destructor

		/// <summary>
		/// Constructs a new instance of <see cref="TaskTimer"/> that has a default
		/// tick interval of 100ms.
		/// </summary>
		public TaskTimer() : this(DefaultInterval, CancellationToken.None) { }

		/// <summary>
		/// Constructs a new instance of <see cref="TaskTimer"/> that has a default
		/// tick interval of 100ms and the specified cancellation token.
		/// </summary>
		/// <param name="token">The cancellation token.</param>
		public TaskTimer(CancellationToken token) : this(DefaultInterval, token) { }

		/// <summary>
		/// Constructs a new instance of <see cref="TaskTimer"/> that has the specified
		/// timer tick interval in milliseconds.
		/// </summary>
		/// <param name="interval">The interval in milliseconds.</param>
		public TaskTimer(int interval) : this(interval, CancellationToken.None) { }

		/// <summary>
		/// Constructs a new instance of <see cref="TaskTimer"/> that has the specified
		/// timer tick interval in milliseconds and cancellation token.
		/// </summary>
		/// <param name="interval">The interval in milliseconds.</param>
		/// <param name="token">The cancellation token.</param>
		public TaskTimer(int interval, CancellationToken token)
		{
			// Interval is read before each wait, so a change takes effect on the next wait.
			this.Interval = interval;
			this.mToken = token;
		}

		#endregion Constructor / Destructor

		#region Fields

		/// <summary>
		/// The default timer interval.
		/// </summary>
		private const int DefaultInterval = 100;

		/// <summary>
		/// The cancellation token to cancel the timer runs.
		/// </summary>
		private readonly CancellationToken mToken;

		/// <summary>
		/// Whether the timer is currently enabled.
		/// </summary>
		private bool mEnabled;

		/// <summary>
		/// Represents the current run id for the timer.  This is used
		/// to cancel the previous run's run loop when the timer is enabled
		/// and re-enabled.
		/// </summary>
		private int mCurrentRunID;

		#endregion Fields

		#region Properties & Variables

		/// <summary>
		/// Tick timer interval, in milliseconds.
		/// </summary>
		public int Interval { get; set; }

		/// <summary>
		/// Gets or sets whether the timer is currently enabled.
		/// </summary>
		public bool Enabled
		{
			get { return this.mEnabled; }
			set
			{
				if (this.mEnabled != value)
				{
					this.mEnabled = value;
					if (this.mEnabled)
					{
						// Each enable starts a new loop with a fresh id. A loop from an earlier
						// enable sees a mismatched id after its pending delay and exits. Disabling
						// does not cut the pending delay short. Run is async void and resumes on
						// the caller's synchronization context, so on a UI thread Tick is raised
						// on that thread.
						this.Run(++this.mCurrentRunID);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets an object that contains data about the control.
		/// </summary>
		public object Tag { get; set; }

		#endregion Properties & Variables

		#region Methods

		/// <summary>
		/// Occurs when the <see cref="TaskTimer" /> interval has elapsed.
		/// </summary>
		public event EventHandler Tick;

		/// <summary>
		/// Adds the specified <see cref="EventHandler"/> to the <see cref="Tick"/> invocation list.
		/// </summary>
		/// <param name="tickHandler">The delegate to be added to the invocation list.</param>
		/// <remarks>
		/// This either adds a new delegate to the list if one had not been added before,
		/// or it ensures that the handler will be in the invocation list exactly one time
		/// if it had already been added.
		/// </remarks>
		public void AddTickHandler(EventHandler tickHandler)
		{
			// Removing a handler that is not present is a no-op, so remove-then-add leaves exactly
			// one copy.
			this.RemoveTickHandler(tickHandler);
			this.Tick += tickHandler;
		}

		/// <summary>
		/// Removes the specified <see cref="EventHandler"/> from the <see cref="Tick"/> invocation list,
		/// if it is in exists in the list. 
		/// </summary>
		/// <param name="tickHandler">The delegate to be removed from the invocation list.</param>
		/// <remarks>
		/// This either removes the delegate if it is in the list, or it does nothing if
		/// the delegate was not in the list.
		/// </remarks>
		public void RemoveTickHandler(EventHandler tickHandler)
		{
			this.Tick -= tickHandler;
		}

		/// <summary>
		/// Stops the current timer.
		/// </summary>
		public void Stop()
		{
			this.Enabled = false;
		}

		/// <summary>
		/// Start/restarts the current timer.
		/// </summary>
		public void Start()
		{
			this.Enabled = true;
		}

		/// <summary>
		/// Performs the check for the current enabled state.
		/// </summary>
		/// <param name="id">The run id to make sure only one timer is running at a single time.</param>
		private async void Run(int id)
		{
			// Checked both before and after the delay. A tick is dropped if the timer was
			// disabled, cancelled or restarted during the wait.
			Func<bool> shouldTick = () => this.mEnabled && !this.mToken.IsCancellationRequested && id == this.mCurrentRunID;
			while (shouldTick())
			{
				try
				{
					// The next delay starts only after the Tick handlers return. The period is
					// therefore Interval plus handler time, and ticks from one loop never overlap.
					await Task.Delay(this.Interval, this.mToken);
				}
				catch (TaskCanceledException)
				{
					// Cancellation ends the loop, but Enabled stays true. A later Start does
					// nothing until Stop is called first.
					break;
				}

				if (shouldTick())
				{
					this.FireTickEvent();
				}
			}
		}

		/// <summary>
		/// Fires the Tick event.
		/// </summary>
		private void FireTickEvent()
		{
			// A handler exception escapes the async void loop, ends it, and is rethrown on the
			// synchronization context.
			this.Tick?.Invoke(this, EventArgs.Empty);
		}

		#endregion Methods
	}

	#endregion TaskTimer
}
