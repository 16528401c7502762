using System;
using System.Composition;
using System.Linq;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Diagnostics;
using Cognex.Designer.Scripting.IDE.Properties;

/// <summary>
/// A single item context menu item for a category node Script "New Script" entry.
/// </summary>
[ExportContextMenuEntry(typeof(Resources), "_NewScript", OrderSet = 1, CategorySet = "1New")]
[Shared]
internal class NewScriptMenuItem : CategoryNodeNewMenuItem
{
    [ImportingConstructor] public NewScriptMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
	/// <summary>
	/// Method for setting IsVisible value.
	/// </summary>
	/// <param name="nodes">Nodes they are bound to.</param>
	/// <returns>Value indicating whether item is visible or not.</returns>
	public override bool IsVisible(IBaseNode[] nodes)
	{
		// The base rules are checked first, so a node the base class hides stays hidden whatever
		// category it belongs to.
		if (!base.IsVisible(nodes))
		{
			return false;
		}

		// A selected script category node decides directly: the entry shows only when its children
		// are not fixed.
		ScriptCategoryNode node = nodes.OfType<ScriptCategoryNode>().FirstOrDefault();

		if (node != null)
		{
			return !node.ChildrenFixed;
		}

		// Single throws unless exactly one node is selected, so for anything other than a category
		// node this path needs a one-node selection.
		IBaseNode nd = nodes.Single();

		if (!(GetCategoryNode(nd) is ScriptCategoryNode))
		{
			return false;
		}

		Type categoryType = GetCategoryTypeNode();
		// For a node inside the category, the nearest ScriptCategoryNode ancestor decides; with
		// none found the entry stays hidden.
		ScriptCategoryNode scriptCategoryNode = FindAncestor(nd, categoryType) as ScriptCategoryNode;

		if (scriptCategoryNode != null)
		{
			return !scriptCategoryNode.ChildrenFixed;
		}

		return false;
	}

	/// <summary>
	/// Gets the Category type as a Type instance
	/// </summary>
	/// <returns>Category Type</returns>
	protected override Type GetCategoryTypeNode()
	{
		return typeof(ScriptCategoryNode);
	}
}
