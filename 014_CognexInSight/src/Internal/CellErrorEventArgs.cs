namespace Cognex.InSight.Internal
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Contains information about the link which caused an error.
	/// </summary>
	[ComVisible(false)]
	[Serializable]
	public class CellErrorEventArgs:EventArgs
	{
		private readonly SolmetorCellError mCellError;

		/// <summary>
		/// Internal constructor; the error object is exposed read-only as passed in.
		/// </summary>
		internal CellErrorEventArgs(SolmetorCellError cellError)
		{
			mCellError = cellError;
		}

		public SolmetorCellError CellError
		{
			get { return mCellError; }
		}
	}
}
