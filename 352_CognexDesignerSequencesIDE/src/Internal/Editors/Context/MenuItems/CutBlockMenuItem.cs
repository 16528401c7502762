/*
 * Adds a Cut entry, ordered first in category 4, that forwards to Edit.Cut and keeps the same
 * visibility rule as Copy but asks the base class before looking at the nodes.
 */
using System.Composition;
using System.Linq;
using System.Windows.Forms;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.Internal.Blocks;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), "_Cut", null, OrderSet = 0,
     IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/14-scissors_16xLG.png", CategorySet = "4")]
    [Shared]
    internal class CutBlockMenuItem : BlockMenuItem
    {
        #region Constructor

        [ImportingConstructor]
        public CutBlockMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        #endregion

        #region Overridden methods

        public override void Execute(IBaseNode[] selectedNodes)
        {
            Edit.Cut();
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // The base check runs first here, so it is consulted for every selection, unlike in
            // Copy where it can be skipped.
            if (base.IsVisible(selectedNodes))
            {
                // Hidden when every node wraps a sub-task in/out block, and also when there are no
                // nodes, since All holds on an empty array.
                return !selectedNodes.All(p => p.Subject is SubTaskInOutBlock);
            }
            return false;
        }
        #endregion
    }
}
