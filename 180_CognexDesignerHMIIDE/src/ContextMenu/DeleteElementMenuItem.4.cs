/*
 * Exports a Delete context-menu entry in category "1New" at order 1, a category apart from Cut and
 * Copy in "2New". Execute calls Actions.Edit.Delete, and visibility comes from ElementMenuItem.
 */
using Cognex.Designer.Editor.Modes;
using System.Composition;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Delete), null, IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/18_action_Cancel_16xLG.png", CategorySet = "1New", OrderSet = 1L)]
    internal class DeleteElementMenuItem : ElementMenuItem
    {
        [ImportingConstructor]
        public DeleteElementMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            // No node list is handed to Delete; the call takes no arguments.
            Actions.Edit.Delete();
        }
    }
}
