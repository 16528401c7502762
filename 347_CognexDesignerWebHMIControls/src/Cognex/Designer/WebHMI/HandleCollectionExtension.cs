/*
 * Moves one entry of a component collection to another index by removing it and reinserting it.
 */
using System;
using System.Collections.ObjectModel;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI
{

  public static class HandleCollectionExtension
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
      var entry = collection[from];
      // Inserting at to after the removal leaves the entry at index to: [A,B,C,D] moved from 1 to
      // 3 gives [A,C,D,B].
      collection.RemoveAt(from);
      collection.Insert(to, entry);
    }
  }

}
