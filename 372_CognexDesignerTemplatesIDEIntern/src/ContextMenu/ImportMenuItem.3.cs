/*
 * Adds an Import entry to the explorer's context menu for selections made only of template and
 * template-folder nodes. FillTemplates flattens folders recursively into a list of templates, and
 * visibility, enabling and Execute each rebuild that list. The entry is visible when at least one
 * template is found and no template's filter is set to folders only. It is enabled when every
 * template is valid and all of its child type ids resolve to a single import target. Execute
 * passes the flattened array to TemplateUtils.DefaultNodeImport with a null first argument.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.Templates.IDE.Properties;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    [Shared, ExportContextMenuEntry(
        typeof(Resources), nameof(Resources._Import), null, OrderSet = 1, CategorySet = "2ExportImport")]
    class ImportMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            if (selectedNodes == null || !selectedNodes.Any())
                return false;
            if (!selectedNodes.All(n => n is TemplateViewModel || n is TemplateFolderViewModel))
                return false;

            var templates = new List<TemplateViewModel>();
            // Empty folders add no templates, so selecting only empty folders hides the entry.
            this.FillTemplates(selectedNodes, ref templates);

            return templates.Any() &&
                templates.All(t => t.Filter == null || !t.Filter.ShowFoldersOnly);
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            if (!base.IsEnabled(selectedNodes))
                return false;

            var templates = new List<TemplateViewModel>();
            this.FillTemplates(selectedNodes, ref templates);
            // When no templates are found, All returns true, so only the base check decides.
            return templates.All(vm => vm.Model.Type != TemplateType.Invalid &&
                  vm.Model.ChildrenTypeIds.Any() && vm.Model.ChildrenTypeIds.All(c => TemplateRegister.GetSingleImportTarget(c) != null));
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            var templates = new List<TemplateViewModel>();
            this.FillTemplates(selectedNodes, ref templates);
            TemplateUtils.DefaultNodeImport(null, templates.ToArray());
        }

        /// <summary>
        /// Walks the tree depth first, so templates keep selection order and each folder's contents
        /// appear in its place. Nodes of other kinds are skipped. A template selected both directly
        /// and through its folder is added twice.
        /// </summary>
        private void FillTemplates(IEnumerable<IBaseNode> explorerNodes, ref List<TemplateViewModel> templates)
        {
            foreach (var node in explorerNodes)
            {
                if (node is TemplateViewModel viewModel)
                    templates.Add(viewModel);
                else if (node is TemplateFolderViewModel model)
                    this.FillTemplates(model.Children, ref templates);
            }
        }
    }
}
