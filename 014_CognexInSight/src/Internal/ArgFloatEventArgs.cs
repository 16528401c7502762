namespace Cognex.InSight.Internal
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Contains information about the new floating point value of an element selected from the GUI.
	/// </summary>
	[ComVisible(false)]
	[Serializable]
	public class ArgFloatEventArgs : EventArgs
	{
		private readonly Cognex.InSight.Cell.SolmetorCellFloat mCellFloat;

		/// <summary>
		/// Created only inside this assembly; the float cell is exposed read-only to handlers.
		/// </summary>
		internal ArgFloatEventArgs(Cognex.InSight.Cell.SolmetorCellFloat cellFloat)
		{
			mCellFloat = cellFloat;
		}

		public Cognex.InSight.Cell.SolmetorCellFloat FloatArgument
		{
			get { return mCellFloat; }
		}
	}
}
