/*
 * Adds an Align entry to the HMI editor's context menu, shown only when two or more selected nodes
 * are all non-page elements. The entry itself does nothing; GetSubItems supplies six sub-items
 * built by ContextMenuHelper, each calling a parameterless static Align method.
 */
using Cognex.Designer.HMI.IDE.Actions;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.HMI;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.IDE.Properties;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), "Align", CategorySet = "4HMIEditor")]
    internal class AlignMenuItem : BaseMenuItem
    {
        /// <summary>
        /// Clicking the parent entry does nothing; the sub-items carry the work.
        /// </summary>
        public override void Execute(IBaseNode[] selectedNodes)
        {
        }

        public override IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // The lambdas ignore their node argument, so the selection is never passed to the
            // Align calls.
            return new List<IBaseNodeContextMenuEntry>
            {
                // Note: must add 'ContextMenuHelper' here, or can't get Visible property.
                ContextMenuHelper.CreateMenuItem(Resources.AlignLeft, (node) => Align.AlignLeft(), this),
                ContextMenuHelper.CreateMenuItem(Resources.AlignRight, (node) => Align.AlignRight(), this),
                ContextMenuHelper.CreateMenuItem(Resources.AlignTop, (node) => Align.AlignTop(),  this),
                ContextMenuHelper.CreateMenuItem(Resources.AlignBottom, (node) => Align.AlignBottom(), this),
                ContextMenuHelper.CreateMenuItem(Resources.AlignCenter, (node) => Align.AlignCenter(),  this),
                ContextMenuHelper.CreateMenuItem(Resources.AlignMiddle, (node) => Align.AlignMiddle(), this)
            };
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // An empty or single-node selection hides the menu.
            if (selectedNodes.Length > 1)
            {
                // Every Subject must implement IElement and not be a Page, so one page or null
                // Subject in the selection hides the entry.
                return selectedNodes.All(p => (p.Subject as IElement == null) == false && (p.Subject as Page == null) == true);
            }
            return false;
        }
    }
}
