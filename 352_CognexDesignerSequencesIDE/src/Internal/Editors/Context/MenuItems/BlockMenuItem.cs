/*
 * Abstract base for context menu items that act on blocks and links in a sequence view; it
 * provides a shared visibility rule and leaves execution to derived classes.
 */
using System.Linq;

using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    /// <summary>
    /// Base class for referenced block actions.
    /// </summary>
    internal abstract class BlockMenuItem : BaseMenuItem
    {
        #region Construction

        protected BlockMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        #endregion

        #region IMenuItem Members

        /// <summary>
        /// Visible only for a non-empty selection in which every node is either a block view model
        /// wrapping an IBlock or a node whose subject is a SequenceLink. A mixed selection of
        /// blocks and links qualifies.
        /// </summary>
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            if (selectedNodes.Any())
            {
                return selectedNodes.All(n => (n is IBlockViewModel && n.Subject is IBlock) || n.Subject is SequenceLink);
            }

            return false;
        }
        #endregion
    }
}
