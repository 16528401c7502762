/*
 * Adds a Delete entry in category 3New that forwards to Edit.Delete, with a stricter visibility
 * rule than Cut and Copy.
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
    [ExportContextMenuEntry(typeof(Resources), "_Delete", null, OrderSet = 0,
     CategorySet = "3New",
     IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/18_action_Cancel_16xLG.png")]
    [Shared]
    internal class DeleteBlockMenuItem : BlockMenuItem
    {
        #region Constructor

        [ImportingConstructor]
        public DeleteBlockMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        #endregion
        #region Overridden methods

        public override void Execute(IBaseNode[] selectedNodes)
        {
            Edit.Delete();
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Any rejects the selection if even one node is a sub-task in/out block, so one block
            // plus one in/out block hides Delete while Cut and Copy stay visible; an empty
            // selection passes this test and is left to base.IsVisible.
            return !selectedNodes.Any(p => p.Subject is SubTaskInOutBlock) && base.IsVisible(selectedNodes);
        }
        #endregion
    }
}
