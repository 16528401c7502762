using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Cognex.InSight.EZBuilderView
{
    /// <summary>
    /// Batches changes to a grid's item list (the format buffer and write function grids): no list-changed
    /// events while the items are reloaded, and at most one reset at the end.
    /// </summary>
    internal static class BindingListExtensions
    {
        public static void BeginUpdate<T>(this BindingList<T> list)
        {
            list.RaiseListChangedEvents = false;
        }

        /// <summary>Turns the list's events back on; with reset, the grid rebuilds its rows (else the items' own changes show).</summary>
        public static void EndUpdate<T>(this BindingList<T> list, bool reset)
        {
            list.RaiseListChangedEvents = true;
            if (reset)
            {
                list.ResetBindings();
            }
        }
    
        /// <summary>
        /// Puts the given items back as the grid's list (a cancelled selection dialog's snapshot), the grid laid
        /// out and its rows rebuilt once.
        /// </summary>
        public static void PerformSafeRefresh<T>(this System.Windows.Forms.Control grid, BindingList<T> items, IEnumerable<T> newItems)
        {
            var snapshot = new List<T>(newItems);
            grid.SuspendLayout();
            items.BeginUpdate();
            try
            {
                items.Clear();
                foreach (T item in snapshot)
                {
                    items.Add(item);
                }
            }
            finally
            {
                items.EndUpdate(true);
                grid.ResumeLayout();
            }
        }

        /// <summary>The index of the first item that matches, or -1 (the train input among the listed cell texts).</summary>
        public static int IndexOf<T>(this IEnumerable<T> items, Func<T, bool> match)
        {
            return items.FirstIndex(match);
        }

        /// <summary>The index of the first item that matches, or -1 (the robot position lists' custom item).</summary>
        public static int FirstIndex<T>(this IEnumerable<T> items, Func<T, bool> match)
        {
            int index = 0;
            foreach (T item in items)
            {
                if (match(item))
                {
                    return index;
                }
                index++;
            }
            return -1;
        }
    }
}
