/*
 * Moves one project component within an observable collection by removing it and reinserting it at
 * the target index.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    internal static class HandleCollectionExtension
    {
        // Move a item between indexes
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveItem(this System.Collections.ObjectModel.ObservableCollection<IProjectComponent> collection, int from, int to)
		{
            // Both indexes must name existing items, and this is checked before anything changes.
            if (from < 0 || to < 0 || from >= collection.Count || to >= collection.Count)
            {
                throw new System.ArgumentOutOfRangeException();
            }

            if (to == from)
            {
                return;
            }

            // Reinserting at to after the removal leaves the item at final index to: [A,B,C,D]
            // from 1 to 3 gives [A,C,D,B].
            IProjectComponent item = collection[from];
            collection.RemoveAt(from);
            collection.Insert(to, item);
        }
	}
}
