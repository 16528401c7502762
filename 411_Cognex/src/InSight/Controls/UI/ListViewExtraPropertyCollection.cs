/*
 * Maps columns to ExtraProperty entries in a list searched by reference. Reading a column that has
 * no entry creates and stores one, so the indexer never returns null.
 */
using System.Collections.Generic;
using System.Linq;

using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
  partial class ListView
  {
    private class ExtraPropertyCollection
    {
      public int Count
      {
        get
        {
          return this.properties.Count;
        }
      }

      public ExtraProperty this[ListViewDetailColumn column]
      {
        get
        {
          return this.GetOrAdd(column);
        }

        set
        {
          // Setting removes every existing entry for the column before appending the new value.
          this.properties.RemoveAll(p => p.Key == column);
          this.properties.Add(value);
        }
      }

      private ExtraProperty GetOrAdd(ListViewDetailColumn column)
      {
        var result = properties.FirstOrDefault(p => p.Key == column);

        if(result == null)
        {
          result = new ExtraProperty {
            Key = column
          };

          this.properties.Add(result);
        }

        return result;
      }

      private readonly List<ExtraProperty> properties = new List<ExtraProperty>();
    }
  }
}
