/*
 * Extension methods that look up WPF DataGrid row and cell containers by index and gather controls
 * of one visual type from the grid's cells; a cell is found through its row container and that
 * row's cells presenter.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;

namespace DataGridHelpers
{
    internal static class DataGridExtensions
    {
        /// <summary>
        /// ContainerFromIndex yields null for rows whose container hasn't been generated, so
        /// callers must check the result.
        /// </summary>
        internal static DataGridRow GetRow(this DataGrid dataGrid, int row) => (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(row);

        internal static DataGridCell GetCell(this DataGrid dataGrid, int row, int column)
        {
            var rowContainer = dataGrid.GetRow(row);
            if (rowContainer != null)
            {
                var presenter = VisualHelper.FindVisualChild<System.Windows.Controls.Primitives.DataGridCellsPresenter>(rowContainer);
                if (presenter != null)
                    return (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
            }
            // Null when the row has no container or its cells presenter isn't found.
            return null;
        }

        internal static IEnumerable<TControl> EnumerateCells<TControl>(this DataGrid dataGrid) where TControl : System.Windows.Media.Visual
        {
            // Runs lazily on enumeration; cells with no matching child are skipped.
            for (int row = 0; row < dataGrid.Items.Count; row++)
            {
                for (int column = 0; column < dataGrid.Columns.Count; column++)
                {
                    var control = VisualHelper.FindVisualChild<TControl>(dataGrid.GetCell(row, column));
                    if (control != null)
                        yield return control;
                }
            }
        }
    }
}
