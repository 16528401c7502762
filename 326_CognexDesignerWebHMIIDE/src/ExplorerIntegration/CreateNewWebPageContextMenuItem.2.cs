/*
 * Adds a "New Web Page" entry to the explorer context menu, sorted first in its menu category,
 * that creates pages under the web pages category node.
 */
namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
	using System;
	using System.Composition;
	using System.Windows;
	using Cognex.Designer.IDE.Explorer;
	using Cognex.Designer.IDE.Explorer.ContextMenu;
	using Cognex.Designer.IDE.Explorer.Nodes.Internal;

	[Shared]
	[ExportContextMenuEntry(typeof(WebHMI.IDE.Properties.Resources), "_NewWebPage", null, CategorySet = "1New", OrderSet = 1)]
	public class CreateNewWebPageContextMenuItem : CategoryNodeNewMenuItem
	{
		/// <summary>
		/// The base menu item uses this type to find the category node it acts on.
		/// </summary>
		protected override Type GetCategoryTypeNode()
		{
			return typeof (WebPagesCategoryNode);
		}
	}
}
