/*
 * Adds a Size context-menu entry with a submenu for making the selected HMI elements equal in
 * size, height or width. It shows only when at least two nodes are selected and every subject is a
 * non-page element. The parent entry does nothing itself; each submenu item calls a Sizing action.
 */
namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    using Cognex.Designer.HMI.IDE.Properties;
    using Cognex.Designer.HMI.IDE.Actions;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.HMI.Controls.Internal;
    using Cognex.Designer.HMI.Internal;
    using Cognex.Designer.Editor.Modes;
    using System.Collections.Generic;
    using System.Composition;
    using System.Linq;

    [ExportContextMenuEntry(typeof(Resources), "Size",
        OrderSet = 1d,
        CategorySet = "4HMIEditor")]
    class SizeMenuItem : BaseMenuItem
    {
        /// <summary>
        /// Kept so that every submenu item built in GetSubItems gets the same mode provider as this
        /// entry.
        /// </summary>
        private readonly IDevEnvModeProvider _modeProvider;

        [ImportingConstructor]
        public SizeMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            this._modeProvider = modeProvider;
        }

        /// <summary>
        /// Left empty because the work is done by the submenu items.
        /// </summary>
        public override void Execute(IBaseNode[] selectedNodes)
        {
        }

        public override IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // A new list of three entries is built on each call. The node argument of each lambda
            // is ignored, so the sizing actions receive no selection from this menu.
            return
                new List<IBaseNodeContextMenuEntry>
                {
                    ContextMenuHelper.CreateMenuItem(Resources.EqualSizes,
                        Sizing.SizesEqualTooltip,
                        node => Sizing.SizesEqual(), this._modeProvider),
                    ContextMenuHelper.CreateMenuItem(Resources.EqualHeights,
                        Sizing.HeightsEqualTooltip,
                        node => Sizing.HeightsEqual(), this._modeProvider),
                    ContextMenuHelper.CreateMenuItem(Resources.EqualWidths,
                        Sizing.WidthsEqualTooltip,
                        node => Sizing.WidthsEqual(), this._modeProvider)
                };
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Length > 1 hides the entry for a single element, which has nothing to be made equal
            // to.
            return selectedNodes.Length > 1 && selectedNodes.All(p => p.Subject is IElement && !(p.Subject is Page));
        }
    }
}
