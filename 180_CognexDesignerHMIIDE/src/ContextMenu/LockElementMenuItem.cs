/*
 * Adds a context-menu entry that sends the selected HMI elements to Edit.Lock. It appears only
 * when every selected subject is an element other than a page, and it is enabled only when it
 * appears and the base rules allow it.
 */
namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    using Cognex.Designer.HMI.IDE.Properties;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Editor.Modes;
    using System.Composition;
    using System.Linq;

    [ExportContextMenuEntry(typeof(Resources), "_ToggleLock",
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/91-lock_16xLG.png",
        OrderSet = 0d,
        CategorySet = "3HMIEditor")]
    class LockElementMenuItem : BaseMenuItem
    {
        [ImportingConstructor]
        public LockElementMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            // Each subject is cast with as and collected in selection order, so the action gets
            // the whole selection as one array.
            HMI.IDE.Actions.Edit.Lock(selectedNodes.Select(p => p.Subject as HMI.Internal.IElement).ToArray());
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            return base.IsEnabled(selectedNodes) && this.IsVisible(selectedNodes);
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Any() is needed because All() is true for an empty array; without it an empty
            // selection would show the entry.
            return
                selectedNodes.Any() &&
                selectedNodes.All(p => p.Subject is HMI.Internal.IElement &&
                                      !(p.Subject is HMI.Controls.Internal.Page));
        }
    }
}
