/*
 * Moves one project component within an observable collection to a new index, rejecting
 * out-of-range indices and ignoring moves onto the same index.
 */
using Cognex.Designer.Core;
using System;
using System.Collections.ObjectModel;

namespace Cognex.Designer.WebHMI
{
    public static class HandleCollectionExtensions
    {
        public static void MoveItem(this ObservableCollection<IProjectComponent> collection, int from, int to)
        {
            if (from < 0 || to < 0 || from >= collection.Count || to >= collection.Count)
            {
                throw new ArgumentOutOfRangeException();
            }

            if (to == from)
            {
                return;
            }

            var item = collection[from];

            collection.RemoveAt(from);
            // Because the item was removed first, "to" is its final index: moving 0 to 2 in
            // [A,B,C] yields [B,C,A].
            collection.Insert(to, item);
        }
    }
}
