/*
 * Adds an Export entry to the explorer context menu. It shows only when every selected node's
 * subject is exportable, and it is enabled only when the rules in IsEnabled pass. When run, it
 * passes those subjects to ImportExportHelper.StartExport as one array.
 */
namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    using System.Composition;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using System.Linq;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.IDE.Internal;

    [ExportContextMenuEntry(HeaderSet = "_Export", OrderSet = 2, CategorySet = "2ExportImport", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/ExporttoScript_9881.png")]
    [Shared]
    internal class ExportMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // A null or empty selection hides the entry. Without this check, All would return true
            // for an empty array.
            if (selectedNodes == null || !selectedNodes.Any()) return false;
            return selectedNodes.All(n => n.Subject is IExportable);
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            if (!base.IsEnabled(selectedNodes)) return false;
            // Export is offered only while the mode provider reports DevEnvMode.Online.
            if (this.ModeProvider.Mode != Cognex.Designer.Editor.Modes.DevEnvMode.Online) return false;

            // The cast throws for any subject that is not IExportable.
            var items = selectedNodes.Select(n => (IExportable) n.Subject).ToArray();
            
            if (!items.All(e => e.CanExport())) return false;
            // The selection must not mix types. For example, if one item has a single import
            // target and another has none, both this check and the next fail, so the entry stays
            // disabled.
            if (items.All(e => TemplateRegister.GetSingleImportTarget(e.GetType()) != null)) return true;

            return items.All(e => TemplateRegister.GetSingleImportTarget(e.GetType()) == null);
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            ImportExportHelper.StartExport(selectedNodes.Select(n => (IExportable) n.Subject).ToArray());
        }
    }
}
