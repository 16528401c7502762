using System;
using System.Collections.Generic;
using Cognex.InSight.Internal;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// An action to be performed when we would like to automatically update references across a spreadsheet like CVEXE7356
	/// </summary>
	[System.Runtime.InteropServices.Guid("AA3E8349-892D-4821-9807-10D3FC22DAC8")]
	public class UndoReferenceRedirectAction : UndoEntireSheetAction, IUndoAction
	{
		SolmetorCellLocation m_OldReference;
		SolmetorCellLocation m_NewReference;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="isp"></param>
		/// <param name="oldReference"></param>
		/// <param name="newReference"></param>
		internal UndoReferenceRedirectAction(SolmetorIspClient isp, SolmetorCellLocation oldReference, SolmetorCellLocation newReference)
			: base(isp)
		{
			m_OldReference = oldReference;
			m_NewReference = newReference;
		}


		/// <summary>
		/// Returns the logical name of this action. The return value
		/// is used to refer to this action by name in the Edit menu.
		/// </summary>
		public string Text
		{
			// Menu text shows the old and new reference joined by " >>> ".
			get { return String.Format("{0} >>> {1}", m_OldReference.ToString(), m_NewReference.ToString()); }
		}

		/// <summary>
		/// Restores the state of the spreadsheet after the action has been undone.
		/// </summary>
		public override void Redo()
		{
			// Retrieve a list of expressions we need to modify
			// This should be empty and not change after receiving a RedoUpdate packet, unless the user
			// has changed on some editor.
			Dictionary<SolmetorCellLocation, string> expressionsToModify = new Dictionary<SolmetorCellLocation, string>();
			Dictionary<SolmetorCellLocation, string> statesToModify = new Dictionary<SolmetorCellLocation, string>();
			SolmetorCellCollection cells = m_Isp.Results.Cells;

			// go through all the cells in our spreadsheet and see if we need to modify
			foreach (SolmetorCell cell in cells)
			{
				// don't attempt to modify our own cell! This should hopefully only be our own
				// cell, as it doesn't really make sense to redirect a link to oneself and could
				// introduce an infinite loop.
				if (cell.Location == m_NewReference) continue;

				if (cell.CellStateReference != null)
				{
					// Cell-state references are matched on their parsed location; a leading "$"
					// keeps both row and column absolute.
					if (SolmetorCellLocation.TryParse(cell.CellStateReference) == m_OldReference)
					{
						bool isAbs = cell.CellStateReference.StartsWith("$");
						statesToModify.Add(cell.Location, m_NewReference.ToString(isAbs, isAbs));
					}
				}

				SolmetorParse parse = SolmetorParse.Parse(m_Isp.FunctionTable, m_Isp.ProcessorConstants, cell.Expression, 0);
				CellRefRange[] refs = parse.CellReferences;
				string newExpression = null;
				// References are rewritten from last to first, so earlier text offsets stay valid
				// after a splice changes the string's length.
				for (int i = refs.Length - 1; i >= 0; i--)
				{
					CellRefRange curRef = refs[i];
					// Only single-cell references are redirected; ranges are left unchanged.
					if (curRef.Range.Columns == 1 && curRef.Range.Rows == 1)
					{
						if (curRef.Range.Location == m_OldReference)
						{
							// Whoa, a match! Time to quickly do some string modification
							if (newExpression == null) newExpression = cell.Expression; // Prepare to set the expression
							newExpression =
								newExpression.Substring(0, curRef.TextStart) + // Part of the string before us
								m_NewReference.ToString(curRef.AbsoluteRow, curRef.AbsoluteColumn) + // The new reference
								newExpression.Substring(curRef.TextEnd); // The other part
						}
					}
				}

				// if we modified this expression, record it as such
				if (newExpression != null) expressionsToModify.Add(cell.Location, newExpression);
			}

			// All changes are collected first and sent afterwards, so the scan reads an unmodified
			// sheet.
			try
			{
				// go through our list and update all the ISP results
				foreach (KeyValuePair<SolmetorCellLocation, string> pair in expressionsToModify)
				{
					m_Isp.SetExpression(pair.Key, pair.Value, true);
				}
				foreach (KeyValuePair<SolmetorCellLocation, string> pair in statesToModify)
				{
					m_Isp.SendCellState(new SolmetorCellRange(pair.Key), pair.Value); // update the cell state
				}
			}
			catch
			{
				// On any failure the whole sheet is restored from the base class backup and the
				// exception passes on.
				Undo(); // revert the change if there was a problem; this is the easiest way to get back to the correct (?) state.
				throw;
			}
		}
	}
}
