/*
 * Context-menu entry that passes the selected nodes' element subjects to Actions.Edit.Lock in one
 * array; it shows only for selections of non-page elements and is enabled only when it is also
 * shown.
 */
namespace Cognex.Designer.HMI.IDE.ContextMenu;

using Cognex.Designer.Core;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System.Linq;

[ExportContextMenuEntry(typeof(Properties.Resources), "_ToggleLock",
                IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/91-lock_16xLG.png",
                OrderSet = 0d,
                CategorySet = "3HMIEditor")]
internal class LockElementMenuItem : BaseMenuItem
{
    [System.Composition.ImportingConstructor]
    public LockElementMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider)
    {
    }

    public override void Execute(IBaseNode[] selectedNodes)
    {
        // The as cast turns any subject that isn't an element into a null entry in the array.
        HMI.IDE.Actions.Edit.Lock(selectedNodes
                                  .Select(p => p.Subject as HMI.Internal.IElement)
                                  .ToArray());
    }

    public override bool IsEnabled(IBaseNode[] selectedNodes) => base.IsEnabled(selectedNodes) && IsVisible(selectedNodes);

    /// <summary>
    /// Unlike ElementMenuItem, any node type qualifies here, since only the subject is checked; an
    /// empty selection hides the item.
    /// </summary>
    public override bool IsVisible(IBaseNode[] selectedNodes) =>
        selectedNodes.Any() && selectedNodes.All(p => p.Subject is HMI.Internal.IElement && p.Subject is not Controls.Internal.Page);
}
