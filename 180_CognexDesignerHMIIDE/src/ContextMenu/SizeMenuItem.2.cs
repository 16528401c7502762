/*
 * Adds a Size submenu for multi-selections of elements, with three entries that make sizes,
 * heights or widths equal through the sizing actions. The parent entry does nothing when executed.
 * GetSubItems builds a fresh list on each call and gives each sub-item the mode provider kept from
 * construction.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources;
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources.Size), null,
        OrderSet = 1, CategorySet = "4HMIEditor")]
    internal class SizeMenuItem : BaseMenuItem
    {
        /// <summary>
        /// Kept so that each sub-item built in GetSubItems can be handed the same mode provider.
        /// </summary>
        private readonly IDevEnvModeProvider _currentDevEnvMode;

        [ImportingConstructor]
        public SizeMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
            _currentDevEnvMode = modeProvider;
        }

        /// <summary>
        /// Left empty; the sizing work happens only in the sub-item actions.
        /// </summary>
        public override void Execute(IBaseNode[] selectedNodes)
        {
        }

        public override IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // The three lambdas ignore their node argument, so no selection is passed to the
            // sizing actions from here.
            return new List<IBaseNodeContextMenuEntry>
            {
                ContextMenuHelper.CreateMenuItem(Resources.EqualSizes,
                    @"pack://application:,,,/Cognex.Designer.Themes;component/Images/sameWidthHeight_7360.png",
                    node => Actions.Sizing.SizesEqual(), _currentDevEnvMode),
                ContextMenuHelper.CreateMenuItem(Resources.EqualHeights,
                    @"pack://application:,,,/Cognex.Designer.Themes;component/Images/sameHeight_7520.png",
                    node => Actions.Sizing.HeightsEqual(), _currentDevEnvMode),
                ContextMenuHelper.CreateMenuItem(Resources.EqualWidths,
                    @"pack://application:,,,/Cognex.Designer.Themes;component/Images/sameWidth_7688.png",
                    node => Actions.Sizing.WidthsEqual(), _currentDevEnvMode)
            };
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Sizing needs at least two nodes: one selected element gives Length 1 and hides the
            // submenu, and an empty selection hides it too.
            if (selectedNodes.Length <= 1) return false;

            // Every node must then hold an element that is not a page.
            return selectedNodes.All(p =>
            {
                if (!(p.Subject is IElement)) return false;

                return !(p.Subject is Controls.Internal.Page);
            });
        }
    }
}
