/*
 * Helpers for reaching generated controls inside a WPF DataGrid. GetCells walks every row and
 * column and resolves each cell through GetCell. GetCell finds the row with GetRow, then looks up
 * the cell in the row's DataGridCellsPresenter. Within each cell, FindVisualChild returns the
 * first control of the requested type.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using VisualTreeHelpers;

namespace DataGridHelpers
{
  internal static class DataGridExtensions
  {
    /// <summary>
    /// ContainerFromIndex returns null when the row's container has not been generated, for example
    /// a row that virtualization has not realized.
    /// </summary>
    internal static DataGridRow GetRow(this DataGrid dataGrid, int rowIndex) => (DataGridRow) dataGrid.ItemContainerGenerator.ContainerFromIndex(rowIndex);

    internal static DataGridCell GetCell(this DataGrid dataGrid, int rowIndex, int columnIndex)
    {
      DataGridRow dataGridRow = dataGrid.GetRow(rowIndex);
      if (dataGridRow == null)
        return null;
      DataGridCellsPresenter presenter = dataGridRow.FindVisualChild<DataGridCellsPresenter>();
      if (presenter == null)
        return null;
      return (DataGridCell) presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex);
    }

    internal static IEnumerable<TControl> GetCells<TControl>(this DataGrid dataGrid) where TControl : Visual
    {
      for (int rowIndex = 0; rowIndex < dataGrid.Items.Count; ++rowIndex)
      {
        for (int columnIndex = 0; columnIndex < dataGrid.Columns.Count; ++columnIndex)
        {
          // GetCell can return null for an unrealized row. FindVisualChild then returns null, so
          // that cell is skipped rather than throwing.
          TControl child = dataGrid.GetCell(rowIndex, columnIndex).FindVisualChild<TControl>();
          if (child != null)
            yield return child;
        }
      }
    }
  }
}
