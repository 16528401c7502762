/*
 * Copies a named property value onto a column's cell template by reflection, then onto every
 * existing cell in that column, and repaints the column so the grid shows the change.
 */
using System;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls.Implementation
{
	class GridViewColumnHelpers
	{
		public static void SetColumnPropInternal(IGridViewColumn column,
			String property,
			Object value)
		{
			ThrowIfNoCellTemplate(column);

			IGridViewCell icell = column.GridViewCellTemplate;
			// The name must match a public property on the template's runtime type.
			icell.GetType().GetProperty(property).SetValue(icell, value, null);

			if (column.DataGridView != null)
			{
				SetPropOnAllCellsInColumn(column.DataGridView,
					column.Index,
					property,
					value);
			}
		}

		public static void SetPropOnAllCellsInColumn(DataGridView grid,
			Int32 columnIndex,
			String property,
			Object value)
		{
			DataGridViewRowCollection rows = grid.Rows;
			Int32 rc = rows.Count;
			for (Int32 i = 0; i < rc; i++)
			{
				// SharedRow reads each row without unsharing it; cells that are not IGridViewCell
				// are skipped.
				IGridViewCell cell = rows.SharedRow(i).Cells[columnIndex] as IGridViewCell;
				if (cell != null)
				{
					cell.GetType().GetProperty(property).SetValue(cell, value, null);
				}
			}
			grid.InvalidateColumn(columnIndex);
		}

		public static void ThrowIfNoCellTemplate(IGridViewColumn column)
		{
			if (column.GridViewCellTemplate == null)
			{
				throw new InvalidOperationException(
					"Operation cannot be completed because this " +
					"GridViewColumn does not have a CellTemplate.");
			}
		}
	}
}
