namespace DataGridHelpers
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    using VisualTreeHelpers;

    /// <summary>
    /// Extensions for accessing rows and cells of a <see cref="DataGrid"/>.
    /// </summary>
    internal static class DataGridExtensions
    {
        /// <summary>
        /// Get the container of an item inside of an ItemsControl.
        /// </summary>
        /// <param name="dataGrid">The data grid.</param>
        /// <param name="index">The row index to find.</param>
        /// <returns>The DataGridRow if found.</returns>
        internal static DataGridRow GetRow(this DataGrid dataGrid, int index)
        {
            // Returns null when the row has no generated container, for example when it is
            // virtualized out of view; the cast of null does not throw.
            return (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(index);
        }

        /// <summary>
        /// Get the container of an item inside of an ItemsControl.
        /// </summary>
        /// <param name="dataGrid">The data grid.</param>
        /// <param name="rowIndex">The row index of the requested cell.</param>
        /// <param name="columnIndex">The column index of the requested cell.</param>
        /// <returns>The <see cref="DataGridCell"/> if found.</returns>
        internal static DataGridCell GetCell(this DataGrid dataGrid, int rowIndex, int columnIndex)
        {
            // The row container may be missing, so the null check comes before searching for the
            // cells presenter.
            if (dataGrid.GetRow(rowIndex) is DataGridRow rowContainer)
            {
                var presenter = rowContainer.FindDescendant<DataGridCellsPresenter>();
                if (presenter != null)
                {
                    // Cell containers come from the presenter's own generator, indexed by column.
                    return (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex);
                }
            }

            // Null means either the row or its cells presenter was not available.
            return null;
        }

        /// <summary>
        /// Visits cells row by row, then column by column, and yields only the cells that contain a
        /// matching control.
        /// </summary>
        internal static IEnumerable<TControl> EnumerateCells<TControl>(this DataGrid dataGrid) where TControl : Visual
        {
            for (var counter = 0; counter < dataGrid.Items.Count; ++counter)
            {
                for (var counter1 = 0; counter1 < dataGrid.Columns.Count; ++counter1)
                {
                    // GetCell can return null, and FindDescendant returns null for a null visual,
                    // so a missing cell is skipped rather than throwing.
                    var control = dataGrid.GetCell(counter, counter1).FindDescendant<TControl>();
                    if (control != null)
                    {
                        yield return control;
                    }
                }
            }
        }
    }
}
