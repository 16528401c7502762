using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel
{
    /// <summary>
    /// Keeps DataGrid.SelectedItems and a bound list in step both ways, with each direction's
    /// handler switched off while the other writes.
    /// </summary>
    public static class DataGridExtensions
    {
        /// <summary>
        /// Two-way by default, so the grid's selection reaches the bound view model list without
        /// Mode=TwoWay in XAML.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsListProperty =
            DependencyProperty.RegisterAttached("SelectedItemsList", typeof(IList), typeof(DataGridExtensions),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
            new PropertyChangedCallback(OnSelectedItemsListChanged)));

        /// <summary>
        /// Keys are WeakReference objects, which compare by reference, so lookups scan with
        /// TryGetTarget instead of indexing by grid.
        /// </summary>
        private static readonly Dictionary<WeakReference<DataGrid>, NotifyCollectionChangedEventHandler> eventsDictionary =
            new Dictionary<WeakReference<DataGrid>, NotifyCollectionChangedEventHandler>();

        // A static event handler is used, the DataGrid of the current event is taken from the sender.
        public static void datagrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var dataGrid = sender as DataGrid; // get the reference to the DataGrid for the current event

            if (dataGrid is null) // No DataGrid identified, no need to process => return
                return;

            var selectedItemsList = GetSelectedItemsList(dataGrid); // Current DataProvider of DataGrid to update

            // get the WeakReference<DataGrid> registered for the target DataGrid of the current event
            var entryList = eventsDictionary.Keys.SingleOrDefault(p => p.TryGetTarget(out var target) && target == dataGrid);

            var notifySource = selectedItemsList as INotifyCollectionChanged;
            NotifyCollectionChangedEventHandler handler = null;

            // Without detaching, each Clear/Add below would fire the handler and rewrite
            // SelectedItems during this update.
            if (entryList is not null && notifySource is not null) // We don't want notification while we update
            {
                // get the handler for the current DataGrid
                handler = eventsDictionary[entryList];
                notifySource.CollectionChanged -= handler; // Remove handler
            }

            // The list is rebuilt in full from the grid's selection on every change, not patched.
            if (selectedItemsList is null)
                return;

            selectedItemsList.Clear();

            foreach (var item in dataGrid.SelectedItems)
                selectedItemsList.Add(item);

            // Reattach only when a handler was actually detached above.
            if (notifySource is not null && handler is not null)
                notifySource.CollectionChanged += handler; // Enable update mechanism between new DataProvider and DataGrid.SelectedItems
        }

        static void OnSelectedItemsListChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The current DataGrid for wich the connection to the new DataProvider must be updatet
            var dataGrid = d as DataGrid;

            if (dataGrid is null)
                return;

            // Reassigning the same list instance leaves everything as it is.
            if (e.OldValue == e.NewValue)
                return;

            // We don't want notification while we update
            dataGrid.SelectionChanged -= datagrid_SelectionChanged;

            if (e.OldValue is INotifyCollectionChanged oldDataProvider)
            {
                var entryOld = eventsDictionary.Keys.SingleOrDefault(p => p.TryGetTarget(out var target) && target == dataGrid);
                if (entryOld is not null)
                    oldDataProvider.CollectionChanged -= eventsDictionary[entryOld];
            }

            var newDataProvider = e.NewValue as INotifyCollectionChanged;

            // The list must be both observable and enumerable for grid selection to follow it. Any
            // other value only gets grid-to-list updates.
            if (newDataProvider is IEnumerable newItems) // Only supported type of DataProvider
            {
                // Set the list for current DataGrid and register handler for WeakRefernce of the current DataGrid
                // The handler holds the grid only weakly, so the static map does not keep it alive.
                var weakGrid = new WeakReference<DataGrid>(dataGrid);
                NotifyCollectionChangedEventHandler handlerNew = (s, ea) =>
                {
                    if (!weakGrid.TryGetTarget(out var grid))
                        return;

                    // Each list change replaces the whole grid selection with the list's current
                    // items.
                    grid.SelectionChanged -= datagrid_SelectionChanged; // To avoid a collision with the current update of the DataProvider we temporary diable the SelectionChanged-Event
                    grid.SelectedItems.Clear();
                    foreach (var item in newItems)
                        grid.SelectedItems.Add(item); // Copy the new DataProvider to the DataGrid.SelectedItem
                    grid.SelectionChanged += datagrid_SelectionChanged; // Reenabl the SelectionChanged-Event
                };

                // One handler per grid. A new list overwrites the stored handler for that grid.
                var entryNew = eventsDictionary.Keys.SingleOrDefault(p => p.TryGetTarget(out var target) && target == dataGrid);

                if (entryNew is null)
                    eventsDictionary.Add(new WeakReference<DataGrid>(dataGrid), handlerNew);
                else
                    eventsDictionary[entryNew] = handlerNew;

                // Enable update mechanism between new DataProvider and DataGrid.SelectedItems
                newDataProvider.CollectionChanged += handlerNew;

                // Generated rows are deselected, then any remaining selection is cleared.
                UnselectAllRows(dataGrid);

                foreach (var item in newItems)
                    dataGrid.SelectedItems.Add(item);
            }

            // Reattached in every case, including null or non-observable lists.
            dataGrid.SelectionChanged += datagrid_SelectionChanged;
        }

        private static void UnselectAllRows(DataGrid dataGrid)
        {
            foreach (var item in dataGrid.Items)
            {
                if (dataGrid.ItemContainerGenerator.ContainerFromItem(item) is DataGridRow row)
                    row.IsSelected = false;
            }

            dataGrid.UnselectAll();
        }

        public static IList GetSelectedItemsList(DataGrid dg)
        {
            return (IList)dg.GetValue(SelectedItemsListProperty);
        }

        public static void SetSelectedItemsList(DataGrid dg, IList value)
        {
            dg.SetValue(SelectedItemsListProperty, value);
        }

        /// <summary>
        /// Null when the row's container is not generated, for example when it is scrolled out of
        /// view.
        /// </summary>
        public static DataGridRow GetRow(this DataGrid dataGrid, int index)
        {
            return dataGrid.ItemContainerGenerator.ContainerFromIndex(index) as DataGridRow;
        }

        public static DataGridCell? GetCell(this DataGrid dataGrid, int row, int column)
        {
            return dataGrid.GetRow(row)?.FindVisualChild<DataGridCellsPresenter>(3)?.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
        }

        public static void ResizeColumn(this DataGrid dataGrid, int column, double delta)
        {
            // Row 0 is used only to reach the column. With no generated first row, nothing is
            // resized.
            var cell = GetCell(dataGrid, 0, column);

            if (cell is not null)
                cell.Column.Width = cell.Column.ActualWidth + delta;
        }
    }
}
