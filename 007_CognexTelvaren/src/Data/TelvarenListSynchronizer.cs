using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Collections;

namespace Cognex.Telvaren.Data
{
    /// <summary>
    /// Used to synchronize a destination .NET Generic List of DestinationItemType 
    /// to a source collection.
    /// </summary>
    [ComVisible(false)]
    public sealed class TelvarenListSynchronizer<DestinationItemType, SourceItemType>
    {
        /// <summary>
        /// Determine the relative order of two items.
        /// </summary>
        /// <param name="destinationItem">Item in destination table</param>
        /// <param name="sourceItem">Item in source table</param>
        /// <returns>A negative number if source sorts after destination.
        /// Zero if destination and source sort identically.
        /// A positive number if source sorts before destination.</returns>
        [ComVisible(false)]
        public delegate int Compare(DestinationItemType destinationItem, SourceItemType sourceItem);

        /// <summary>
        /// Called when the destination should have its contents updated
        /// to reflect the contents of the source.
        /// </summary>
        /// <param name="destinationItem">Corresponding item in destination
        ///     table.</param>
        /// <param name="sourceItem">Item in source table.</param>
        /// <param name="destinationIndex">Index of destination item.</param>
        /// <param name="sourceIndex">Index of source item.</param>
        /// <returns>True if the destination was changed.</returns>
        [ComVisible(false)]
        public delegate bool Match(DestinationItemType destinationItem, 
                                   SourceItemType sourceItem,
                                   int destinationIndex,
                                   int sourceIndex);

        /// <summary>
        /// Called when an item should be inserted into the destination table.
        /// The index specified is the index at which the new item should be 
        /// added.
        /// </summary>
        /// <param name="destinationIndex">Index of new item.</param>
        /// <param name="sourceItem">Source item.</param>
        [ComVisible(false)]
        public delegate void Insert(int destinationIndex, SourceItemType sourceItem);

        /// <summary>
        /// Called when an item should be removed from the destination table.
        /// </summary>
        /// <param name="destinationIndex">Index of destination item.</param>
        [ComVisible(false)]
        public delegate void Remove(int destinationIndex);

        /// <summary>
        /// Synchronize the items in a list to some other list.
        /// 
        /// This method works by finding any items in the destination list
        /// that are not in the source list and calling removeItem for them.
        /// It also finds any items missing from the destination and
        /// calls insertItem to insert them.  It calls the matchItems delegate
        /// for each item that matches, and returns true if any 
        /// changes were made.
        /// 
        /// The list provided in sourceList must have its items sorted by itemComparer.
        /// </summary>
        /// <param name="destinationList"> List with contents destination.</param>
        /// <param name="sourceList"> List with contents source.</param>
        /// <param name="sourceItemValid"> Delegate that declares items in source 
        ///     list as valid.</param>
        /// <param name="beyondEndOfSource"> Optional delegate that declares an invalid
        ///     source item as lying beyond the end of the source; processing then stops.</param>
        /// <param name="itemComparer"> Delegate that compares items from source
        ///     and destination and returns 0 for equal and a positive number when
        ///     the source item is considered "less" than the destination item.</param>
        /// <param name="matchItems"> Delegate used to update destination item
        ///     based on source item.</param>
        /// <param name="insertItem"> Delegate used to insert new item in destination 
        ///     list.</param>
        /// <param name="removeItem"> Delegate used to remove item in destination 
        ///     list.</param>
        /// <returns>Returns true if any changes were made to the destination
        ///     list.</returns>
        public static bool Synchronize(IList<DestinationItemType> destinationList,
                                       IEnumerable sourceList,
                                       Predicate<SourceItemType> sourceItemValid,
                                       Predicate<SourceItemType> beyondEndOfSource,
                                       Compare itemComparer,
                                       Match matchItems,
                                       Insert insertItem,
                                       Remove removeItem)
        {
            // Returned to the caller as the only report of whether any delegate altered the
            // destination. It stays false when both lists already agree, including when both are
            // empty.
            bool changed = false;
            // Both indexes start before the first element because each is advanced before use.
            // destinationIndex always ends on the last destination item that was matched or
            // inserted, so everything after it is surplus once the source is done.
            int destinationIndex = -1;
            int sourceIndex = -1;

            foreach (SourceItemType sourceItem in sourceList)
            {
                // Counts every enumerated item, skipped ones included, so the index handed to
                // matchItems is the position in the source as enumerated.
                sourceIndex++;
                // only consider valid items in the source
                if (!sourceItemValid(sourceItem))
                {
                    // The source is sorted, so an item reported as past the end means no later
                    // item can be valid either. The rest of the source is not enumerated, and the
                    // trailing destination items are removed below.
                    if (beyondEndOfSource != null && beyondEndOfSource(sourceItem))
                    {
                        break;
                    }
                    // Skipped items never advance destinationIndex, so they get no counterpart and
                    // are not inserted.
                    continue;
                }
                // now make sure the destination table has a corresponding item
                // for each item in the source table.
                bool matched = false;
                while (true)
                {
                    destinationIndex++;
                    // Count is read on every pass because insertItem and removeItem change the
                    // list while it is walked. They must act on destinationList itself or the
                    // indexes fall out of step.
                    if (destinationIndex >= destinationList.Count)
                    {
                        // Destination exhausted: control falls through to the insert with
                        // destinationIndex equal to Count, so the source item is appended.
                        break;
                    }
                    DestinationItemType destinationItem = destinationList[destinationIndex];
                    int compare = itemComparer(destinationItem, sourceItem);
                    if (compare == 0)   // matching items
                    {
                        // matchItems may be null; a match then counts as no change.
                        if (matchItems != null)
                        {
                            changed |= matchItems(destinationItem, sourceItem,
                                                  destinationIndex, sourceIndex);
                        }
                        matched = true;
                        break;
                    }
                    // Negative: the destination item sorts before the current source item, so no
                    // later source item can match it either.
                    if (compare < 0)    // destination item missing from source table
                    {
                        removeItem(destinationIndex);
                        changed = true;
                        // Undoes the coming advance so the same index is compared again; it now
                        // holds the item that followed the removed one.
                        --destinationIndex;
                        continue;
                    }
                    // Positive: the source item belongs before the current destination item. The
                    // insert below lands at destinationIndex and pushes that item up one, and the
                    // next source item starts comparing from it.
                    break;
                }
                if (matched)
                {
                    continue;
                }
                // if we made it here then we need to insert a new item
                insertItem(destinationIndex, sourceItem);
                changed = true;
            }
            // remove any extra items from the destination table.
            for (int i = destinationList.Count - 1; i > destinationIndex; --i)
            {
                // Runs from the end backwards so each removal leaves the lower indexes still to be
                // removed unchanged. With an empty or fully skipped source, destinationIndex is
                // still -1 and the whole destination is emptied.
                removeItem(i);
                changed = true;
            }
            return changed;
        }
    }
}
