/*
 * Supplies an export entry for the explorer context menu over nodes whose subjects are exportable.
 * IsVisible requires a non-empty selection of such nodes. IsEnabled then requires the base check,
 * Edit mode, every subject agreeing to export, and a selection that is uniform about having a
 * single import target. Execute hands all subjects to ImportExportHelper.StartExport in selection
 * order.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Export), null, OrderSet = 2, CategorySet = "2ExportImport", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/ExporttoScript_9881.png")]
    [Shared]
    class ExportMenuItem : BaseMenuItem
    {
        [ImportingConstructor]
        public ExportMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            if (selectedNodes == null || !selectedNodes.Any())
            {
                return false;
            }

            return selectedNodes.All(n => n.Subject is IExportable);
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            if (!base.IsEnabled(selectedNodes))
            {
                return false;
            }

            if (ModeProvider.Mode != DevEnvMode.Edit)
            {
                return false;
            }

            // The cast relies on IsVisible having admitted only nodes whose Subject is
            // IExportable; a node with any other subject would throw here.
            IExportable[] exportables = selectedNodes.Select(n => (IExportable)n.Subject).ToArray();

            if (!exportables.All(e => e.CanExport()))
            {
                return false;
            }

            // Mixed selections are refused: with two subjects where only one type has a single
            // import target, both sides of the or are false and the entry is disabled.
            return exportables.All(e => TemplateRegister.GetSingleImportTarget(e.GetType()) != null) ||
                   exportables.All(e => TemplateRegister.GetSingleImportTarget(e.GetType()) == null);
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            ImportExportHelper.StartExport(selectedNodes.Select(n => (IExportable)n.Subject).ToArray());
        }
    }
}
