/*
 * Exports a parent context-menu entry in the "4HMIEditor" category at order 0, and its own Execute
 * does nothing. Its six children come from GetSubItems, each built by
 * ContextMenuHelper.CreateMenuItem and each calling one parameterless Actions.Align method. The
 * entry shows only when two or more nodes are selected, every subject is an element and none is a
 * Page. The mode provider goes to the base class and is also kept for the children.
 */
using Cognex.Designer.Editor.Modes;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Controls.Internal;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources.Align), null, CategorySet = "4HMIEditor", OrderSet = 0)]
    internal class AlignMenuItem : BaseMenuItem
    {
        /// <summary>
        /// Kept so each child entry gets the same provider the parent was built with.
        /// </summary>
        private readonly IDevEnvModeProvider _modeProvider;

        [ImportingConstructor]
        public AlignMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            this._modeProvider = modeProvider;
        }

        /// <summary>
        /// Left empty; only the entries from GetSubItems run an action.
        /// </summary>
        public override void Execute(IBaseNode[] selectedNodes)
        {
        }

        public override IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // A fresh list is built on every call. Each lambda ignores its node argument, so the
            // Align actions receive no selection from here.
            return new List<IBaseNodeContextMenuEntry>
            {
                ContextMenuHelper.CreateMenuItem(Resources.AlignLeft, "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Images/Align_Left.png", node => Actions.Align.AlignLeft(), _modeProvider), 
                ContextMenuHelper.CreateMenuItem(Resources.AlignRight, "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Images/Align_Right.png", node => Actions.Align.AlignRight(), _modeProvider),
                ContextMenuHelper.CreateMenuItem(Resources.AlignTop, "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Images/Align_Top.png", node => Actions.Align.AlignTop(), _modeProvider),
                ContextMenuHelper.CreateMenuItem(Resources.AlignBottom, "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Images/Align_Bottom.png", node => Actions.Align.AlignBottom(), _modeProvider),
                ContextMenuHelper.CreateMenuItem(Resources.AlignCenter, "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Images/Align_Center.png", node => Actions.Align.AlignCenter(), _modeProvider),
                ContextMenuHelper.CreateMenuItem(Resources.AlignMiddle, "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Images/Align_Middle.png", node => Actions.Align.AlignMiddle(), _modeProvider)
            };
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Zero or one selected node hides the entry; for example, a single selected element
            // returns false here.
            if (selectedNodes.Length > 1)
            {
                // Checks only the subject and not the node type, unlike ElementMenuItem.
                return selectedNodes.All(p => p.Subject is IElement && !(p.Subject is Cognex.Designer.HMI.Controls.Internal.Page));
            }

            return false;
        }
    }
}
