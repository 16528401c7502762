/*
 * Adds an import entry to the context menu for selections made only of templates and template
 * folders. Each method first flattens the selection into its templates with
 * CollectSelectedTemplates, which descends into folders, and then tests or imports that list.
 * Execute passes the templates to TemplateUtils.DefaultNodeImport with a null container.
 */
namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu {

    using System.Collections.Generic;
    using System.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Internal.Templating;
    using Cognex.Designer.Templates.IDE.Internal.ViewModel;

    using Properties;

    [Shared]
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Import), null, OrderSet = 1.0, CategorySet = "2ExportImport")]
    internal class ImportMenuItem : BaseMenuItem {

        public override bool IsVisible(IBaseNode[] selectedNodes) {
            if (selectedNodes == null || !selectedNodes.Any()) {
                return false;
            }

            // A single node that is neither a template nor a template folder hides the item, even
            // when the other nodes qualify.
            if (selectedNodes.All(n => n is TemplateViewModel || n is TemplateFolderViewModel) == false) {
                return false;
            }
            List<TemplateViewModel> selectedTemplates = new List<TemplateViewModel>();
            this.CollectSelectedTemplates(selectedNodes, ref selectedTemplates);

            // Folders with no templates at any depth give an empty list, so the item stays hidden.
            if (selectedTemplates.Any() == false) {
                return false;
            }

            // Any template whose filter shows folders only hides the item. A missing filter counts
            // as showing everything.
            return selectedTemplates.All(t => t.Filter == null || t.Filter.ShowFoldersOnly == false);
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes) {
            if (!base.IsEnabled(selectedNodes))
                return false;
            List<TemplateViewModel> selectedTemplates = new List<TemplateViewModel>();
            this.CollectSelectedTemplates(selectedNodes, ref selectedTemplates);
            // Each template needs a valid type and at least one child type id, and every child id
            // needs a single import target. An empty template list passes All and yields true.
            return selectedTemplates.All(vm => vm.Model.Type != TemplateType.Invalid && vm.Model.ChildrenTypeIds.Any() && vm.Model.ChildrenTypeIds.All(c => TemplateRegister.GetSingleImportTarget(c) != null));
        }

        public override void Execute(IBaseNode[] selectedNodes) {
            List<TemplateViewModel> selectedTemplates = new List<TemplateViewModel>();
            this.CollectSelectedTemplates(selectedNodes, ref selectedTemplates);
            TemplateUtils.DefaultNodeImport((IProjectComponentContainer)null, selectedTemplates.ToArray());
        }

        /// <summary>
        /// Depth-first walk: templates are added in selection order, folders are searched through
        /// their Children, and other node kinds are skipped. One list is filled across all
        /// recursion levels and is never reassigned.
        /// </summary>
        private void CollectSelectedTemplates(IEnumerable<IBaseNode> selectedNodes, ref List<TemplateViewModel> templates) {
            foreach (IBaseNode n in selectedNodes) {
                TemplateViewModel vm = n as TemplateViewModel;
                if (vm != null) {
                    templates.Add(vm);
                } else {
                    var folderVm = n as TemplateFolderViewModel;
                    if (folderVm != null) {
                        this.CollectSelectedTemplates(folderVm.Children, ref templates);
                    }
                }
            }
        }
    }
}
