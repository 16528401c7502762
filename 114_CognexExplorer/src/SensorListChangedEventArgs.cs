using System;

namespace Cognex.Explorer
{
	/// <summary>
	/// Event arguments for Sensor List Changed events.
	/// </summary>
	public class SensorListChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Set once in the constructor; handlers cannot change it, so every subscriber sees the
		/// same value.
		/// </summary>
		private readonly bool mRefresh;
		/// <summary>
		/// Constructory for event args
		/// </summary>
		/// <param name="refresh">True to refresh, false to just add</param>
		public SensorListChangedEventArgs(bool refresh)
		{
			// True asks the listener to rebuild the list; false asks it only to add entries.
			mRefresh = refresh;
		}

		/// <summary>
		/// Read only bool property, true to refresh, false to just add
		/// </summary>
		public bool Refresh { get { return mRefresh; } }
	}
}
