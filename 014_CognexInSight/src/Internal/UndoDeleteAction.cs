using System;
using Cognex.InSight.Internal;

using Cognex.InSight.Cell;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// An executable action that can be undone or redone.  This action removes cells from
	/// the spreadsheet
	/// </summary>
	internal class UndoDeleteAction : UndoEntireSheetAction, IUndoAction
	{
		SolmetorCellRange m_CellRange;   // range of content from spreadsheet

		SolmetorCellRange m_DeleteRange;  // range of content as given to spreadsheet
		readonly ShiftCells m_Shift;

		/// <summary>
		/// True when the delete spans every column or every row of the sheet, which is passed on to
		/// SetCustomView.
		/// </summary>
		readonly bool m_RowsOrColumnsShifted;  // true if more deleted rows/cols as the spreadsheet

		SolmetorView m_SavedView;
		bool m_UpdateCustomView = false;
		SolmetorCellRange m_NewActiveRange;
		SolmetorCellRange m_NewVisibleCells;
		SolmetorCellLocation m_NewCurrentLocation;


		/// <summary>
		/// Initializes a new instance of a delete-cell action
		/// </summary>
		/// <param name="isp"></param>
		/// <param name="cellRange"></param>
		/// <param name="shift"></param>
		internal UndoDeleteAction(SolmetorIspClient isp, SolmetorCellRange cellRange, ShiftCells shift)
			: base(isp)
		{
			m_CellRange = cellRange;
			m_Shift = shift;

			m_DeleteRange = m_CellRange;
			switch (m_Shift)
			{
				case ShiftCells.EntireRow:
					m_DeleteRange.Column = 0;
					m_DeleteRange.Columns = m_Isp.ProcessorConstants.SpreadsheetColumns;
					break;
				case ShiftCells.EntireColumn:
					m_DeleteRange.Row = 0;
					m_DeleteRange.Rows = m_Isp.ProcessorConstants.SpreadsheetRows;
					break;
				case ShiftCells.Horizontally:
				case ShiftCells.Vertically:
					// data range is already correct if shifting horizontally or vertically
					break;
			}


			// determine if entire rows or columns are deleted
			if (m_DeleteRange.Columns == m_Isp.ProcessorConstants.SpreadsheetColumns ||
				m_DeleteRange.Rows == m_Isp.ProcessorConstants.SpreadsheetRows)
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
							text = Resources.Strings.UndoActionDeleteColumn((char)(65 + m_CellRange.Column));
						}
						else
						{
							text = Resources.Strings.UndoActionDeleteColumns((char)(65 + m_CellRange.Column),
								(char)(65 + m_CellRange.LastColumn));
						}
						break;

					case ShiftCells.EntireRow:
						if (m_CellRange.Rows == 1)
						{
							text = Resources.Strings.UndoActionDeleteRow(m_CellRange.Row);
						}
						else
						{
							text = Resources.Strings.UndoActionDeleteRows(m_CellRange.Row,
								m_CellRange.LastRow);
						}
						break;

					default:
						if (m_CellRange.Columns == 1 && m_CellRange.Rows == 1)
						{
							text = Resources.Strings.UndoActionDeleteCell(
								m_CellRange.Location.ToString());
						}
						else
						{
							text = Resources.Strings.UndoActionDeleteCells(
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
		public override void SaveState()
		{
			// The base class saves the whole sheet, which Undo restores.
			base.SaveState();
			m_SavedView = new SolmetorView(m_Isp.JobInfo.CustomView);

			// ignore if active range is entirely removed
			if (m_DeleteRange.Contains(m_SavedView.ActiveRange))
			{
				return;
			}

			// if deleted area is entirely to the right or columns
			if ((m_DeleteRange.Column <= m_SavedView.ActiveRange.Column) &&
				(m_DeleteRange.LastColumn >= m_SavedView.ActiveRange.LastColumn))
			{
				// Deletes starting below the top of the active range leave its position unchanged.
				if (m_DeleteRange.Row > m_SavedView.ActiveRange.Row)
				{
					// active range starts above deleted area - no adjustment needed
					return;
				}
				else if (m_DeleteRange.LastRow < m_SavedView.ActiveRange.Row)
				{
					// deleted area ends above top of current active range
					// prep to adjust custom veiw properties
					m_NewActiveRange = m_SavedView.ActiveRange;
					// Example: active range at row 10, 3 rows deleted at rows 2 to 4, moves the
					// range to row 7.
					m_NewActiveRange.Row -= m_DeleteRange.Rows;
					m_NewVisibleCells = m_SavedView.VisibleCells;
					m_NewVisibleCells.Row -= m_DeleteRange.Rows;
					m_NewCurrentLocation = m_SavedView.CurrentLocation;
					m_NewCurrentLocation.Row -= m_DeleteRange.Rows;

					m_UpdateCustomView = true;
				}
				else if (m_DeleteRange.LastRow >= m_SavedView.ActiveRange.LastRow)
				{
					// active range is entirely removed - no adjustment needed
					return;
				}
				else
				{
					// active range top is partially removed
					// prep to adjust custom veiw properties
					SolmetorView savedView = new SolmetorView(m_SavedView);
					// Only rows above the active range shift it. Example: delete rows 8 to 11 with
					// the range at row 10 gives 4 - (11 - 10 + 1) = 2.
					int adjust = m_DeleteRange.Rows - (m_DeleteRange.LastRow - m_SavedView.ActiveRange.Row + 1);
					m_NewActiveRange = m_SavedView.ActiveRange;
					m_NewActiveRange.Row -= adjust;
					m_NewVisibleCells = m_SavedView.VisibleCells;
					m_NewVisibleCells.Row -= adjust;
					m_NewCurrentLocation = m_SavedView.CurrentLocation;
					m_NewCurrentLocation.Row -= adjust;
					// A cursor inside the deleted rows is placed on the new top row of the range.
					if (m_DeleteRange.Contains(savedView.CurrentLocation))
					{
						// remove is within file boundaries
						m_NewCurrentLocation.Row = m_NewActiveRange.Row;
					}
					else
					{
						// remove is below file boundaries (no content selected)
						m_NewCurrentLocation.Row = savedView.CurrentLocation.Row - adjust;
					}

					m_UpdateCustomView = true;
				}
			}

			// if deleted area is entirely below rows
			else if ((m_DeleteRange.Row <= m_SavedView.ActiveRange.Row) &&
				(m_DeleteRange.LastRow >= m_SavedView.ActiveRange.LastRow))
			{
				// Column version of the same cases; a delete starting right of the range's left
				// edge moves nothing.
				if (m_DeleteRange.Column > m_SavedView.ActiveRange.Column)
				{
					// active range starts to the left of deleted area - no adjustment needed
					return;
				}
				else if (m_DeleteRange.LastColumn < m_SavedView.ActiveRange.Column)
				{
					// deleted area ends to left of current active range
					// prep to adjust custom veiw properties
					m_NewActiveRange = m_SavedView.ActiveRange;
					// Example: active range at column 6, 2 columns deleted left of it, moves the
					// range to column 4.
					m_NewActiveRange.Column -= m_DeleteRange.Columns;
					m_NewVisibleCells = m_SavedView.VisibleCells;
					m_NewVisibleCells.Column -= m_DeleteRange.Columns;
					m_NewCurrentLocation = m_SavedView.CurrentLocation;
					m_NewCurrentLocation.Column -= m_DeleteRange.Columns;

					m_UpdateCustomView = true;
				}
				else if (m_DeleteRange.LastColumn < m_SavedView.ActiveRange.LastColumn)
				{
					// active range left edge is partially removed
					// prep to adjust custom veiw properties
					SolmetorView savedView = new SolmetorView(m_SavedView);
					// Only columns left of the range count. Example: delete columns 4 to 7 with
					// the range at column 6 gives 4 - (7 - 6 + 1) = 2.
					int adjust = m_DeleteRange.Columns - (m_DeleteRange.LastColumn - m_SavedView.ActiveRange.Column + 1);
					m_NewActiveRange = m_SavedView.ActiveRange;
					m_NewActiveRange.Column -= adjust;
					m_NewVisibleCells = m_SavedView.VisibleCells;
					m_NewVisibleCells.Column -= adjust;
					m_NewCurrentLocation = m_SavedView.CurrentLocation;
					m_NewCurrentLocation.Column -= adjust;
					if (m_DeleteRange.Contains(savedView.CurrentLocation))
					{
						// remove is within file boundaries
						m_NewCurrentLocation.Column = m_NewActiveRange.Column;
					}
					else
					{
						// remove is below file boundaries (no content selected)
						m_NewCurrentLocation.Column = savedView.CurrentLocation.Column - adjust;
					}

					m_UpdateCustomView = true;
				}
			}
		}


		/// <summary>
		/// Removes changes to the spreadsheet previously made by Do() or Redo()
		/// </summary>
		public override void Undo()
		{
			// restore custom view if updated prior
			if (m_UpdateCustomView)
			{
				// The view is set back before the saved sheet is restored by the base class.
				m_Isp.JobInfo.SetCustomView(m_SavedView.ActiveRange, m_SavedView.VisibleCells,
					m_SavedView.CurrentLocation, !m_RowsOrColumnsShifted);
			}

			base.Undo();
		}


		/// <summary>
		/// Restores the state of the spreadsheet after the action has been undone.
		/// </summary>
		public override void Redo()
		{
			// update active range etc. if updated prior
			if (m_UpdateCustomView)
			{
				// The view is moved before the remove command, matching the order used for
				// inserts.
				m_Isp.JobInfo.SetCustomView(m_NewActiveRange, m_NewVisibleCells,
					m_NewCurrentLocation, !m_RowsOrColumnsShifted);
			}

			// do the command - the action manager already blocked action playback
			m_Isp.UndoHandler.SendRemoveCells(m_CellRange, m_Shift);
		}

	}
}
