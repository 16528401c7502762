/*
 * Carries a display state transition to handlers: the new state, the previous state and the
 * reason, set once in the constructor and read-only outside the class.
 */
using System;

namespace Cognex.InSight.Controls.Display
{
	public class SolmetorDisplayStateChangedEventArgs : EventArgs
	{
		public SolmetorDisplayStateChangedEventArgs(SolmetorDisplayState newState, SolmetorDisplayState oldState, SolmetorDisplayStateChange reason)
		{
			NewState = newState;
			OldState = oldState;
			Reason = reason;
		}

		public SolmetorDisplayState NewState { get; private set; }
		public SolmetorDisplayState OldState { get; private set; }
		public SolmetorDisplayStateChange Reason { get; private set; }
	}
}
