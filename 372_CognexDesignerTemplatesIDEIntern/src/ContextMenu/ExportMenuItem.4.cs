/*
 * Adds an export entry to the explorer context menu. The entry is shown when every selected node's
 * subject is IExportable, and Execute passes those subjects to ImportExportHelper.StartExport.
 * Before that, IsEnabled requires the base check, Offline mode and consistent import targets.
 */
namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu {
    using System.Composition;
    using System.Linq;

    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.IDE.Internal;

    using Properties;

    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Export), null, OrderSet = 2, CategorySet = "2ExportImport", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/ExporttoScript_9881.png")]
    internal class ExportMenuItem : BaseMenuItem {

        public override bool IsVisible(IBaseNode[] selectedNodes) {
            // A null or empty selection hides the item. The IExportable casts in IsEnabled and
            // Execute depend on this visibility test having passed.
            if (selectedNodes == null || !selectedNodes.Any())
                return false;
            return selectedNodes.All(n => n.Subject is IExportable);
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes) {
            if (!base.IsEnabled(selectedNodes))
                return false;
            // Export can be enabled only in Offline mode; every other mode returns false.
            if (this.ModeProvider.Mode == DevEnvMode.Offline) {
                var exportables = selectedNodes.Select(n => (IExportable)n.Subject).ToArray();
                if (!exportables.All(e => e.CanExport()))
                    return false;
                // Either every subject's type has a single import target or none does. A mix, such
                // as one type with a target and one without, falls through to false.
                if (exportables.All(e => TemplateRegister.GetSingleImportTarget(e.GetType()) != null))
                    return true;
                return exportables.All(e => TemplateRegister.GetSingleImportTarget(e.GetType()) == null);
            }
            return false;
        }

        public override void Execute(IBaseNode[] selectedNodes) {
            ImportExportHelper.StartExport(selectedNodes.Select(n => (IExportable)n.Subject).ToArray());
        }
    }
}
