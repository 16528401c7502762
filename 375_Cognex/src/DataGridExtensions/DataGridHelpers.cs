/*
 * Looks up the generated row and cell containers of a WPF DataGrid through item container
 * generators, and walks every cell to collect visual descendants of a requested type. GetCell
 * resolves the row first, finds that row's cells presenter in the visual tree, then asks the
 * presenter's own generator for the column's container. EnumerateCells repeats that lookup for
 * each row and column index pair.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Runtime.CompilerServices;

namespace DataGridExtensions
{
    /// <summary>
    /// WPF extension methods to get UI elements of a DataGrid
    /// by column and row position
    /// </summary>
    internal static class DataGridHelpers
    {
        #region Public Methods


        /// <summary>
        /// Returns the row element of the DataGrid at the specified
        /// row index
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataGridRow GetRow(this DataGrid dataGrid, int rowIndex)
        {
            // ContainerFromIndex returns null for an item whose container has not been generated,
            // such as a row scrolled out of view under virtualization, so the result can be null.
            return (DataGridRow)(ContainerAt(GetItemContainerGenerator(dataGrid), rowIndex));
        }


        /// <summary>
        /// Gets Specific Cell
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataGridCell GetCell(this DataGrid dataGrid, int rowIndex, int columnIndex)
        {
            DataGridRow row = (DataGridRow)GetRowBoxed(dataGrid, rowIndex);
            if (row == null)
            {
                return null;
            }

            // A row's cells are hosted by its DataGridCellsPresenter, which is itself an
            // ItemsControl, so the column index is resolved through that presenter's generator.
            DataGridCellsPresenter presenter = VisualTreeUtilities.VisualTreeSearch.FindVisualChild<DataGridCellsPresenter>(row);
            if (presenter == null)
            {
                return null;
            }

            return (DataGridCell)ContainerAt(GetItemContainerGenerator(presenter), columnIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IEnumerable<TControl> EnumerateCells<TControl>(this DataGrid dataGrid)
            where TControl : Visual
        {
            // The loops run lazily as the caller enumerates; for example, 3 items and 2 columns
            // give six GetCell calls, and any cell without a matching descendant yields nothing.
            for (int rowIndex = 0; rowIndex < dataGrid.Items.Count; rowIndex++)
            {
                for (int columnIndex = 0; columnIndex < dataGrid.Columns.Count; columnIndex++)
                {
                    DataGridCell cell = GetCell(dataGrid, rowIndex, columnIndex);
                    TControl control = VisualTreeUtilities.VisualTreeSearch.FindVisualChild<TControl>(cell);
                    if (control != null)
                    {
                        yield return control;
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemContainerGenerator(object itemsControl)
        {
            // The cast throws InvalidCastException when the argument is not an ItemsControl.
            return ((ItemsControl)itemsControl).ItemContainerGenerator;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ContainerAt(object generator, int index)
        {
            return ((ItemContainerGenerator)generator).ContainerFromIndex(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowBoxed(object dataGrid, int rowIndex)
        {
            // The cast throws InvalidCastException when the argument is not a DataGrid.
            return GetRow((DataGrid)dataGrid, rowIndex);
        }

        #endregion Public Methods
    }
}
