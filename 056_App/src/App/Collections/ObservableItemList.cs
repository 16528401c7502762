/*
 * A CollectionItem collection that raises change notifications and hands each new instance to
 * AttachList on construction.
 */
using System.Collections.ObjectModel;
using CollectionItems;

namespace App.Collections
{
    internal partial class ObservableItemList : ObservableCollection<CollectionItem>
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObservableItemList()
        {
            // The list is still empty here, so AttachList receives the instance before any item is
            // added.
            AttachList(this);
        }
    }
}
