/*
 * Numbers the rows of a Telerik grid depth-first, each row before its children, starting at 0.
 * Build picks the starting rows and walks each one's children recursively with a shared counter.
 * It stores one row-to-number entry per row, which the indexer and Exists look up by row
 * reference. Enumeration returns entries in the order rows were first numbered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Internal
{
    public sealed class GridViewRowIndexMap : IDisposable, IEnumerable<GridViewRowIndexMapItem>
    {
        public int this[GridViewRowInfo row]
        {
            get
            {
                GridViewRowIndexMapItem[] items = (from i in this.items
                                                   where i.Row == row
                                                   select i).ToArray();
                // A row with no entry gives -1, as does a row matched by more than one entry.
                if (items.Length > 1) return -1;
                GridViewRowIndexMapItem item = items.FirstOrDefault();
                if (item == null) return -1;
                return item.Index;
            }
        }

        public bool Exists(GridViewRowInfo row)
        {
            return (from i in items where i.Row == row select i).Any();
        }

        private readonly List<GridViewRowIndexMapItem> items = new List<GridViewRowIndexMapItem>();

        private GridViewRowIndexMap() { }

        ~GridViewRowIndexMap()
        {
            Dispose(false);
        }

        private void Add(GridViewRowInfo row, int index)
        {
            // A row reached again keeps its single entry and takes the newer number.
            var item = items.SingleOrDefault(i => i.Row == row);
            if (item == null)
            {
                item = new GridViewRowIndexMapItem
                {
                    Row = row
                };
                items.Add(item);
            }

            item.Index = index;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only an explicit Dispose clears the entries and their row references; the
                // finalizer path clears nothing.
                for (int i = items.Count - 1; -1 < i; i--)
                {
                    items[i].Row = null;
                    items.RemoveAt(i);
                }
            }
        }

        public static GridViewRowIndexMap Build(GridView grid)
        {
            var md = new GridViewRowIndexMap();

            int index = -1;
            // Roots are taken in Index order. Example: root A with children B and C, then root D,
            // gives A=0, B=1, C=2, D=3.
            var rootedChildren = grid.ChildRows.Where(r => r.IsRootRow()).OrderBy(r => r.Index).ToArray();
            // For when we have a cyclic relationship, b/c by definition there aren't any roots
            if (rootedChildren.Length == 0 && grid.ChildRows.Count > 0)
            {
                rootedChildren = grid.ChildRows.OrderBy(r => r.Index).ToArray();
            }
            foreach (var row in rootedChildren) GridTraverser(md, row, ref index);
            return md;
        }

        private static void GridTraverser(GridViewRowIndexMap map, GridViewRowInfo row, ref int index)
        {
            // Pre-incrementing the shared counter, which starts at -1, gives the first row 0 and
            // each later row the next number.
            map.Add(row, ++index);
            if (row.HasChildRows())
            {
                foreach (var ct in row.ChildRows)
                {
                    // from Telerik
                    // one row in the list could be the row iteself
                    // the row group is the parent of the row
                    // just skip this case
                    if (ct == row) continue;
                    // The counter is passed by ref so numbering continues across siblings and
                    // subtrees instead of restarting in each call.
                    GridTraverser(map, ct, ref index);
                }
            }
        }

        public IEnumerator<GridViewRowIndexMapItem> GetEnumerator()
        {
            foreach (var r in items) yield return r;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (var r in items) yield return r;
        }
    }

    public class GridViewRowIndexMapItem
    {
        public GridViewRowInfo Row { get; internal set; }

        public int Index { get; internal set; }
    }
}
