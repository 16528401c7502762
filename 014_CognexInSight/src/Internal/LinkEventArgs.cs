namespace Cognex.InSight.Internal
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Contains information about the link, such as the cell it is associated
	/// with and any flags.
	/// </summary>
	[ComVisible(false)]
	[Serializable]
	public class LinkEventArgs:EventArgs
	{
		internal LinkEventArgs(SolmetorCellFlags flags, SolmetorCellLocation location, int eventId)
		{
			mFlags = flags;
			mLocation = location;
			mEventId = eventId;
		}

		private readonly SolmetorCellFlags mFlags;
		
		public SolmetorCellFlags Flags
		{
			get { return mFlags; }
		}

		private readonly SolmetorCellLocation mLocation;

		public SolmetorCellLocation Location
		{
			get { return mLocation; }
		}
		
		private readonly int mEventId;

		public int EventId
		{
			get { return mEventId; }
		}
		
		/// <summary>
		/// Handled is the only mutable member, letting a handler mark the link event; flags,
		/// location and id stay fixed.
		/// </summary>
		private bool mHandled;

		public bool Handled
		{
			get { return mHandled; }
			set { mHandled = value; }
		}
	}
}
