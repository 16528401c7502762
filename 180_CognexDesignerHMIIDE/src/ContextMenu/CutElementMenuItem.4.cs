/*
 * Exports a Cut context-menu entry in category "2New" at order 1, ahead of Copy at order 2.
 * Execute calls Actions.Edit.Cut, and ElementMenuItem decides visibility.
 */
using Cognex.Designer.Editor.Modes;
using System.Composition;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Cut), null, IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/14-scissors_16xLG.png", CategorySet = "2New", OrderSet = 1L)]
    internal class CutElementMenuItem : ElementMenuItem
    {
        [ImportingConstructor]
        public CutElementMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            // selectedNodes is unused here; Cut takes no arguments.
            Actions.Edit.Cut();
        }
    }
}
