/*
 * Keeps a parent table validator's IsValid flag current for one or more observable collections of
 * ValidatedRow items. CollectionReplaced moves the CollectionChanged subscription from the old
 * collection to the new one and subscribes to each row's PropertyChanged, and OnCollectionChanged
 * keeps those row subscriptions in step as rows are added, removed or reset. Each of these paths
 * ends in Validate, which walks every registered collection and writes one combined result to the
 * parent. The hookedRows list records which rows are currently subscribed, so a Reset can detach
 * them even though it reports no removed items.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows.Validation
{
    public class CollectionValidator
    {
        /// <summary>
        /// Receives the combined result through IsValid and is handed to each row's own Validate
        /// call.
        /// </summary>
        private readonly ITableValidator parent;

        /// <summary>
        /// A set, so one collection instance is registered and subscribed at most once; when Add
        /// returns false in CollectionReplaced, the rows are not hooked a second time.
        /// </summary>
        private readonly HashSet<IEnumerable> registeredValidatorCollections;
        private IEnumerable<string> nonTriggeringProperties;
        private readonly List<INotifyPropertyChanged> hookedRows = new List<INotifyPropertyChanged>();

        public CollectionValidator(ITableValidator parent)
        {
            this.parent = parent;
            this.registeredValidatorCollections = new HashSet<IEnumerable>();
        }

        /// <summary>
        /// Property names whose changes must not start revalidation; when null, only the check
        /// against ValidatedRow's own properties filters changes.
        /// </summary>
        public IEnumerable<string> NonTriggeringProperties
        {
            get
            {
                return this.nonTriggeringProperties;
            }

            set
            {
                this.nonTriggeringProperties = value;
            }
        }
        
        /// <summary>
        /// The old collection is detached before the new one is attached, so passing the same
        /// instance for both unhooks and then rehooks its rows; Validate runs even when both
        /// arguments are null.
        /// </summary>
        public void CollectionReplaced<TItem>(ObservableCollection<TItem> oldCollection,
                                              ObservableCollection<TItem> newCollection) where TItem : ValidatedRow
        {
            if (oldCollection != null)
            {
                this.registeredValidatorCollections.Remove(oldCollection);
                oldCollection.CollectionChanged -= this.OnCollectionChanged;
                foreach (var item in oldCollection)
                {
                    this.UnhookRow(item);
                }
            }

            if (newCollection != null && this.registeredValidatorCollections.Add(newCollection))
            {
                newCollection.CollectionChanged += this.OnCollectionChanged;
                foreach (var item in newCollection)
                {
                    this.HookRow(item);
                }
            }

            this.Validate();
        }

        /// <summary>
        /// A row is invalid when its Validate yields any item; &amp;= keeps going rather than
        /// stopping, so every row in every collection is validated on each call, and with no
        /// registered collections IsValid becomes true.
        /// </summary>
        public void Validate()
        {
            bool allRowsValid = true;

            foreach (var registeredCollection in this.registeredValidatorCollections)
            {
                // The cast holds because collections only enter the set through
                // CollectionReplaced, whose TItem is constrained to ValidatedRow.
                foreach (ValidatedRow item in registeredCollection)
                {
                    allRowsValid &= !item.Validate(this.parent, registeredCollection).Any();
                }
            }
            
            this.parent.IsValid = allRowsValid;
        }

        private void HookRow(INotifyPropertyChanged row)
        {
            row.PropertyChanged += this.RowPropertyChanged;
            this.hookedRows.Add(row);
        }

        private void UnhookRow(INotifyPropertyChanged row)
        {
            row.PropertyChanged -= this.RowPropertyChanged;
            this.hookedRows.Remove(row);
        }

        private void RowPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The caller-supplied exclusions are checked before the reflection lookup below.
            if (this.nonTriggeringProperties != null && this.nonTriggeringProperties.Contains(e.PropertyName))
            {
                return;
            }

            // changes to properties declared by ValidatedRow itself never trigger validation
            if (typeof(ValidatedRow).GetProperties().Select(p => p.Name).Contains(e.PropertyName))
            {
                return;
            }

            this.Validate();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            IEnumerator enumerator;

            // Removed rows are unhooked and added rows hooked; a Reset carries no OldItems, so
            // on a Reset every tracked row is unhooked and the remaining rows are hooked again.
            if (args.OldItems != null)
            {
                // Each removed item is treated as a row and detached from RowPropertyChanged.
                enumerator = ((IEnumerable)args.OldItems).GetEnumerator();
                using (enumerator as System.IDisposable)
                {
                    while (enumerator.MoveNext())
                        this.UnhookRow(enumerator.Current as INotifyPropertyChanged);
                }
            }

            if (args.NewItems != null)
            {
                enumerator = ((IEnumerable)args.NewItems).GetEnumerator();
                using (enumerator as System.IDisposable)
                {
                    while (enumerator.MoveNext())
                        this.HookRow(enumerator.Current as INotifyPropertyChanged);
                }
            }

            // Handled after the add and remove branches, and rebuilt from every registered
            // collection rather than only the sender.
            if (args.Action == NotifyCollectionChangedAction.Reset)
            {
                foreach (var row in this.hookedRows)
                {
                    row.PropertyChanged -= this.RowPropertyChanged;
                }

                this.hookedRows.Clear();
                foreach (var registeredCollection in this.registeredValidatorCollections)
                {
                    foreach (INotifyPropertyChanged row in registeredCollection)
                    {
                        this.HookRow(row);
                    }
                }
            }

            // Runs for every action, including Move and Replace.
            this.Validate();
        }
    }
}
