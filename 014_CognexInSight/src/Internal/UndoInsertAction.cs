using Cognex.InSight.Internal;

using Cognex.InSight.Cell;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// An executable action that can be undone or redone.  This action causes cells to be
	/// inserted
	/// </summary>
	internal class UndoInsertAction : UndoAction, IUndoAction
	{
		readonly SolmetorIspClient m_Isp;

		SolmetorCellRange m_CellRange;        // inserted data
		readonly ShiftCells m_Shift;

		SolmetorCellRange m_InsertRange;      // location and size of inserted area as given to spreadsheet
		/// <summary>
		/// True when the insert spans every column or every row of the sheet, which is passed on to
		/// SetCustomView.
		/// </summary>
		readonly bool m_RowsOrColumnsShifted;  // true if more inserted rows/cols as the spreadsheet

		SolmetorView m_SavedView;
		bool m_UpdateCustomView = false;
		SolmetorCellRange m_NewActiveRange;
		SolmetorCellRange m_NewVisibleCells;
		SolmetorCellLocation m_NewCurrentLocation;


		/// <summary>
		/// Cost of this action in terms of undo buffer size
		/// </summary>
		public int Cost { get { return 128; } }


		/// <summary>
		/// Initializes a new instance of an insert-cell action
		/// </summary>
		/// <param name="isp"></param>
		/// <param name="cellRange"></param>
		/// <param name="shift"></param>
		internal UndoInsertAction(SolmetorIspClient isp, SolmetorCellRange cellRange, ShiftCells shift)
		{
			m_Isp = isp;
			m_CellRange = cellRange;
			m_Shift = shift;

			// create areas of content to be inserted
			m_InsertRange = m_CellRange;
			// Whole-row and whole-column inserts are widened to the full sheet width or height;
			// other shifts use the given range.
			switch (m_Shift)
			{
				case ShiftCells.EntireRow:
					m_InsertRange.Column = 0;
					m_InsertRange.Columns = m_Isp.ProcessorConstants.SpreadsheetColumns;
					break;
				case ShiftCells.EntireColumn:
					m_InsertRange.Row = 0;
					m_InsertRange.Rows = m_Isp.ProcessorConstants.SpreadsheetRows;
					break;
				case ShiftCells.Horizontally:
				case ShiftCells.Vertically:
					// data range is already correct if shifting horizontally or vertically
					break;
			}

			// determine if entire rows or columns are inserted
			if (m_InsertRange.Columns == m_Isp.ProcessorConstants.SpreadsheetColumns ||
				m_InsertRange.Rows == m_Isp.ProcessorConstants.SpreadsheetRows)
			{
				m_RowsOrColumnsShifted = true;
			}
		}



		/// <summary>
		/// Returns the logical name of this action. The return value
		/// is used to refer to this action by name in the Edit menu.
		/// </summary>
		public string Text
		{
			get
			{
				string text;

				switch (m_Shift)
				{
					case ShiftCells.EntireColumn:
						if (m_CellRange.Columns == 1)
						{
							// Column letters come from 65 + index, so 0 gives 'A' and 2 gives 'C';
							// past column 25 this goes beyond 'Z'.
							text = Resources.Strings.UndoActionInsertColumn((char)(65 + m_CellRange.Column));
						}
						else
						{
							text = Resources.Strings.UndoActionInsertColumns((char)(65 + m_CellRange.Column),
								(char)(65 + m_CellRange.LastColumn));
						}
						break;

					case ShiftCells.EntireRow:
						if (m_CellRange.Rows == 1)
						{
							text = Resources.Strings.UndoActionInsertRow(m_CellRange.Row);
						}
						else
						{
							text = Resources.Strings.UndoActionInsertRows(m_CellRange.Row,
								m_CellRange.LastRow);
						}
						break;

					default:
						if (m_CellRange.Columns == 1 && m_CellRange.Rows == 1)
						{
							text = Resources.Strings.UndoActionInsertCell(
								m_CellRange.Location.ToString());
						}
						else
						{
							text = Resources.Strings.UndoActionInsertCells(
								m_CellRange.ToString());
						}
						break;
				}

				return text;
			}
		}


		/// <summary>
		/// Makes a record of the current state of the action so that it can be
		/// undone or redone
		/// </summary>
		public void SaveState()
		{
			// A copy of the custom view, so later view changes do not alter what Undo restores.
			m_SavedView = new SolmetorView(m_Isp.JobInfo.CustomView);

			// if inserted area is entirely to the right or columns
			if ((m_InsertRange.Column <= m_SavedView.ActiveRange.Column) &&
				(m_InsertRange.LastColumn >= m_SavedView.ActiveRange.LastColumn))
			{
				// if inserted area ends above top of current active range
				if (m_InsertRange.Row <= m_SavedView.ActiveRange.Row)
				{
					// prep to adjust custom veiw properties
					m_NewActiveRange = m_SavedView.ActiveRange;
					// Example: active range starting at row 10, 3 rows inserted at row 4, moves
					// the range, visible cells and cursor to row 13.
					m_NewActiveRange.Row += m_InsertRange.Rows;
					m_NewVisibleCells = m_SavedView.VisibleCells;
					m_NewVisibleCells.Row += m_InsertRange.Rows;
					m_NewCurrentLocation = m_SavedView.CurrentLocation;
					m_NewCurrentLocation.Row += m_InsertRange.Rows;

					m_UpdateCustomView = true;
				}
			}

			// if inserted area is entirely below rows
			else if ((m_InsertRange.Row <= m_SavedView.ActiveRange.Row) &&
				(m_InsertRange.LastRow >= m_SavedView.ActiveRange.LastRow))
			{
				// if inserted area ends to left of current active range
				if (m_InsertRange.Column <= m_SavedView.ActiveRange.Column)
				{
					// prep to adjust custom veiw properties
					m_NewActiveRange = m_SavedView.ActiveRange;
					m_NewActiveRange.Column += m_InsertRange.Columns;
					m_NewVisibleCells = m_SavedView.VisibleCells;
					m_NewVisibleCells.Column += m_InsertRange.Columns;
					m_NewCurrentLocation = m_SavedView.CurrentLocation;
					m_NewCurrentLocation.Column += m_InsertRange.Columns;

					m_UpdateCustomView = true;
				}
			}
		}


		/// <summary>
		/// Does the action
		/// </summary>
		public void Do()
		{
			Redo();
		}


		/// <summary>
		/// Restores the state of the spreadsheet after the action has been undone.
		/// </summary>
		public void Redo()
		{
			// update active range etc. if updated prior
			if (m_UpdateCustomView)
			{
				// Applied before the insert command, with the same flag used in Undo.
				m_Isp.JobInfo.SetCustomView(m_NewActiveRange, m_NewVisibleCells,
					m_NewCurrentLocation, !m_RowsOrColumnsShifted);
			}

			// do the command - the action manager already blocked action playback
			m_Isp.UndoHandler.SendInsertCells(m_CellRange, m_Shift);
		}


		/// <summary>
		/// Removes changes to the spreadsheet previously made by Do() or Redo()
		/// </summary>
		public void Undo()
		{
			// restore custom view if updated prior
			if (m_UpdateCustomView)
			{
				m_Isp.JobInfo.SetCustomView(m_SavedView.ActiveRange, m_SavedView.VisibleCells,
					m_SavedView.CurrentLocation, !m_RowsOrColumnsShifted);
			}

			// do the command - the action manager already blocked action playback
			m_Isp.UndoHandler.SendRemoveCells(m_CellRange, m_Shift);
		}

	}
}
