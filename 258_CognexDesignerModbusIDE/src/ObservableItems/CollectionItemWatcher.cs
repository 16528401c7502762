using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Cognex.Designer.Modbus.IDE.Internal.ViewModels;

namespace ObservableItems
{
    /// <summary>
    /// Watches an observable collection and its items and reports their changes.
    /// </summary>
    internal class CollectionItemWatcher<T> where T : INotifyPropertyChanged
    {
        internal event EventHandler Changed;

        private readonly List<T> attachedItems = new List<T>();

        /// <summary>
        /// Names of item properties whose changes are not reported.
        /// </summary>
        internal IEnumerable<string> WatchedProperties { get; set; }

        /// <summary>
        /// Detaches the handlers from the old collection and attaches them to the new one.
        /// </summary>
        internal void SwapCollections(ObservableCollection<T> oldCollection, ObservableCollection<T> newCollection)
        {
            // Old items are detached before new ones are attached. An item in both collections, or
            // the same collection passed twice, ends with exactly one handler.
            if (oldCollection != null)
            {
                oldCollection.CollectionChanged -= OnCollectionChanged;

                foreach (T item in oldCollection)
                {
                    item.PropertyChanged -= OnItemPropertyChanged;
                    attachedItems.Remove(item);
                }
            }

            if (newCollection != null)
            {
                newCollection.CollectionChanged += OnCollectionChanged;

                foreach (T item in newCollection)
                {
                    item.PropertyChanged += OnItemPropertyChanged;
                    attachedItems.Add(item);
                }
            }
            
            // Raised even when both collections are null, so every swap produces one notification.
            RaiseChanged();
        }

        /// <summary>
        /// Raises the <see cref="Changed" /> event.
        /// </summary>
        protected virtual void RaiseChanged()
        {
            // The delegate is copied to a local so a handler that unsubscribes between the null
            // check and the call cannot cause a null invocation.
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    
        /// <summary>
        /// Invoked when one of the items contained in the collection have had a property change.
        /// </summary>
        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // When WatchedProperties is null, every item property change raises Changed.
            if (WatchedProperties != null && WatchedProperties.Contains(e.PropertyName))
            {
                return;
            }
            
            RaiseChanged();
        }

        /// <summary>
        /// Invoked when the collection has been changed.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removed items are detached so they stop raising Changed once they leave the
            // collection. A replace carries both old and new items.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                foreach (T item in attachedItems)
                {
                    item.PropertyChanged -= OnItemPropertyChanged;
                }

                attachedItems.Clear();

                IEnumerable<T> currentItems = sender as IEnumerable<T>;
                if (currentItems != null)
                {
                    foreach (T item in currentItems)
                    {
                        item.PropertyChanged += OnItemPropertyChanged;
                        attachedItems.Add(item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (TagAssociationViewModel oldItem in e.OldItems)
                {
                    oldItem.PropertyChanged -= OnItemPropertyChanged;
                    attachedItems.Remove((T)(object)oldItem);
                }
            }

            if (e.NewItems != null)
            {
                foreach (TagAssociationViewModel newItem in e.NewItems)
                {
                    newItem.PropertyChanged += OnItemPropertyChanged;
                    attachedItems.Add((T)(object)newItem);
                }
            }
            
            // Raised once per collection event, however many items it carries.
            RaiseChanged();
        }
    }
}
