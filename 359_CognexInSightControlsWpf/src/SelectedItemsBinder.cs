using System.Collections;
using System.Collections.Specialized;
using System.Windows.Controls;

namespace Cognex.InSight.Controls.Wpf
{
	/// <summary>
	/// Keeps a list box's selected items and a view model's collection of selected items the same,
	/// both ways. Syncing the selection keeps the horizontal scroll position of the given scroll
	/// viewer.
	/// </summary>
	public class SelectedItemsBinder
	{
		private readonly ListBox _listBox;
		private readonly IList _collection;
		private readonly ScrollViewer _scrollViewer;
		private bool _syncing;

		public SelectedItemsBinder(ListBox listBox, IList collection, ScrollViewer scrollViewer)
		{
			_listBox = listBox;
			_collection = collection;
			_scrollViewer = scrollViewer;
		}

		/// <summary>
		/// Selects the collection's items in the list box and starts following changes on both sides.
		/// </summary>
		public void Bind()
		{
			_listBox.SelectionChanged -= OnListSelectionChanged;
			_listBox.SelectionChanged += OnListSelectionChanged;
			if (_collection is INotifyCollectionChanged notifying)
			{
				notifying.CollectionChanged -= OnCollectionChanged;
				notifying.CollectionChanged += OnCollectionChanged;
			}
			SelectCollectionItems();
		}

		private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (!_syncing)
				SelectCollectionItems();
		}

		private void SelectCollectionItems()
		{
			double? offset = _scrollViewer?.HorizontalOffset;
			_syncing = true;
			try
			{
				_listBox.SelectedItems.Clear();
				foreach (var item in _collection)
					_listBox.SelectedItems.Add(item);
			}
			finally
			{
				_syncing = false;
			}
			if (offset.HasValue)
				_scrollViewer.ScrollToHorizontalOffset(offset.Value);
		}

		private void OnListSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_syncing)
				return;
			_syncing = true;
			try
			{
				foreach (var item in e.RemovedItems)
					_collection.Remove(item);
				foreach (var item in e.AddedItems)
				{
					if (!_collection.Contains(item))
						_collection.Add(item);
				}
			}
			finally
			{
				_syncing = false;
			}
		}
	}
}
