using DynamicBaseNodeContextMenuEntry = Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting;

/// <summary>
/// A single item menu item for "Script" entry in the context menu.
/// </summary>
[ExportContextMenuEntry(typeof(Resources), "_Scripts", OrderSet = 1, CategorySet = "5Scripts")]
[Shared]
internal class ScriptsContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
{
    [ImportingConstructor] public ScriptsContextMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
	#region IBaseNodeContextMenuEntry implementation

	/// <summary>
	/// Method implementation for getting MenuEntriesCollection by implementing the IBaseNodeContextMenuEntry interface.
	/// </summary>
	/// <param name="nodes">The nodes.</param>
	/// <returns>IList of MenuEntriesCollections</returns>
	public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
	{
		// Only the first node is used; IsVisible limits the menu to a single node that implements
		// INodeWithScripts.
		var scriptableObject = ((INodeWithScripts)nodes.First()).ScriptableObject;
		var menuItems = new List<IBaseNodeContextMenuEntry>();

		// With no object or no script points the submenu is empty rather than failing.
		if (scriptableObject == null || scriptableObject.ScriptPoints == null)
		{
			return menuItems;
		}

		foreach (var point in scriptableObject.ScriptPoints)
		{
			// A script point counts as defined when the object already holds a definition for its
			// id; those entries get the check icon.
			var definedScript = (scriptableObject.GetDefinition(point.Id) != null);
			SimpleContextMenuEntryMetadata metaData = new SimpleContextMenuEntryMetadata(point.DisplayName);

			if (definedScript)
			{
				var relativeChecked = new Uri(Cognex.Designer.Themes.Images.Verify);
				metaData.Icon = relativeChecked.ToString();
			}

			// Each entry captures its own script point, so every click opens the point it was
			// built for.
			var currentScriptP = point;
			var del = new Action<IBaseNode[]>(node =>
			{
				// The three -1 arguments are passed unchanged for every entry.
				Scripts.Edit(scriptableObject, currentScriptP.Id, -1, -1, -1);
			});

			var menuEntry = new DynamicBaseNodeContextMenuEntry(del, metaData, this.ModeProvider);
			menuItems.Add(menuEntry);
		}

		return menuItems;
	}

	/// <summary>
	/// Gets the internal meta data.
	/// </summary>
	/// <param name="nodes">The nodes.</param>
	/// <returns>The metadata.</returns>
	public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
	{
		// No metadata of its own is supplied here.
		return null;
	}

	/// <summary>
	/// Determines whether this instance is visible.
	/// </summary>
	/// <param name="nodes">The nodes.</param>
	/// <returns>True when the item should be visible; otherwise false.</returns>
	public bool IsVisible(IBaseNode[] nodes)
	{
		// The submenu is offered only for a single selected node.
		if (nodes.Count() != 1)
		{
			return false;
		}

		// Nodes without scripts, without an object or with no script points hide the entry, since
		// the null checks make the comparison false.
		return nodes.All(n => (n as INodeWithScripts)?.ScriptableObject?.ScriptPoints?.Count() > 0);
	}

	/// <summary>
	/// The operations are handled by child DynamicBaseNodeContextMenuEntry classes.
	/// </summary>
	/// <param name="nodes">The nodes they are bound to.</param>
	public void Execute(IBaseNode[] nodes)
	{
		// The commands are handled in the children.
	}
	#endregion
}
