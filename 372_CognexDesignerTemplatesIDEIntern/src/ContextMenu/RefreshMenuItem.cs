/*
 * Supplies a refresh entry that appears whenever at least one selected node is a template folder,
 * even in a mixed selection; enablement is left to the base class. Execute calls Refresh on each
 * selected folder in selection order and ignores nodes of any other kind.
 */
using Cognex.Designer.IDE.Explorer.ContextMenu;
using System.Composition;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    using Resources = Cognex.Designer.Templates.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Refresh), null, OrderSet = 1, CategorySet = "3Refresh", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/StandardRefresh_16xLG.png")]
    [Shared]
    class RefreshMenuItem : BaseMenuItem
    {
        [ImportingConstructor]
        public RefreshMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // OfType drops non-folder nodes, so one folder among other nodes is enough to show the
            // entry.
            return selectedNodes.OfType<TemplateFolderViewModel>().Any();
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            foreach (TemplateFolderViewModel model in selectedNodes.OfType<TemplateFolderViewModel>())
            {
                model.Refresh();
            }
        }
    }
}
