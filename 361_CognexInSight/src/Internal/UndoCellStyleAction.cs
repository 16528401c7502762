/*
 * Applies a list of cell formats to a range on the sensor sheet and can return to the formatting
 * read before. SaveState reads the range's current formatting into m_OldState. Do writes the given
 * formats and keeps them in m_NewState for Redo, and Undo writes the saved formatting back.
 * SaveState must run before Undo, and Do before Redo, because otherwise the list to copy has not
 * been set.
 */
using System.Collections.Generic;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal
{
	public class UndoCellStyleAction : UndoAction, IUndoAction
	{
		private readonly SolmetorInSight m_InSight;
		private readonly SolmetorCellRange m_CellRange = SolmetorCellRange.Empty;
		private readonly List<SolmetorCellFormat> m_NewCellFormats;
		private List<SolmetorCellFormat> m_OldState;
		private List<SolmetorCellFormat> m_NewState;
		private readonly string m_Text;

		public UndoCellStyleAction(SolmetorInSight inSight, SolmetorCellRange cellRange, List<SolmetorCellFormat> cellFormats, string text)
		{
			m_InSight = inSight;
			m_NewCellFormats = cellFormats;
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

		public int Cost
		{
			get { return BaseCost; }
		}

		public void SaveState()
		{
			m_OldState = m_InSight.Results.Cells.GetCurrentFormatting(m_CellRange);
		}

		public void Do()
		{
			CopyStylesToSensor(m_NewCellFormats);
			m_NewState = m_NewCellFormats;
		}

		public void Redo()
		{
			CopyStylesToSensor(m_NewState);
		}

		public void Undo()
		{
			CopyStylesToSensor(m_OldState);
		}

		/// <summary>
		/// Clears every style in the range before writing, so cells that have no format entry end
		/// up unstyled. Each format is then written at its own location with its cell and graphics
		/// styles, and a new result is produced.
		/// </summary>
		private void CopyStylesToSensor(List<SolmetorCellFormat> list)
		{
			m_InSight.CogSocket.Sheet.ClearCellStyles(m_CellRange);
			Cell.SolmetorCellCollection cells = m_InSight.Results.Cells.GetCells(m_CellRange);
			foreach (SolmetorCellFormat format in list)
			{
				string cellStyle = format.ToCellStyle();
				string graphicsStyle = format.ToGraphicsStyle();
				m_InSight.CogSocket.Sheet.SetCellStyles(format.Location, cellStyle, graphicsStyle);
			}
			m_InSight.MakeNewResult(true, true);
		}
	}
}
