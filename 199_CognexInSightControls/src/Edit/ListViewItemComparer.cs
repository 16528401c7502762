using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Edit {
  /// <summary>
  /// Sorts a List containing ListViewItems by a column of type ListViewItem.ListViewSubItem.
  /// </summary>
  public class ListViewItemComparer :
    IComparer {
    /// <summary>
    /// Fixed at construction with no setter, so sorting by another column needs a new instance.
    /// </summary>
    int col;

    /// <summary>
    /// Default constructor. Zero is the default column. If other columns are desired, use
    /// <see cref="ListViewItemComparer.ListViewItemComparer(int)"/> instead.
    /// </summary>
    public ListViewItemComparer() {
      col = 0;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="column"><see cref="Int32"/>Zero-based index that indicate which column to use for comparison
    /// when using the <see cref="Array.Sort(Array, IComparer)"/>that takes this instance as a parameter></param>
    public ListViewItemComparer(int column) {
      col = column;
    }

    /// <summary>
    /// Sorts two ListViewItems, x and y, by the column indicated by constructing this instance
    /// of <see cref="ListViewItemComparer"/>.
    /// </summary>
    /// <param name="x">One of the objects of type ListViewItem to compare.</param>
    /// <param name="y">One of the objects of type ListViewItem to compare.</param>
    /// <see cref="IComparer.Compare(System.Object, System.Object)"/>
    /// <returns>A less than 0 value means x comes before y in the sort order. A 0 value means they are identical.
    /// A greater than 0 value means x comes after y in the sort order.</returns>
    public int Compare(object x, object y) {
      // Case-sensitive (ignoreCase is false), unlike the other sorters here, and always ascending.
      // Both arguments must be ListViewItems with a sub-item at col, or the cast or indexer
      // throws.
      return
        string.Compare(((ListViewItem)x).SubItems[col].Text,
                        ((ListViewItem)y).SubItems[col].Text,
                        false,
                        CultureInfo.CurrentCulture);
    }
  }
}
