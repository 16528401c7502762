/*
 * Keeps an observable list of key-time setter collections, notifying listeners when the list
 * changes.
 */
using System.Runtime.CompilerServices;
using SetterTimelines;


namespace SetterTimelineGroups
{

    internal class KeyTimeSetterCollectionGroup : System.Collections.ObjectModel.ObservableCollection<SetterTimelines.KeyTimeSetterCollection>
    {
    }

}
