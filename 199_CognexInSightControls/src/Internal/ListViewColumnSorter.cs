using System;
using System.Diagnostics;
using Cognex.Explorer;
using Cognex.InSight.Controls.Edit;

namespace Cognex.InSight.Controls.Internal {
    /// <summary>
    /// This class is an implementation of the 'IComparer' interface.
    /// </summary>
    public class ListViewColumnSorter : System.Collections.IComparer {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ListViewColumnSorter() {
            // Initialize the column to '0'.
            m_ColumnToSort = 0;

            // Initialize the sort order to 'ascending'.
            m_SortOrder = System.Windows.Forms.SortOrder.Ascending;

            //// Initialize the CaseInsensitiveComparer object.
            m_ObjectCompare = new System.Collections.CaseInsensitiveComparer(System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Output appears only when the "FileComparer" switch is configured at Info level or
        /// higher.
        /// </summary>
        private TraceSwitch mSwitch = new TraceSwitch("FileComparer", "Trace Level");

        /// <summary>
        /// This method is inherited from the IComparer interface.  
        /// It compares the two passed objects and returns an integer value representing the comparison
        /// </summary>
        public int Compare(object x, object y) {
            // Any failure is traced and rethrown with its original stack, so bad cell text aborts
            // the whole sort.
            try {
                int nCompareResult;

                //cast the input parameters back into ListViewItems (as expected)
                System.Windows.Forms.ListViewItem lvItem1 = (System.Windows.Forms.ListViewItem)x;
                System.Windows.Forms.ListViewItem lvItem2 = (System.Windows.Forms.ListViewItem)y;
                // Every item's Tag must be an IFileNode, or the cast throws. It is dereferenced
                // only for column 0.
                IFileNode fn1 = (IFileNode)(lvItem1.Tag);
                IFileNode fn2 = (IFileNode)(lvItem2.Tag);

                // Get the Sub Items for the current column
                System.Windows.Forms.ListViewItem.ListViewSubItem lvSubItem1 = lvItem1.SubItems[m_ColumnToSort];
                // Both items need a sub-item at m_ColumnToSort, otherwise indexing throws.
                System.Windows.Forms.ListViewItem.ListViewSubItem lvSubItem2 = lvItem2.SubItems[m_ColumnToSort];

                // try to reference the owner ListView
                System.Windows.Forms.ListView listView = lvItem1.ListView;

                Trace.WriteLineIf(mSwitch.TraceInfo, Strings.NL("Sorting Column ") + m_ColumnToSort);
                Trace.Indent();

                Trace.WriteLineIf(mSwitch.TraceInfo, lvSubItem1.Text);
                Trace.WriteLineIf(mSwitch.TraceInfo, lvSubItem2.Text);

                // Compare the proper columns
                switch (m_ColumnToSort) {
                    // Folders come before files, and names compare case-insensitively in the
                    // current culture. The direction flip at the end applies here too, so
                    // Descending lists files first.
                    case 0:
                        if (fn1.IsDirectory) {
                            if (fn2.IsDirectory) {
                                Trace.WriteLineIf(mSwitch.TraceInfo, Strings.NL("X dir, Y dir"));
                                nCompareResult = m_ObjectCompare.Compare(lvSubItem1.Text, lvSubItem2.Text);
                            } else {
                                Trace.WriteLineIf(mSwitch.TraceInfo, Strings.NL("X dir, Y file"));
                                nCompareResult = -1;
                            }
                        } else {
                            if (fn2.IsDirectory) {
                                Trace.WriteLineIf(mSwitch.TraceInfo, Strings.NL("X file, Y dir"));
                                nCompareResult = 1;
                            } else {
                                Trace.WriteLineIf(mSwitch.TraceInfo, Strings.NL("X file, Y file"));
                                nCompareResult = m_ObjectCompare.Compare(lvSubItem1.Text, lvSubItem2.Text);
                            }
                        }
                        break;
                    case 1:
                        // Right-aligned columns use numeric sort (hack)
                        System.Windows.Forms.HorizontalAlignment colAlignment = System.Windows.Forms.HorizontalAlignment.Right;
                        // An item outside any ListView is treated as right-aligned and sorted
                        // numerically.
                        if (listView != null)
                            colAlignment = listView.Columns[m_ColumnToSort].TextAlign;

                        if (colAlignment == System.Windows.Forms.HorizontalAlignment.Right) {
                            // Right-aligned text must be a plain integer. Empty text counts as 0,
                            // and anything else that does not parse throws FormatException.
                            int intX = lvSubItem1.Text.Length > 0 ? Int32.Parse(lvSubItem1.Text) : 0;
                            int intY = lvSubItem2.Text.Length > 0 ? Int32.Parse(lvSubItem2.Text) : 0;
                            // Only the sign is used. Values far apart, such as int.MaxValue and
                            // -1, overflow and wrap to the wrong sign unless checked arithmetic is
                            // on.
                            nCompareResult = (int)(intX - intY);
                        } else {
                            nCompareResult = m_ObjectCompare.Compare(lvSubItem1.Text, lvSubItem2.Text);
                        }
                        break;
                    case 2:
                        nCompareResult = m_ObjectCompare.Compare(lvSubItem1.Text, lvSubItem2.Text);
                        break;
                    case 3:
                        // Empty date text becomes DateTime.MinValue, so it sorts first when
                        // ascending.
                        System.DateTime emptyDT = new DateTime(0);
                        // Text is parsed with the current culture, so it must have been written in
                        // that culture, or Parse throws.
                        DateTime xDT = lvSubItem1.Text.Length > 0 ? DateTime.Parse(lvSubItem1.Text, System.Globalization.CultureInfo.CurrentCulture) : emptyDT;
                        DateTime yDT = lvSubItem2.Text.Length > 0 ? DateTime.Parse(lvSubItem2.Text, System.Globalization.CultureInfo.CurrentCulture) : emptyDT;
                        nCompareResult = DateTime.Compare(xDT, yDT);
                        break;
                    default:
                        // Columns past 3 compare equal, leaving their order to the sort algorithm.
                        nCompareResult = 0;
                        break;
                }
                Trace.Unindent();

                // SortOrder.None makes every pair equal.
                if (m_SortOrder == System.Windows.Forms.SortOrder.Ascending) {
                    return nCompareResult;
                } else if (m_SortOrder == System.Windows.Forms.SortOrder.Descending) {
                    return -nCompareResult;
                } else {
                    return 0;
                }
            } catch (Exception e) {
                Trace.WriteLine(e.Message);
                Trace.WriteLine(e.InnerException);
                Trace.WriteLine(e.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
        /// </summary>
        public int SortColumn {
            set {
                m_ColumnToSort = value;
            }
            get {
                return m_ColumnToSort;
            }
        }
        /// <summary>
        /// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
        /// </summary>
        public System.Windows.Forms.SortOrder Order {
            set {
                m_SortOrder = value;
            }
            get {
                return m_SortOrder;
            }
        }
        /// <summary>
        /// Specifies the column to be sorted
        /// </summary>
        private int m_ColumnToSort;
        /// <summary>
        /// Specifies the order in which to sort (i.e. 'Ascending').
        /// </summary>
        private System.Windows.Forms.SortOrder m_SortOrder;
        /// <summary>
        /// Case insensitive comparer object
        /// </summary>
        private System.Collections.CaseInsensitiveComparer m_ObjectCompare;
    }
}
