/*
 * Adds a "New Component" entry to the explorer's context menu through its export attribute, and
 * ties that entry to the component category node by returning the node's type from the base
 * class's category hook.
 */
using Cognex.Designer.Components.IDE.Internal.Explorer.Nodes;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using System.Composition;

namespace Cognex.Designer.Components.IDE.Internal.Explorer.ContextMenu
{
	[ExportContextMenuEntry(
		HeaderSet = "_New Component",
		OrderSet = 1,
		CategorySet = "1New")]
	public class NewComponentMenuItem : CategoryNodeNewMenuItem
	{
		// The ModeProvider is injected
		[ImportingConstructor]
		public NewComponentMenuItem(IDevEnvModeProvider modeProvider)
			: base(modeProvider)
		{
		}

		// Identifies the owning category/node for "New Component"
		protected override System.Type GetCategoryTypeNode()
		{
			return typeof(ComponentServiceCategoryNode);
		}
	}
}
