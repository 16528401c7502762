/*
 * Exports a parent context-menu entry in "4HMIEditor" at order 4, after Group at 3, and its
 * Execute does nothing. GetSubItems returns Bring to Front and Send to Back children, each built
 * through ContextMenuHelper.CreateMenuItem and calling a parameterless Actions.Layering method.
 * Visibility follows the same rule as GroupMenuItem: one or more selected nodes, every subject an
 * element, and none a Page.
 */
using Cognex.Designer.Editor.Modes;
using System.Collections.Generic;
using System.Linq;
using System.Composition;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Controls.Internal;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources.Layering), null, CategorySet = "4HMIEditor", OrderSet = 4)]
    internal class LayeringMenuItem : BaseMenuItem
    {
        /// <summary>
        /// Handed to each child entry so it shares the parent's provider.
        /// </summary>
        private readonly IDevEnvModeProvider _modeProvider;

        [ImportingConstructor]
        public LayeringMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            this._modeProvider = modeProvider;
        }

        /// <summary>
        /// Empty; only the child entries run an action.
        /// </summary>
        public override void Execute(IBaseNode[] selectedNodes)
        {
        }

        /// <summary>
        /// A new list is built per call, and neither lambda reads its node argument.
        /// </summary>
        public override IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            return new List<IBaseNodeContextMenuEntry>
            {
                ContextMenuHelper.CreateMenuItem(Resources.BringToFront, "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Images/ArrangeBringToFront.png", node => Actions.Layering.BringToFront(), _modeProvider), 
                ContextMenuHelper.CreateMenuItem(Resources.SendToBack, "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Images/ArrangeSendToBack.png", node => Actions.Layering.SendToBack(), _modeProvider)
            };
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Without this check, an empty selection would pass All and show the entry.
            if(selectedNodes.Any())
            {
                return selectedNodes.All(p => p.Subject is IElement && !(p.Subject is Page));
            }

            return false;
        }
    }
}
