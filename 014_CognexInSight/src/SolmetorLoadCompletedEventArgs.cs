/*
 * Reports how a load finished: overall success, and whether a job was loaded or created. Outside
 * and COM callers see only these three flags.
 */
namespace Cognex.InSight
{
	using System;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// Provides information relating to the <see cref="SolmetorInSight.LoadCompleted"/> 
	/// event.
	/// </summary>
	[ComVisible(true)]
	[Serializable]
	[Guid("D2FE47AC-9E9B-45ae-A7B0-4FF492394487")]
	public class SolmetorLoadCompletedEventArgs : EventArgs
	{
		internal SolmetorLoadCompletedEventArgs(
			bool succeeded,
			bool jobLoaded,
			bool jobCreated,
			int connectionCookie)
		{
			mSucceeded = succeeded;
			mJobLoaded = jobLoaded;
			mJobCreated = jobCreated;
			mConnectionCookie = connectionCookie;
		}

		private readonly bool mSucceeded;

		public bool Succeeded
		{
			get { return mSucceeded; }
		}
		
		private readonly bool mJobLoaded;

		public bool JobLoaded
		{
			get { return mJobLoaded; }
		}

		private readonly bool mJobCreated;

		public bool JobCreated
		{
			get { return mJobCreated; }
		}

		/// <summary>
		/// The cookie is set only through the internal constructor and read only inside the
		/// assembly.
		/// </summary>
		private readonly int mConnectionCookie;
		
		internal int ConnectionCookie
		{
			get { return mConnectionCookie; }
		}
	}
}
