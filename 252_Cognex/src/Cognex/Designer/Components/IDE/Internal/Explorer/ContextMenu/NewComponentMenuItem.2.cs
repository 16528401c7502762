/*
 * Adds a "_New Component" entry, order 1, to the "1New" context menu category, and links it to
 * component service categories by giving its base menu class the ComponentServiceCategoryNode type
 * through the GetCategoryTypeNode override.
 */
using System;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Components.IDE.Internal.Explorer.Nodes;
using Cognex.Designer.Components.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.Components.IDE.Internal.Explorer.ContextMenu
{

	[ExportContextMenuEntry(HeaderSet = "_New Component", OrderSet = 1, CategorySet = "1New")]
	public class NewComponentMenuItem : CategoryNodeNewMenuItem
	{
		protected override Type GetCategoryTypeNode()
		{
			return typeof(ComponentServiceCategoryNode);
		}
	}
}
