/*
 * Exports a Copy context-menu entry in category "2New" at order 2, after Cut at order 1. Execute
 * calls Actions.Edit.Copy, and ElementMenuItem decides visibility.
 */
using Cognex.Designer.Editor.Modes;
using System.Composition;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Copy), null, IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/12_Copy_6524.png", CategorySet = "2New", OrderSet = 2L)]
    internal class CopyElementMenuItem : ElementMenuItem
    {
        [ImportingConstructor]
        public CopyElementMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            // The selected nodes are not passed on; the call takes no arguments.
            Actions.Edit.Copy();
        }
    }
}
