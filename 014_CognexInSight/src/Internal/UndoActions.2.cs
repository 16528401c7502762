/*
 * Undo actions for spreadsheet edits, each pairing a snapshot of the state before with the state
 * after so the edit can be reverted and replayed. Row and column sizes are kept as integer arrays
 * read from and written to JobInfo. Graphic, cell-state, tag and whole-sheet edits are kept as
 * byte backups from UndoHandler and restored by paste calls. Do either applies the edit or, where
 * the caller has already applied it, does nothing. Old state is captured either in the
 * constructor, in SaveState, or by the caller; Undo relies on that capture having happened.
 */
using System;
using System.Text;
using Cognex.InSight.Graphic;
using Cognex.InSight.UndoService;
using Cognex.InSight.Internal.Resources;
using Cognex.InSight.Locator;
using CS = Cognex.InSight.Controls.Spreadsheet;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Records a resize, hide or unhide of rows or columns within the active range; both size
	/// arrays cover the whole active range and only the start..end slice differs between them.
	/// </summary>
	class UndoRowOrColumnSizeAction : UndoAction, IUndoAction
	{
		readonly SolmetorCellRange m_ActiveRange;
		readonly SolmetorIspClient m_Isp;
		readonly bool m_ResizingRows;
		readonly int[] m_OldSizes;
		readonly int[] m_NewSizes;
		string m_Text;
		readonly bool m_CanDo;
		/// <summary>
		/// For example, with an active range starting at row 10 and start 12, this is 2, the slot
		/// in the size arrays for row 12.
		/// </summary>
		readonly int m_FirstIndex;//offset into m_ActiveRange

		public int Cost
		{
			// Cost is a fixed 128 plus the cost of both size arrays.
			get { return 128 + UndoAction.CostOf(m_OldSizes) + UndoAction.CostOf(m_NewSizes); }
		}

		/// <summary>
		/// Reads the current sizes here rather than in SaveState, so the old state is fixed when
		/// the action is built. Both ends must lie inside the active range; if start exceeds end,
		/// no slot is visited later and CanDo stays false.
		/// </summary>
		UndoRowOrColumnSizeAction(SolmetorCellRange activeRange, SolmetorIspClient isp, bool resizingRows, int start, int end)
		{
			m_ActiveRange = activeRange;
			m_Isp = isp;
			m_ResizingRows = resizingRows;
			if (resizingRows)
			{
				if (!activeRange.ContainsRow(start))
					throw new ArgumentOutOfRangeException(Strings.NL("start"));
				if (!activeRange.ContainsRow(end))
					throw new ArgumentOutOfRangeException(Strings.NL("end"));
				m_FirstIndex = start - activeRange.Row;
				m_OldSizes = m_Isp.JobInfo.GetRowHeights(m_ActiveRange);
			}
			else
			{
				if (!activeRange.ContainsColumn(start))
					throw new ArgumentOutOfRangeException(Strings.NL("start"));
				if (!activeRange.ContainsColumn(end))
					throw new ArgumentOutOfRangeException(Strings.NL("end"));
				m_FirstIndex = start - activeRange.Column;
				m_OldSizes = m_Isp.JobInfo.GetColumnWidths(m_ActiveRange);
			}

			// New sizes begin as a copy so that only the slots a derived constructor changes
			// differ from the old sizes.
			m_NewSizes = (int[])m_OldSizes.Clone();
		}

		internal UndoRowOrColumnSizeAction(SolmetorCellRange activeRange, SolmetorIspClient isp, bool resizingRows, int start, int end, int size) :
			this(activeRange, isp, resizingRows, start, end)
		{
			var newIndex = m_FirstIndex;
			for (var i = start; i <= end; ++i)
			{
				if (m_NewSizes[newIndex] != size)
				{
					m_NewSizes[newIndex] = size;
					//when size is set to same value as before, nothing should be recorded
					m_CanDo = true;
				}
				++newIndex;
			}
			if (m_CanDo)
			{
				if (resizingRows)
					SetText(Strings.UndoActionRowHeight(), resizingRows, start, end);
				else
					SetText(Strings.UndoActionColumnWidth(), resizingRows, start, end);
			}
		}

		/// <summary>
		/// Hidden rows or columns are stored as negated sizes, which keeps the size for unhiding:
		/// hiding width 80 gives -80, and unhiding -80 restores 80. A size of 0 is left alone in
		/// both directions and does not set CanDo.
		/// </summary>
		internal UndoRowOrColumnSizeAction(SolmetorCellRange activeRange, SolmetorIspClient isp, bool resizingRows, int start, int end, bool hide) :
			this(activeRange, isp, resizingRows, start, end)
		{
			var newIndex = m_FirstIndex;
			for (var i = start; i <= end; ++i)
			{
				if (hide)
				{
					if (m_NewSizes[newIndex] > 0)
					{
						m_NewSizes[newIndex] = -m_NewSizes[newIndex];
						m_CanDo = true;
					}
				}
				else
				{
					if (m_NewSizes[newIndex] < 0)
					{
						m_NewSizes[newIndex] = -m_NewSizes[newIndex];
						m_CanDo = true;
					}
				}
				++newIndex;
			}
			// Text is set only when something changed; otherwise it stays null.
			if (m_CanDo)
			{
				string text;
				if (hide)
				{
					if (start == end)
					{
						if (resizingRows)
							text = Strings.UndoActionHideRow();
						else
							text = Strings.UndoActionHideColumn();
					}
					else
					{
						if (resizingRows)
							text = Strings.UndoActionHideRows();
						else
							text = Strings.UndoActionHideColumns();
					}
				}
				else
				{
					if (start == end)
					{
						if (resizingRows)
							text = Strings.UndoActionUnhideRow();
						else
							text = Strings.UndoActionUnhideColumn();
					}
					else
					{
						if (resizingRows)
							text = Strings.UndoActionUnhideRows();
						else
							text = Strings.UndoActionUnhideColumns();
					}
				}
				SetText(text, resizingRows, start, end);
			}
		}

		/// <summary>
		/// Builds text such as "description (3-5)": rows appear as numbers in the current culture,
		/// columns as letters from 'A' plus the index, so index 2 gives C. A single row or column
		/// omits the dash and end.
		/// </summary>
		void SetText(string description, bool resizingRows, int start, int end)
		{
			var text = new StringBuilder(description);
			text.Append(Strings.NL(" ("));
			if (resizingRows)
				text.Append(start.ToString(System.Globalization.CultureInfo.CurrentCulture));
			else
				text.Append((char)('A' + start));
			if (start != end)
			{
				text.Append(Strings.NL("-"));
				if (resizingRows)
					text.Append(end.ToString(System.Globalization.CultureInfo.CurrentCulture));
				else
					text.Append((char)('A' + end));
			}
			text.Append(Strings.NL(")"));
			m_Text = text.ToString();
		}

		public string Text
		{
			get
			{
				return m_Text;
			}
		}

		/// <summary>
		/// Empty because the constructor already read the old sizes.
		/// </summary>
		public void SaveState()
		{
		}

		/// <summary>
		/// Both Do and Redo write the whole new array back for the active range.
		/// </summary>
		public void Do()
		{
			Redo();
		}

		public void Redo()
		{
			if (m_ResizingRows)
				m_Isp.JobInfo.SetRowHeights(m_ActiveRange, m_NewSizes);
			else
				m_Isp.JobInfo.SetColumnWidths(m_ActiveRange, m_NewSizes);
		}

		public bool CanDo
		{
			get
			{
				return m_CanDo;
			}
		}

		public void Undo()
		{
			if (m_ResizingRows)
				m_Isp.JobInfo.SetRowHeights(m_ActiveRange, m_OldSizes);
			else
				m_Isp.JobInfo.SetColumnWidths(m_ActiveRange, m_OldSizes);
		}
	}

	/// <summary>
	/// Records an auto-fit of rows. The new heights come from the caller, and the old heights are
	/// read only in SaveState, so SaveState must run before Undo can restore them.
	/// </summary>
	class UndoAutoFitRowAction : UndoAction, IUndoAction
	{
		readonly SolmetorCellRange m_ActiveRange;
		readonly SolmetorIspClient m_Isp;
		SolmetorCellRange m_CellRange;
		readonly int[] m_NewHeights;
		int[] m_OldHeights;

		public int Cost
		{
			get { return 128 + UndoAction.CostOf(m_NewHeights) + UndoAction.CostOf(m_OldHeights); }
		}

		internal UndoAutoFitRowAction(SolmetorCellRange activeRange, SolmetorIspClient isp, SolmetorCellRange cellRange, int[] heights)
		{
			// Both corners of the fitted range must lie inside the active range.
			if (!activeRange.Contains(cellRange.Location) || !activeRange.Contains(cellRange.LastLocation))
				throw new ArgumentException(Strings.NL("cellRange"));
			m_ActiveRange = activeRange;
			m_Isp = isp;
			m_CellRange = cellRange;
			m_NewHeights = heights;
		}

		public string Text
		{
			get
			{
				// A single row gets the singular text; otherwise the text names the first and last
				// row.
				if (m_CellRange.Rows == 1)
					return Strings.UndoActionAutoFitRow(m_CellRange.Row);
				return Strings.UndoActionAutoFitRows(m_CellRange.Row, m_CellRange.LastRow);
			}
		}

		public void SaveState()
		{
			m_OldHeights = m_Isp.JobInfo.GetRowHeights(m_ActiveRange);
		}

		public void Do()
		{
			Redo();
		}

		public void Redo()
		{
			m_Isp.JobInfo.SetRowHeights(m_ActiveRange, m_NewHeights);
		}

		public void Undo()
		{
			m_Isp.JobInfo.SetRowHeights(m_ActiveRange, m_OldHeights);
		}
	}

	/// <summary>
	/// The column counterpart of the auto-fit row action, with widths in place of heights and
	/// column letters in the text.
	/// </summary>
	class UndoAutoFitColumnAction : UndoAction, IUndoAction
	{
		readonly SolmetorCellRange m_ActiveRange;
		readonly SolmetorIspClient m_Isp;
		SolmetorCellRange m_CellRange;
		readonly int[] m_NewWidths;
		int[] m_OldWidths;

		public int Cost
		{
			get { return 128 + UndoAction.CostOf(m_NewWidths) + UndoAction.CostOf(m_OldWidths); }
		}

		internal UndoAutoFitColumnAction(SolmetorCellRange activeRange, SolmetorIspClient isp, SolmetorCellRange cellRange, int[] widths)
		{
			if (!activeRange.Contains(cellRange.Location) || !activeRange.Contains(cellRange.LastLocation))
				throw new ArgumentException(Strings.NL("cellRange"));
			m_ActiveRange = activeRange;
			m_Isp = isp;
			m_CellRange = cellRange;
			m_NewWidths = widths;
		}

		public string Text
		{
			get
			{
				if (m_CellRange.Columns == 1)
					return Strings.UndoActionAutoFitColumn((char)('A' + m_CellRange.Column));
				return Strings.UndoActionAutoFitColumns((char)('A' + m_CellRange.Column), (char)('A' + m_CellRange.LastColumn));
			}
		}

		public void SaveState()
		{
			m_OldWidths = m_Isp.JobInfo.GetColumnWidths(m_ActiveRange);
		}

		public void Do()
		{
			Redo();
		}

		public void Redo()
		{
			m_Isp.JobInfo.SetColumnWidths(m_ActiveRange, m_NewWidths);
		}

		public void Undo()
		{
			m_Isp.JobInfo.SetColumnWidths(m_ActiveRange, m_OldWidths);
		}
	}

	/// <summary>
	/// Records a change to a graphic in one cell by backing up that cell's contents before and
	/// after the change.
	/// </summary>
	class UndoGraphicAction : UndoAction, IUndoAction
	{
		readonly SolmetorIspClient m_Isp;
		SolmetorCellLocation m_Cell;
		readonly string m_Expression;//if provided, must be the expression that produced the graphic
		readonly SolmetorGraphic m_Graphic;
		readonly SolmetorFunctionGraphic m_GraphicDescription;
		byte[] m_BackupCell;
		byte[] m_NewCell;

		public int Cost
		{
			get { return 128 + UndoAction.CostOf(m_BackupCell) + UndoAction.CostOf(m_NewCell); }
		}

		/// <param name="expr">Associated expression, if graphicDescription.EditStart >= 0</param>
		internal UndoGraphicAction(SolmetorIspClient isp, string expr, SolmetorGraphic graphic, SolmetorFunctionGraphic graphicDescription)
		{
			m_Isp = isp;
			m_Expression = expr;
			m_Graphic = graphic;
			m_GraphicDescription = graphicDescription;
			m_Cell = graphic.CellLocation;
		}

		internal UndoGraphicAction(SolmetorIspClient isp, SolmetorGraphic graphic)
			:
			this(isp, null, graphic, null)
		{
		}

		public string Text
		{
			get
			{
				return Strings.UndoActionGraphicChange(m_Cell.ToString());
			}
		}

		public void SaveState()
		{
			// The cell is backed up here, so SaveState must run before Do for Undo to have
			// contents to paste.
			m_BackupCell = m_Isp.UndoHandler.SendBackupCopy(new SolmetorCellRange(m_Cell));
		}

		public void Do()
		{
			// An edit with a description whose EditStart is at least 0 is run with its expression;
			// any other edit just sets the graphic.
			if (m_GraphicDescription != null && m_GraphicDescription.EditStart >= 0)
				m_Isp.SendRunSingleChange(m_Expression, m_Graphic, m_GraphicDescription, true);
			else
				m_Isp.SetEditGraphic(m_Graphic);
			// The after-image is taken only when UndoHandler.CanUndo allows it; otherwise
			// m_NewCell keeps its prior value.
			if (UndoHandler.CanUndo(m_Isp))
				m_NewCell = m_Isp.UndoHandler.SendBackupCopy(new SolmetorCellRange(m_Cell));
		}

		/// <summary>
		/// Unlike the other actions, which use SendRestorePaste, this one replays with SendPaste.
		/// </summary>
		public void Redo()
		{
			m_Isp.SendPaste(new SolmetorCellRange(m_Cell), m_NewCell);
		}

		public void Undo()
		{
			m_Isp.SendPaste(new SolmetorCellRange(m_Cell), m_BackupCell);
		}
	}

	/// <summary>
	/// Applies a state string to a cell range, restoring the range's backed-up contents on undo.
	/// </summary>
	class UndoCellStateAction : UndoAction, IUndoAction
	{
		readonly SolmetorIspClient m_Isp;
		SolmetorCellRange m_CellRange;
		readonly string m_State;
		byte[] m_BackupRange;

		public int Cost
		{
			get { return 128 + UndoAction.CostOf(m_BackupRange); }
		}

		internal UndoCellStateAction(SolmetorIspClient isp, SolmetorCellRange cellRange, string state)
		{
			m_Isp = isp;
			m_CellRange = cellRange;
			m_State = state;
		}

		public string Text
		{
			get
			{
				return Strings.UndoActionCellState(m_CellRange.ToString());
			}
		}

		public void SaveState()
		{
			m_BackupRange = m_Isp.UndoHandler.SendBackupCopy(m_CellRange);
		}

		public void Do()
		{
			Redo();
		}

		public void Redo()
		{
			m_Isp.SendCellState(m_CellRange, m_State);
		}

		public void Undo()
		{
			m_Isp.SendRestorePaste(m_CellRange, m_BackupRange);
		}
	}

	/// <summary>
	/// Applies a set of cell tags and, when a password is given, changes protection over the same
	/// range.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("FC9CDDED-7863-4803-B169-5B560FE6D1D1")]
	public class UndoCellTagsAction : UndoAction, IUndoAction
	{
		readonly SolmetorIspClient m_Isp;
		readonly SolmetorCellTagCollection m_NewCellTags;
		readonly string m_Password;

		byte[] m_OldState;
		byte[] m_NewState;
		readonly string m_Text;

		public int Cost
		{
			get { return 128 + UndoAction.CostOf(m_NewCellTags) + UndoAction.CostOf(m_OldState) + UndoAction.CostOf(m_NewState); }
		}

		/// <summary>
		/// Starts empty so that the first constructor can grow it by union with each tag's range;
		/// with no tags it stays empty.
		/// </summary>
		readonly SolmetorCellRange m_CellRange = SolmetorCellRange.Empty;

		public UndoCellTagsAction(SolmetorIspClient isp, SolmetorCellTagCollection tags, string text)
		{
			m_Isp = isp;
			m_NewCellTags = tags;
			for (var i = 0; i < tags.Count; ++i)
				m_CellRange = SolmetorCellRange.Union(m_CellRange, tags[i].CellRange);
			m_Text = text;
		}

		public UndoCellTagsAction(SolmetorIspClient isp, SolmetorCellRange cellRange, SolmetorCellTagCollection tags, string password, string text)
		{
			m_Isp = isp;
			m_NewCellTags = tags;
			m_Password = password;
			m_CellRange = cellRange;
			m_Text = text;
		}

		public string Text
		{
			get
			{
				return m_Text;
			}
		}

		public void SaveState()
		{
			m_OldState = m_Isp.UndoHandler.SendBackupCopy(m_CellRange);
		}

		public void Do()
		{
			m_Isp.TagHandler.SendTagsAndGetNewResults(m_NewCellTags);

			// A null password leaves protection as it is, an empty one clears it, and any other
			// value sets it.
			if (m_Password != null)
			{
				if (m_Password.Length > 0)
					m_Isp.SetIPProtect(m_CellRange, m_Password);
				else
					m_Isp.ClearIPProtect(m_CellRange);
			}

			// Taken after the tags and protection are applied, so Redo restores the full result
			// without sending the tags again.
			m_NewState = m_Isp.UndoHandler.SendBackupCopy(m_CellRange);
		}

		public void Redo()
		{
			m_Isp.SendRestorePaste(m_CellRange, m_NewState);
		}

		public void Undo()
		{
			m_Isp.SendRestorePaste(m_CellRange, m_OldState);
		}
	}

	/// <summary>
	/// Wraps an operation that the caller has already applied to the whole sheet. The caller passes
	/// in the backup taken before the operation, and SaveState takes the backup after it, which is
	/// why Do is empty.
	/// </summary>
	class UndoMetaAction : UndoAction, IUndoAction
	{
		readonly SolmetorIspClient m_Isp;
		readonly SolmetorCellRange m_Sheet;
		readonly byte[] m_BackupSheet;
		byte[] m_NewSheet;
		readonly string m_ActionText;

		public int Cost
		{
			get { return 128 + UndoAction.CostOf(m_BackupSheet) + UndoAction.CostOf(m_NewSheet); }
		}

		internal UndoMetaAction(SolmetorIspClient isp, byte[] backupSheet, string actionText)
		{
			m_Isp = isp;
			m_BackupSheet = backupSheet;
			// The range starts at 0,0 and uses the processor's total row count and column count,
			// so it covers the entire sheet.
			m_Sheet = new SolmetorCellRange(0, 0, m_Isp.ProcessorConstants.SpreadsheetTotalRows, m_Isp.ProcessorConstants.SpreadsheetColumns);
			m_ActionText = actionText;
		}

		public string Text
		{
			get
			{
				return m_ActionText;
			}
		}

		public void SaveState()
		{
			if (UndoHandler.CanUndo(m_Isp))
				m_NewSheet = m_Isp.UndoHandler.SendBackupCopy(m_Sheet);
		}

		public void Do()
		{
		}

		/// <summary>
		/// If SaveState captured no after-image, Redo does nothing; Undo likewise skips a null
		/// backup.
		/// </summary>
		public void Redo()
		{
			if (m_NewSheet != null)
				m_Isp.SendRestorePaste(m_Sheet, m_NewSheet);
		}

		public void Undo()
		{
			if (m_BackupSheet != null)
				m_Isp.SendRestorePaste(m_Sheet, m_BackupSheet);
		}
	}
}
