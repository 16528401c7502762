namespace Cognex.Designer.Modbus.IDE.Internal.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Collections.Specialized;
    using System.Linq;

    /// <summary>
    /// Raises Changed when the collection is replaced, when items are added or removed, or when any
    /// item property changes, except for properties listed in NonTriggeringProperties.
    /// </summary>
    internal class ViewModelCollectionChangeTracker<TItem>
        where TItem : INotifyPropertyChanged
    {
        #region Events
        internal event EventHandler Changed;
        #endregion

        #region Properties
        internal IEnumerable<string> NonTriggeringProperties { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Unhooks every old item before hooking the new ones, so replaced items stop raising
        /// Changed. Changed is raised even when both collections are null.
        /// </summary>
        internal void CollectionReplaced(ObservableCollection<TItem> oldCollection, ObservableCollection<TItem> newCollection)
        {
            if (oldCollection != null)
            {
                oldCollection.CollectionChanged -= this.HanldeCollectionChanged;
                foreach (var item in oldCollection)
                {
                    item.PropertyChanged -= this.HandlePropertyChanged;
                }
            }
            if (newCollection != null)
            {
                newCollection.CollectionChanged += this.HanldeCollectionChanged;
                foreach (var item in newCollection)
                {
                    item.PropertyChanged += this.HandlePropertyChanged;
                }
            }
            this.OnChanged();
        }
        protected virtual void OnChanged()
        {
            var handler = this.Changed;
            handler?.Invoke(this, EventArgs.Empty);
        }
        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // With a null list, every property change raises Changed.
            if (this.NonTriggeringProperties != null && this.NonTriggeringProperties.Contains(e.PropertyName))
            {
                return;
            }

            this.OnChanged();
        }

        private void HanldeCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                // The casts assume TItem is TagAssociationViewModel; any other item type throws
                // here. A Reset action carries no OldItems, so items cleared that way stay
                // subscribed.
                foreach (TagAssociationViewModel item in e.OldItems)
                {
                    item.PropertyChanged -= this.HandlePropertyChanged;
                }
            }
            if (e.NewItems != null)
            {
                foreach (TagAssociationViewModel item in e.NewItems)
                {
                    item.PropertyChanged += this.HandlePropertyChanged;
                }
            }
            this.OnChanged();
        }
        #endregion
    }
}
