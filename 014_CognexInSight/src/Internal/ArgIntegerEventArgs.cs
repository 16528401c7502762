namespace Cognex.InSight.Internal
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Contains information about the new integer value of an element selected in the GUI.
	/// </summary>
	[ComVisible(false)]
	[Serializable]
	public class ArgIntegerEventArgs : EventArgs
	{
		private readonly Cognex.InSight.Cell.SolmetorCellInt mCellInt;

		/// <summary>
		/// Only this assembly creates it; the cell is held as passed and never replaced.
		/// </summary>
		internal ArgIntegerEventArgs(Cognex.InSight.Cell.SolmetorCellInt cellInt)
		{
			mCellInt = cellInt;
		}

		public Cognex.InSight.Cell.SolmetorCellInt IntegerArgument
		{
			get { return mCellInt; }
		}
	}
}
