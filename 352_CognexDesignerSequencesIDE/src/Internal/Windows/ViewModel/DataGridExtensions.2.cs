/*
 * Keeps a DataGrid's selection and a bound IList in step through a two-way attached property, and
 * adds helpers that find realized rows and cells by index and resize a column. Setting the
 * property subscribes a handler to the list's CollectionChanged, stores it in a static map keyed
 * by weak grid references, and then selects the list's items in the grid. When the user changes
 * the selection, the list is refilled from SelectedItems while that handler is detached, so the
 * refill does not echo back into the grid.
 */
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
    public static partial class DataGridExtensions
    {
        /// <summary>
        /// Keys are matched by their current target, not by reference, so each lookup scans all
        /// keys. SingleOrDefault would throw if two keys pointed at the same grid, which the
        /// add-or-replace logic below prevents.
        /// </summary>
        private static readonly Dictionary<WeakReference<DataGrid>, NotifyCollectionChangedEventHandler> _handlers = new Dictionary<WeakReference<DataGrid>, NotifyCollectionChangedEventHandler>();
        public static readonly DependencyProperty SelectedItemsListProperty =
            DependencyProperty.RegisterAttached(
                "SelectedItemsList", typeof(IList),
                typeof(DataGridExtensions),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemsListChanged));

        public static void datagrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(sender is DataGrid datagrid))
                return;

            IList list = GetSelectedItemsList(datagrid);
            if (list == null)
                return;

            // The handler is detached so that the Clear and Add calls below do not raise list
            // changes that would be pushed back into the grid.
            var weakHandle = _handlers.Keys.SingleOrDefault(p => { return p.TryGetTarget(out var t) && t == datagrid; });
            var observable = list as INotifyCollectionChanged;
            NotifyCollectionChangedEventHandler handler = null;
            if (weakHandle != null && observable != null)
            {
                handler = _handlers[weakHandle];
                observable.CollectionChanged -= handler;
            }

            list.Clear();
            foreach (var item in datagrid.SelectedItems)
                list.Add(item);

            // The handler is reattached only when it was detached above, so a grid with no stored
            // handler never gains one here.
            if (handler == null)
                return;

            if (observable == null)
                return;

            observable.CollectionChanged += handler;
        }

        private static void OnSelectedItemsListChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not DataGrid datagrid)
                return;

            // Setting the same list instance again leaves all subscriptions unchanged.
            if (e.OldValue == e.NewValue)
                return;

            // The selection handler stays off while the grid is reselected below, so those
            // selection changes do not rewrite the list being read. It is added again even when
            // the new value is null.
            datagrid.SelectionChanged -= datagrid_SelectionChanged;
            var newValue = e.NewValue as INotifyCollectionChanged;

            // A list that does not raise CollectionChanged skips this block. It is still filled
            // from the grid, but edits to it never reach the grid.
            if (e.NewValue != null && newValue is IEnumerable items)
            {
                // The lambda captures this list and a weak reference to this grid, so a later binding
                // needs a new handler, which replaces the old one in the map.
                var weakGrid = new WeakReference<DataGrid>(datagrid);
                NotifyCollectionChangedEventHandler changedHandler = (sender, args) =>
                {
                    if (weakGrid.TryGetTarget(out var grid))
                        OnSelectedItemsListCollectionChanged(grid, newValue, args);
                };
                var weakHandle = _handlers.Keys.SingleOrDefault(p => { return p.TryGetTarget(out var t) && t == datagrid; });

                if (weakHandle == null)
                    _handlers.Add(new WeakReference<DataGrid>(datagrid), changedHandler);
                else
                {
                    // The old list is unsubscribed only when a handler for this grid was already
                    // stored.
                    if (e.OldValue is INotifyCollectionChanged oldList)
                        oldList.CollectionChanged -= _handlers[weakHandle];
                    _handlers[weakHandle] = changedHandler;
                }

                newValue.CollectionChanged += changedHandler;
                // Realized rows are cleared directly, then the whole selection is cleared, and
                // finally each list item is selected in order.
                SyncData(datagrid);
                datagrid.UnselectAll();

                foreach (var item in items)
                    datagrid.SelectedItems.Add(item);
            }

            datagrid.SelectionChanged += datagrid_SelectionChanged;
        }

        /// <summary>
        /// Only rows with generated containers are touched. Virtualized items return null and keep
        /// their state.
        /// </summary>
        private static void SyncData(DataGrid datagrid)
        {
            var list = ((IEnumerable)datagrid.Items).GetEnumerator();
            // The enumerator is disposed only if it implements IDisposable.
            using (list as IDisposable)
            {
                while (list.MoveNext())
                {
                    DataGridRow row = datagrid.ItemContainerGenerator.ContainerFromItem(list.Current) as DataGridRow;
                    if (row != null)
                        row.IsSelected = false;
                }
            }
        }

        public static IList GetSelectedItemsList(DataGrid dg)
        {
            return (IList)dg.GetValue(SelectedItemsListProperty);
        }

        public static void SetSelectedItemsList(DataGrid dg, IList value)
        {
            dg.SetValue(SelectedItemsListProperty, value);
        }

        public static DataGridRow GetRow(this DataGrid dataGrid, int index)
        {
            // The result is null when the row at that index has not been generated, for example
            // because it is scrolled out of a virtualizing panel.
            DataGridRow row = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(index);

            return row;

        }

        public static DataGridCell GetCell(this DataGrid dataGrid, int row, int column)
        {
            DataGridRow rowContainer = dataGrid.GetRow(row);

            if (rowContainer != null)
            {
                DataGridCellsPresenter presenter = rowContainer.FindVisualChild<DataGridCellsPresenter>(3);

                // try to get the cell but it may possibly be virtualized
                var iGen = presenter?.ItemContainerGenerator;
                if (iGen?.ContainerFromIndex(column) is DataGridCell cell)
                    return cell;
            }

            return null;
        }
        public static void ResizeColumn(this DataGrid dataGrid, int column, double delta)
        {
            // Row 0 serves only to reach the column. On an empty grid, or when row 0 is not
            // realized, nothing happens. With an ActualWidth of 120 and a delta of 15, the column
            // becomes a fixed width of 135, and a negative delta narrows it.
            var cell = dataGrid.GetCell(0, column);
            if (cell != null)
            {
                (cell.Column as DataGridColumn).Width = ((cell.Column as DataGridColumn).ActualWidth) + delta;      
            }
       
        }

    }
}
