// Written for this project: the tag lists, the event log and the runtime form sort a ListView by a
// column in a chosen direction with ListViewItemComparer(column, ascending); no part holds that form.
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace Cognex.InSight.Opc.Controls
{
    /// <summary>Orders ListViewItems by the text of one sub-item column, ascending or descending.</summary>
    internal class ListViewItemComparer : IComparer
    {
        private readonly int mColumn;
        private readonly bool mAscending;

        public ListViewItemComparer(int column, bool ascending)
        {
            mColumn = column;
            mAscending = ascending;
        }

        public int Compare(object x, object y)
        {
            int result = string.Compare(Text((ListViewItem)x), Text((ListViewItem)y), true, CultureInfo.CurrentCulture);
            return mAscending ? result : -result;
        }

        // An item with fewer sub-items than the column sorts as empty text.
        private string Text(ListViewItem item)
        {
            return mColumn < item.SubItems.Count ? item.SubItems[mColumn].Text : string.Empty;
        }
    }
}
