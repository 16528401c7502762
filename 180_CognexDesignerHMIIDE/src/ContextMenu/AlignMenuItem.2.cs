/*
 * Adds an Align entry to the Explorer context menu that does nothing on its own and only groups
 * six alignment sub-entries. GetSubItems builds the sub-entries, each pairing a resource label and
 * a menu priority with a parameterless Align call and the shared canExecuteSubItem check.
 * IsVisible decides whether the whole group is offered.
 */
namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    using Cognex.Designer.HMI.Controls.Internal;
    using Cognex.Designer.HMI.IDE.Actions;
    using Cognex.Designer.HMI.IDE.Properties;
    using Cognex.Designer.HMI.Internal;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// MenuItem for the Designer's context menu in Explorer.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources.Align), null, OrderSet = 0, CategorySet = "4HMIEditor")]
    internal partial class AlignMenuItem : BaseMenuItem
    {

        /// <inheritdoc/>
        /// <remarks> This is only a SubItem container and should not be executed on its own. </remarks>
        public override void Execute(IBaseNode[] selectedNodes) { }

        /// <inheritdoc/>
        public override IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // A new list is built on every call; each lambda ignores its node argument, so the
            // Align methods run without receiving the selected nodes.
            return new List<IBaseNodeContextMenuEntry>()
            {
                ContextMenuHelper.CreateMenuItem(
                    Resources.AlignLeft,
                    (int)MenuPriority.V9AlignLeft,
                    node => Align.AlignLeft(),
                    canExecuteSubItem),
                ContextMenuHelper.CreateMenuItem(
                    Resources.AlignRight,
                 (int)MenuPriority.V9AlignRight,
                    node => Align.AlignRight(),
                    canExecuteSubItem),
                ContextMenuHelper.CreateMenuItem(
                    Resources.AlignTop,
                  (int)MenuPriority.V9AlignTop,
                    node => Align.AlignTop(),
                    canExecuteSubItem),
                ContextMenuHelper.CreateMenuItem(
                    Resources.AlignBottom,
                  (int)MenuPriority.V9AlignBottom,
                    node => Align.AlignBottom(),
                    canExecuteSubItem),
                ContextMenuHelper.CreateMenuItem(
                    Resources.AlignCenter,
                  (int)MenuPriority.V9AlignCenter,
                    node => Align.AlignCenter(),
                    canExecuteSubItem),
                ContextMenuHelper.CreateMenuItem(
                    Resources.AlignMiddle,
                  (int)MenuPriority.V9AlignMiddle,
                    node => Align.AlignMiddle(),
                    canExecuteSubItem),
            };
        }

        /// <summary>
        /// An empty or single-node selection returns false, so the group only appears when there
        /// are at least two nodes to align against each other.
        /// </summary>
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            if (selectedNodes.Length > 1)
            {
                // All rather than Any: one Page or non-element node hides the whole entry, e.g.
                // two elements plus a page gives false.
                return selectedNodes.All(p => p.Subject is IElement && !(p.Subject is Page));
            }

            return false;
        }
    }
}
