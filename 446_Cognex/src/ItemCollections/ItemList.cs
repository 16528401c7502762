using System.Collections.ObjectModel;
using VMgB4KaHnR7fjEmD4V;

namespace ItemCollections
{
    /// <summary>
    /// Derives ObservableCollection so bound views refresh on add, remove and clear.
    /// </summary>
    internal class ItemList : ObservableCollection<CollectionItem>
    {
        public ItemList()
        {
        }
    }
}
