/*
 * Manages an ordered list of SolmetorEasyViewItem entries tied to a SolmetorInSight session and a
 * display. Items can be added, inserted at an index, removed by index or by cell location,
 * swapped, selected and scrolled into view, or replaced in bulk. Items, SelectedIndices and
 * ItemCount are read-only. SuspendUpdates and ResumeUpdates form a pair.
 */
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IEasyViewSetup
    {
        Cognex.InSight.SolmetorInSight InSight
        {
            get; set;
        }

        SolmetorInSightDisplay Display
        {
            get; set;
        }

        Cognex.InSight.SolmetorEasyViewItem[] Items
        {
            get;
        }

        int[] SelectedIndices
        {
            get;
        }

        int ItemCount
        {
            get;
        }

        void SwapItems(int i, int j);

        void AddItem(Cognex.InSight.SolmetorEasyViewItem item);

        /// <summary>
        /// Contains and one RemoveItem overload find items by SolmetorCellLocation instead of by
        /// position. Both RemoveItem overloads return a bool that callers can check.
        /// </summary>
        bool Contains(Cognex.InSight.SolmetorCellLocation location);

        bool RemoveItem(Cognex.InSight.SolmetorCellLocation location);

        bool RemoveItem(int index);

        void EnsureVisible(int index);

        void SelectItem(int index);

        void InitializeItems(IEnumerable<Cognex.InSight.SolmetorEasyViewItem> items);
        void ClearItems();
        void InsertItem(int index, Cognex.InSight.SolmetorEasyViewItem item);
        void SuspendUpdates();
        void ResumeUpdates();
        void 
            UpdateItems(IEnumerable<Cognex.InSight.SolmetorEasyViewItem> updatedItems);
    }
}
