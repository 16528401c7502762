/*
 * Turns any change in an observable collection of view models into a Changed event. It fires when
 * the collection is replaced, when items are added, removed or reset, and when a tracked item
 * raises PropertyChanged for a name not in NonTriggeringProperties. The hookedItems list mirrors
 * every PropertyChanged subscription, so a Reset, which reports no old items, can still unhook
 * what it dropped. The owner must call CollectionReplaced whenever it swaps collections, passing
 * the old one so its handlers are removed.
 */
namespace Cognex.Designer.Modbus.IDE.Internal.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Collections.Specialized;
    using System.Linq;

    internal class ViewModelCollectionChangeTracker<TItem>
        where TItem : INotifyPropertyChanged
    {
        #region Events
        internal event EventHandler Changed;
        #endregion

        #region Properties
        /// <summary>
        /// Property names whose changes are ignored; null means every item property change raises
        /// Changed.
        /// </summary>
        internal IEnumerable<string> NonTriggeringProperties { get; set; }

        /// <summary>
        /// Items currently subscribed; an item listed twice has been subscribed twice, and each
        /// Remove drops one entry.
        /// </summary>
        private readonly List<INotifyPropertyChanged> hookedItems = new List<INotifyPropertyChanged>();
        #endregion

        #region Methods
        /// <summary>
        /// Either argument may be null, for example a null old collection on first assignment;
        /// Changed is raised even when both are null.
        /// </summary>
        internal void CollectionReplaced(ObservableCollection<TItem> oldCollection, ObservableCollection<TItem> newCollection)
        {
            if (oldCollection != null)
            {
                oldCollection.CollectionChanged -= this.HanldeCollectionChanged;
                foreach (var item in oldCollection)
                {
                    item.PropertyChanged -= this.HandlePropertyChanged;
                    this.hookedItems.Remove(item);
                }
            }
            if (newCollection != null)
            {
                newCollection.CollectionChanged += this.HanldeCollectionChanged;
                foreach (var item in newCollection)
                {
                    item.PropertyChanged += this.HandlePropertyChanged;
                    this.hookedItems.Add(item);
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
            // A property named in NonTriggeringProperties is ignored; any other name raises
            // Changed once.
            if (this.NonTriggeringProperties != null && this.NonTriggeringProperties.Contains(e.PropertyName))
            {
                return;
            }

            this.OnChanged();
        }

        private void HanldeCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Reset drops every recorded subscription and resubscribes to whatever the collection
            // holds now, which after Clear is nothing.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                foreach (var item in this.hookedItems)
                {
                    item.PropertyChanged -= this.HandlePropertyChanged;
                }
                this.hookedItems.Clear();
                // The sender is the collection that raised the event; an ObservableCollection of
                // TItem passes this test.
                if (sender is IEnumerable<TItem> current)
                {
                    foreach (var item in current)
                    {
                        item.PropertyChanged += this.HandlePropertyChanged;
                        this.hookedItems.Add(item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                // The casts assume TItem is TagAssociationViewModel; any other item type throws
                // here. A Reset action carries no OldItems, so items cleared that way are
                // unhooked from the list of hooked items above.
                foreach (TagAssociationViewModel item in e.OldItems)
                {
                    item.PropertyChanged -= this.HandlePropertyChanged;
                    this.hookedItems.Remove(item);
                }
            }
            // Added items are subscribed so their later edits raise Changed too.
            if (e.NewItems != null)
            {
                foreach (TagAssociationViewModel item in e.NewItems)
                {
                    item.PropertyChanged += this.HandlePropertyChanged;
                    this.hookedItems.Add(item);
                }
            }
            // Raised once per collection event, whatever its action, after the subscriptions are
            // updated.
            this.OnChanged();
        }
        #endregion
    }
}
