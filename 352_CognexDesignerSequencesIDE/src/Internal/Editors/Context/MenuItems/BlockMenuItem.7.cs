/*
 * Shows a block context menu entry only for a non-empty selection made entirely of block view
 * models over IBlock subjects or of nodes with SequenceLink subjects.
 */
using System.Linq;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    internal abstract class BlockMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            bool visible;
            // The Any check is needed because All returns true for an empty array.
            if (selectedNodes.Any<IBaseNode>())
            {
                visible = selectedNodes.All(n => (n is IBlockViewModel && n.Subject is IBlock) || n.Subject is SequenceLink);
            }
            else
            {
                visible = false;
            }
            return visible;
        }
    }
}
