/*
 * Tracks a sort flag for each of four list view columns. Clicking the column last sorted flips its
 * flag, and clicking any other column sets its flag to true. A new comparer built from that column
 * and flag is then installed. Column indexes outside 0 to 3 make the array access throw.
 */
using System;
using System.Windows.Forms;

namespace Cognex.InSight.Opc.Controls.Internal {
  internal class EventLogController {

    private readonly bool[] _ColumnOrder;
    private Int32 _LastColumnSorted;

    internal EventLogController() {
      _ColumnOrder = new bool[4];
      _LastColumnSorted = 0;
      _ColumnOrder[_LastColumnSorted] = true;
    }

    public void OnColumnClick(ListView listView, Int32 column) {
      Boolean value = true;
      if (column == _LastColumnSorted) {
        value = !_ColumnOrder[column];
      }
      _ColumnOrder[column] = value;
      _LastColumnSorted = column;

      listView.ListViewItemSorter = new ListViewItemComparer(column, value);
    }
  }
}
