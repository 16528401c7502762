/*
 * Adds an Import entry to the template explorer's context menu, in the export/import group. All
 * three overrides work from the same flattened list of templates: AddTemplateNodes takes the
 * selection and recurses into folder children to build it. That list decides whether the entry is
 * visible and enabled, and it is handed to TemplateUtils.DefaultNodeImport when the entry runs.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.Templates.IDE.Properties;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_Import", null, OrderSet = 1, CategorySet = "2ExportImport")]
    internal class ImportMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            if (selectedNodes == null || !selectedNodes.Any())
            {
                return false;
            }

            // The selection must hold only templates and template folders; a single node of any
            // other kind hides the entry.
            if (selectedNodes.All(n => n is TemplateViewModel || n is TemplateFolderViewModel))
            {
                var templateList = new List<TemplateViewModel>();
                AddTemplateNodes(selectedNodes, ref templateList);
                // The entry stays hidden when the folders hold no templates at all, such as a
                // folder with only subfolders, or when any template's filter shows folders only.
                return templateList.Any() && templateList.All(t => t.Filter == null || !t.Filter.ShowFoldersOnly);
            }
            return false;
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            if (!base.IsEnabled(selectedNodes)) return false;
            var templateList = new List<TemplateViewModel>();
            {
                AddTemplateNodes(selectedNodes, ref templateList);
                // Each collected template must be a type other than File and have at least one
                // child type id, and every child type id needs a single import target; a template
                // with no child type ids disables the entry.
                return templateList.All(vm => vm.Model.Type != TemplateType.File && vm.Model.ChildrenTypeIds.Any() && vm.Model.ChildrenTypeIds.All(c => TemplateRegister.GetSingleImportTarget(c) != null));
            }
        }

            public override void Execute(IBaseNode[] selectedNodes)
        {
            var templateList = new List<TemplateViewModel>();
            AddTemplateNodes(selectedNodes, ref templateList);
            // The first argument is passed as null, and the collected templates go in as an array
            // in selection order.
            TemplateUtils.DefaultNodeImport(null, templateList.ToArray());
        }

        /// <summary>
        /// Works depth-first: templates are appended in the order they are met, folders expand
        /// through Children, and nodes of any other type are skipped.
        /// </summary>
        private void AddTemplateNodes(IEnumerable<IBaseNode> nodes, ref List<TemplateViewModel> templateList)
        {
            foreach (IBaseNode node in nodes)
            {
                var model = node as TemplateViewModel;
                if (model != null)
                {
                    templateList.Add(model);
                    continue;
                }

                var folder = node as TemplateFolderViewModel;
                if (folder != null)
                {
                    AddTemplateNodes(folder.Children, ref templateList);
                }
            }
        }
    }
}
