/*
 * Clears the names and info of the cells in a range and restores them on undo. SaveState captures
 * each cell's location, name, input and output from the current results. Do and Redo clear the
 * info at each saved location, and Undo rebuilds a cell info from those saved fields. SaveState
 * must run first, since all three methods iterate m_OldState.
 */
using System.Collections.Generic;
using Cognex.InSight.Internal.Resources;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.InSight.Internal
{
	public class UndoClearCellNameAction : UndoAction, IUndoAction
	{
		private readonly SolmetorInSight m_InSight;
		private readonly SolmetorCellRange m_CellRange = SolmetorCellRange.Empty;
		private List<SolmetorCogCellResult> m_OldState;
		/// <summary>
		/// Adds 64 for each saved cell; before SaveState has run, only the base cost applies.
		/// </summary>
		public int Cost => UndoAction.BaseCost + (m_OldState == null ? 0 : m_OldState.Count * 64);

		public string Text
		{
			get
			{
				return Strings.UndoActionClearCellNames(m_CellRange.ToString());
			}
		}

		public UndoClearCellNameAction(SolmetorInSight inSight, SolmetorCellRange cellRange)
		{
			m_InSight = inSight;
			m_CellRange = cellRange;
		}

		public void SaveState()
		{
			m_OldState = m_InSight.Results.Cells.CreateCogCellResultList(m_CellRange);
		}

		public void Do()
		{
			foreach (SolmetorCogCellResult cell in m_OldState)
			{
				m_InSight.CogSocket.Sheet.ClearCellInfo(new SolmetorCellLocation(cell.Location));
			}
		}

		public void Redo()
		{
			foreach (SolmetorCogCellResult cell in m_OldState)
			{
				m_InSight.CogSocket.Sheet.ClearCellInfo(new SolmetorCellLocation(cell.Location));
			}
		}

		public void Undo()
		{
			foreach (SolmetorCogCellResult cell in m_OldState)
			{
				m_InSight.CogSocket.Sheet.SetCellInfo(new SolmetorCellInfo(new SolmetorCellLocation(cell.Location), cell.Name, cell.Input, cell.Output));

			}
		}
	}
}
