using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Cognex.VisionPro.Implementation
{
	/// <summary>
	/// Mix-in piece of object which implements the <see cref="Cognex.VisionPro.ICogChangedEvent"/> interface.  See the <see href="Supplier_Guide.pdf">supplier guide</see> for details about how to use this class.
	/// </summary>
	public sealed class CogChangedEventImpl
	{
		/// <summary>
		/// Implements the Changed event in the <see cref="Cognex.VisionPro.ICogChangedEvent"/> interface.  See the <see href="Supplier_Guide.pdf">supplier guide</see> for details about how to use this event.
		/// </summary>
		public event CogChangedEventHandler Changed;

		/// <summary>
		/// This does the code for a call to ICogChangedEvent.SuspendChangedEvent.
		/// </summary>
		public void SuspendChangedEvent()
		{
			// Calls nest: each call must be paired with a ResumeAndRaiseChangedEvent call, and
			// events stay held until the count returns to zero.
			_changedEventSuspended++;
		}

		/// <summary>
		/// This does the code for a call to ICogChangedEvent.ResumeChangedEvent.
		/// The sender parameter should be the object implementing this event.
		/// </summary>
		public void ResumeAndRaiseChangedEvent(object sender)
		{
			// An unmatched resume is ignored, so the counter never goes below zero.
			if (_changedEventSuspended < 1)
	  return;
			--_changedEventSuspended;
			// Only the outermost resume raises, and only when some change was gathered while
			// suspended.
			if((_changedEventSuspended == 0) && (_changedStateFlags != 0))
			{
				CogChangedEventHandler handler = Changed;
				if (handler != null)
				{
					// This doesn't clear the state flags until we are sure the call is valid
					// Before 1.2, it would clear the flags before knowing whether the call is valid,
					// Resulting in the flags not being cleared at the right times.
					long currFlags = _changedStateFlags;
					// Flags are cleared before the handler runs, so changes raised from inside the
					// handler start a fresh set.
					_changedStateFlags = 0;
					CogChangedEventArgs args = new CogChangedEventArgs(currFlags);
					handler(sender, args);
				}
				else
					_changedStateFlags = 0;
			}
		}

		/// <summary>
		/// Call this when you want to raise a Changed event with given parameters.
		/// </summary>
		public void OnChanged(object sender, long stateFlags)
		{
			this.OnChanged(sender,new CogChangedEventArgs(stateFlags));
		}

		/// <summary>
		/// Call this when you want to raise a Changed event with given parameters
		/// </summary>
		public void OnChanged(object sender, CogChangedEventArgs eventArgs)
		{
			// While suspended, changes are merged by OR into one pending set; raising twice with
			// the same flag yields one bit.
			if (_changedEventSuspended == 0)
			{
				CogChangedEventHandler handler = Changed;
				if (handler != null)
					handler(sender,eventArgs);
			}
			else
				_changedStateFlags |= eventArgs.StateFlags;
		}

		/// <summary>
		/// Implements the ChangedEventSuspended field in the ICogChangedEvent interface.
		/// </summary>
		public int ChangedEventSuspended
		{
			get {return _changedEventSuspended;}
		}

		/// <summary>
		/// This implements the StateFlags property in ICogChangedEvent.
		/// </summary>
		[Browsable(false)]
		public StateFlagsCollection StateFlags
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				// The collection is static, so every instance shares the one built on first
				// access; the static lock keeps that first build to a single thread.
				lock (_stateFlagsLock)
				{
					if ((_stateFlags == null))
						_stateFlags = new StateFlagsCollection(GetType());
					return _stateFlags;
				}
			}
		}


		/// <summary>
		/// Zero means events are raised immediately; any positive value means they are being
		/// gathered.
		/// </summary>
		private int _changedEventSuspended = 0;	// to store SuspendChangedEvent counter
		private long _changedStateFlags = 0;	// accumulates changed state flags while change suspended
		private static StateFlagsCollection _stateFlags = null;				// object's additional state flags
		private static readonly object _stateFlagsLock = new object();
	}
}
