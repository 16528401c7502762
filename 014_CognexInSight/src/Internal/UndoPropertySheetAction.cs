using System;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;




namespace Cognex.InSight.Internal
{
	/// <summary>
	/// An executable action which can be undone or redone.  This action 
	/// sets the output expression for the cell on the spreadsheet and makes
	/// updates to other spreadsheet cells that may be indicated by the change
	/// to the reference cell
	/// </summary>
	[System.Runtime.InteropServices.Guid("FE7F0D90-DD5E-48DF-AE52-62C9563BBC0C")]
	public class UndoPropertySheetAction : UndoAction, IUndoAction
	{
		readonly SolmetorIspClient m_Isp;
		SolmetorCellLocation m_Cell;
		protected SolmetorCellLocation Cell { get { return m_Cell; } }
		readonly string m_NewExpression;

		readonly SolmetorCellRange m_ActiveRange;
		byte[] m_BackupCell;
		byte[] m_NewCell;

		readonly int[] m_OldRowHeights;

		/// <summary>
		/// A null cell at the target means a backup of the whole sheet is taken instead of just the
		/// one cell.
		/// </summary>
		readonly bool m_EntireSheet;
		readonly SolmetorCellRange m_Sheet;
		byte[] m_BackupSheet;
		byte[] m_NewSheet;

		readonly int[] m_NewRowHeights;


		/// <summary>
		/// Cost of this action in terms of undo buffer size
		/// </summary>
		public int Cost
		{
			get
			{
				int cost = 128; // estimated overhead cost
				cost += CostOf(m_BackupCell);
				cost += CostOf(m_NewCell);
				cost += CostOf(m_OldRowHeights);
				cost += CostOf(m_BackupSheet);
				cost += CostOf(m_NewSheet);
				return cost;
			}
		}


		/// <summary>
		/// Initializes a new instance of a set-cell-expression action
		/// </summary>
		/// <param name="isp"></param>
		/// <param name="cellLocation"></param>
		/// <param name="newExpression"></param>
		/// <param name="activeRange"></param>
		public UndoPropertySheetAction(SolmetorIspClient isp, SolmetorCellLocation cellLocation, string newExpression,
			SolmetorCellRange activeRange)
		{
			m_Isp = isp;
			m_Cell = cellLocation;
			m_NewExpression = newExpression;
			m_ActiveRange = activeRange;

			// The sheet range uses SpreadsheetTotalRows, not SpreadsheetRows.
			m_Sheet = new SolmetorCellRange(0, 0, m_Isp.ProcessorConstants.SpreadsheetTotalRows,
				m_Isp.ProcessorConstants.SpreadsheetColumns);


			SolmetorCell cell = m_Isp.Results.Cells[cellLocation];
			m_EntireSheet = (cell == null);
			// A new Chart in an empty cell raises its row to a height of 100 when it is lower;
			// both height lists are kept for undo.
			if (cell == null && newExpression.StartsWith(Resources.Strings.NL("Chart(")))
			{
				// save undo information for row heights, in the case a chart was added
				int[] heights = m_Isp.Results.JobInfo.GetRowHeights(activeRange);
				// Index relative to the active range. Example: cell row 12 with the range starting
				// at row 10 reads heights[2].
				if (heights[cellLocation.Row - activeRange.Row] < 100)
				{
					m_OldRowHeights = heights;
					m_NewRowHeights = (int[])m_OldRowHeights.Clone();
					m_NewRowHeights[cellLocation.Row - activeRange.Row] = 100; // chart height hardcoded for now
				}
			}
		}


		/// <summary>
		/// Returns the logical name of this action. The return value
		/// is used to refer to this action by name in the Edit menu.
		/// </summary>
		public virtual string Text
		{
			get
			{
				return Resources.Strings.UndoActionPropertySheet(m_Cell.ToString());
			}
		}


		/// <summary>
		/// Makes a record of the current state of the action such that it can be
		/// undone or redone
		/// </summary>
		public void SaveState()
		{
			// save a backup
			if (m_EntireSheet)
			{
				m_BackupSheet = m_Isp.UndoHandler.SendBackupCopy(m_Sheet);
			}
			else
			{
				m_BackupCell = m_Isp.UndoHandler.SendBackupCopy(new SolmetorCellRange(m_Cell));
			}
		}


		/// <summary>
		/// Does the action
		/// </summary>
		public void Do()
		{
			try
			{
				// Row heights are set only after the run command has been sent.
				m_Isp.SendRunSingleOK(m_Cell, m_NewExpression);
				if (m_NewRowHeights != null)
				{
					m_Isp.JobInfo.SetRowHeights(m_ActiveRange, m_NewRowHeights);
				}

				// save a updated backup if we are within sync and able to undo
				if (UndoHandler.CanUndo(m_Isp))
				{
					if (m_EntireSheet)
					{
						m_NewSheet = m_Isp.UndoHandler.SendBackupCopy(m_Sheet);
					}
					else
					{
						m_NewCell = m_Isp.UndoHandler.SendBackupCopy(new SolmetorCellRange(m_Cell));
					}
				}
			}
			catch (SolmetorNotConnectedException)
			{
				// do nothing
			}
		}


		/// <summary>
		/// Restores the state of the spreadsheet after the action has been undone.
		/// </summary>
		public void Redo()
		{
			if (m_EntireSheet)
			{
				// Replays the backup taken after Do, so the result matches Do without running the
				// cell again.
				m_Isp.SendRestorePaste(m_Sheet, m_NewSheet);
			}
			else
			{
				m_Isp.SendPaste(new SolmetorCellRange(m_Cell), m_NewCell);
			}
			if (m_NewRowHeights != null)
			{
				m_Isp.JobInfo.SetRowHeights(m_ActiveRange, m_NewRowHeights);
			}
		}


		/// <summary>
		/// Removes changes to the spreadsheet previously made by Do() or Redo()
		/// </summary>
		public void Undo()
		{
			if (m_EntireSheet)
			{
				m_Isp.SendRestorePaste(m_Sheet, m_BackupSheet);
			}
			else
			{
				m_Isp.SendPaste(new SolmetorCellRange(m_Cell), m_BackupCell);
			}
			// Row heights are reset only if Do changed them.
			if (m_OldRowHeights != null)
			{
				m_Isp.JobInfo.SetRowHeights(m_ActiveRange, m_OldRowHeights);
			}
		}
	}
}
