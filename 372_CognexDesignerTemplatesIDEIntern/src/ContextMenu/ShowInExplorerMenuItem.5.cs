/*
 * Adds a context-menu entry that opens the system file explorer for one selected template or
 * template folder. IsVisible limits the entry to exactly one node of those two types, and Execute
 * relies on that by reading only the first node.
 */
using System.Composition;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.Templates.IDE.Properties;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
	[ExportContextMenuEntry(typeof(Resources), "_ShowInExplorer", null, OrderSet = 1, CategorySet = "6Other")]
	[Shared]
	internal class ShowInExplorerMenuItem : BaseMenuItem
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IsVisible(IBaseNode[] selectedNodes)
		{
			// A null, empty or multi-node selection hides the entry.
			if (selectedNodes == null || selectedNodes.Length != 1) 
			{
				return false;
			}

			return selectedNodes.All((IBaseNode n) => n is TemplateViewModel || n is TemplateFolderViewModel);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Execute(IBaseNode[] selectedNodes)
		{
			string arg2 = string.Empty;
			TemplateFolderViewModel folder = selectedNodes.First() as TemplateFolderViewModel;
			if (folder != null)
			{
				if (folder.DirInfo != null)
				{
					arg2 = folder.DirInfo.FullName;
				}

				// A folder with no DirInfo starts explorer with an empty argument.
				Process.Start("explorer", arg2);
			} 
			else
			{
				// This cast assumes IsVisible has already ruled out every other node type.
				arg2 = ((TemplateViewModel)selectedNodes.First()).GetFullName();
				// The /select switch opens the containing folder with the template file
				// highlighted.
				Process.Start("explorer", $"/select,\"{arg2}\"");
			}
		}
	}
}
