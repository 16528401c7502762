using System;

namespace Cognex.VisionPro.Comm;

/// <summary>
/// Event arguments passed to CogPrio's event interrupt callback routine.
/// </summary>
public sealed class CogPrioEventArgs : EventArgs
{
	/// <summary>
	/// Both fields are set once in the constructor and have no setters.
	/// </summary>
	private string mEventName;
	private CogPrioState mState;

	/// <summary><see cref="CogPrioEventArgs"/> constructor</summary>
	/// <param name="eventName">event name</param>
	/// <param name="state">state of I/O boards at event time</param>
	public CogPrioEventArgs(string eventName, CogPrioState state)
	{
		// The state is stored as given; a null state is not rejected here.
		mEventName = eventName;
		mState = state;
	}

	/// <summary>
	/// Name of the PrioEvent that triggered the interrupt callback routine.
	/// </summary>
	public string EventName
	{
		get
		{
			return mEventName;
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
