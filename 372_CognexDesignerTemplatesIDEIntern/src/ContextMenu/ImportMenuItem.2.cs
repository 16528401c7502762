/*
 * Provides the "Import" context-menu entry for the template explorer. GetTemplateVMs flattens the
 * selection into a list of templates by descending recursively into folders. IsVisible, IsEnabled
 * and Execute each rebuild that list independently. The entry is shown only for template or folder
 * selections that contain templates, enabled only when every template can be imported, and Execute
 * hands those templates to TemplateUtils.DefaultNodeImport.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
	[ExportContextMenuEntry(typeof(Properties.Resources), "_Import", OrderSet = 1, CategorySet = "2ExportImport")]
	[Shared]
	internal class ImportMenuItem : BaseMenuItem
	{
		public override bool IsVisible(IBaseNode[] selectedNodes)
		{
			if (selectedNodes == null || !selectedNodes.Any())
			{
				return false;
			}

			// All must be template or template folder
			if (!selectedNodes.All(n => n is TemplateViewModel || n is TemplateFolderViewModel))
			{
				return false;
			}

			var templateVMs = new List<TemplateViewModel>();

			// Filter all templates containing a folder
			GetTemplateVMs(selectedNodes, ref templateVMs);
			// A selection of only empty folders yields no templates and hides the item, as does
			// any template whose filter is set to show folders only.
			return
				templateVMs.Any() &&
				(templateVMs.All(t => t.Filter == null || t.Filter.ShowFoldersOnly == false));
		}

		public override bool IsEnabled(IBaseNode[] selectedNodes)
		{
			if (!base.IsEnabled(selectedNodes))
			{
				return false;
			}

			var templateVMs = new List<TemplateViewModel>();
			GetTemplateVMs(selectedNodes, ref templateVMs);

			// A template with no child type ids disables the item, as does any child type without
			// a single import target; an empty template list makes All return true.
			return templateVMs.All(vm => vm.Model.Type != TemplateType.Invalid && vm.Model.ChildrenTypeIds.Any() && vm.Model.ChildrenTypeIds.All(c => TemplateRegister.GetSingleImportTarget(c) != null));
		}

		public override void Execute(IBaseNode[] selectedNodes)
		{
			var templateVMs = new List<TemplateViewModel>();
			GetTemplateVMs(selectedNodes, ref templateVMs);

			TemplateUtils.DefaultNodeImport(null, templateVMs.ToArray());
		}

		/// <summary>
		/// Walks folders depth-first, appending templates in the order they are found; nodes that
		/// are neither templates nor folders are skipped.
		/// </summary>
		private void GetTemplateVMs(IEnumerable<IBaseNode> nodes, ref List<TemplateViewModel> templateVMs)
		{
			foreach (var node in nodes)
			{
				var templateVM = node as TemplateViewModel;
				if (templateVM != null)
				{
					templateVMs.Add(templateVM);
				}
				else
				{
					var templateFolderVM = node as TemplateFolderViewModel;
					if (templateFolderVM != null)
					{
						GetTemplateVMs(templateFolderVM.Children, ref templateVMs);
					}
				}
			}
		}
	}
}
