/*
 * Supplies an import entry for the template explorer. All three overrides flatten the selection
 * through BuildListOfTemplates, which keeps template nodes and descends into folder nodes, so a
 * folder stands for every template beneath it. To be visible, the selection must consist only of
 * templates and folders and yield at least one template, with none filtered to show folders only.
 * To be enabled, every collected template must be valid and list child type ids that each have a
 * single import target. Execute passes the collected templates to TemplateUtils.DefaultNodeImport
 * with a null first argument.
 */
using Cognex.Designer.IDE.Explorer.ContextMenu;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    using Resources = Cognex.Designer.Templates.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Import), null, OrderSet = 1, CategorySet = "2ExportImport")]
    [Shared]
    class ImportMenuItem : BaseMenuItem
    {
        [ImportingConstructor]
        public ImportMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            var selectedItems = new List<TemplateViewModel>();
            if (selectedNodes == null || !selectedNodes.Any())
            {
                return false;
            }

            if (!selectedNodes.All(n => n is TemplateFolderViewModel || n is TemplateViewModel))
            {
                return false;
            }

            BuildListOfTemplates(selectedNodes, ref selectedItems);

            if (selectedItems.Any())
            {
                // A template with no Filter counts as allowed; only a filter with ShowFoldersOnly
                // set hides the entry.
                return selectedItems.All(t => t.Filter == null || !t.Filter.ShowFoldersOnly);
            }

            return false;
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            if (!base.IsEnabled(selectedNodes))
            {
                return false;
            }

            var selectedItems = new List<TemplateViewModel>();
            BuildListOfTemplates(selectedNodes, ref selectedItems);
            // If the selection yields no templates, All over the empty list is true and only the
            // base check decides. A template with no ChildrenTypeIds disables the entry.
            return selectedItems.All(vm => vm.Model.Type != TemplateType.Invalid && vm.Model.ChildrenTypeIds.Any() && vm.Model.ChildrenTypeIds.All(c => Cognex.Designer.IDE.Internal.Templating.TemplateRegister.GetSingleImportTarget(c) != null));
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            var selectedItems = new List<TemplateViewModel>();
            BuildListOfTemplates(selectedNodes, ref selectedItems);
            TemplateUtils.DefaultNodeImport(null, selectedItems.ToArray());
        }

        private void BuildListOfTemplates(IEnumerable<IBaseNode> selectedNodes, ref List<TemplateViewModel> selectedItems)
        {
            foreach (IBaseNode templateNode in selectedNodes)
            {
                TemplateViewModel templateNodeViewModel = templateNode as TemplateViewModel;
                if (templateNodeViewModel != null)
                {
                    selectedItems.Add(templateNodeViewModel);
                    continue;
                }
                TemplateFolderViewModel templateFolderViewModel = templateNode as TemplateFolderViewModel;
                if (templateFolderViewModel != null)
                {
                    // Folder children may themselves be folders, so nesting of any depth is
                    // flattened. A template selected together with its own folder is collected
                    // twice.
                    BuildListOfTemplates(((BaseNode)templateFolderViewModel).Children, ref selectedItems);
                }
            }
        }
    }
}
