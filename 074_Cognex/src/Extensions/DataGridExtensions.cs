/*
 * Makes one left click start editing a DataGrid cell. FastEdit hooks the grid's preview
 * mouse-down, and the handler climbs from the clicked element to its cell and grid. It then
 * focuses the cell and either begins an edit or, for checkbox cells, only selects the row or cell.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Cognex.Extensions
{
	public static class DataGridExtensions
	{
		private static readonly Action LaunchDataGridCellFocusAction = delegate { };

		public static void FastEdit(this DataGrid dataGrid)
		{
			dataGrid.PreviewMouseLeftButtonDown += delegate(object sender, MouseButtonEventArgs args)
			{
				HandleMouseDown(args.OriginalSource, args);
			};
		}

		private static void HandleMouseDown(object sender, RoutedEventArgs e)
		{
			DataGridCell dataGridCell = (sender as UIElement)?.FindAncestor<DataGridCell>();
			// Clicks outside cells, or on cells already editing or read-only, keep the default
			// handling.
			if (dataGridCell == null || dataGridCell.IsEditing || dataGridCell.IsReadOnly)
			{
				return;
			}
			DataGrid dataGrid = dataGridCell.FindAncestor<DataGrid>();
			if (dataGrid == null)
			{
				return;
			}
			if (!dataGridCell.IsFocused)
			{
				dataGridCell.Focus();
			}
			if (!(dataGridCell.Content is CheckBox))
			{
				dataGrid.BeginEdit(e);
				// Running this empty action at Background priority blocks until higher-priority
				// queued work, such as laying out the editor, is done.
				dataGridCell.Dispatcher.Invoke(DispatcherPriority.Background, LaunchDataGridCellFocusAction);
				return;
			}
			if (dataGrid.SelectionUnit == DataGridSelectionUnit.FullRow)
			{
				DataGridRow dataGridRow = dataGridCell.FindAncestor<DataGridRow>();
				if (dataGridRow != null && !dataGridRow.IsSelected)
				{
					dataGridRow.IsSelected = true;
				}
			}
			else if (!dataGridCell.IsSelected)
			{
				dataGridCell.IsSelected = true;
			}
		}
	}
}
