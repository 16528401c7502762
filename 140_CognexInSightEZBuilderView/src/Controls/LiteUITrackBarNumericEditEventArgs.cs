using System;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.EZBuilderView.Controls
{
	/// <summary>
	/// Data of the track bar's NumericEditAdded/NumericEditRemoved events: the numeric edit box
	/// that was attached to, or taken off, a thumb.
	/// </summary>
	public class LiteUITrackBarNumericEditEventArgs : EventArgs
	{
		private readonly NumericEdit mNumericEdit;

		public LiteUITrackBarNumericEditEventArgs(NumericEdit numericEdit)
		{
			mNumericEdit = numericEdit;
		}

		/// <summary>The numeric edit box of the thumb.</summary>
		public NumericEdit NumericEdit
		{
			get { return mNumericEdit; }
		}
	}
}
