namespace Cognex.Designer.IDE.Controls.Internal.FlatTree
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Collections.Specialized;

    /// <summary>
    /// A specialized collection that must be used only from the main thread.
    /// It allows you to bulk-edit the collection with a single notification.
    /// For WPF.
    /// </summary>
    internal sealed class BulkObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Will signal WPF to update this collection en masse, using a single notification.
        /// </summary>
        public void Reset(IEnumerable<T> items)
        {
            // Writing to Items skips ObservableCollection's per-item Add/Remove notifications. The
            // two property changes and the single Reset raised afterwards replace them. If items
            // is null, the collection is already cleared before foreach throws, and no
            // notification is sent.
            this.Items.Clear();
            foreach (T item in items)
            {
                this.Items.Add(item);
            }
            this.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            this.OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
