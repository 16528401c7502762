/*
 * Base context menu item that is visible only when every selected node is either a block view
 * model whose subject is an IBlock, or a node whose subject is a SequenceLink.
 */
using System.Linq;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    internal abstract class BlockMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // All would return true over an empty selection, so an empty selection is handled here
            // and returns false.
            if (selectedNodes.Any())
            {
                return selectedNodes.All(
                    n => (n is Views.ViewModel.IBlockViewModel && ((n.Subject as IBlock) != null)) || (n.Subject as SequenceLink != null));
            }
            return false;
        }
    }
}
