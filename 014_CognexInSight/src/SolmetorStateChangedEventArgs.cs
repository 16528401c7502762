namespace Cognex.InSight
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Specifies the new and previous <see cref="SolmetorInSightState"/>, along with a  
	/// reason for the change.  
	/// </summary>
	[ComVisible(true)]
	[Serializable]
	[Guid("3AA628EF-0058-41fd-B65F-8572581C50C2")]
	public class SolmetorStateChangedEventArgs : EventArgs
	{
		private readonly SolmetorInSightState mState;
		/// <summary>
		/// Specifies the new <see cref="SolmetorInSightState"/>, along with a  
		/// reason for the change.  
		/// </summary>
		internal SolmetorStateChangedEventArgs(
			SolmetorInSightState state,
			SolmetorInSightStateChangedReason reason,
			int connectionCookie)
		{
			// All three values are fixed at construction and nothing sets them later, so every
			// handler sees the same state, reason and cookie.
			mState = state;
			mReason = reason;
			mConnectionCookie = connectionCookie;
		}

		public SolmetorInSightState State
		{
			get { return mState; }
		}

		private readonly SolmetorInSightStateChangedReason mReason;
		
		public SolmetorInSightStateChangedReason Reason
		{
			get { return mReason; }
		}
		
		private readonly int mConnectionCookie;

		/// <summary>
		/// Internal, so only this assembly can read the cookie given at construction.
		/// </summary>
		internal int ConnectionCookie
		{
			get { return mConnectionCookie; }
		}
		
	}
}
