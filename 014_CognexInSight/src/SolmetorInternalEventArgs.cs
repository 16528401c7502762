/*
 * Passes a connection cookie through an internal event. The cookie is readable only within this
 * assembly.
 */
namespace Cognex.InSight
{
	using System;
	
	[Serializable]
	internal class SolmetorInternalEventArgs : EventArgs
	{
		internal SolmetorInternalEventArgs(int connectionCookie)
		{
			mConnectionCookie = connectionCookie;
		}
		
		private readonly int  mConnectionCookie;
		
		internal int ConnectionCookie
		{
			get { return mConnectionCookie; }
		}
	}
}
