/*
 * Adds a context menu entry, ordered first in its category set, whose behavior comes from
 * CategoryNodeNewMenuItem and which targets the ComponentServiceCategoryNode type returned by its
 * override.
 */
namespace Cognex.Designer.Components.IDE.Internal.Explorer.ContextMenu
{
	using System;
	using System.Runtime.CompilerServices;
	using Cognex.Designer.Components.IDE.Internal.Explorer.Nodes;
	using Cognex.Designer.IDE.Explorer.Nodes.Internal;
	using Cognex.Designer.IDE.Explorer.ContextMenu;

	[ExportContextMenuEntry(CategorySet = "1New", HeaderSet = "_New Component", OrderSet = 1)]
	public class NewComponentMenuItem : CategoryNodeNewMenuItem
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override Type GetCategoryTypeNode()
		{
			return typeof(ComponentServiceCategoryNode);
		}
	}
}
