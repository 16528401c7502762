/*
 * Lets a DataGrid's columns be bound from an ObservableCollection through an attached property.
 * When the property changes, the change callback detaches the listener stored for the previous
 * collection. It then clears the grid's columns and refills them from the new collection. Finally
 * it subscribes a fresh listener and saves it in a private attached property, so the next change
 * can detach it. The listener mirrors moves, adds, removes, replacements and resets onto the
 * grid's Columns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows
{
	public class DataGridColumnsBehavior
	{
		public static readonly DependencyProperty BindableColumnsProperty =
			DependencyProperty.RegisterAttached("BindableColumns", typeof(ObservableCollection<DataGridColumn>), typeof(DataGridColumnsBehavior),
			   new UIPropertyMetadata(null, BindableColumnsPropertyChanged));

		/// <summary>
		/// Holds the listener delegate for each grid. Without it, a replaced collection would keep
		/// pushing changes into a grid it no longer drives.
		/// </summary>
		private static readonly DependencyProperty ColumnsChangedHandlerProperty =
			DependencyProperty.RegisterAttached("ColumnsChangedHandler", typeof(NotifyCollectionChangedEventHandler), typeof(DataGridColumnsBehavior));

		public static void SetBindableColumns(DependencyObject element, ObservableCollection<DataGridColumn> value)
		{
			element.SetValue(BindableColumnsProperty, value);
		}

		public static ObservableCollection<DataGridColumn> GetBindableColumns(DependencyObject element)
		{
			return (ObservableCollection<DataGridColumn>)element.GetValue(BindableColumnsProperty);
		}

		private static void BindableColumnsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var dataGrid = d as DataGrid;
			var bindingList = e.NewValue as ObservableCollection<DataGridColumn>;

			var oldList = e.OldValue as ObservableCollection<DataGridColumn>;
			var oldHandler = (NotifyCollectionChangedEventHandler)d.GetValue(ColumnsChangedHandlerProperty);
			if (oldList != null && oldHandler != null)
				oldList.CollectionChanged -= oldHandler;

			dataGrid.Columns.Clear();
			if (bindingList == null)
				return;

			foreach (var column in bindingList)
			{
				dataGrid.Columns.Add(column);
			}

			// The lambda captures this grid, so each grid gets its own delegate, and only that
			// delegate can be unsubscribed later.
			NotifyCollectionChangedEventHandler handler = (sender, e2) =>
			{
				switch (e2.Action)
				{
					case NotifyCollectionChangedAction.Move:
						// The indices line up because the grid was filled in the collection's
						// order and is changed only through this listener.
						dataGrid.Columns.Move(e2.OldStartingIndex, e2.NewStartingIndex);
						break;
					case NotifyCollectionChangedAction.Add:
						foreach (var newColumn in e2.NewItems)
						{
							dataGrid.Columns.Add(newColumn as DataGridColumn);
						}
						break;
					case NotifyCollectionChangedAction.Remove:
						foreach (var oldColumn in e2.OldItems)
						{
							dataGrid.Columns.Remove(oldColumn as DataGridColumn);
						}
						break;
					case NotifyCollectionChangedAction.Replace:
						// Puts the first new item at NewStartingIndex. For example, collection[2]
						// = c sets the grid's third column to c.
						dataGrid.Columns[e2.NewStartingIndex] = e2.NewItems[0] as DataGridColumn;
						break;
					case NotifyCollectionChangedAction.Reset:
						dataGrid.Columns.Clear();
						if (e2.NewItems != null)
						{
							foreach (var newColumn in e2.NewItems)
							{
								dataGrid.Columns.Add(newColumn as DataGridColumn);
							}
						}
						break;
					default:
						break;
				}

			};
			bindingList.CollectionChanged += handler;
			// Stored after subscribing so the next property change finds and removes exactly this
			// delegate.
			d.SetValue(ColumnsChangedHandlerProperty, handler);
		}
	}
}
