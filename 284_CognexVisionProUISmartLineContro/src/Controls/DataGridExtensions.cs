using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Cognex.VisionProUI.Controls.Internal.Utils;

namespace Cognex.VisionProUI.SmartLine.Controls.Controls
{
  /// <summary>
  /// Extension helpers for locating cells in a DataGrid, realizing them by scrolling when
  /// virtualization has not created them yet.
  /// </summary>
  public static class DataGridExtensions
  {
    public static DataGridCell GetCell(this DataGrid grid, DataGridRow row, int columnIndex = 0)
    {
      if(row == null) { return null; }

      var presenter = row.FindVisualChild<DataGridCellsPresenter>();
      if(presenter == null) { return null; }

      // Try to get the cell but it may possibly be virtualized
      if(presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex) is DataGridCell cell)
      {
        return cell;
      }

      // Now try to bring into view and retreive the cell
      grid.ScrollIntoView(row.Item, grid.Columns[columnIndex]);
      // ScrollIntoView may not generate the container synchronously, so this can still return null
      // after the scroll.
      cell = presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex) as DataGridCell;

      return cell;
    }
  }
}
