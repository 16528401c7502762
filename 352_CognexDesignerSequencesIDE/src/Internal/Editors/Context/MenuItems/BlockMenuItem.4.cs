/*
 * Derived menu items are visible only for a non-empty selection where each node is a block view
 * model over a block, or has a SequenceLink subject.
 */
using System.Linq;

using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    internal abstract class BlockMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Because && binds tighter than ||, a SequenceLink subject qualifies whatever the
            // node's type.
            return selectedNodes.Any() &&
                   selectedNodes.All(n => n is IBlockViewModel && n.Subject is IBlock || n.Subject is SequenceLink);
        }
    }
}
