/*
 * Adds an Export entry to the explorer's context menu for exportable items. It is shown only when
 * the selection is non-empty and every node's subject implements IExportable. It is enabled only
 * in Edit mode when the base check passes, every subject can export, and the subjects all agree on
 * whether TemplateRegister finds a single import target for their type. Execute hands the subjects
 * to ImportExportHelper.StartExport.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Properties;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    [Shared, ExportContextMenuEntry(
        typeof(Resources), nameof(Resources._Export), null, OrderSet = 2, CategorySet = "2ExportImport",
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/ExporttoScript_9881.png")]
    class ExportMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            return selectedNodes != null && selectedNodes.Any() && selectedNodes.All(n => n.Subject is IExportable);
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            if (!base.IsEnabled(selectedNodes))
                return false;

            if (this.ModeProvider.Mode != DevEnvMode.Edit)
                return false;

            // The cast relies on the IsVisible rule; a subject that is not IExportable would throw
            // InvalidCastException here.
            var result = selectedNodes.Select(n => (IExportable)n.Subject).ToArray();
            if (!result.All(e => e.CanExport()))
                return false;

            // Selections that mix kinds are disabled: with one subject that has a single import
            // target and one that has none, both this check and the next fail.
            if (result.All(e => TemplateRegister.GetSingleImportTarget(e.GetType()) != null))
                return true;

            return result.All(e => TemplateRegister.GetSingleImportTarget(e.GetType()) == null);
        }

        public override void Execute(IBaseNode[] selectedNodes) =>
            ImportExportHelper.StartExport(selectedNodes.Select(n => (IExportable)n.Subject).ToArray());
    }
}
