namespace Cognex.VisionPro.Comm.Implementation.Internal;

/// <summary>
/// Event arguments passed to internal CogPrio's event interrupt callback routine.
/// </summary>
public sealed class CogPrioImplEventArgs : System.EventArgs
{
	/// <summary>
	/// The internal form carries the event number and tag; the public args carry a name instead.
	/// </summary>
	private int mEventNumber;
	private int mScheduledEventInstanceUserDataTag;
	private CogPrioState mState;

	/// <summary>
	/// <see cref="CogPrioImplEventArgs"/> constructor.
	/// </summary>
	/// <param name="eventNumber">event number</param>
	/// <param name="scheduledEventInstanceUserDataTag">user data tag</param>
	/// <param name="state">state of the PRIO board at the time of the event interrupt</param>
	public CogPrioImplEventArgs(int eventNumber, int scheduledEventInstanceUserDataTag, CogPrioState state)
	{
		// Values are stored as given with no checks.
		mEventNumber = eventNumber;
		mScheduledEventInstanceUserDataTag = scheduledEventInstanceUserDataTag;
		mState = state;
	}

	/// <summary>
	/// Number of the PrioEvent that triggered the interrupt callback routine.
	/// </summary>
	public int EventNumber
	{
		get
		{
			return mEventNumber;
		}
	}

	/// <summary>
	/// User Data Tag for the event.
	/// </summary>
	public int ScheduledEventInstanceUserDataTag
	{
		get
		{
			return mScheduledEventInstanceUserDataTag;
		}
	}

	/// <summary>
	/// I/O boards state at the time the event occured.
	/// </summary>
	public CogPrioState State
	{
		get
		{
			return mState;
		}
	}
}
