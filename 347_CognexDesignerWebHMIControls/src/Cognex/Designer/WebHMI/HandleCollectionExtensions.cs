using System;
using System.Collections.ObjectModel;

using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI
{
    /// <summary>
    /// Static utility methods
    /// </summary>
    public static class HandleCollectionExtensions
    {

        /// <summary>
        /// Moves an item in a collection from one position to another.
        /// </summary>
        /// <param name="collection">The collection to move within</param>
        /// <param name="from">The current position of the item to be moved</param>
        /// <param name="to">The new position of the item</param>
        /// <exception cref="System.ArgumentOutOfRangeException">If from or to are out of range for this collection.</exception>
        public static void MoveItem(this ObservableCollection<IProjectComponent> collection, int from, int to)
        {
            // Both indices must name existing positions, so an item cannot be moved past the last
            // element.
            if (from < 0 || to < 0 || from >= collection.Count || to >= collection.Count)
            {
                throw new ArgumentOutOfRangeException();
            }

            // Nothing to move.
            if (to == from)
            {
                return;
            }

            // Remove the element from its old position.
            var item = collection[from];
            // The item is removed and then inserted at index "to", which counts positions after
            // removal. For example, MoveItem(0, 2) on [A, B, C] gives [B, C, A]. Observers see two
            // change notifications.
            collection.RemoveAt(from);

            // Insert it at its new position.
            collection.Insert(to, item);
        }
    }
}
