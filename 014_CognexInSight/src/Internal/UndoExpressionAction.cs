using System;
using Cognex.InSight.Internal;

using Cognex.InSight.Cell;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// An executable action that can be undone or redone.  This action sets the
	/// cell value and, if sheet based, also the row / column headers
	/// </summary>
	[System.Runtime.InteropServices.Guid("FFF233A4-F437-428F-9EBE-05C0760335C8")]
	public class UndoExpressionAction : UndoAction, IUndoAction
	{
		readonly SolmetorIspClient m_Isp;
		readonly SolmetorCellLocation m_Cell;

		/// <summary>
		/// Set by SaveState; it is not readonly because it is captured after construction.
		/// </summary>
		string m_OldExpression;
		readonly string m_NewExpression;

		readonly string m_Text;


		/// <summary>
		/// Cost of this action in terms of undo buffer size
		/// </summary>
		public int Cost
		{
			get
			{
				int cost = 128; // estimated overhead cost
				cost += CostOf(m_OldExpression);
				cost += CostOf(m_NewExpression);
				return cost;
			}
		}


		/// <summary>
		/// Initializes a new instance of a set-cell-expression action
		/// </summary>
		/// <param name="isp"></param>
		/// <param name="cellLocation"></param>
		/// <param name="newExpression"></param>
		/// <param name="text"></param>
		public UndoExpressionAction(SolmetorIspClient isp, SolmetorCellLocation cellLocation, string newExpression, string text)
		{
			m_Isp = isp;
			m_Cell = cellLocation;
			m_NewExpression = newExpression;
			m_Text = text;
		}
		/// <summary>
		/// Initializes a new instance of a set-cell-expression action
		/// </summary>
		/// <param name="isp"></param>
		/// <param name="cellLocation"></param>
		/// <param name="newExpression"></param>
		public UndoExpressionAction(SolmetorIspClient isp, SolmetorCellLocation cellLocation, string newExpression)
			: this(isp, cellLocation, newExpression, Resources.Strings.UndoActionExpression(cellLocation.ToString()))
		{
		}


		/// <summary>
		/// Returns the logical name of this action. The return value
		/// is used to refer to this action by name in the Edit menu.
		/// </summary>
		public virtual string Text
		{
			get
			{
				return m_Text;
			}
		}


        /// <summary>
        /// Makes a record of the current state of the action so that it can be
        /// undone or redone
        /// </summary>
        public void SaveState()
		{
			// An empty cell is saved as "", which Undo treats as "clear the cell".
			m_OldExpression = "";
			SolmetorCell oldCell = m_Isp.Results.Cells[m_Cell];
			if (oldCell != null)
			{
				// no need to save off other aspects of the cell because we assume we are not overwriting other cells
				m_OldExpression = oldCell.GetExpression();
			}
		}


        /// <summary>
        /// Does the action
        /// </summary>
        public void Do()
		{
			// Do and Redo both send the new expression; SaveState is expected to have run first.
			Redo();
		}


		/// <summary>
		/// Restores the state of the spreadsheet after the action has been undone.
		/// </summary>
		public void Redo()
		{
			// minimize rework to just do this as a refresh update, since we can assume no row properties affected
			m_Isp.SetExpression(m_Cell, m_NewExpression, false);  // refresh updates are quicker unless it needs to block async commands
		}


		/// <summary>
		/// Removes changes to the spreadsheet previously made by Do() or Redo()
		/// </summary>
		public void Undo()
		{
			// minimize rework to just do this as a refresh update, since we can assume no row properties affected
			if (m_OldExpression.Length == 0)
			{
				m_Isp.UndoHandler.SendClear(new SolmetorCellRange(m_Cell));
			}
			else
			{
				m_Isp.SetExpression(m_Cell, m_OldExpression, false); // refresh updates are quicker unless it needs to block async commands
			}
		}
	}
}
