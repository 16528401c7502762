/*
 * Adds a Delete command to the block context menu that calls the edit action without using the
 * selection argument. Unlike Copy and Cut, it hides itself if even one selected subject is a
 * sub-task in/out block.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal.Blocks;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [ExportContextMenuEntry(typeof(Resources), "_Delete", IconSet = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/18_action_Cancel_16xLG.png", CategorySet = "3New", OrderSet = 0)]
    [Shared]
    class DeleteBlockMenuItem : BlockMenuItem
    {
        [ImportingConstructor]
        public DeleteBlockMenuItem(IDevEnvModeProvider modeProvider) :
            base(modeProvider)
        {
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
                Edit.Delete();
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
                // Any is false on an empty array, so an empty selection falls through to the base
                // check, while one block plus one in/out block hides the item.
                return !selectedNodes.Any(p => p.Subject is SubTaskInOutBlock) && base.IsVisible(selectedNodes);
        }
    }
}
