namespace Cognex.InSight.Internal
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Contains information about the new string value of an element selected in the GUI.
	/// </summary>
	[ComVisible(false)]
	[Serializable]
	public class ArgStringEventArgs : EventArgs
	{
		private readonly Cognex.InSight.Cell.SolmetorCellString mCellString;

		/// <summary>
		/// Created only inside this assembly; the string cell is exposed read-only to handlers.
		/// </summary>
		internal ArgStringEventArgs(Cognex.InSight.Cell.SolmetorCellString cellString)
		{
			mCellString = cellString;
		}

		public Cognex.InSight.Cell.SolmetorCellString StringArgument
		{
			get { return mCellString; }
		}
	}
}
