/*
 * Context-menu entry that exports explorer nodes. It shows only when every selected node's subject
 * is IExportable. It is enabled only in design mode, when each subject can export and the
 * selection agrees about import targets. Running it passes the subjects to
 * ImportExportHelper.StartExport.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Templates.IDE.Properties;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    [Shared]
    [ExportContextMenuEntryAttribute(typeof(Resources), "_Export", null, IconSet = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/ExporttoScript_9881.png",
        CategorySet = "2ExportImport",
        OrderSet = 2)]
    internal class ExportMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Without this guard, All on an empty array would return true and show the entry with
            // nothing to export.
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

            // Outside design mode the entry stays disabled, whatever the selection.
            if (ModeProvider.Mode != DevEnvMode.Design)
            {
                return false;
            }

            // This cast succeeds only if every subject implements IExportable, the same test
            // IsVisible makes.
            var exportable = selectedNodes.Select(n => (IExportable)n.Subject).ToArray();

            if (!exportable.All(e => e.CanExport()))
            {
                return false;
            }

            // A selection is enabled only if all its subjects have a single import target or none
            // do; with one of each, both checks fail and the entry is disabled.
            if (exportable.All(e => TemplateRegister.GetSingleImportTarget(e.GetType()) != null))
            {
                return true;
            }

            return exportable.All(e => TemplateRegister.GetSingleImportTarget(e.GetType()) == null);
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            ImportExportHelper.StartExport(selectedNodes.Select(n => (IExportable)n.Subject).ToArray());
        }
    }
}
