/*
 * Gives the sequence edit area's context menu items a shared rule for when they are shown.
 */
using System.Linq;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    /// <summary>
    /// Class for context menu items within edit area for sequences
    /// </summary>
    internal abstract class BlockMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Any() rejects an empty selection, for which All() alone would return true. Each node
            // must then be a block view model holding a block, or have a sequence link as its
            // subject.
            return selectedNodes.Any() && selectedNodes.All(n => (n is IBlockViewModel && (n.Subject as IBlock) != null) || n.Subject is SequenceLink);
        }
    }
}
