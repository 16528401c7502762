namespace DataGridHelpers
{
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Media;


	static class DataGridExtensions
	{
		/// <summary>
		/// Walks every row and column, so rows or columns the grid has not generated yet yield a
		/// null cell and are skipped.
		/// </summary>
		internal static IEnumerable<TControl> EnumerateCellVisuals<TControl>(this DataGrid dataGrid) where TControl : Visual
		{
			for (int rowIndex = 0; rowIndex < dataGrid.Items.Count; rowIndex++)
			{
				for (int columnIndex = 0; columnIndex < dataGrid.Columns.Count; columnIndex++)
				{
					DataGridCell cell = dataGrid.GetCell(rowIndex, columnIndex);
					TControl control = VisualTools.VisualTreeLookup.FindVisualChild<TControl>(cell);
					if (control != null)
					{
						yield return control;
					}
				}
			}
		}

		/// <summary>
		/// Returns null when the row container is not generated, such as a virtualized row out of
		/// view.
		/// </summary>
		internal static DataGridRow GetRow(this DataGrid d, int index)
            => (DataGridRow)d.ItemContainerGenerator.ContainerFromIndex(index);

		internal static DataGridCell GetCell(this DataGrid d, int i, int j)
        {
			// A row that is not generated fails the pattern match and falls through to null.
			if (d.GetRow(i) is DataGridRow rowContainer)
			{

				// now in that row find the cell presenter
				DataGridCellsPresenter presenter = VisualTools.VisualTreeLookup.FindVisualChild<DataGridCellsPresenter>(rowContainer);

				if (presenter != null)
				{

					// now its "easy" to find the cell
					var cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(j);

					// cell may be null if UI is virt and the column is out of view, ie it wasnt rendered.
					// so may want to call dataGrid.ScrollIntoView( DataGrid.Items[i] ) 1st
					// for e.g. for col 99, pass 99 as j.

					return cell;
				}
			}

			// Callers get null, not an exception, when the row or presenter is missing.
			return null;
		}
    }
}
