/*
 * Abstract context-menu item that is visible only when something is selected and every selected
 * node is a block view model holding a block, or holds a sequence link.
 */
using System.Linq;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    internal abstract class BlockMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // The Any() check is needed because All() returns true on an empty array, which would
            // show the item with nothing selected.
            if (selectedNodes.Any())
            {
                return selectedNodes.All(n => (n is IBlockViewModel && n.Subject is IBlock) ||
                                              n.Subject is SequenceLink);
            }

            return false;
        }
    }
}
