/*
 * Exports a parent context-menu entry in "4HMIEditor" at order 3, between Align at 0 and Layering
 * at 4, and its Execute does nothing. GetSubItems returns a Group child and an UnGroup child, each
 * calling a parameterless Actions.Grouping method. The entry shows when at least one node is
 * selected and every subject is an element other than a Page, so one selected element is enough,
 * unlike Align.
 */
using Cognex.Designer.Editor.Modes;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources;
    /// <summary>
    /// Resources.Group labels both this parent and its first child.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources.Group), null, CategorySet = "4HMIEditor", OrderSet = 3)]
    internal class GroupMenuItem : BaseMenuItem
    {
        private readonly IDevEnvModeProvider _modeProvider;

        [ImportingConstructor]
        public GroupMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            this._modeProvider = modeProvider;
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
        }

        /// <summary>
        /// Rebuilt on each call; the lambdas ignore the node argument.
        /// </summary>
        public override IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            return new List<IBaseNodeContextMenuEntry>
            {
                ContextMenuHelper.CreateMenuItem(Resources.Group, "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Images/Group.png", node => Actions.Grouping.Group(), _modeProvider), 
                ContextMenuHelper.CreateMenuItem(Resources.UnGroup, "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Images/UnGroup.png", node => Actions.Grouping.UnGroup(), _modeProvider)
            };
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Any guards the empty case, where All would return true and show the entry with
            // nothing selected.
            if(selectedNodes.Any())
            {
                return selectedNodes.All(p => p.Subject is IElement && !(p.Subject is Page));
            }

            return false;
        }
    }
}
