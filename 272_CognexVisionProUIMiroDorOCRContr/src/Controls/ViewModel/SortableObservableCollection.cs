/*
 * Adds two in-place reorderings to the suspendable collection, both carried out with Move calls on
 * the existing items.
 */
namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class SortableObservableCollection<T> : SuspendableObservableCollection<T>
    {
        public SortableObservableCollection() : base()
        {
        }

        public SortableObservableCollection(IList<T> items) : base(items)
        {
        }


        /// <summary>
        /// For each key in turn, the first item with that key moves to the key's position; earlier
        /// positions are already final. Example: items keyed C, A, B with keys A, B, C: A moves 1
        /// to 0 giving A, C, B, then B moves 2 to 1 giving A, B, C. Duplicate keys resolve to their
        /// first position through IndexOf.
        /// </summary>
        public void Sort<TKey>(Func<T, TKey> keySelector, IEnumerable<TKey> sortedKeys)
        {
            List<TKey> sortedKeysList = sortedKeys.ToList();
            foreach (var key in sortedKeysList)
            {
                var itemIndex = this.FirstIndexMatch(v => keySelector(v).Equals(key));
                var sortedIndex = sortedKeysList.IndexOf(key);

                if (itemIndex != sortedIndex)
                {
                    this.Move(itemIndex, sortedIndex);
                }
            }
        }

        /// <summary>
        /// Moves each item to its position in a sorted copy, front to back; items equal by Equals
        /// all resolve to their first occurrence.
        /// </summary>
        public void Sort<TKey>(Func<T, TKey> keySelector, IComparer<TKey> comparer)
        {
            List<T> sortedItems = this.Items.OrderBy(keySelector, comparer).ToList();
            foreach (var item in sortedItems)
            {
                this.Move(this.IndexOf(item), sortedItems.IndexOf(item));
            }
        }
    }
}
