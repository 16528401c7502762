/*
 * Describes a formula dialog view. It has a write-only OK state, function list and selected index,
 * a Telerik RadTreeNode tree with a node to select, help text with an argument start, end and
 * keyword, expression text with a cursor position and property-sheet flag, and focus transfer.
 */
using Cognex.InSight;
using Cognex.InSight.Internal;

using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IFormulaView
    {
        bool OkEnabled
        {
            set;
        }

        SolmetorFunction[] ListItems
        {
            set;
        }

        int SelectedItemIndex
        {
            set;
        }

        void InitTree(RadTreeNode root, RadTreeNode selected);

        void SetHelp(string help, int argStart, int argEnd, string helpKeyword);

        void SetText(string expr, int cursor, bool propertySheetEdit);

        void TransferFocus(bool shift);
    }
}
