using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.Internal;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    /// <summary>
    /// Represents an abstract menu item for any sequence block.
    /// </summary>
    internal abstract class BlockMenuItem : BaseMenuItem
    {
        /// <summary>
        /// Gets the visibility of this menu item based on whether or not the selected nodes
        /// are all of the correct types. This menu item is only visible if all of the selected
        /// nodes are either ViewModels of some BaseBlock, or are instances of SequenceLink.
        /// </summary>
        /// <param name="selectedNodes">The currently selected nodes.</param>
        /// <returns>If this menu item is visible or not.</returns>
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // An empty selection hides the entry, because All would return true for no nodes.
            if (selectedNodes.Any())
            {
                // && binds tighter than ||, so a node passes if it is a block view model with an
                // IBlock subject, or if its subject is a SequenceLink.
                return selectedNodes.All(n =>
                    n is IBlockViewModel
                    && (n.Subject as IBlock) != null
                    || n.Subject is SequenceLink);
            }

            return false;
        }
    }
}
