namespace Cognex.InSight.Controls.UI.Tools
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Forms;

	/// <summary>
	/// A global message filter used to intercept WM_TIMER messages sent to any native window despite
	/// the process.  Once certain criteria are met, we can be certain a discovered Timer object is
	/// a Telerik Timer and some basic garbage collection logic is invoked.
	/// </summary>
	/// <remarks>
	/// This was an effort to alleviate some pitfalls related to the design of Telerik's VisualElement
	/// and how it handles the lifetimes of timers.  They have their own "LatentItemsTimer" and "TailAnimationTimer"
	/// which are nested within static classes.  While these implementations are perhaps reasonablly satisfactory for
	/// the purposes of isolated use, the timers can be referenced from multiple VisualElements and are
	/// responsible for yielding animation and mouse move event to them.  To complicate the issue, implementations
	/// use a WeakReference to opt for garbage collection when the element is disposed.  This is not a problem
	/// in and of itself, however, the static timers can be references by many different VisualElements throughout
	/// their life cycle.  Even when disposed, the concrete timer for the 'next one' remains and the result is
	/// an always increasing number of handled animation and mouse messages.  It is not uncommon to observe
	/// several hours of constant performance degradation.
	///
	/// This filter is intended to be used in its own method and an element of the same type should be used practically
	/// everywhere in its body.  That is to say that what we are doing is merely attempting to figure out which
	/// timer(s) are shared by assessing stackframe information.
	/// </remarks>
	public sealed class WMTimerMessageFilter : IMessageFilter
	{
		/// <summary>
		/// Constants.
		/// </summary>
		private const int WM_TIMER = 0x113;

		/// <summary>
		/// A class that can be used to obtain an instance of knownTimers and thus,
		/// to establish reference counts on the internals of a timer so that GC
		/// can occur and that timer's increasing performance degradation can be
		/// minimized.
		/// </summary>
		private class TimerReference
		{
			/// <summary>
			/// Constants.
			/// </summary>
			private readonly WeakReference<Timer> mTimerReference;
			private readonly double             mMaxSeconds;
			/// <summary>
			/// Age is measured from when this reference was created, which is the first tick
			/// observed for the timer.
			/// </summary>
			private readonly DateTime           mFirstTick = DateTime.Now;

			/// <summary>
			/// CTOR.
			/// </summary>
			/// <param name="timer">The timer instance we will represent.</param>
			/// <param name="maxSeconds">The maximum time to allow this instance to exist.</param>
			public TimerReference(Timer timer, double maxSeconds)
			{
				// Held weakly so tracking never keeps a disposed timer alive.
				mTimerReference = new WeakReference<Timer>(timer);
				mMaxSeconds     = maxSeconds;
			}

			/// <summary>
			/// Kills the reference by removing it from any internally static collections and ultimately
			/// stopping the timer instance upon which we are based.
			/// </summary>
			public void Kill()
			{
				Timer timer;
				if (mTimerReference.TryGetTarget(out timer))
				{
					timer.Stop();
				}
			}

			/// <summary>
			/// Check if the reference is dead based upon whether or not it is referencing dead
			/// memory, has expired by virtue of exceeding its maximum amount of allowed time or
			/// more specifically what it is that we are wrapping has been disabled.
			/// </summary>
			public bool IsDead()
			{
				Timer timer;
				if (!mTimerReference.TryGetTarget(out timer)) { return true; } // Rats, point to nothing
				// A stopped timer counts as dead even if it could be restarted later.
				if (timer.Enabled)
				{
					if ((DateTime.Now - mFirstTick).TotalSeconds > mMaxSeconds) // Rats, I'm old--you are too, so kill and play dead
					{
						timer.Stop();
						return true;
					}

					return false; // C'mon man, I've got good years left in me
				}
				return true;      // Rats, I'm disabled
			}
		}

		/// <summary>
		/// Constants.
		/// </summary>
		private static readonly Type      sTimerNativeWindowType;
		private static readonly FieldInfo sTimerField;
		private static readonly FieldInfo sTimerIDField;
		private static readonly FieldInfo sOnTimerField;

		/// <summary>
		/// Accomplish a one time pass through to setup the reflection metadata necessary to
		/// navigate the implementation, ugly as it is.
		/// </summary>
		static WMTimerMessageFilter()
		{
			Type    timerType          = typeof(Timer);
			Type    eventHandlerType   = typeof(EventHandler);
			Type    intType            = typeof(Int32);
			var     bindFlags          = BindingFlags.NonPublic | BindingFlags.Instance;

			// The nested type is located by name, and the fields below by type and suffix, because
			// none of them are public; Single throws at type load if the framework layout holds
			// zero or several matches.
			sTimerNativeWindowType  = timerType.GetNestedTypes(bindFlags).SingleOrDefault(t => t.Name == "TimerNativeWindow");
			var fields              = sTimerNativeWindowType.GetFields(bindFlags);
			sTimerField             = fields.Single(f => f.FieldType == timerType);
			// The native timer ID is the field ending in "ID" with an int type; it keys the known
			// timer dictionary.
			sTimerIDField           = fields.Single(f => f.Name.EndsWith("ID", StringComparison.OrdinalIgnoreCase) && f.FieldType == intType);
			// The Tick handler is taken as the only EventHandler field on Timer.
			sOnTimerField           = timerType.GetFields(bindFlags).Single(f => f.FieldType == eventHandlerType);
		}

		/// <summary>
		/// CTOR.
		/// </summary>
		/// <param name="timerThreshold">The number of timers we must accommodate before we will mass kill a bunch of known timers.</param>
		/// <param name="maxAliveTime">The maximum time a known timer must remain alive before it is eligible to be killed.</param>
		public WMTimerMessageFilter(int timerThreshold = 200, double maxAliveTime = 30.0)
		{
			TimerThreshold  = timerThreshold;
			MaxAliveTime    = maxAliveTime;
			// Registration happens in the constructor, so the filter sees messages for the
			// lifetime of the application from creation on.
			Application.AddMessageFilter(this);
		}

		/// <summary>
		/// Gets the timer count itself.
		/// </summary>
		public int TimerThreshold { get; }

		/// <summary>
		/// Gets the maximum amount of time a known timer can live once identified as being one.
		/// </summary>
		public double MaxAliveTime { get; }

		/// <summary>
		/// The known timers that have been documented in our internal state.
		/// </summary>
		private readonly Dictionary<int, TimerReference> knownTimers = new Dictionary<int, TimerReference>();

		/// <summary>
		/// Implements the IMessageFilter interface.  The filter watches only WM_TIMER
		/// messages.  Once the number of known timers reaches the threshold, we kill all those stored in
		/// our "known" collection.
		/// </summary>
		/// <param name="m">The message being handled and evaluated.</param>
		/// <returns>False to indicate this same message needs to proceed along the dispatch pipeline elsewhere.</returns>
		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			if (m.Msg == WM_TIMER) { UpdateKnownTimers(m); }
			// Always false so the timer message is still dispatched normally; the filter only
			// observes.
			return false;
		}

		/// <summary>
		/// Updates our internal state detailing all the timers our 'target' timer types start.  It is in
		/// our best interest not to kill other timers than our 'target' types so we keep a reference to
		/// the ones we have 'known'.
		/// </summary>
		/// <remarks>
		/// The basis behind this logic is that Telerik prematurely generates 'timer stop' messages causing
		/// the Visual related timers to stop too early and end up tying themselves to AppDomain lifetimes.
		/// This problem cascades to a point where mouse can observe terrible degradation and visual elements
		/// fall victim to ever growing GDI handles.  By killing these problematic timers we can buy some extra
		/// cycles in the UI thread to go do other things and eliminate the GDI handle problem.  We also
		/// observe a marked decline in latency being exhibited by, for instance, ToolBlock animation results
		/// and Tool editing in general.
		/// </remarks>
		/// <param name="m">The OS level Windows Message we are observing in the pump.</param>
		private void UpdateKnownTimers(Message m)
		{
			// The NativeWindow is your holder of all the 'OS' level events
			NativeWindow nativeWindow = NativeWindow.FromHandle(m.HWnd);
			if (nativeWindow == null) { return; }

			// There are a lot of WM_TIMER messages floating around in various native windows, most of them belongin
			// to other typres entirely like ListView,TextBox,etc.  This check should be quite quick as
			// comparing one Type instance to another is quite optimized.  Oblige
			var type = nativeWindow.GetType();
			// Only Windows Forms Timer windows are of interest; every other window type is skipped
			// before any reflection is done.
			if (type != sTimerNativeWindowType)           { return; }

			// We may observe a TimerNativeWindow that somehow lost its containing Timer instance.  Will be a rarity, if at all
			var timer = sTimerField.GetValue(nativeWindow) as Timer;
			if (timer == null) { return; }

			// Now we know we have a Timer.  If there are no EventHandler's
			// attached to this thing, it's probably doing no actual work
			EventHandler onTimer = (EventHandler)sOnTimerField.GetValue(timer);
			if (onTimer == null) { return; }

			// Now we can get very specific and see if there are any known callers
			// holiding reference to this as a store.
			if (onTimer.GetInvocationList().Any(d => d.Method.DeclaringType.Assembly.FullName.Contains("Telerik")))
			{
				// Then, and only then will we identify this timer as one of ours and keep track of it.
				int? wParam = sTimerIDField.GetValue(nativeWindow) as int?;
				// A missing or non-integer ID becomes -1 and is never tracked.
				int  timerID = wParam ?? -1;
				// An already known ID keeps its original entry, so its age keeps counting from the
				// first tick seen.
				if (timerID > -1 && !knownTimers.TryGetValue(timerID, out var knownTimer))
				{
					knownTimer          = new TimerReference(timer, MaxAliveTime);
					knownTimers[timerID] = knownTimer;
				}
			}

			// Prune things that have existed for longer than the maximum alive time or are otherwise considered to be 'dead' at this point
			var discards = knownTimers.Keys.ToArray();
			foreach (var discard in discards)
			{
				var reference = knownTimers[discard];
				// IsDead stops an enabled timer older than the maximum age, so pruning also ends
				// expired timers.
				if (reference.IsDead()) { knownTimers.Remove(discard); }
			}

			// If we have met or exceeded the threshold that requires us to scrub, then do so
			if (knownTimers.Count >= TimerThreshold)
			{
				foreach (var kvp in knownTimers)
				{
					var reference = kvp.Value;
					reference.Kill();
				}
			}
		}
	}
}
