/*
 * Adds a context-menu command that locks the selected explorer items. It is shown only when every
 * selected node's subject is an element other than a page, and enabled only when the base checks
 * also pass.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._ToggleLock), null,
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/91-lock_16xLG.png", OrderSet = 0,
        CategorySet = "3HMIEditor")]
    internal class LockElementMenuItem : BaseMenuItem
    {
        [ImportingConstructor]
        public LockElementMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            // The as cast turns any non-element subject into null, while the visibility test
            // admits only selections made entirely of elements.
            Actions.Edit.Lock(selectedNodes.Select(p => p.Subject as IElement).ToArray());
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            // Enablement reuses the visibility test, so an empty or mixed selection is never
            // enabled.
            return base.IsEnabled(selectedNodes) && IsVisible(selectedNodes);
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            return selectedNodes.Any() && selectedNodes.All(p =>
            {
                if (!(p.Subject is IElement)) return false;

                return !(p.Subject is Controls.Internal.Page);
            });
        }
    }
}
