/*
 * Adds an export entry to the explorer context menu. The entry is shown only when every selected
 * node's subject is exportable. It is enabled only in design mode, when each subject says it can
 * export, and when the selection is uniform: either all subjects' types have a single import
 * target or none do. Running it hands the subjects to the export helper.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Properties;
using System.Linq;
using System.Composition;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    using Resources = Cognex.Designer.Templates.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using TemplateRegister = Cognex.Designer.IDE.Internal.Templating.TemplateRegister; // both IDE.Internal and its Templating hold one
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Export), null,
        CategorySet = "2ExportImport",
        OrderSet = 2.0,
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/ExporttoScript_9881.png")]
    internal class ExportMenuItem : BaseMenuItem
    {
        [ImportingConstructor]
        public ExportMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // A null or empty selection hides the entry; without this check, All would return true
            // for an empty array.
            if (selectedNodes == null || !selectedNodes.Any())
                return false;

            return selectedNodes.All(n => n.Subject is IExportable);
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            if (!base.IsEnabled(selectedNodes))
                return false;

            IExportable[] exportables;
            // Outside design mode the entry stays disabled even though IsVisible may show it.
            if (ModeProvider.Mode == DevEnvMode.Design)
            {
                // The cast relies on IsVisible having admitted only IExportable subjects; any
                // other subject would throw InvalidCastException here.
                exportables = selectedNodes.Select(n => (IExportable)n.Subject).ToArray();
            }
            else
                return false;

            if (!exportables.All(e => e.CanExport()))
                return false;

            // Mixed selections are rejected. For example, with two subjects that both have a
            // target, this returns true; with one that has a target and one that has none, both
            // this test and the next are false.
            if (exportables.All(e => TemplateRegister.GetSingleImportTarget(e.GetType()) != null))
            {
                return true;
            }

            return exportables.All(e => TemplateRegister.GetSingleImportTarget(e.GetType()) == null);
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            // The subjects are cast the same way as in IsEnabled, and null is passed as the second
            // argument.
            ImportExportHelper.StartExport(selectedNodes.Select(n => (IExportable)n.Subject).ToArray(), null);
        }
    }
}
