/*
 * Adds a shared Copy entry to the block context menu that forwards to Edit.Copy and hides itself
 * when the selection holds only sub-task input/output blocks.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.Internal.Blocks;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), "_Copy", null, OrderSet = 1,
     IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/12_Copy_6524.png", CategorySet = "4")]
    [Shared]
    internal class CopyBlockMenuItem : BlockMenuItem
    {
        #region Constructor

        [ImportingConstructor]
        public CopyBlockMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        #endregion

        #region Overridden methods

        public override void Execute(IBaseNode[] selectedNodes)
        {
            Edit.Copy();
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // All is true for an empty array, so an empty selection hides the entry; a mix of
            // in/out blocks and other nodes stays visible, and base.IsVisible is asked only when
            // some node is not an in/out block.
            return !selectedNodes.All(p => p.Subject is SubTaskInOutBlock) && base.IsVisible(selectedNodes);
        }
        #endregion
    }
}
