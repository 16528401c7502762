/*
 * Passes a mouse click on a cell to event handlers: the mouse data, the cell's location and the
 * cell, all fixed at construction, plus a Handled flag that starts false and that handlers can
 * set.
 */
using Cognex.InSight.Cell;
using System;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display
{
	public class SolmetorCellClickEventArgs : EventArgs
	{
		readonly MouseEventArgs mMouse;
		readonly SolmetorCellLocation mLocation;
		readonly SolmetorCell mCell;

		bool mHandled;

		/// <summary>
		/// Being internal, only code in this assembly can create these arguments.
		/// </summary>
		internal SolmetorCellClickEventArgs(MouseEventArgs mouse, SolmetorCellLocation location, SolmetorCell cell)
		{
			mMouse = mouse;
			mLocation = location;
			mCell = cell;
		}

		public SolmetorCellLocation Location
		{
			get { return mLocation; }
		}

		public SolmetorCell Cell
		{
			get { return mCell; }
		}

		public MouseEventArgs Mouse
		{
			get { return mMouse; }
		}

		public bool Handled
		{
			get { return mHandled; }
			set { mHandled = value; }
		}
	}
}
