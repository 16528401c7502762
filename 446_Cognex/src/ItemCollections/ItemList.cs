/*
 * Holds CollectionItem objects and raises change events whenever items are added, removed or
 * replaced.
 */
using System.Collections.ObjectModel;
using CollectionItems;

namespace ItemCollections
{
    internal class ItemList : ObservableCollection<CollectionItem>
    {
        public ItemList()
        {
        }
    }
}
