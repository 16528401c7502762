/*
 * Adds an import entry to the context menu for template and template-folder nodes. Each member
 * first flattens the selection into a list of templates by walking folders depth-first, so a
 * selected folder stands for every template beneath it. The entry is visible only when at least
 * one template is found and none has a filter that shows folders only. It is enabled only when
 * every template is valid and each of its child type ids resolves to a single import target.
 * Running it passes the flattened list to the default import routine.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.Templates.IDE.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Composition;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Import), null,
        CategorySet = "2ExportImport", OrderSet = 1.0)]
    internal class ImportMenuItem : BaseMenuItem
    {
        [ImportingConstructor]
        public ImportMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // A null or empty selection hides the entry.
            if (selectedNodes == null || !selectedNodes.Any())
                return false;

            if (selectedNodes.All(n => n is TemplateViewModel || n is TemplateFolderViewModel))
            {
                List<TemplateViewModel> list = new List<TemplateViewModel>();
                GetSelectedTemplatesRecursive(selectedNodes, ref list);

                // A selection of only empty folders yields no templates, so the entry stays
                // hidden.
                if (!list.Any())
                    return false;

                // A template with no filter is treated as allowed.
                return list.All(t => t.Filter == null || !t.Filter.ShowFoldersOnly);
            }
            return false;
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            if (!base.IsEnabled(selectedNodes))
                return false;

            // If this list is empty, All returns true, so an empty selection depends on IsVisible
            // to keep the entry hidden.
            List<TemplateViewModel> list = new List<TemplateViewModel>();
            GetSelectedTemplatesRecursive(selectedNodes, ref list);
            return list.All(vm =>
                {
                    if (vm.Model.Type == TemplateType.Invalid)
                        return false;

                    // Every child type id must have a target. For example, with ids A and B where
                    // only A resolves, the result is false.
                    if (vm.Model.ChildrenTypeIds.Any())
                        return vm.Model.ChildrenTypeIds.All(c => TemplateRegister.GetSingleImportTarget(c) != null);

                    // A template that lists no child type ids can't be imported, so it disables
                    // the entry.
                    return false;
                });
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            List<TemplateViewModel> list = new List<TemplateViewModel>();
            // The selection is flattened again on each call; nothing is cached from IsVisible or
            // IsEnabled.
            GetSelectedTemplatesRecursive(selectedNodes, ref list);

            TemplateUtils.DefaultNodeImport(null, list.ToArray());
        }

        /// <summary>
        /// Appends templates in selection order and expands each folder's contents at the folder's
        /// position. Nodes of any other kind are skipped, and the recursion depth follows folder
        /// nesting.
        /// </summary>
        private void GetSelectedTemplatesRecursive(IEnumerable<IBaseNode> nodes, ref List<TemplateViewModel> list)
        {
            foreach (var node in nodes)
            {
                if (node is TemplateViewModel template)
                {
                    list.Add(template);
                    // A template node can't also be a folder, so the folder check is skipped.
                    continue;
                }

                var folder = node as TemplateFolderViewModel;
                if (folder != null)
                {
                    GetSelectedTemplatesRecursive(folder.Children, ref list);
                }
            }
        }
    }
}
