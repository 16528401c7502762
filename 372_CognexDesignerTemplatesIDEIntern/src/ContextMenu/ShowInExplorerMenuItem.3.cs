/*
 * Opens Windows Explorer for exactly one selected template or template folder. A folder is opened
 * at its directory, while a template's file is opened with that file selected.
 */
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using System.Composition;
using System.Diagnostics;
using System.Linq;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
	[ExportContextMenuEntry(typeof(Properties.Resources), "_ShowInExplorer", OrderSet = 1, CategorySet = "6Other")]
	[Shared]
	internal class ShowInExplorerMenuItem : BaseMenuItem
	{
		public override bool IsVisible(IBaseNode[] selectedNodes)
		{
			if (selectedNodes == null || selectedNodes.Length != 1)
			{
				return false;
			}

			return
				selectedNodes.All(n => n is TemplateViewModel || n is TemplateFolderViewModel);
		}

		public override void Execute(IBaseNode[] selectedNodes)
		{
			var fullName = string.Empty;
			var folder = selectedNodes.First() as TemplateFolderViewModel;

			if (folder != null)
			{
				// A folder without DirInfo leaves fullName empty, so explorer.exe is started with
				// an empty argument.
				if (folder.DirInfo != null)
				{
					fullName = folder.DirInfo.FullName;
				}
				Process.Start("explorer.exe", fullName);
			}
			else
			{
				// Any node that is not a folder is cast to TemplateViewModel, relying on IsVisible
				// having admitted only templates or folders.
				fullName = ((TemplateViewModel)selectedNodes.First()).GetFullName();
				// The path is quoted so that spaces in it survive the /select argument.
				Process.Start("explorer.exe", string.Format("/select,\"{0}\"", fullName));
			}
		}
	}
}
