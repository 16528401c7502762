/*
 * Merges one RadMenu's items into another according to each item's MergeType, and can undo merges.
 * Each Merge call creates a transaction on a static list that records every insertion and
 * replacement it makes, and keeps the source menu hidden through a VisibleChanged handler. Unmerge
 * takes the most recent transaction and reverses its records newest first, so merges are undone in
 * the reverse order they were made. Source items are matched to target items by Tag when one is
 * set, otherwise by MergeOrder position.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Provides a way to merge the items in one <see cref="T:RadMenu"/> into another taking
    /// advantage of Windows Forms's <see cref="T:MenuMerge"/> technology.
    /// </summary>
    public static class MenuMergeManager
    {
        /// <summary>
        /// One recorded change. The Remove pair names an item that Undo takes out of a collection,
        /// and the Add pair names an item that Undo puts back at AddIndex. Either pair may be
        /// unset, so one record can describe a plain insertion or a swap.
        /// </summary>
        class MenuItemMergeTransactionItem
        {
            public RadMenuItemBase RemoveItem { get; set; }

            public RadItemOwnerCollection RemoveCollection { get; set; }
            
            public bool ValidRemove
            {
                get { return RemoveItem != null && RemoveCollection != null; }
            }

            public RadMenuItemBase AddItem { get; set; }
            
            public RadItemOwnerCollection AddCollection { get; set; }

            public int AddIndex { get; set; }
            
            public bool ValidAdd
            {
                get { return AddItem != null && AddCollection != null; }
            }
        }

        class MenuItemMergeTransaction
        {
            readonly List<MenuItemMergeTransactionItem> items = new List<MenuItemMergeTransactionItem>();
            public RadMenu Source { get; private set; }
            
            public void Add(MenuItemMergeTransactionItem item)
            {
                items.Add(item);
            }

            public void Undo()
            {
                // Walking records newest first restores each collection step by step, so each
                // AddIndex refers to the collection as it stood right after that record's change.
                // For a Replace record, the displaced item is reinserted at its index before the
                // merged item is removed.
                foreach (var item in items.Reverse<MenuItemMergeTransactionItem>())
                {
                    if (item.ValidAdd)
                    {
                        item.AddCollection.Insert(item.AddIndex, item.AddItem);
                    }
                    if (item.ValidRemove)
                    {
                        item.RemoveCollection.Remove(item.RemoveItem);
                    }
                }

                // Unhooking lets the source menu be shown again after the undo.
                Source.VisibleChanged -= Source_VisibleChanged;
            }

            public MenuItemMergeTransaction(RadMenu source)
            {
                Source = source;
                Source.VisibleChanged += Source_VisibleChanged;
            }

            void Source_VisibleChanged(object sender, System.EventArgs e)
            {
                // the source can not be visible if we are merging it
                Source.Visible = false;
            }
        }

        /// <summary>
        /// Shared by every menu pair in the process; Unmerge acts on the newest entry whichever
        /// menus it involved.
        /// </summary>
        static readonly List<MenuItemMergeTransaction> transactions = new List<MenuItemMergeTransaction>();

        /// <summary>
        /// Merges the <paramref name="source"/> menu into the <paramref name="target"/> based on
        /// the MenuMerge property in the individual items.
        /// </summary>
        /// <param name="source">Defines the source of the menu items to be merged.</param>
        /// <param name="target">Defines the location to merge the source <see cref="T:RadMenuItem"/> items into.</param>
        public static void Merge(RadMenu source, RadMenu target)
        {
            // tag source as dirty
            var transaction = new MenuItemMergeTransaction(source);
            transactions.Add(transaction);

            // Now merge
            Merge(transaction, source.Items, target.Items);

            // Hide the source
            source.Visible = false;
        }

        /// <summary>
        /// Unmerges the last merge transaction
        /// </summary>
        public static void Unmerge()
        {
            // With no merges recorded, Unmerge does nothing.
            var transaction = transactions.LastOrDefault();
            if (transaction != null)
            {
                transaction.Undo();
                transactions.Remove(transaction);
            }
        }

        private static void Merge(MenuItemMergeTransaction transaction, RadItemOwnerCollection source, RadItemOwnerCollection target)
        {
            // currentTag and lastIndex track a run of consecutive Add items with the same tag, so
            // they land one after another. Example: for target [File, Edit, View] with Edit
            // matching the tag, A goes to index 2 and B to 3, giving [File, Edit, A, B, View]. Any
            // other merge type or an untagged item ends the run.
            string currentTag = null;
            int lastIndex = -1;
            for (int i = 0; i < source.Count; i++)
            {
                var menuItem = source[i] as RadMenuItemBase;
                switch (menuItem.MergeType)
                {
                    case MenuMerge.Add:
                        // Tag must be null or a string here; any other type makes the cast throw.
                        var tag = (string)menuItem.Tag;
                        if (tag != null)
                        {
                            int insertLocation;
                            if (tag == currentTag)
                            {
                                insertLocation = lastIndex;
                            }
                            else
                            {
                                insertLocation = FindMergeItemIndex(menuItem, target);
                                currentTag = tag;
                            }
                            insertLocation++;
                            // insert into insert location
                            target.Insert(insertLocation, menuItem);
                            lastIndex = insertLocation;
                        }
                        else
                        {
                            // just append
                            currentTag = null;
                            target.Add(menuItem);
                        }

                        // Only a removal is recorded, because the item was not in the target
                        // before.
                        transaction.Add(new MenuItemMergeTransactionItem
                        {
                            RemoveCollection = target,
                            RemoveItem = menuItem,
                        });
                        break;
                    case MenuMerge.MergeItems:
                        // Recurses into the matched target item's children under the same
                        // transaction; with no match, the subtree is skipped.
                        var mergeItem = FindMergeItem(menuItem, target);
                        if (mergeItem != null)
                        {
                            Merge(transaction, menuItem.Items, mergeItem.Items);
                        }
                        currentTag = null;
                        break;
                    // Remove leaves the target unchanged here and only ends any tag run.
                    case MenuMerge.Remove:
                        currentTag = null;
                        break;
                    case MenuMerge.Replace:
                        // Remove item at location
                        var removeItem = FindMergeItem(menuItem, target);
                        var index = FindMergeItemIndex(menuItem, target);
                        if (index < 0)
                        {
                            currentTag = null;
                            break;
                        }
                        target.RemoveAt(index);

                        // Replace with new one
                        target.Insert(index, menuItem);
                        currentTag = null;

                        transaction.Add(new MenuItemMergeTransactionItem
                        {
                            RemoveItem = menuItem,
                            RemoveCollection = target,
                            AddItem = removeItem,
                            AddCollection = target,
                            AddIndex = index,
                        });
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Matches by Tag when the source item has one; otherwise it takes the target item at
        /// position MergeOrder, so MergeOrder 2 picks target[2].
        /// </summary>
        private static RadMenuItemBase FindMergeItem(RadMenuItemBase menuItem, RadItemOwnerCollection target)
        {
            RadMenuItemBase mergeTarget;
            if (menuItem.Tag != null)
            {
                mergeTarget = target.FirstOrDefault(item => item.Tag == menuItem.Tag) as RadMenuItemBase;
            }
            else
            {
                mergeTarget = target[menuItem.MergeOrder] as RadMenuItemBase;
            }
            return mergeTarget;
        }

        private static int FindMergeItemIndex(RadMenuItemBase menuItem, RadItemOwnerCollection target)
        {
            var mergeTarget = FindMergeItem(menuItem, target);
            return target.IndexOf(mergeTarget);
        }
    }
}
