using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Controls.Display
{
	/// <summary>
	/// Provides additional information for the CellValueEditing event.
	/// </summary>
	[ComVisible(false)]
	public class SolmetorEditEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the SolmetorEditEventArgs class.
		/// </summary>
		/// <param name="cellLocation">The location of the cell being edited.</param>
		/// <param name="value">The current user provided or default value of the cell.</param>
		/// <param name="accept">Indicates whether the edit values should be accepted or rejected. 
		/// By default, this is true, but you can set it to false if you need to reject the changed value.</param>
		internal SolmetorEditEventArgs(SolmetorCellLocation cellLocation, object value, bool accept)
		{
			mCellLocation = cellLocation;
			mValue = value;
			mAccept = accept;
		}

		/// <summary>
		/// Location of the current cell being edited.
		/// </summary>
		public SolmetorCellLocation CellLocation
		{
			get { return mCellLocation; }
			// Only code in this assembly can move the edit to another cell; handlers can read it
			// but not change it.
			internal set { mCellLocation = value; }
		}

		/// <summary>
		/// Value entered by user for the cell.
		/// </summary>
		public object Value
		{
			get { return mValue; }
			// Handlers may replace the entered value, so the raiser should read Value back after
			// the event.
			set { mValue = value; }
		}

		/// <summary>
		/// Indicates whether the edit values should be accepted or rejected. By default, this
		/// is true, but you can set it to false if you need to reject the changed value.
		/// </summary>
		public bool Accept
		{
			// Handlers may set this to false to reject the value; the constructor's accept
			// argument supplies the starting state.
			get { return mAccept; }
			set { mAccept = value; }
		}

		/// <summary>
		/// Indicates whether the graphic is currently being dragged.
		/// </summary>
		public bool DraggingGraphic
		{
			// Not set by the constructor, so it stays false unless a handler or the raiser assigns
			// it after construction.
			get { return mDraggingGraphic; }
			set { mDraggingGraphic = value; }
		}

		#region Locals

		private SolmetorCellLocation mCellLocation;
		private Object mValue;
		private bool mAccept;
		private bool mDraggingGraphic;

		#endregion
	}
}
